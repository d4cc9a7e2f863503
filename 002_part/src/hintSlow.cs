/*
 * Sets posLerper3's speed from the object's x position against two thresholds, slow below amount
 * and fast below amount2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class hintSlow : MonoBehaviour {

	public float amount;
	
	public float amount2;
	
	public float slowSpeed;
	
	public float speedUpSpeed;
	
	public posLerper3 posLerperScript;
	
	public bool goingRight;
	
	
	public hintSlow (){
		
		amount = 5.58f;
		amount2 = -30.5f;
		slowSpeed = .1f;
		speedUpSpeed = .5f;
		
		goingRight = true;
	}
	
	public virtual void Start (){}
	
	
	public virtual void Update ()
	{
		if (goingRight){
			if (!((transform.position.x >= amount)))
				posLerperScript.speed = slowSpeed;
			
			// Checked after the slow test, so when both hold the fast speed wins. With the
			// defaults, moving right gives fast below -30.5, slow up to 5.58, and no change above.
			if (!((transform.position.x >= amount2)))
				posLerperScript.speed = speedUpSpeed;
		}
		
		if (!goingRight){
			if (((transform.position.x <= amount)))
				posLerperScript.speed = slowSpeed;
			
			if (((transform.position.x <= amount2)))
				posLerperScript.speed = speedUpSpeed;
		}
	}
}
