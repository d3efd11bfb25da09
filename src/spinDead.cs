/*
 * Launches the object with a single force at Start, plays the game-over clip when SoundOn is 0,
 * then spins it about z and eases its alpha toward zero each frame.
 */
using UnityEngine;
using System;

[System.Serializable]
public class spinDead : MonoBehaviour {
	
	public float spinSpeed;
	public float alphaSpeed;
	public float xForce;
	public float yForce;
	public AudioClip gameoverSound;
	
	public void Start () {
		rigidbody.AddForce (xForce, yForce, 0);
		
		if (PlayerPrefs.GetInt ("SoundOn") == 0)
		 {audio.PlayOneShot (gameoverSound);}
		
	}
	
	public void Update () {
		
		transform.Rotate (0,0,Time.deltaTime * spinSpeed);
		Color c = renderer.material.color;
		c.a = Mathf.Lerp (c.a, 0, Time.deltaTime * alphaSpeed);
		renderer.material.color = c;
		
	}
}
