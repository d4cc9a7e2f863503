/*
 * Drives the cursor of a pause-menu yes/no confirmation that usually runs with Time.timeScale at
 * 0, so its timers and glide use unscaled time. Horizontal input steps currentPos through
 * positionObjs with wraparound, and a Shoot release picks position 0 (quit the match) or 1 (go
 * back). Quitting spawns a swipe at 0.35 s, then at one second resets match statics, leaves any
 * online session, saves stats and loads sceneOne. Going back waits 0.35 s, re-enables
 * prevCursorScript and deactivates this cursor's parent.
 */
using UnityEngine;

[System.Serializable]
public class cursorPausedYesNo : MonoBehaviour
{
	public Transform[] positionObjs;
	public int currentPos;
	bool canMove;
	
	/// <summary>
	/// Unscaled seconds since the menu opened; no move or selection is taken until canDoFirstMove
	/// turns true past 0.3 s.
	/// </summary>
	float firstMoveCount;
	bool canDoFirstMove;
	bool selectedExit;
	float selectedExitCount;
	bool selectedNo;
	float selectedNoCount;
	
	public cursorPaused prevCursorScript;
	public Transform blinkPlane;
	public Transform myPlane;
	
	public Transform swipeInObj;
	
	public int whichPlayer = 1;
	
	AudioClip menuSelect;
	AudioClip menuBack;
	AudioClip menuUpDown;
	AudioClip menuOrchestra;
	
	bool canMakeSwipe = true;
	GameObject onlineSystemObj;
	
	void Start ()
	{
		// A value of -1 switches the input reads below from one player to all players.
		whichPlayer = Globals.GamePaused;
		
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		menuOrchestra = SfxManager.Instance().orchestra;
		
		onlineSystemObj = GameObject.Find("OnlineSystem");
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!canDoFirstMove)
		{
			firstMoveCount += 1 * Time.unscaledDeltaTime;
			if(firstMoveCount > 0.3f){canDoFirstMove = true;}
		}
	}
	
	void LateUpdate ()
	{
		if (ControllerDisconnectedNotification.DialogOpen)
			return;
		
		// Unscaled time keeps the cursor gliding while the game is frozen at timeScale 0.
		transform.position = Vector3.Lerp(transform.position, positionObjs[currentPos].transform.position,20*Time.unscaledDeltaTime);
		
		float playerVert = 0;
		if(whichPlayer != -1)
		{
			playerVert = InputWrapper.GetMoveHorizontal(whichPlayer); //for split screen DONE for 2 player
		}
		else
		{
			playerVert = InputWrapper.GetMoveHorizontalAllPlayers();
		}
		
		
		
		// One step per push: canMove is cleared here and set again only when input returns inside
		// ±0.2 at the end of LateUpdate. timeScale is raised to 1 around the clip and set back to
		// 0 only offline.
		if(playerVert > 0.7f && canMove && canDoFirstMove && !selectedExit && !selectedNo)
		{
			canMove = false;
			currentPos -= 1;
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown,Vector3.zero,SfxManager.GetSoundVolume());
			if(!Globals.UnetMultiplayer) Time.timeScale = 0;
		}
		
		if(playerVert < -0.7f && canMove && canDoFirstMove && !selectedExit && !selectedNo)
		{
			canMove = false;
			currentPos += 1;
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown,Vector3.zero,SfxManager.GetSoundVolume());
			if(!Globals.UnetMultiplayer) Time.timeScale = 0;
		}
		
		// With two slots, 1 + 1 = 2 wraps to 0 and 0 - 1 = -1 wraps to 1.
		if(currentPos > positionObjs.Length-1)
			currentPos = 0;
			
		if(currentPos < 0)
			currentPos = positionObjs.Length-1;
			
		bool shootOn = false;
		
		if(whichPlayer != -1)
		{
			shootOn = InputWrapper.GetButtonUp("Shoot",whichPlayer);//for split screen DONE for 2 player
		}
		else
		{
			shootOn = InputWrapper.GetButtonUpAnyPlayer("Shoot");
		}
		
		// Ignored while either choice is already in progress.
		if(shootOn && canDoFirstMove)
		if(!selectedExit && !selectedNo)
		{
			if(currentPos == 0)
			{
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuOrchestra,Vector3.zero,SfxManager.GetSoundVolume());
				musicHandler.Instance.GetComponent<AudioSource>().Stop();
				if(!Globals.UnetMultiplayer) Time.timeScale = 0;
				selectedExit = true;
				myPlane.GetComponent<Renderer>().enabled = false;
				blinkPlane.GetComponent<Renderer>().enabled = true;
			}
			
			if(currentPos == 1)
			{
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuBack,Vector3.zero,SfxManager.GetSoundVolume());
				if(!Globals.UnetMultiplayer) Time.timeScale = 0;
				myPlane.GetComponent<Renderer>().enabled = false;
				blinkPlane.GetComponent<Renderer>().enabled = true;
				selectedNo = true;
			}
		}
		
		// RestartKillStuff stays set and the music source is purged on every frame until the load.
		if(selectedExit)
		{
			canMove = false;
			selectedExitCount += 1 * Time.unscaledDeltaTime;
			
			Globals.RestartKillStuff = true;
			musicHandler.Instance.PurgeAudioSource();

			if(selectedExitCount > 0.35f && canMakeSwipe)
			{
				canMakeSwipe = false;
				Instantiate(swipeInObj,new Vector3(0,130,0),Quaternion.Euler(0,0,0));

			}
			
			// Statics outlive the scene load, so they are reset here: zero scores, no players
			// enabled, ship select on.
			if(selectedExitCount > 1)
			{
				selectedExitCount = 0;
				Time.timeScale = 0;
				
				timerScript.madeSplash = false;
				timerScript.forceEnd = false;
				Globals.GameEnd = false;
				displayScores.P1Score = 0;
				displayScores.P2Score = 0;
				Globals.CanMakeGameScreen = true;
				Globals.RestartKillStuff = false;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;		
				Globals.playerEnabled6 = false;
				Globals.ShipSelect = true;
				Globals.GamePaused = 0;
				Globals.ChallengeMode = false;
				cursorStatsOrRestart.shuffled = false;
				
				if(Globals.UnetMultiplayer)
				{
					onlineSystemObj.GetComponent("OnlineSystem").SendMessage("LeaveGame");
					onlineSystemObj.GetComponent("OnlineSystem").SendMessage("ShutdownOnline");
				} 

				// set this back to false immediately, as if we don't, the title screen will show "online is dead" style dialogues soon after the app starts 
				Globals.UnetMultiplayer = false;

				// Play time is added to the all-time stats only when the match was not all bots.
				if(!MotherBrain.IsAllBotMatch())
				{
					allTimeStats.Instance().IncTimePlayed(timerScript.Instance.HowLongWasMatch());
					allTimeStats.Instance().Save();
				}

				AchievementsHub.bInOnlineGame = false;

				Application.LoadLevel("sceneOne");
			}
		}
		
		// Also resets the 0.3 s first-move delay, so the next time the parent is activated the
		// opening input is ignored again.
		if(selectedNo)
		{
			selectedNoCount += 1 * Time.unscaledDeltaTime;
			
			if(selectedNoCount > 0.35f)
			{
				selectedNoCount = 0;
				selectedNo = false;
				myPlane.GetComponent<Renderer>().enabled = true;
				blinkPlane.GetComponent<Renderer>().enabled = false;
				prevCursorScript.enabled = true;
				currentPos = 0;
				
				canDoFirstMove = false;
				firstMoveCount = 0;
				transform.parent.gameObject.SetActive(false);
			}
		}
		
		
		
		
		// Re-arms stepping once input is inside the ±0.2 dead zone.
		if(!(playerVert >= 0.2f || playerVert <= -0.2f))
		
		{
			canMove = true;
		}
		
		
		
	}
}
