/*
 * Plays a pre-match intro driven by the countdown value read each frame from
 * countDownScript.canCountCounter. As that value falls through 10, 2, 1, 0, -1 and three further
 * steps down to -1.36, it enables edge and strip movers, flashes white, grows and shrinks the
 * intro graphics along z, and plays each sound once behind a bool flag. Animation uses unscaled
 * time so it keeps running while Time.timeScale is 0, and each sound call briefly sets the time
 * scale to 1 if it was 0 at the first sound. On the first frame in the [-1, 0) window it calls
 * SetCameraSize, which writes goal positions, camera size and scoreboard scale into shared static
 * fields.
 */
using UnityEngine;

[System.Serializable]
public class getReady : MonoBehaviour {
	
	public Transform getReadyObj;
	public Transform videoballObj;
	public Transform vbToScaleObj;
	public Transform circlesAndGradients;
	
	public posEdgeOfScreen infoPosScript;
	public posEdgeOfScreen infoPosScript2;
	public posEdgeOfScreen topLeftPosScript;
	
	public posLerper3 bottomBgStripLerp;
	public posLerper3 dontTouchLerp;
	public posLerper3 holdToChargeLerp;
	public posLerper3 topBgStripLerp;
	
	public alphaChanger vbAlpha1;
	public alphaChanger vbAlpha2;
	
	public colorScript whiteFlashScript;
	
	public countdownHandler countDownScript;
	
	
	

	 
	 
	float counter = 0;
	 
	bool flashedOnce = false;
	 
	bool flashedTwice = false;
	 
	private Vector3 scaleHolder;
	 
	bool playedGetReadySound = false;
	 
	bool playedVideoballSound = false;
	
	
	AudioClip getReadySound2;
	
	bool playedGetReadySound2 = false;
	
	float whatTime = 0;
	
	float countDownTime;
	
	object circleBg;
	
	bool destroyedCircles = false;
	
	public getReady ()
	{
	}

	public virtual void Start (){
		
		// Collapses both graphics to zero z scale so they start hidden; Update grows them later.
		Vector3 sc = getReadyObj.transform.localScale; sc.z = 0; getReadyObj.transform.localScale = sc;
		
		Vector3 sc2 = videoballObj.transform.localScale; sc2.z = 0; videoballObj.transform.localScale = sc2;
		
		getReadySound2 = SfxManager.Instance().getReady;
	}
	
	public virtual void Update (){
		
		// Unscaled so the intro animates even when the game is paused with timeScale 0.
		float dt = Time.unscaledDeltaTime;
	 
		countDownTime = countDownScript.canCountCounter;
		
		if (!((countDownTime >= 10)))
		{
			infoPosScript.enabled = true;
			
			if (!((playedGetReadySound))){
				playedGetReadySound = true;
				// The time scale is captured only here; the later sound blocks reuse this value
				// when they toggle the time scale.
				whatTime = Time.timeScale;
				if (whatTime == 0) Time.timeScale = 1;
				
				SfxManager.PlayRandomGetReadyForVideoball();
				
				if (whatTime == 0) Time.timeScale = 0;
			}
		}
		
		// Runs only in the window 1 <= count < 2.
		if (!((countDownTime >= 2))){ if (!((countDownTime < 1)))
		{
			if (!((flashedOnce))){
				flashedOnce = true;
				whiteFlashScript.myAlphaOverride = .7f;
			}
			
			if (getReadyObj != null)
			{
				// Lerp with 10 * dt covers a fixed share of the remaining distance each frame,
				// about 16% at dt 0.016, so the z scale eases toward its target.
				Vector3 sc = getReadyObj.transform.localScale; sc.z = Mathf.Lerp(sc.z, .5205875f, 10 * dt); getReadyObj.transform.localScale = sc;
			}
			
			
			if (!((playedGetReadySound2))){
				playedGetReadySound2 = true;
			
				if (whatTime == 0) Time.timeScale = 1;
				
				AudioSource.PlayClipAtPoint(getReadySound2, new Vector3(0,0,0), SfxManager.GetSoundVolume());
				
				if (whatTime == 0) Time.timeScale = 0;
			}
		
		} }
		
		// Below 1 the grow window has ended, so this shrinks the z scale back toward 0 at the
		// faster rate of 15.
		if ((countDownTime >= 1) == false)
		{
			if (getReadyObj != null)
			{			
				infoPosScript.offset = -20;
				
				Vector3 sc2 = getReadyObj.transform.localScale; sc2.z = Mathf.Lerp(sc2.z, 0, 15 * dt); getReadyObj.transform.localScale = sc2;
			}
		}
		
		// Runs only in the window -1 <= count < 0; the flag makes the flash and SetCameraSize
		// happen once.
		if (!((countDownTime >= 0))){ if (!((countDownTime < -1)))
		{
			if (!((flashedTwice))){
				flashedTwice = true;
				whiteFlashScript.myAlphaOverride = .7f;
				scaleHolder = vbToScaleObj.transform.localScale;
				SetCameraSize();
			}
			
			Vector3 sc3 = videoballObj.transform.localScale; sc3.z = Mathf.Lerp(sc3.z, .7717327f, 10 * dt); videoballObj.transform.localScale = sc3;
		
			vbAlpha1.enabled = true;
			vbAlpha2.enabled = true;
			
			vbToScaleObj.transform.localScale = Vector3.Lerp(vbToScaleObj.transform.localScale, new Vector3(.1798115f,.2797751f,.1798115f), 10 * dt);
			
			if (!((playedVideoballSound))){
				playedVideoballSound = true;
				if (whatTime == 0) Time.timeScale = 1;
				
				SfxManager.PlayRandomVideoball();
				
				if (whatTime == 0) Time.timeScale = 0;
			}
		
		} }
		
		// Stays true for the rest of the sequence, so these run every frame; Destroy is repeated
		// only until the destroyed object compares equal to null.
		if ((countDownTime >= 0) == false)
		{
			bottomBgStripLerp.enabled = true;
	
			topBgStripLerp.enabled = true;
			
			topLeftPosScript.offset = -25;
			
			if (circlesAndGradients !=null)
				{Destroy(circlesAndGradients.gameObject);}
				
			if (destroyedCircles == false)
			{
				if (Globals.CircleBgHolder != null)
					{Destroy(Globals.CircleBgHolder.gameObject);}
				destroyedCircles = true;
			}
				
		}
		
		// Thresholds step down by 0.12: -1, -1.12, -1.24, -1.36.
		float first = -1;
		float second = first - .12f;
		float third = second - .12f;
		float fourth = third - .12f;
		
		// From -1 to -1.12 the object stretches into a thin tall shape and the second alpha starts
		// fading.
		if (!((countDownTime >= first))){ if (!((countDownTime < second)))
		{
			
			vbToScaleObj.transform.localScale = Vector3.Lerp(vbToScaleObj.transform.localScale, new Vector3(.0026971726f,1.3988755f,.1798115f), 20 * dt);
			
			vbAlpha2.fadeOut = true;
		} }
		
		// From -1.12 to -1.24 it flattens into a wide strip.
		if (!((countDownTime >= second))){ if (!((countDownTime < third)))
		{
		
			vbToScaleObj.transform.localScale = Vector3.Lerp(vbToScaleObj.transform.localScale, new Vector3(.8990575f,.02797751f,.1798115f), 20 * dt);
		} }
		
		// Below -1.24 it shrinks to nothing; from -1.36 the other graphic also collapses along z.
		if ((countDownTime >= third) == false)
		{
			vbToScaleObj.transform.localScale = Vector3.Lerp(vbToScaleObj.transform.localScale, Vector3.zero, 20 * dt);
		}
		
		if ((countDownTime >= fourth) == false)
		{
			Vector3 sc5 = videoballObj.transform.localScale; sc5.z = Mathf.Lerp(sc5.z, 0, 14 * dt); videoballObj.transform.localScale = sc5;
		}
	}
	
	/// <summary>
	/// Returns early if no levelObj exists. Sizes derive from the ratio topWall z / -19: at z = -19
	/// the ratio is 1, giving camera size 23, scoreboard z -20.76 and scale .91; at z = -38 they
	/// double to 46, -41.52 and 1.82.
	/// </summary>
	public virtual void SetCameraSize (){
				
		GameObject levelObject = GameObject.Find("levelObj");
		
		if (!levelObject) return;
		
		Transform levelObj = GameObject.Find("levelObj").transform;
		
		Transform scoringWall = levelObj.FindChild("topWall");
		
		Transform scoringWallRight = levelObj.FindChild("scoreWallRight");
		
		scoringWallRight.transform.parent = null;
		
		Globals.RightGoalPos = scoringWallRight.transform.position;
		
		// The left goal is the right goal mirrored across x = 0.
		Globals.LeftGoalPos = new Vector3(Globals.RightGoalPos.x * -1, Globals.RightGoalPos.y, Globals.RightGoalPos.z);
		
		scoringWallRight.transform.parent = levelObj.transform;
		
		// Uses the absolute x of the object with the ZoneLine tag as the distance to the field
		// line.
		Globals.FieldLineDistance = Mathf.Abs(GameObject.FindWithTag ("ZoneLine").transform.position.x);
		
		mainCamera.OriginalCamSize = 23 * (scoringWall.transform.position.z / -19);
		
		mainCamera.CamSizeToGoTo = mainCamera.OriginalCamSize;
		
		scoreboardPosition.ZPos = -20.76f * (scoringWall.transform.position.z / -19);
		
		scoreboardPosition.scaleTo = new Vector3(.91f,.91f,.91f) * (scoringWall.transform.position.z / -19);
		
		scoreboardPosition sbp = (scoreboardPosition)GameObject.Find("scoreboard3").GetComponent(typeof(scoreboardPosition));
		scoreboardPosition sbp2 = (scoreboardPosition)GameObject.Find("logoForBottom").GetComponent(typeof(scoreboardPosition));
		
		
		// Called after the static ZPos and scaleTo are updated, so both scoreboards pick up the
		// new values.
		sbp.RefreshPosition();
		sbp2.RefreshPosition();
		
		Globals.BoundaryMod = scoringWall.transform.position.z / -19;
		
	}
}
