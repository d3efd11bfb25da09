using UnityEngine;
using System;

[System.Serializable]
public class wallBounce : MonoBehaviour {
	// The turn this wall sends the player: Left on the right wall, Right on the left, Down on the top, Up on the bottom.
	public string turn;
	
public void OnCollisionEnter (Collision hit) {
	if (hit.transform.gameObject.name == "Player")
		{
			hit.transform.SendMessage (turn, SendMessageOptions.DontRequireReceiver);
			hit.transform.SendMessage ("IncreaseScore", SendMessageOptions.DontRequireReceiver);
		}
	}
}
