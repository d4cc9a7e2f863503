/*
 * Runs the end-of-match screen while gameplay is frozen: Start sets Time.timeScale to 0, flags the
 * game as ended, resets the camera and scoreboard targets, and activates the mover. Update counts
 * unscaled seconds and, after two, plays one voice clip: a notification sound when challenge mode
 * shows a notification, otherwise a winner or tie line picked from the two scores. From then on it
 * calls MenuToggle every frame, which reacts to a Shoot release. When destroyDelay is set,
 * DestroyDelayFunction resets the scores after one more second, loads the next scene or spawns a
 * countdown, and destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class gameObjScript : MonoBehaviour
{
	private bool destroyDelay = default(bool);
	
	private float destroyDelayCount = default(float);

	/// <summary>
	/// Set once the clip has played; it stops a second clip and holds MenuToggle back, so input is
	/// ignored for the first two seconds.
	/// </summary>
	private bool playedVoiceClip = default(bool);

	public Transform titleStrip;

	public Transform controlSelectObj;
	
	public bool canMakeControlObj = true;
	
	public Transform circleObj;

	public Transform countdownPreGame;

	public cursorStatsOrRestart cursorStatsScript;
	
	public cursorOnlinePostGame cursorOnlineSoloScript;
	
	public gameObjMover gameObjMoverScript;
	
	private Vector3 menuFirstScale = default(Vector3);
	
	public posLerper textPosLerper;

	public posLerper stripPosLerper;

	public alphaChanger bgAlphaChange;
	
	/// <summary>
	/// Counts unscaled seconds up from its Inspector value, so a nonzero starting value shortens
	/// the two-second wait.
	/// </summary>
	public float killWait = default(float);

	public bool canDestroy = true;
	
	public Transform postGameStats;

	private Vector3 endPosChanged = default(Vector3);
	
	private bool e3Override = default(bool);
	
	public virtual void Start()
	{
		musicHandler.MusicRefresh = true;
		Globals.WhichSong = 4;
		
		menuFirstScale = cursorStatsScript.transform.parent.transform.localScale;
		
		mySmoothLook.rattle = 0;
		// Gameplay freezes here, so every timer in this class reads Time.unscaledDeltaTime
		// instead.
		Time.timeScale = 0;
		Globals.GameEnd = true;
		Globals.RestartKillStuff = true;
		messagePopupManager.Instance.StopMessages();
		mainCamera.OriginalCamSize = 23;
		mainCamera.CamSizeToGoTo = mainCamera.OriginalCamSize;
		scoreboardPosition.ZPos = - 20.76f;
		scoreboardPosition.scaleTo = new Vector3(0.91f,0.91f,0.91f);

		gameObjMoverScript.isActive = true;
		gameObjMoverScript.hitScrollLockZone = true;
	}

	public virtual void Update()
	{	
		killWait += 1 * Time.unscaledDeltaTime;
		if(killWait > 2 && !playedVoiceClip)
		{
			// Because of the short-circuit, ShowNotificationIfAny is only called in challenge
			// mode; when it returns false, the winner or tie clip plays instead.
			if(Globals.ChallengeMode && cursorStatsScript.ShowNotificationIfAny())
			{
				// The time scale is 1 only around this call and goes back to 0 right after it.
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(SfxManager.Instance().pause, new Vector3(0,0,0), SfxManager.GetSoundVolume());
				Time.timeScale = 0;
				playedVoiceClip = true;
			}
			else
			{
				// The left score is compared with the right score; for example 3 to 3 plays a tie
				// line and 4 to 2 plays the west-side line.
				if(displayScores.P1Score > displayScores.P2Score) SfxManager.PlayRandomWestSideWins();
				else if(displayScores.P1Score == displayScores.P2Score) SfxManager.PlayRandomTie();
				else SfxManager.PlayRandomEastSideWins();
				playedVoiceClip = true;
			}
		}
		
		if(destroyDelay)
		{
			DestroyDelayFunction();
			// After the first Destroy, Unity's overloaded null comparison becomes true, so the
			// stats object is destroyed once rather than every frame.
			if(this.postGameStats != null) Destroy(postGameStats.gameObject);
		}
		// The menu only takes input after the clip.
		if(playedVoiceClip)
		MenuToggle();
	}
	
	public virtual void DestroyDelayFunction ()
	{
		// Unscaled, because timeScale is 0; scaled time would never pass the one second
		// threshold.
		destroyDelayCount += 1 * Time.unscaledDeltaTime;
		// Scores reset and the next step runs once a full unscaled second has passed in the delay.
		if(destroyDelayCount > 1)
		{
			displayScores.P1Score = 0;
			displayScores.P2Score = 0;
			Globals.RestartKillStuff = false;
			Globals.CanMakeGameScreen = true;
			// This branch and the next are exclusive: either a scene is loaded, or the countdown
			// is spawned in place.
			if(!SetVariables.E3Build || e3Override)
			{
				if(!Globals.ChallengeMode)
				{
					Application.LoadLevel("controlSelect");
				}
				else
				{
					// In challenge mode, all six player flags are cleared and time is unfrozen
					// before sceneOne loads, so it opens on ship select.
					Globals.MakeLevelSelectOnStart = true;
					Globals.TitleScreen = true;
					Globals.ShipSelect = true;
					Globals.TitleScreen = false;
					Globals.RestartKillStuff = false;
					Globals.GameEnd = false;
					Globals.playerEnabled1 = false;
					Globals.playerEnabled2 = false;
					Globals.playerEnabled3 = false;
					Globals.playerEnabled4 = false;
					Globals.playerEnabled5 = false;
					Globals.playerEnabled6 = false;
					Time.timeScale = 1;
					Application.LoadLevel("sceneOne");
				}
					
			}
			if(SetVariables.E3Build && !e3Override)
			{
				// On the E3 path time stays frozen, only players 1 to 4 are cleared, and the
				// countdown prefab takes over.
				Time.timeScale = 0;
				Globals.ShipSelect = true;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Instantiate(countdownPreGame, Vector3.zero, Quaternion.identity);
			}
			// The object is destroyed on both paths so that this method does not run again.
			Destroy(this.gameObject);
		}
	}
	
	public virtual void MenuToggle ()
	{
		// No menu input is taken while the disconnect dialog is open.
		if(ControllerDisconnectedNotification.DialogOpen)
			return;
		
		// Challenge mode never opens a menu from here.
		if(InputWrapper.GetButtonUpAnyPlayer("Shoot") && !Globals.ChallengeMode)
		{
			if(SetVariables.ShufflePartyMode || SetVariables.PaxMode)
			{		
				// The party and pax modes skip the stats menu: timer and game flags are reset and
				// sceneOne reloads on ship select with time still at 0.
				Time.timeScale = 0;
				timerScript.madeSplash = false;
				timerScript.forceEnd = false;
				Globals.GameEnd = false;
				Globals.CanMakeGameScreen = true;
  			    Globals.RestartKillStuff = false;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;
				Globals.playerEnabled6 = false;
				Globals.ShipSelect = true;
				Application.LoadLevel("sceneOne");
			}
			else if (Globals.UnetMultiplayer)
			{
				// The online cursor is only activated if it is idle and not preparing a rematch;
				// the mover is turned off so the two do not both take input.
				if(!cursorOnlineSoloScript.isActive && !cursorOnlineSoloScript.isPreparingForRematch)
				{
					cursorOnlineSoloScript.isActive = true;
					gameObjMoverScript.isActive = false;
				}
			}
			else
			{
				// Offline, the local stats cursor gets control in the same way.
				if(!cursorStatsScript.isActive)
				{
					cursorStatsScript.isActive = true;
					gameObjMoverScript.isActive = false;
				}
			}
		}
	}	
	
	public virtual void Main()
	{
	}
}
