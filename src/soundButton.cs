/*
 * Toggles a stored sound setting from a touch button. The setting lives in PlayerPrefs under
 * SoundOn, where 0 means sound on and 1 means off, and a missing key reads as 0. Start shows the
 * matching material, Update follows the first touch to darken the button while it is pressed, and
 * PlaySoundForSound flips the value, swaps the material and tells the Player object to enable or
 * disable its sounds.
 */
using UnityEngine;

[System.Serializable]
public class soundButton : MonoBehaviour {
	
	public Ray ray;
	public RaycastHit hit;
	public AudioClip clickSound;
	public Transform soundBox;
	public Material soundOnMat;
	public Material soundOff;
	public Material soundDark;
	public bool hasTouchedButton;
	public bool soundOn = true;
	
	public void Start () {
		
		// Values other than 0 or 1 match neither branch and leave the material as set in the
		// scene.
		if (PlayerPrefs.GetInt ("SoundOn") == 0)
		{
			soundBox.renderer.material = soundOnMat;
		}
		if (PlayerPrefs.GetInt ("SoundOn") == 1)
		{
			soundBox.renderer.material = soundOff;	
			GameObject.Find ("Player").SendMessage ("DisableSounds");
		}
	
	}
	
	public void Update () {	
	
	if (Input.touchCount > 0)
	{
	switch (Input.GetTouch(0).phase)
	{
		case TouchPhase.Began:
			
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			// Only a press that begins on the object named Sound arms hasTouchedButton for the
			// Moved and Stationary cases.
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.gameObject.name == "Sound")
				{
					soundBox.renderer.material = soundDark;
					hasTouchedButton = true;
				}
			}
			
			break;
		case TouchPhase.Moved:
	
			
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if (hasTouchedButton == true)
			{
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.transform.gameObject.name == "Sound")
					{
						soundBox.renderer.material = soundDark;
					}
					else
					{
						// Dragged off the button: show the material for the stored setting. A ray
						// that hits nothing leaves the material unchanged.
						soundBox.renderer.material = PlayerPrefs.GetInt ("SoundOn") == 0 ? soundOnMat : soundOff;
					}
				}	
			}
			
			break;
		case TouchPhase.Stationary:

			if (hasTouchedButton == true)
			{
				
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.gameObject.name == "Sound")
				{
					soundBox.renderer.material = soundDark;
				}
				else
				{
					soundBox.renderer.material = PlayerPrefs.GetInt ("SoundOn") == 0 ? soundOnMat : soundOff;
				}
			}
			}
			break;
		// A release over the button toggles even if the press began elsewhere. A press released off
		// the button is let go, and the button shows the setting again.
		case TouchPhase.Ended:
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.gameObject.name == "Sound")
				{
					PlaySoundForSound();
					hasTouchedButton = false;
				}
			}
			if (hasTouchedButton == true)
			{
				soundBox.renderer.material = PlayerPrefs.GetInt ("SoundOn") == 0 ? soundOnMat : soundOff;
				hasTouchedButton = false;
			}
			break;
	}
	}
	}
	
	public void PlaySoundForSound()
	{
	if (PlayerPrefs.GetInt("SoundOn") == 0)
	{
		soundOn = false;
		GameObject.Find ("Player").SendMessage ("DisableSounds");
		soundBox.renderer.material = soundOff;	
		PlayerPrefs.SetInt ("SoundOn", 1);
	}
	else if (PlayerPrefs.GetInt ("SoundOn") == 1)
	{
		PlayerPrefs.SetInt ("SoundOn", 0);
		soundBox.renderer.material = soundOnMat;
		soundOn = true;
		GameObject.Find ("Player").SendMessage ("EnableSounds");
	}
	// Checked after the flip, so the click plays only when sound has just been turned on.
	if (PlayerPrefs.GetInt ("SoundOn") == 0)
	 {audio.PlayOneShot (clickSound);}
	}
}
