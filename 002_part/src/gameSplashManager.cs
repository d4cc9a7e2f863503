/*
 * Plays a timed "get ready" splash on unscaled time so that it runs while the game is paused. Two
 * banners slide in from opposite sides at a speed that keeps increasing. The strip then snaps to z
 * 0 and wobbles, and flashes fire at fixed times. From 4.5 seconds the bullets shrink and the
 * strip flattens, and the object destroys itself after 6 seconds.
 */
using UnityEngine;

[System.Serializable]
public class gameSplashManager : MonoBehaviour
{
	public float getReadySpeed = 10f;

	public float getReadySpeedIncrease = 1f;
	
	public Transform getReadyTop;
	
	public Transform getReadyBottom;
	
	private Vector3 gRTopOrigPos = default(Vector3);
	
	private Vector3 gRBotOrigPos = default(Vector3);

	private Vector3 gRTopStartPos = default(Vector3);
	
	private Vector3 gRBotStartPos = default(Vector3);

	private float getReadyMoveAmount = default(float);
	
	public Transform strip;

	public colorScript flashTopAlpha;
	
	private bool topFlashed = default(bool);
	
	public colorScript flashBottomAlpha;

	private bool bottomFlashed = default(bool);

	private bool bottomFlashed2 = default(bool);

	public colorScript flashBottomBGAlpha;

	private float flashBottomAlphaAmount = default(float);

	public moveAndPopBack moveAndPopScript;
	
	private float overallCount = default(float);

	public bulletShrink bulletShrinkTop;
	
	public bulletShrink bulletShrinkBottom;

	public virtual void Start()
	{
		gRTopOrigPos = getReadyTop.transform.position;
		gRBotOrigPos = getReadyBottom.transform.position;
		// The start offsets mirror each other, so the two banners come in from opposite
		// directions.
		gRTopStartPos = getReadyTop.transform.position + new Vector3(20,0,-8);
		gRBotStartPos = getReadyBottom.transform.position + new Vector3(-20,0,8);
		
		getReadyTop.transform.position = gRTopStartPos;
		getReadyBottom.transform.position = gRBotStartPos;
	}
	
	public virtual void Update()
	{
		float _deltaTime = Time.unscaledDeltaTime;
		
		overallCount += _deltaTime;
		
		// Speed itself rises each frame, so progress grows quadratically; with speed 10 and
		// increase 1, progress reaches 1 after about 0.1 seconds.
		getReadyMoveAmount += getReadySpeed * _deltaTime;
		getReadySpeed += getReadySpeedIncrease * _deltaTime;
		
		// Vector3.Lerp clamps progress to 0 to 1, so overshooting leaves each banner resting at
		// its original position.
		getReadyTop.transform.position = Vector3.Lerp(gRTopStartPos, gRTopOrigPos, getReadyMoveAmount);
		getReadyBottom.transform.position = Vector3.Lerp(gRBotStartPos, gRBotOrigPos, getReadyMoveAmount);

		// The z check makes this block run only while the strip is off z 0; since the block sets z
		// to 0, it runs once if the strip starts elsewhere.
		if(getReadyMoveAmount >= 1)
		if(strip.transform.position.z != 0)
		{
			strip.transform.position = new Vector3(strip.transform.position.x,strip.transform.position.y,(int)0);
			(strip.GetComponent(typeof(wobbleGeneral)) as wobbleGeneral).enabled = true;
			
			moveAndPopScript.position1.z = 0;
			moveAndPopScript.position2.z = 0;
			
			if(!topFlashed)
			{
				topFlashed = true;
				flashTopAlpha.myAlphaOverride = 1;
			}
		}

		// The bottom flash fires once at 0.95 seconds.
		if(overallCount > 0.95f)
		if(!bottomFlashed)
		{
			bottomFlashed = true;
			flashBottomAlpha.myAlphaOverride = 1;
		}

		// A second flash fires at 3.25 seconds, and after that the background alpha rises by 1 per
		// second with no upper limit.
		if(overallCount > 3.25f)
		{
			if(!bottomFlashed2)
			{
				bottomFlashed2 = true;
				flashBottomAlpha.myAlphaOverride = 1;
			}
			flashBottomAlphaAmount += _deltaTime;
			flashBottomBGAlpha.myAlphaOverride = flashBottomAlphaAmount;
		}
			
		if(overallCount > 4.5f)
		{
			bulletShrinkTop.enabled = true;
			bulletShrinkBottom.enabled = true;
		
			(strip.GetComponent(typeof(wobbleGeneral)) as wobbleGeneral).enabled = false;
				
			// The depth scale shrinks by 3 per second and is clamped at 0; starting from 1, it
			// flattens in about a third of a second.
			strip.transform.localScale = new Vector3(strip.transform.localScale.x, strip.transform.localScale.y, strip.transform.localScale.z- 3 * _deltaTime);
			if(strip.transform.localScale.z < 0)
			{
				strip.transform.localScale = new Vector3(strip.transform.localScale.x, strip.transform.localScale.y, 0);
			}
		}
		
		// The splash ends after 6 seconds.
		if(overallCount > 6) Destroy(this.gameObject);
	}
	
	public virtual void Main()
	{
	}
}
