/*
 * Wobbles the object's z scale with a sine wave whose size shrinks linearly in real time, while
 * its x position slides from a start offset back to its original x. When the size reaches 0, scale
 * and position snap back to the values captured in Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class goalWobble : MonoBehaviour {

	public float speed;
	
	public float amount;
	
	public float amountTemp;
	
	public float decreaseAmount;
	
	public bool forLeft;
	
	public float offsetPositionAmount;
	
	private float offsetPositionAmountChanger;
	
	private Vector3 firstScale;
	
	private Vector3 firstPos;
	
	public goalWobble (){
		speed = 5;
		amount = 10;
		decreaseAmount = 0.25f;
		forLeft = true;
		offsetPositionAmount = 1;
	}
	
	public virtual void Start (){
		
		firstScale = transform.localScale;
		
		firstPos = transform.localPosition;
		
		// The right-side version mirrors the sideways offset.
		if (!forLeft)
			offsetPositionAmount *= -1;
		
		amountTemp = amount;
	}
	
	
	
	public virtual void Update ()
	{
		// With the defaults the wobble lasts 10 / 0.25 = 40 real seconds.
		amountTemp -= decreaseAmount * Time.unscaledDeltaTime;
		
		if (amountTemp < 0)
			amountTemp = 0;
		
		// The offset scales with the wobble left: amountTemp 5 of amount 10 gives half the offset.
		offsetPositionAmountChanger = (amountTemp / amount) * offsetPositionAmount;
	
		float sinAmount = Mathf.Sin(Time.realtimeSinceStartup * speed) * amountTemp;
	
		
		if (amountTemp > 0)
		{
			Vector3 sc = transform.localScale;
			
			sc.z = firstScale.z + sinAmount;
			
			transform.localScale = sc;
			
			Vector3 sc2 = transform.localPosition;
			
			sc2.x = firstPos.x + offsetPositionAmountChanger;
			
			transform.localPosition = sc2;
		}
		else
		{
			Vector3 sc = transform.localScale;
			
			sc.z = firstScale.z;
			
			transform.localScale = sc;
			
			Vector3 sc2 = transform.localPosition;
			
			sc2.x = firstPos.x;
			
			transform.localPosition = sc2;
		}
	}
}
