/*
 * Drives the cursor of the post-match menu: it reads stick and Shoot input, moves the cursor
 * between fixed stops, and turns a Shoot press into one of six actions (rematch, team select,
 * arena select, shuffle, details, exit). The game runs at timeScale 0 while this menu is open, so
 * every timer uses unscaled time, and each sound is started with timeScale briefly set to 1.
 * InputAmounts only raises a selected flag and shows a blink. Selects then counts that flag's
 * timer, spawns one swipe at 0.35 s and does the action after 1 s. Most actions reset shared
 * Globals and destroy the menu's grandparent object. The shuffle and team helpers reassign player
 * spots in Globals.WhichPlayerSlot and rebuild the captain lists and PlayerOrder.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class cursorStatsOrRestart : MonoBehaviour {
	/// <summary>
	/// In this class these notification values are only read, by ShowNotificationIfAny. They are
	/// static, so they outlive the menu object that is destroyed on restart.
	/// </summary>
	public static bool showLevelUnlockedNotification = false;
	public static bool showNewBestTimeNotification = false;
	public static float newBestTime = 0.0f;
	public static float oldBestTime = 0.0f;
	/// <summary>
	/// These are static so that the next menu instance's Start can reopen on the Shuffle stop with
	/// the same mode after this one destroys itself.
	/// </summary>
	public static bool shuffled = false;
	public static int lastShuffleType = 0;
	
	/// <summary>
	/// GetRandomLevel picks from these names. Each name is passed to levelHandler.loadLevel and is
	/// also used as the localization key for the display name.
	/// </summary>
	public string[] levels;
	/// <summary>
	/// GetRandomLevel draws from this list only when there are six players.
	/// </summary>
	public string[] levels3v3;

	public bool isActive;
	/// <summary>
	/// Unscaled seconds since isActive became true, capped at 0.25. Input is ignored until the
	/// count passes 0.25.
	/// </summary>
	private float isActiveCount;
	public Transform countdownObj;
	public TextMesh shuffleText;
	
	public int whichPlayer = 1;
	/// <summary>
	/// One cursor stop per menu item, and Start overwrites every entry. InputAmounts acts on
	/// indices 0 to 5, so Details (4) and Exit (5) can be reached only if the array holds six
	/// entries.
	/// </summary>
	public Vector3[] positions = new Vector3[3];
	public Vector3 offset = new Vector3(0, 5, 10);
	public Transform swipeInObj;
	/// <summary>
	/// All selections share this flag, so one menu instance spawns at most one swipe object.
	/// </summary>
	private bool canDoSwipe = true;

	private string whichKeyRight;
	private string whichKeyLeft;
	private string whichKeyUp;
	private string whichKeyDown;
	
	/// <summary>
	/// Cursor index: 0 rematch, 1 team select, 2 arena select, 3 shuffle, 4 details, 5 exit.
	/// </summary>
	private int currentPos = 0;
	
	/// <summary>
	/// Latch so that a held stick moves only one step. It is set back to true only when both axes
	/// are inside ±0.7.
	/// </summary>
	private bool canMove = true;
	
	private bool selectedDetails;
	private float selectDetailsCount;
	
	private bool selectedRematch;
	private float selectedRematchCount;
	
	private bool selectedExit;
	private float selectedExitCount;
	
	private bool selectedArenaSelect;

	private bool selectedShuffle;
	private float selectedShuffleCount;
	/// <summary>
	/// Mode 0 shuffles both level and teams, 1 shuffles teams only, and 2 shuffles the level only,
	/// as Selects applies them.
	/// </summary>
	private int shuffleMode;
	public wobbleGeneral shuffleArrowWobbleLeft;
	public wobbleGeneral shuffleArrowWobbleRight;
	
	private float selectedArenaCount;
	
	private bool selectedTeamSelect;
	private float selectedTeamSelectCount;
	
	/// <summary>
	/// The parent's on-screen position. While the menu is hidden, the parent sits 800 units to the
	/// right of it.
	/// </summary>
	public Vector3 firstPos;
	
	private AudioClip menuSelect;
	private AudioClip menuBack;
	private AudioClip menuUpDown;
	private AudioClip menuOrchestra;
	
	public gameObjMover gameObjMoverScript;
	public Transform arenaObj;

	public trackSelector tracks;

	public GameObject notificationStrip;
	public TextMesh notificationHeaderText;
	public TextMesh notificationEtcText;
	
	public virtual void Start()
	{	
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack   = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		menuOrchestra = SfxManager.Instance().orchestra;

		// Each stop is the previous one plus offset. With the cursor at (0,0,0) and the default
		// offset, the stops are (0,0,0), (0,5,10), (0,10,20) and so on.
		positions[0] = transform.position;
		for(var i = 1; i<positions.Length;i++)
		{
			positions[i] = positions[i-1] + offset;
		}
		firstPos = transform.parent.transform.position;
		// Hides the menu off to the side. LateUpdate moves it back to firstPos only while isActive
		// is true.
		transform.parent.transform.position = firstPos + new Vector3(800,0,0);
		// whichPlayer 1 to 6 selects that player's input axis names. Any other value leaves all
		// four as null.
		if(whichPlayer == 1)
		{
			whichKeyRight = "playerOneRight";
			whichKeyLeft = "playerOneLeft";
			whichKeyUp = "playerOneThrust";
			whichKeyDown = "playerOneReverse";
		}
		if(whichPlayer == 2)
		{	
			whichKeyRight = "playerTwoRight";
			whichKeyLeft = "playerTwoLeft";
			whichKeyUp = "playerTwoThrust";
			whichKeyDown = "playerTwoReverse";
		}
		if(whichPlayer == 3)
		{
			whichKeyRight = "playerThreeRight";
			whichKeyLeft = "playerThreeLeft";
			whichKeyUp = "playerThreeThrust";
			whichKeyDown = "playerThreeReverse";
		}
		if(whichPlayer == 4)
		{
			whichKeyRight = "playerFourRight";
			whichKeyLeft = "playerFourLeft";
			whichKeyUp = "playerFourThrust";
			whichKeyDown = "playerFourReverse";
		}
		if(whichPlayer == 5)
		{
			whichKeyRight = "playerFiveRight";
			whichKeyLeft = "playerFiveLeft";
			whichKeyUp = "playerFiveThrust";
			whichKeyDown = "playerFiveReverse";
		}
		if(whichPlayer == 6)
		{
			whichKeyRight = "playerSixRight";
			whichKeyLeft = "playerSixLeft";
			whichKeyUp = "playerSixThrust";
			whichKeyDown = "playerSixReverse";
		}
		
		// After a shuffle, the new menu starts on the Shuffle stop and shows the last mode's
		// label.
		if (shuffled) {
			currentPos = 3;		
			shuffleMode = lastShuffleType;
			if (shuffleMode == 0)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLE");
			if (shuffleMode == 1)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLETEAMS");
			if (shuffleMode == 2)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLEARENA");
		}

		cursorConfirmArena canConfirm = (cursorConfirmArena)GetComponent(typeof(cursorConfirmArena));
		// The confirm component starts disabled, and every action that leaves the menu disables it
		// again.
		canConfirm.enabled = false;
	}
	
	/// <summary>
	/// In challenge mode this shows the strip for either a level unlock or a new best time, with
	/// the unlock taking priority. It also disables gameObjMoverScript and returns true. Otherwise
	/// it changes nothing and returns false.
	/// </summary>
	public virtual bool ShowNotificationIfAny() {
		if (showLevelUnlockedNotification && Globals.ChallengeMode) {
			notificationHeaderText.text = LocalizationManager.Instance().GetLocalizedWordForKey("stageClear");
			var unlockString = LocalizationManager.Instance().GetLocalizedWordForKey("timeInfo");
			// newBestTime is formatted unrounded here, while the best-time branch below formats it
			// with "F2" (two decimals).
			notificationEtcText.text = string.Format(unlockString, newBestTime);
			notificationStrip.SetActive(true);
			gameObjMoverScript.enabled = false;
			return true;
		}

		if (showNewBestTimeNotification && Globals.ChallengeMode) {
			notificationHeaderText.text = LocalizationManager.Instance().GetLocalizedWordForKey("newBestTime");
			var newTimeString = LocalizationManager.Instance().GetLocalizedWordForKey("timeInfo");
			notificationEtcText.text = string.Format(newTimeString, newBestTime.ToString("F2"));
			// An oldBestTime of 0 or less adds no previous-time line.
			if (oldBestTime > 0) {
				var oldTimeString = LocalizationManager.Instance().GetLocalizedWordForKey("previousTimeInfo");
				notificationEtcText.text += string.Format(oldTimeString, oldBestTime.ToString("F2"));
			}
			notificationStrip.SetActive(true);
			gameObjMoverScript.enabled = false;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// After a Shoot press, further presses are ignored for 4 unscaled seconds. Actions that hide
	/// the menu clear the cooldown straight away.
	/// </summary>
	private bool canPush = true;
	private float canPushCount = 0.0f;
	public virtual void Update()
	{
		// While the controller-disconnected dialog is open, nothing runs, not even timers or
		// Selects.
		if (ControllerDisconnectedNotification.DialogOpen)
			return;

		if (!canPush)
		{
			canPushCount += 1 * Time.unscaledDeltaTime;
			if (canPushCount > 4)
			{
				canPushCount = 0;
				canPush = true;
			}
		}
		
		//reenable the game
		if(Globals.ChallengeMode)
		{
			// A release of Shoot on arcade slot one first closes an open notification and
			// re-enables the mover. Otherwise it selects arena select directly, even while
			// isActive is false.
			if(InputWrapper.GetButtonUp("Shoot",arenaSelectMenu.arcadeSlotOne))
			{
				if(notificationStrip.activeInHierarchy)
				{
					notificationStrip.SetActive(false);
					gameObjMoverScript.enabled = true;
					// The sound is started with timeScale at 1, and then timeScale is set back to
					// 0, so the game stays paused.
					Time.timeScale = 1;
					AudioSource.PlayClipAtPoint(SfxManager.Instance().menuBack, new Vector3(0,0,0), SfxManager.GetSoundVolume());
					Time.timeScale = 0;
				}
				else
					selectedArenaSelect = true;
			}
		}
		
		if(isActive)
		{
			// Input is polled every frame once 0.25 s of unscaled time has passed. Clamping the
			// count keeps the check true until isActive goes false, which resets the count to 0.
			isActiveCount += 1 * Time.unscaledDeltaTime;
			if(isActiveCount > 0.25f)
			{	
				InputAmounts();
				isActiveCount = 0.25f;	
			}
		}

		if(isActive == false)
		{
			isActiveCount = 0;
		}
		// Selects runs every frame, whether or not the cursor is active, so a selection that has
		// started keeps counting.
		Selects();
		
	}
	
	public virtual void LateUpdate()
	{
		if(isActive)
		{
			// While active, the parent is held at its on-screen position, undoing the 800-unit
			// hide shift.
			transform.parent.transform.position = firstPos;
			// The cursor eases toward its stop. At 60 fps the factor is 20 × 1/60 ≈ 0.33 of the
			// remaining distance per frame.
			transform.position = Vector3.Lerp(transform.position, positions[currentPos], 20 * Time.unscaledDeltaTime);
		}
	}
	
	public virtual void InputAmounts()
	{
		// The axes are read over all players, so any player can steer this cursor.
		var inputAmountY = InputWrapper.GetMoveVerticalAllPlayers();
		var inputAmountX = InputWrapper.GetMoveHorizontalAllPlayers();
		
		if(inputAmountY > 0.7f && canMove)
		{

			// Positive vertical input raises the index. Wrapping happens further down, after both
			// axes are handled.
			currentPos += 1;
			canMove = false;
			
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
			Time.timeScale = 0;
		}
		
		if(inputAmountY < -0.7f && canMove)
		{
			currentPos -= 1;
			canMove = false;
			
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
			Time.timeScale = 0;
		}
		
		// Horizontal input changes the shuffle mode only while the cursor is on the Shuffle stop
		// (3). The mode wraps within 0 to 2.
		if(inputAmountX > 0.7f && canMove && currentPos == 3)
		{
			shuffleArrowWobbleLeft.amountTemp = 0.3f;
			
			shuffleMode++;
			
			canMove = false;
			
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
			Time.timeScale = 0;
			
			if(shuffleMode > 2)
				shuffleMode = 0;
				
			if(shuffleMode == 0)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLE");
			if(shuffleMode == 1)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLETEAMS");
			if(shuffleMode == 2)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLEARENA");
		}
		
		if(inputAmountX < -0.7f && canMove && currentPos == 3)
		{
			shuffleArrowWobbleRight.amountTemp = 0.3f;
			
			shuffleMode--;
			
			canMove = false;
			
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
			Time.timeScale = 0;
			
			if(shuffleMode < 0)
				shuffleMode = 2;
				
			if(shuffleMode == 0)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLE");
			if(shuffleMode == 1)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLETEAMS");
			if(shuffleMode == 2)
				shuffleText.text = LocalizationManager.Instance().GetLocalizedWordForKey("SHUFFLEARENA");
		}
		
		// The index wraps around the stop count. With six stops, moving past 5 gives 0, and moving
		// below 0 gives 5.
		if(currentPos > positions.Length-1) 
			currentPos = 0;
			
		if(currentPos < 0)
			currentPos = positions.Length-1;
			
		if(inputAmountY < 0.7f && inputAmountY > -0.7f && inputAmountX < 0.7f && inputAmountX > -0.7f)
			canMove = true;
		
		// Any player's release of Shoot selects the current item, subject to the canPush cooldown.
		if (canPush && InputWrapper.GetButtonUpAnyPlayer("Shoot"))
		{
			canPush = false;
			// Every item swaps the Plane renderer for the playeBlink renderer and sets a flag that
			// Selects acts on.
			if(currentPos == 0)
			{
				selectedRematch = true;
		
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuOrchestra, Vector3.zero, SfxManager.GetSoundVolume());
				// Rematch, Shuffle and Exit play the orchestra clip and stop the current music.
				// The other items play the plain select sound.
				musicHandler.Instance.GetComponent<AudioSource>().Stop();
				Time.timeScale = 0;
			}
			if(currentPos == 1)
			{
				selectedTeamSelect = true;
		
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
				Time.timeScale = 0;
			}
			
			if(currentPos == 2)
			{
				selectedArenaSelect = true;
		
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
				Time.timeScale = 0;
			}

			if(currentPos == 3)
			{
				selectedShuffle = true;
		
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuOrchestra, Vector3.zero, SfxManager.GetSoundVolume());
				musicHandler.Instance.GetComponent<AudioSource>().Stop();
				Time.timeScale = 0;
			}
			
			if(currentPos == 4)
			{
				selectedDetails = true;
		
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
				Time.timeScale = 0;
			}
			
			if(currentPos == 5)
			{
				selectedExit = true;
		
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(menuOrchestra, Vector3.zero, SfxManager.GetSoundVolume());
				musicHandler.Instance.GetComponent<AudioSource>().Stop();
				Time.timeScale = 0;
			}

			// This records whether the chosen action was a shuffle. A shuffle that completes sets
			// it to true again in Selects.
			shuffled = (currentPos == 3);
		}
	}
	
	/// <summary>
	/// Each selected flag runs its own unscaled timer. At 0.35 s the swipe object spawns, limited
	/// to once by canDoSwipe. After 1 s the action runs. Details is the exception: it only resets
	/// the cursor after 0.35 s.
	/// </summary>
	public virtual void Selects()
	{	
		if(selectedRematch)
		{
			canMove = false;
			selectedRematchCount += 1 * Time.unscaledDeltaTime;
			
			if(selectedRematchCount > 0.35f && canDoSwipe)
			{
				canDoSwipe = false;
				Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
			}

			if(selectedRematchCount > 1)
			{
				
				cursorConfirmArena canConfirm = (cursorConfirmArena)GetComponent(typeof(cursorConfirmArena));
				
				// Before the object is destroyed, the menu is hidden and its cursor and cooldown
				// state is cleared.
				transform.parent.transform.position = firstPos + new Vector3(800,0,0);
				canPushCount = 0;
				canPush = true;
				currentPos = 0;
				canConfirm.enabled = false;
				
				Time.timeScale = 1;
				// The rematch resets the match state, including scores, player enable flags and
				// ship select, but keeps the current level.
				timerScript.Instance.Reset();
				mainCamera.scoreBlink = true;
				Globals.GameEnd = false;
				displayScores.P1Score = 0;
				displayScores.P2Score = 0;
				Globals.CanMakeGameScreen = true;
				timerScript.madeSplash = false;
				Globals.RestartKillStuff = false;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;
				Globals.playerEnabled6 = false;
				Globals.ShipSelect = true;

				// When the setting is on, every player is moved to the opposite side before the
				// rematch.
				if(SetVariables.SwapTeamsOnRematch == true)
					SwapTeams();

				globalColors.NewRandomColor();
				GetNewRandomSong();
				BackgroundSelector.RandomizeBackgroundIfNecessary();
				DebugText.Instance.Text("Unloading unused assets...");
				// The rematch picks a new color, song and background, and unloads assets that are
				// no longer used.
				Resources.UnloadUnusedAssets();

				Instantiate(countdownObj, Vector3.zero, Quaternion.identity);
				// This destroys the whole menu tree. selectedRematch is never cleared, because the
				// object is gone before it could fire again.
				Destroy(transform.parent.transform.parent.gameObject);
			}
		}
		
		if(selectedTeamSelect)
		{
			canMove = false;
			selectedTeamSelectCount += 1 * Time.unscaledDeltaTime;
			
			if(selectedTeamSelectCount > 0.35f && canDoSwipe)
			{
				canDoSwipe = false;
				Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
			}

			
			if(selectedTeamSelectCount > 1)
			{
				selectedTeamSelectCount = 0;
				// Team select resets the timer to 180 s, queues music refresh with song 5, and
				// loads the controlSelect scene.
				timerScript.myTime = 180;
				Time.timeScale = 1;
				timerScript.forceEnd = false;
				mainCamera.scoreBlink = true;
				Globals.GameEnd = false;
				displayScores.P1Score = 0;
				displayScores.P2Score = 0;
				Globals.CanMakeGameScreen = true;
				timerScript.madeSplash = false;
				Globals.RestartKillStuff = false;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;
				Globals.playerEnabled6 = false;
				Globals.ShipSelect = true;
				Globals.WhichSong = 5;
				musicHandler.MusicRefresh = true;
				globalColors.NewRandomColor();
				BackgroundSelector.RandomizeBackgroundIfNecessary();
	
				Destroy(transform.parent.transform.parent.gameObject);
				Application.LoadLevel("controlSelect");
			}
		}
		
		if(selectedArenaSelect)
		{
			canMove = false;
			selectedArenaCount += 1 * Time.unscaledDeltaTime;
			
			if(selectedArenaCount > 0.35f && canDoSwipe)
			{
				canDoSwipe = false;
				Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
			}

			if(selectedArenaCount > 1)
			{
				selectedArenaCount = 0;
				
				cursorConfirmArena canConfirm = (cursorConfirmArena)GetComponent(typeof(cursorConfirmArena));
				
				transform.parent.transform.position = firstPos + new Vector3(800,0,0);
				canPushCount = 0;
				canPush = true;
				currentPos = 0;
				canConfirm.enabled = false;
				
				timerScript.myTime = 180;
				Time.timeScale = 1;
				timerScript.forceEnd = false;
				mainCamera.scoreBlink = true;
				Globals.GameEnd = false;
				displayScores.P1Score = 0;
				displayScores.P2Score = 0;
				Globals.CanMakeGameScreen = true;
				timerScript.madeSplash = false;
				Globals.RestartKillStuff = false;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;
				Globals.playerEnabled6 = false;
				Globals.ShipSelect = true;
				Globals.WhichSong = 5;
				musicHandler.MusicRefresh = true;
				globalColors.NewRandomColor();
				BackgroundSelector.RandomizeBackgroundIfNecessary();
				
				Destroy(transform.parent.transform.parent.gameObject);
				
				// Arena select spawns the arena chooser in place of the destroyed menu, instead of
				// restarting play.
				Instantiate(arenaObj, Vector3.zero, Quaternion.Euler(90,-180,0));
			}
		}
		
		if(selectedShuffle)
		{
			canMove = false;
			selectedShuffleCount += 1 * Time.unscaledDeltaTime;

			if (selectedShuffleCount > 0.35f && canDoSwipe) {
				canDoSwipe = false;
				Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
			}

			if (selectedShuffleCount > 1) {
				cursorConfirmArena canConfirm = (cursorConfirmArena)GetComponent(typeof(cursorConfirmArena));
				transform.parent.transform.position = firstPos + new Vector3(800,0,0);
				canPushCount = 0;
				canPush = true;
				currentPos = 0;
				canConfirm.enabled = false;

				Time.timeScale = 1;
				timerScript.Instance.Reset();
				mainCamera.scoreBlink = true;
				Globals.GameEnd = false;
				displayScores.P1Score = 0;
				displayScores.P2Score = 0;
				Globals.CanMakeGameScreen = true;
				timerScript.madeSplash = false;
				Globals.RestartKillStuff = false;
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;
				Globals.playerEnabled6 = false;
				Globals.ShipSelect = true;

				// Modes 0 and 2 load a random level and set its name and localized display name.
				// Modes 0 and 1 shuffle the teams.
				if (shuffleMode != 1) {
					var newLevel = GetRandomLevel();
					(FindObjectOfType(typeof(levelHandler)) as levelHandler).loadLevel(newLevel);
					Globals.CurrentLevelName = newLevel;
					Globals.CurrentLevelDisplayName =
						LocalizationManager.Instance().GetLocalizedWordForKey(newLevel);
					// This sets the level select's start index to -1.
					cursorLevelSelect.loadLevelSelectAtLevel = -1;
				}
				if (shuffleMode != 2)
					ShuffleTeams();

				globalColors.NewRandomColor();
				GetNewRandomSong();
				BackgroundSelector.RandomizeBackgroundIfNecessary();

				// These statics let the next menu instance start on the Shuffle stop with the same
				// mode.
				shuffled = true;
				lastShuffleType = shuffleMode;
				Instantiate(countdownObj, Vector3.zero, Quaternion.identity);
				Destroy(transform.parent.transform.parent.gameObject);
			}
		}
		
		// Details does not leave the menu. After 0.35 s it restores the cursor graphics, hides
		// this menu, and hands control to gameObjMoverScript, which becomes active and snaps into
		// place.
		if(selectedDetails)
		{
			canMove = false;
			selectDetailsCount += 1 * Time.unscaledDeltaTime;
			
			if(selectDetailsCount > 0.35f)
			{
				
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = true;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = false;
				
				selectDetailsCount = 0;
				selectedDetails = false;
				
				transform.parent.transform.position = firstPos + new Vector3(800,0,0);
				canPushCount = 0;
				canPush = true;
				currentPos = 0;
				
				gameObjMoverScript.isActive = true;
				gameObjMoverScript.snapTo = true;
				
				isActive = false;
			}
		}
		
		if(selectedExit)
		{
			canMove = false;
			selectedExitCount += 1 * Time.unscaledDeltaTime;
			
			if(selectedExitCount > 0.35f && canDoSwipe)
			{
				canDoSwipe = false;
				Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
			}
			if(selectedExitCount > 1)
			{
				selectedExitCount = 0;
				// Exit leaves timeScale at 0 and loads sceneOne. It does not destroy the menu
				// itself.
				Time.timeScale = 0;
				timerScript.myTime = 180;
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
				Globals.WhichSong = 5;
				globalColors.NewRandomColor();
				BackgroundSelector.RandomizeBackgroundIfNecessary();
				Globals.ShipSelect = true;
				Application.LoadLevel("sceneOne");
			}
		}


	}


	/// <summary>
	/// This picks a random level name. Unity's integer Random.Range excludes its upper bound, so
	/// every index is valid.
	/// </summary>
	public virtual string GetRandomLevel()
	{
		int num;
		if (Globals.numberOfPlayers != 6) {
			num = Random.Range(0, levels.Length);
			var level = levels[num];
			return level;
		} else {
			// With six players, Random.Range(0, 3) returns 0, 1 or 2. Only 0 falls below 1, so
			// there is a 1-in-3 chance of the normal list and a 2-in-3 chance of the 3v3 list.
			if (Random.Range(0, 3) < 1) {
				num = Random.Range(0, levels.Length);
				var lvl = levels[num];
				return lvl;
			} else {
				num = Random.Range(0, levels3v3.Length);
				var lvl3v3 = levels3v3[num];
				return lvl3v3;
			}
		}
	}

	/// <summary>
	/// Shifts each filled slot's spot by half the player count. With 4 players spots 0, 1, 2, 3
	/// become 2, 3, 0, 1, so every player moves to the other side.
	/// </summary>
	public virtual void SwapTeams() {
		// newOrder holds one spot per filled slot, in slot order, and the code expects the number
		// of filled slots to match numberOfPlayers. With 2 players, spots 0 and 1 become 1 and 0.
		var newOrder = new int[Globals.numberOfPlayers];
		var orderIterator = 0;
		for (var i = 0; i < Globals.WhichPlayerSlot.Length; i++) {
			if (Globals.WhichPlayerSlot[i] != -1) {
				newOrder[orderIterator++] = (Globals.WhichPlayerSlot[i] + Globals.numberOfPlayers / 2) % Globals.numberOfPlayers;
			}
		}
		PlacePlayers(newOrder);
	}

	/// <summary>
	/// With 2 players there is only one possible split, so a swap is used. For larger counts, the
	/// spots are reshuffled until the team split really changes.
	/// </summary>
	public virtual void ShuffleTeams() {
		if (Globals.numberOfPlayers == 2) {
			SwapTeams();
		} else {
			var originalOrder = new int[Globals.numberOfPlayers];
			var orderIterator = 0;
			// The spots of the filled slots among the first six are collected, in slot order.
			for (var i = 0; i < 6; i++) {
				if (Globals.WhichPlayerSlot[i] != -1) {			
					originalOrder[orderIterator++] = Globals.WhichPlayerSlot[i];
				}
			}

			var originalTeam = LeftTeamFromPlayerSpots(originalOrder);
			List<int> newTeam = null;
	   		// The loop retries until the split is neither the same as before nor its exact mirror.
	   		// With 4 players and spots [0,1,2,3], the left team is {0,1}. A shuffle to [2,3,0,1]
	   		// gives {2,3}, the mirror, so it retries. A shuffle to [2,0,3,1] gives {1,3}, so it
	   		// stops.
	   		while (true) {
	       		// Shuffle changes originalOrder in place, so each retry starts from the previous
	       		// shuffled order.
	       		Shuffle(originalOrder);
	       		newTeam = LeftTeamFromPlayerSpots(originalOrder);
	       		if (!AreTeamsEqualOrOpposite(originalTeam, newTeam)) {
	       			break;
				}
			}
			PlacePlayers(originalOrder);
		}
	}

	/// <summary>
	/// This returns the indices, within playerSpots, of the players whose spot is in the left half
	/// (below numberOfPlayers / 2).
	/// </summary>
	private List<int> LeftTeamFromPlayerSpots(int[] playerSpots) {
		List<int> retval = new List<int>();
		for (var i = 0; i < playerSpots.Length; i++) {
			if (playerSpots[i] < Globals.numberOfPlayers / 2){
				retval.Add(i);
			}
		}
		return retval;
	}

	/// <summary>
	/// Only members of the original team are checked. When the spots are 0 to n-1 each used once,
	/// both teams have n/2 members, so that check is enough to tell same from mirrored.
	/// </summary>
	private bool AreTeamsEqualOrOpposite(List<int> originalTeam, List<int> newTeam) {
		var teamIsTheSame = true;
		var teamIsOpposite = true;
		foreach (int i in originalTeam) {
			if (newTeam.Contains(i)) {
				teamIsOpposite = false;
			} else {
				teamIsTheSame = false;
			}
		}
		return teamIsTheSame || teamIsOpposite;
	}

	/// <summary>
	/// This writes the new spots into the filled slots in slot order, then rebuilds both captain
	/// lists with 1-based slot numbers and sets PlayerOrder: x is the position within the team and
	/// y is the side (0 for left, 1 for right).
	/// </summary>
	public virtual void PlacePlayers(int[] playerSpots) {
		var orderIterator = 0;
		int i;
		for (i = 0; i < Globals.WhichPlayerSlot.Length; i++) {
			if (Globals.WhichPlayerSlot[i] != -1) {
				Globals.WhichPlayerSlot[i] = playerSpots[orderIterator++];
			}
		}

		Globals.captainListLeft.Clear();
		Globals.captainListRight.Clear();
		var leftTeamCount = 0;
		var rightTeamCount = 0;
		// With 2 players, both team counters start at 2, so each player's x comes out as 3.
		if (Globals.numberOfPlayers == 2) {
			leftTeamCount = 2;
			rightTeamCount = 2;
		}
		orderIterator = 0;
		for (i = 0; i < Globals.WhichPlayerSlot.Length; i++) {
			if (Globals.WhichPlayerSlot[i] == -1) {
				continue;
			}
			// playerSpots is read in the same order as the first loop, so this matches the value
			// just written to WhichPlayerSlot[i].
			if (playerSpots[orderIterator++] < (Globals.numberOfPlayers / 2)) {
				Globals.captainListLeft.Add(i + 1);
				Globals.PlayerOrder[i + 1].x = ++leftTeamCount;
				Globals.PlayerOrder[i + 1].y = 0;
			} else {
				Globals.captainListRight.Add(i + 1);
				Globals.PlayerOrder[i + 1].x = ++rightTeamCount;
				Globals.PlayerOrder[i + 1].y = 1;
			}
		}
		for (i = 0; i < Globals.WhichPlayerSlot.Length; i++) {
			// Every slot is written, empty ones included. An empty slot holds -1, which is below
			// numberOfPlayers / 2, so it is marked as left.
			Globals.TempPlayersOnLeftHold[i] = Globals.WhichPlayerSlot[i] < (Globals.numberOfPlayers / 2);
		}
	}
	
	/// <summary>
	/// A Fisher–Yates shuffle from the back. It changes the given array in place and returns the
	/// same array.
	/// </summary>
	public virtual int[] Shuffle(int[] array) {
		var currentIndex = array.Length;
		int temporaryValue;
		int randomIndex;

		// While there remain elements to shuffle...
		while (0 != currentIndex) {
			// Pick a remaining element...
			var notOneValue = 1.0f;
			// Unity's Random.value can return exactly 1.0, which would make randomIndex equal
			// currentIndex. It is redrawn so the index stays below currentIndex.
			while (notOneValue == 1.0f) {
		    	notOneValue = Random.value;        
			}
			// For example, with currentIndex 4 and value 0.6, floor(2.4) = 2, so index 3 is then
			// swapped with index 2.
			randomIndex = (int)Mathf.Floor(notOneValue * currentIndex);
			currentIndex--;

			// And swap it with the current element.
			temporaryValue = array[currentIndex];
			array[currentIndex] = array[randomIndex];
			array[randomIndex] = temporaryValue;
	  	}

	  	return array;
	}

	/// <summary>
	/// This takes the next track from the trackSelector. Only when it differs from the current one
	/// does it replace musicPuzzle and stamp the real time it was chosen.
	/// </summary>
	private void GetNewRandomSong() {
		var audio = tracks.GetValue();
		if (musicHandler.Instance.musicPuzzle != audio) {
			musicHandler.Instance.musicPuzzle = audio;
		 	musicHandler.Instance.shuffleSongPlayedTime = Time.realtimeSinceStartup;
		}
	}
}
