/*
 * Eases this object's x each frame toward newX while engaged, either forced by MustSingleEngage or
 * set by SingleEngage, and back toward startX otherwise.
 */
using UnityEngine;
using System;

[System.Serializable]
public class spikesNoCollsionLR : MonoBehaviour {
	
	private bool engagedLR;
	private bool engagedTB;
	public float distance;
	public float speed;
	public float newX;
	public float startX;
	private bool mustEngage;
	
	public void Start ()
	{
		speed = 5;
	}
	public void Update ()
	{
		Vector3 pos = transform.position;
		if (mustEngage == true || engagedLR == true)
		{
			// Start fixes speed at 5, so with 0.02 s frames the fraction is 0.1: from x 0 toward
			// 10 it moves to 1, then 1.9.
			pos.x = Mathf.Lerp (transform.position.x, newX, Time.deltaTime * speed);
		}
		else
		{
			pos.x = Mathf.Lerp (transform.position.x, startX, Time.deltaTime * speed);
		}
		transform.position = pos;
	}
	public void SingleEngageLR() {engagedLR = true;}
	public void SingleEngage() {engagedLR = true;}
	public void SingleDisEngage() {engagedLR = false;}
	
	public void MustSingleEngage()
	{
		mustEngage = true;
		engagedLR = false;
	}
	
	public void OptionalSingleDisEngage()
	{
		mustEngage = false;
	}
}
