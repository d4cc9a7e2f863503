/*
 * Drives the title screen. Start freezes time, sets the camera and scoreboard globals, picks the
 * title song and may open a sign-out or lost-connection notice strip. Update does nothing while a
 * controller-disconnect dialog is open. Otherwise it first counts an unscaled wait in WaitSome,
 * then runs UpdateAfterWait, which scales in the two title texts, plays a sample and listens for
 * player 1's Shoot button. A Shoot press with no strip shown calls NextMenu. Once 3 seconds have
 * passed, the title pieces detach and slide away and the control-select object is spawned. The
 * object then destroys itself after 3 more seconds of scaled time unless dontDestroy is set.
 */
using UnityEngine;

[System.Serializable]
public class titleObjScript : MonoBehaviour
{
	/// <summary>
	/// Set once the exit animation has started; from then on destroyDelayCount gathers scaled time
	/// toward self-destruction.
	/// </summary>
	private bool destroyDelay;
	private float destroyDelayCount;
	/// <summary>
	/// Becomes true after 3 unscaled seconds of UpdateAfterWait; the exit sequence needs it even if
	/// start was already pressed.
	/// </summary>
	private bool canHitKey;
	private float canHitKeyCount;
	/// <summary>
	/// Static, so it outlives this instance and decides what the next title screen's Start shows;
	/// it is written through SetShowSignedOutNotification, which logs each change.
	/// </summary>
	[System.NonSerialized]
	private static bool showSignedOutNotification;
	[System.NonSerialized]
	public static bool showLostConnectionNotification;
	[System.NonSerialized]
	public static bool showProgressWillNotBeSavedNotification;
	public GameObject notificationStrip;
	public TextMesh notificationHeaderText;
	public TextMesh notificationEtcText;
	/// <summary>
	/// Unscaled time since the strip was last shown; Shoot cannot dismiss the strip until this
	/// exceeds notificationStripMinTime (0.5 s, set in the constructor).
	/// </summary>
	private float notificationStripTimer;
	private float notificationStripMinTime;
	/// <summary>
	/// Set by NextMenu and cleared when the exit sequence begins or the progress warning is shown;
	/// Start also passes it to InputWrapper.ClearJoystickAssignments.
	/// </summary>
	public bool menuHitStart;
	public GameObject startText;
	public posLerper textPosLerper;
	public posLerper stripPosLerper;
	public alphaChanger bgAlphaChange;
	public Transform controlSelectObj;
	public Transform stripObj;
	public Transform emblemObj;
	public Transform vbTextObj;
	public Transform newTextObj;
	/// <summary>
	/// Target scales for the grow-in: Start zeroes both texts and UpdateAfterWait grows them back
	/// up to these values.
	/// </summary>
	public Vector3 vbTextObjOrigScale;
	public Transform abTextObj;
	public Vector3 abTextObjOrigScale;
	public Transform dottedBg;
	public Transform fadeObj;
	/// <summary>
	/// Guards the control-select instantiation so it happens at most once per instance.
	/// </summary>
	public bool canMakeControlObj = true;
	public bool dontDestroy;
	private AudioClip videoballJingle;
	private bool playedVideoballSample;
	private bool didWait;
	private float didWaitCount;
	/// <summary>
	/// Start overwrites this from Globals.TitleStripDidWaitAmount, or with 0 when the jingle is not
	/// to be played.
	/// </summary>
	public float didWaitAmount = 4f;
	private bool didScaleFix;

	public titleObjScript ()
	{
		notificationStripMinTime = 0.5f;
	}

	static public void SetShowSignedOutNotification(bool value)
	{
		DebugText.Instance.Text("Setting showSignedOutNotification to " + value);
		showSignedOutNotification = value;
	}

	public virtual void Start ()
	{
		newTextObj.gameObject.SetActive(false);
		stripObj.gameObject.SetActive(false);
		
		didWaitAmount = Globals.TitleStripDidWaitAmount;
		
		if(!Globals.PlayTitleJingle)
			didWaitAmount = 0;

		// With no wait the fade object is not needed, so it is destroyed at once.
		if(didWaitAmount==0)
			Destroy(fadeObj.gameObject);

		mainCamera.OriginalCamSize = 23;
		mainCamera.CamSizeToGoTo = mainCamera.OriginalCamSize;
		scoreboardPosition.ZPos = -20.76f;
		scoreboardPosition.scaleTo = new Vector3(0.91f,0.91f,0.91f);
		// Time is frozen on the title screen; the wait and animation timers use unscaledDeltaTime
		// so they still advance.
		Time.timeScale = 0;
		
		Globals.WhichSong = 3;
		musicHandler.MusicRefresh = true;
		
		vbTextObj.transform.localScale = Vector3.zero;
		abTextObj.transform.localScale = Vector3.zero;

		videoballJingle = SfxManager.Instance().jingle;

		// Sign-out takes priority over lost connection when both flags are set; the strip is only
		// opened here and is dismissed in UpdateAfterWait.
		if(showSignedOutNotification)
		{
			notificationStrip.SetActive(true);
			notificationStripTimer = 0;
			notificationHeaderText.text = LocalizationManager.Instance().GetLocalizedWordForKey("youHaveBeenSignedOut");
			notificationEtcText.text = LocalizationManager.Instance().GetLocalizedWordForKey("pressAnyButtonToContinue");
		}
		else if(showLostConnectionNotification)
		{
			notificationStrip.SetActive(true);
			notificationStripTimer = 0;
			notificationHeaderText.text = LocalizationManager.Instance().GetLocalizedWordForKey("onlineDisconnectedFromXBL");
			notificationEtcText.text = LocalizationManager.Instance().GetLocalizedWordForKey("pressAnyButtonToContinue");
		}
		Globals.IsOnTitleScreen = true;

		// In shuffle-party or PAX mode joystick assignments are kept, and UpdateAfterWait returns
		// before any input handling.
		if (!SetVariables.ShufflePartyMode && !SetVariables.PaxMode)
			InputWrapper.ClearJoystickAssignments(menuHitStart);
		else
			Vibration.GetVibrationEnabledSetting();
		
		// Restores a saved team colour only when colours are not random and the saved value
		// differs from the current one.
		if(VideoballPrefs.HasKey("Color") && !globalColors.IsRandom() && globalColors.GetColor() != VideoballPrefs.GetInt("Color"))
			globalColors.SetColor(VideoballPrefs.GetInt("Color") );
	}
	
	public virtual void OnDestroy()
	{
		Globals.IsOnTitleScreen = false;
	}

	public virtual void Update ()
	{
		// While the controller-disconnect dialog is open, all timers here pause.
		if(ControllerDisconnectedNotification.DialogOpen)
			return;
		
		// WaitSome may set didWait, so UpdateAfterWait can run in the same frame the wait ends.
		if(!didWait)
			WaitSome();
		
		if(didWait)
			UpdateAfterWait();
		
	}
	
	/// <summary>
	/// Does nothing in shuffle-party or PAX mode; otherwise marks start as pressed and reapplies
	/// the saved music volume (default if unsaved) and the vibration setting.
	/// </summary>
	public virtual void NextMenu ()
	{
		if (!SetVariables.ShufflePartyMode && !SetVariables.PaxMode)
		{
			menuHitStart = true;
			SfxManager.SetAndSaveMusicVolume(VideoballPrefs.GetFloat("MusicVolume",SfxManager.defaultAudioVolume));
			Vibration.GetVibrationEnabledSetting();
		}
	}
	
	public virtual void WaitSome ()
	{
		// Frames longer than 0.1 s are not counted, so a loading hitch cannot cut the wait short;
		// with didWaitAmount 4 at 60 fps, the wait ends after about 240 frames.
		if(Time.unscaledDeltaTime < 0.1f)
			didWaitCount += Time.unscaledDeltaTime;
		
		if(didWaitCount > didWaitAmount)
		{
			didWait = true;
			newTextObj.gameObject.SetActive(true);
			stripObj.gameObject.SetActive(true);
			// Time scale is raised to 1 only around the jingle call and set back to 0 before
			// returning.
			Time.timeScale = 1;
			
			if(Globals.PlayTitleJingle)
			{
				AudioSource.PlayClipAtPoint(videoballJingle,new Vector3(0,0,0),SfxManager.GetMusicVolume());
				// Clearing the flag stops later title loads from playing the jingle, and makes
				// Start give them a wait of 0.
				Globals.PlayTitleJingle = false;
			}
			Time.timeScale = 0;
		}
	}
	
	public virtual void UpdateAfterWait ()
	{
		// Schedule in unscaled seconds after the wait: the VB text grows from 2.1, the AB text
		// from 2.4, both snap to full size at 2.6, a sample plays at 2.9, and the exit is allowed
		// from 3.
		canHitKeyCount += Time.unscaledDeltaTime;
		
		if(canHitKeyCount > 3)
			canHitKey = true;
	
		float scaler = 7.2f;
		float scaler2 = 2f;
		if(canHitKeyCount > 2.1f)
		{
			if(vbTextObj.transform.parent != null)
			{
				// At 7.2 units per second, an original scale of 1.8 is reached in 0.25 s; only x
				// is compared, and any overshoot snaps to the original scale.
				vbTextObj.transform.localScale += new Vector3 (scaler * Time.unscaledDeltaTime, scaler * Time.unscaledDeltaTime, scaler * Time.unscaledDeltaTime);
				if(vbTextObj.transform.localScale.x > vbTextObjOrigScale.x )//if at org scale
					vbTextObj.transform.localScale = vbTextObjOrigScale;
			}
		}
		
		if(canHitKeyCount > 2.4f)
		{
			if(vbTextObj.transform.parent != null)
			{
				abTextObj.transform.localScale += new Vector3 (scaler2 * Time.unscaledDeltaTime, scaler2 * Time.unscaledDeltaTime, scaler2 * Time.unscaledDeltaTime);
				if(abTextObj.transform.localScale.x > abTextObjOrigScale.x )//if at org scale
					abTextObj.transform.localScale = abTextObjOrigScale;
			}
		}
		
		if(canHitKeyCount > 2.6f )
		{
			if(!didScaleFix)
			{
				vbTextObj.transform.localScale = vbTextObjOrigScale;
				abTextObj.transform.localScale = abTextObjOrigScale;
				didScaleFix = true;
			}
		}
		
		if(canHitKeyCount > 2.9f && !playedVideoballSample)
		{
			playedVideoballSample = true;
			Time.timeScale = 1;
			SfxManager.PlayRandomVideoball();
			Time.timeScale = 0;
		}

		
		// In these modes the title stays on screen without reading input.
		if(SetVariables.ShufflePartyMode || SetVariables.PaxMode)
			return;
		
		// Until start is pressed, any controller can claim the next free player slot.
		if(!menuHitStart)
			InputWrapper.PollForInputAndAssignNextAvailablePlayer(true);

		notificationStripTimer += Time.unscaledDeltaTime;
		
		// Only player 1's Shoot dismisses the strip, and only after the minimum display time.
		// Dismissing the sign-out notice clears its flag; dismissing the progress warning clears
		// the lost-connection and progress flags and continues through NextMenu.
		if(notificationStrip.activeInHierarchy && InputWrapper.GetButtonUp(InputWrapper.ButtonActions.Shoot, 1) && notificationStripTimer > notificationStripMinTime)
		{
			notificationStrip.SetActive(false);
			if(showSignedOutNotification)
				SetShowSignedOutNotification(false);
			else if(showProgressWillNotBeSavedNotification)
			{
				showLostConnectionNotification = false;
				showProgressWillNotBeSavedNotification = false;
				NextMenu();
			}
		}
		else if(!notificationStrip.activeInHierarchy)
		{
			if(InputWrapper.GetButtonUp(InputWrapper.ButtonActions.Shoot, 1) && !notificationStrip.activeInHierarchy)
			{
				// If player 1 pressed Shoot without an assigned joystick, the keyboard is taken as
				// player 1's device.
				if(!InputWrapper.IsPlayerAssignedAJoystick(1))
					InputWrapper.keyboardMode = true;
				NextMenu();
			}
			
			// Runs once, because destroyDelay becomes true and menuHitStart false inside.
			if(menuHitStart && canHitKey && !destroyDelay)
			{
				//remove the temporary scale fixing done above
				vbTextObj.transform.localScale = vbTextObjOrigScale;
				abTextObj.transform.localScale = abTextObjOrigScale;
				didScaleFix = true;

				// Detaching these pieces lets them move in world space and survive when this
				// object is destroyed.
				emblemObj.transform.parent = null;
				stripObj.transform.parent = null;
				vbTextObj.transform.parent = null;
				dottedBg.transform.parent = null;

				// Each lerp gets a world target that keeps the current y, a speed of 6 and a
				// smaller scale.
				lerpToPosGiven emblemObjScript = (lerpToPosGiven)emblemObj.GetComponent(typeof(lerpToPosGiven));
				emblemObjScript.enabled = true;
				emblemObjScript.newPosition = new Vector3 (23,emblemObj.transform.position.y,-10);
				emblemObjScript.mySpeed = 6;
				emblemObjScript.newScale = new Vector3 (0.5f,0.5f,0.5f);

				lerpToPosGiven stripObjScript = (lerpToPosGiven)stripObj.GetComponent(typeof(lerpToPosGiven));
				posLerper posLerper = (posLerper)stripObj.GetComponent(typeof(posLerper));
				// The strip's posLerper is disabled while its lerpToPosGiven is enabled.
				posLerper.enabled = false;
				stripObjScript.enabled = true;
				stripObjScript.newPosition = new Vector3 (0,stripObj.transform.position.y,-10);
				stripObjScript.mySpeed = 6;
				stripObjScript.newScale = new Vector3 (0.5f,0.5f,0.5f);

				lerpToPosGiven vbTextObjScript = (lerpToPosGiven)vbTextObj.GetComponent(typeof(lerpToPosGiven));
				vbTextObjScript.enabled = true;
				vbTextObjScript.newPosition = new Vector3 (-7,vbTextObj.transform.position.y,-8.9f);
				vbTextObjScript.mySpeed = 6;
				vbTextObjScript.newScale = new Vector3 (0.3f,0.3f,0.3f);

				localLerp abTextObjScript = (localLerp)abTextObj.GetComponent(typeof(localLerp));
				abTextObjScript.enabled = true;
				
				menuHitStart = false;
				// Time resumes here, so scaled-time animations and the destroy countdown below can
				// run.
				Time.timeScale = 1;
				
				destroyDelay = true;
				
				// The text lerper restarts from 0 toward its old end position shifted by its start
				// offset.
				Vector3 newSRot = textPosLerper.endPosDontEdit + textPosLerper.startPosRelative;
				
				textPosLerper.lerpVarDontEdit = 0;
				textPosLerper.endPosDontEdit = newSRot;
				
				if(startText)
					startText.gameObject.SetActive(false);
				bgAlphaChange.fadeOut = true;
				
				if(canMakeControlObj)
				{
					canMakeControlObj = false;
					
					if(controlSelectObj != null) 
						Instantiate(controlSelectObj);
				}
			}
			
			if(destroyDelay)
			{
				destroyDelayCount += 1 * Time.deltaTime;
				
				// After 3 scaled seconds the object is destroyed unless dontDestroy is set; the
				// game is unpaused either way.
				if(destroyDelayCount > 3)
				{
					if(!dontDestroy)
						Destroy(gameObject);
					
					Globals.Paused = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Withdraws any start press, shows the strip with a header chosen by guestProfile and restarts
	/// the dismissal timer; a later Shoot dismissal calls NextMenu.
	/// </summary>
	public virtual void ShowProgressWillNotBeSavedWarning(bool guestProfile)
	{
		menuHitStart = false;
		showProgressWillNotBeSavedNotification = true;
		notificationStrip.SetActive(true);
		notificationStripTimer = 0;
		
		if(guestProfile)
			notificationHeaderText.text = LocalizationManager.Instance().GetLocalizedWordForKey("guestProfileSelected");
		else
			notificationHeaderText.text = LocalizationManager.Instance().GetLocalizedWordForKey("noProfileSelected");
		
		notificationEtcText.text = LocalizationManager.Instance().GetLocalizedWordForKey("progressWillNotBeSaved");
	}
}
