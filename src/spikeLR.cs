using UnityEngine;
using System;

[System.Serializable]
public class spikeLR : MonoBehaviour {
	public Transform player;
	bool playerStillAllive;
	private bool engagedLR;
	private bool engagedTB;
	public float distance;
	public float speed;
	public float newY;
	public float startY;
	
	public spikeLR ()
	{
		playerStillAllive = true;
	}
	
	public void Start ()
	{
		speed = 5;
	}
	
public void OnCollisionEnter (Collision hit) {
	if (playerStillAllive == true)
		{
			if (hit.transform.gameObject.name == "Player")
			{
			// Run here, not on the player: GameOver destroys the player, whose coroutines would stop at its wait.
			StartCoroutine (player.GetComponent<swipe>().GameOver ());
			playerStillAllive = false;
			}
		}
	}
	public void SingleEngageLR() {engagedLR = true;}
	public void SingleEngageTB() {engagedTB = true;}
	public void SingleEngage() {engagedLR = true;}
	public void SingleDisEngage() {engagedLR = false;}
}
