/*
 * Drives the end-of-round screen and the spike rows. Start hides the scoreboard, its text, the
 * replay button and its label by zeroing their alpha. Once TextReveal sets reveal, Update fades
 * the score out and the gui texts in, enables the replay button's collider and starts
 * CascadeAlpha. CascadeAlpha raises firstElement, secondElement and thirdElement 0.3 seconds
 * apart, and each flag lets Update ease one more element toward full alpha. Separately, the engage
 * and disengage methods send messages to the left/right or top/bottom spike transforms, which the
 * spikes' own scripts handle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class setSpikes : MonoBehaviour {
	
	/// <summary>
	/// Track which spike pair was last engaged: the FullyEngage methods set these, the DisEngage
	/// methods clear them, and Start resets both to false.
	/// </summary>
	public bool leftEngage;
	public bool TBEngage;
	
	public Transform leftSet;
	public Transform rightSet;
	public Transform TopSet;
	public Transform BottomSet;
	
	public Transform lspike1;
	public Transform lspike2;
	public Transform lspike3;
	public Transform lspike4;
	public Transform lspike5;
	public Transform lspike6;
	public Transform lspike7;
	public Transform lspike8;
	public Transform lspike9;
	public Transform lspike10;
	
	public Transform rspike1;
	public Transform rspike2;
	public Transform rspike3;
	public Transform rspike4;
	public Transform rspike5;
	public Transform rspike6;
	public Transform rspike7;
	public Transform rspike8;
	public Transform rspike9;
	public Transform rspike10;
	
	public Transform tspike1;
	public Transform tspike2;
	public Transform tspike3;
	public Transform tspike4;
	public Transform tspike5;
	public Transform tspike6;
	public Transform tspike7;
	
	public Transform bspike1;
	public Transform bspike2;
	public Transform bspike3;
	public Transform bspike4;
	public Transform bspike5;
	public Transform bspike6;
	public Transform bspike7;
	
	public Vector3 leftStartVector;
	public Vector3 rightStartVector;
	public Vector3 TopStartVector;
	public Vector3 BottomStartVector;
	
	public Vector3 leftEndVector;
	public Vector3 rightEndVector;
	public Vector3 TopEndVector;
	public Vector3 BottomEndVector;
	
	public float smoothing;
	
	public TextMesh scoreText;
	public TextMesh bestText;
	public Transform guiTexts;
	
	/// <summary>
	/// Rate for every fade in Update: each frame an alpha moves the fraction Time.deltaTime *
	/// colorSpeed of its remaining gap, so colorSpeed 2 at 0.02 s per frame covers 4% of the gap.
	/// </summary>
	public float colorSpeed;
	
	public bool reveal;
	
	public Transform ReplayButton;
	public Transform buttonText;
	
	public TextMesh scoreBoardText;
	public Transform scoreBoard;
	
	/// <summary>
	/// hasBeenDone keeps CascadeAlpha to a single run; the three Element flags are raised in order
	/// by that run, and each switches on one fade in Update. Nothing here clears them again.
	/// </summary>
	public bool hasBeenDone;
	public bool firstElement;
	public bool secondElement;
	public bool thirdElement;
	
	public void Start () {
		leftEngage = false;
		TBEngage = false;
		reveal = false;
		// The replay button starts with its collider off, so raycasts pass through it while it is
		// invisible; the reveal branch of Update turns the collider back on.
		ReplayButton.collider.active = false;
		
		// Zero the alpha of the four end-screen pieces so Update's fades raise them from nothing.
		// The score, best and gui texts are not touched here and keep whatever alpha their
		// materials start with.
		Color c;
		c = ReplayButton.renderer.material.color;
		c.a = 0;
		ReplayButton.renderer.material.color = c;
		c = buttonText.renderer.material.color;
		c.a = 0;
		buttonText.renderer.material.color = c;
		c = scoreBoard.renderer.material.color;
		c.a = 0;
		scoreBoard.renderer.material.color = c;
		c = scoreBoardText.renderer.material.color;
		c.a = 0;
		scoreBoardText.renderer.material.color = c;
		
	}
	
	public void Update () {	
	
		Color c;
		
		// Each fade is an exponential ease rather than a fixed-length one: with a fraction of
		// 0.04, alpha goes from 0 to 0.04, then 0.0784, then 0.1153, nearing 1 without ever
		// reaching it exactly.
		if (firstElement == true)
		{
			c = scoreBoard.renderer.material.color;
			c.a = Mathf.Lerp (c.a, 1, Time.deltaTime * colorSpeed);
			scoreBoard.renderer.material.color = c;
			c = scoreBoardText.renderer.material.color;
			c.a = Mathf.Lerp (c.a, 1, Time.deltaTime * colorSpeed);
			scoreBoardText.renderer.material.color = c;
		}
		
		if (secondElement == true)
		{
			c = ReplayButton.renderer.material.color;
			c.a = Mathf.Lerp (c.a, 1, Time.deltaTime * colorSpeed);
			ReplayButton.renderer.material.color = c;
			c = buttonText.renderer.material.color;
			// The label eases from the replay button's freshly updated alpha instead of its own,
			// so it tracks the button's fade one step ahead of it.
			c.a = Mathf.Lerp (ReplayButton.renderer.material.color.a, 1, Time.deltaTime * colorSpeed);
			buttonText.renderer.material.color = c;
		}
		
		if (thirdElement == true)
		{
			c = bestText.renderer.material.color;
			c.a = Mathf.Lerp (c.a, 1, Time.deltaTime * colorSpeed);
			bestText.renderer.material.color = c;
		}
		
		// While reveal is true this branch runs every frame: the score eases toward 0, the gui
		// texts toward 1, and the collider is enabled again each time.
		if (reveal == true)
		{
			c = scoreText.renderer.material.color;
			c.a = Mathf.Lerp (c.a, 0, Time.deltaTime * colorSpeed);
			scoreText.renderer.material.color = c;
			c = guiTexts.renderer.material.color;
			c.a = Mathf.Lerp (c.a, 1, Time.deltaTime * colorSpeed);
			guiTexts.renderer.material.color = c;
			ReplayButton.collider.active = true;
			// A new coroutine is started on each of these frames; all but the first return at once
			// because hasBeenDone is already true.
			StartCoroutine ("CascadeAlpha");
		}
	}
	
	/// <summary>
	/// Counted from the first reveal frame, the scoreboard fade starts at 0.3 s, the replay button
	/// at 0.6 s and the best text at 0.9 s.
	/// </summary>
	public IEnumerator CascadeAlpha()
	{
        // Ensures that the burst is only done once			
		if (!hasBeenDone) 
		{
			// Set before the first yield, so coroutines started on later frames, during the waits,
			// already see it and skip the body.
			hasBeenDone = true;
			
            // Pause for 0.3 seconds before gradually highering alpha of scoreboard
			yield return new WaitForSeconds (0.3f);
			
			firstElement = true;
			
			// Pause for 0.3 seconds before gradually highering alpha of replay button
			yield return new WaitForSeconds (0.3f);
			
			secondElement = true;
			
			// Pause for 0.3 seconds before gradually highering alpha of best score text
			yield return new WaitForSeconds (0.3f);
			
			thirdElement = true;
        
		}
	}
	
	
	/// <summary>
	/// The only place reveal is set; nothing in this class sets it back to false, so the reveal
	/// branch keeps running from then on.
	/// </summary>
	public void TextReveal () {reveal = true;}
	
	/// <summary>
	/// Sends MustSingleEngage to all ten left and ten right spikes; in spikesNoCollsionLR that
	/// forces a spike toward its engaged x. DontRequireReceiver keeps objects without that handler
	/// from raising an error, but each of the twenty fields must be assigned or the call throws.
	/// </summary>
	public void FullyEngageLR()
	{
		leftEngage = true;//left and right settings
		lspike1.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike2.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike3.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike4.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike5.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike6.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike7.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike8.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike9.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		lspike10.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		
		rspike1.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike2.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike3.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike4.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike5.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike6.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike7.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike8.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike9.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		rspike10.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Same broadcast for the seven top and seven bottom spikes.
	/// </summary>
	public void FullyEngageTB()
	{
		TBEngage = true;//top and bottom settings
		tspike1.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		tspike2.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		tspike3.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		tspike4.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		tspike5.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		tspike6.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		tspike7.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
	
	
		bspike1.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		bspike2.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		bspike3.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		bspike4.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		bspike5.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		bspike6.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
		bspike7.SendMessage ("MustSingleEngage", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// OptionalSingleDisEngage only clears the forced flag; since MustSingleEngage already cleared
	/// engagedLR, a spikesNoCollsionLR spike then eases back to its start x.
	/// </summary>
	public void LRDisEngage()
	{
		leftEngage = false;
		lspike1.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike2.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike3.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike4.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike5.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike6.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike7.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike8.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike9.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		lspike10.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		
		rspike1.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike2.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike3.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike4.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike5.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike6.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike7.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike8.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike9.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		rspike10.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Releases the top and bottom spikes the same way.
	/// </summary>
	public void TBDisEngage()
	{
		TBEngage = false;
		tspike1.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		tspike2.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		tspike3.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		tspike4.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		tspike5.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		tspike6.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		tspike7.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		
		bspike1.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		bspike2.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		bspike3.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		bspike4.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		bspike5.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		bspike6.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
		bspike7.SendMessage ("OptionalSingleDisEngage", SendMessageOptions.DontRequireReceiver);
	}
}
