/*
 * Drives the cursor of the online post-game menu, a nine-slot grid of three columns: slots 0 to 2
 * are rematch, details and exit, and slots 3 to 8 are the six lobby player names. Start caches
 * every slot position and parks the panel 800 units away; while isActive is set, LateUpdate holds
 * the panel at firstPos and eases the cursor toward the current slot. Update lets InputAmounts
 * read the sticks and the shoot button only after isActive has held for a quarter second. A shoot
 * release sets selectionMade, and Selects then calls the chosen slot's handler every frame until
 * that handler clears it. UpdatePlayerSlot, PrepareForRematch and OnPlayerLeftGame change slot and
 * rematch state, and outgoing requests go by SendMessage to the NetworkManager and OnlineSystem
 * objects.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class cursorOnlinePostGame : MonoBehaviour
{
	public bool isActive = false;
	/// <summary>
	/// Unscaled seconds since isActive became true, capped at 0.25 so that after the delay
	/// InputAmounts runs on every frame.
	/// </summary>
	private float isActiveCount = 0;

	public Vector3 firstPos;

	/// <summary>
	/// Index into cursorOptionPositions, 0 to 8; currentPos / 3 is the column and currentPos % 3
	/// the row, and slots 3 to 8 are lobby slot currentPos - 3.
	/// </summary>
	private int currentPos = 0;

	private bool canMove = true;
	/// <summary>
	/// Only ever cleared in this class, so each instance spawns at most one swipe object.
	/// </summary>
	private bool canDoSwipe = true;

	/// <summary>
	/// Blocks a new shoot release after a selection; handlers set it back, or Update does after 4
	/// unscaled seconds.
	/// </summary>
	private bool canPush = true;
	private float canPushCount = 0;

	private AudioClip menuSelect;
	private AudioClip menuBack;
	private AudioClip menuUpDown;
	private AudioClip menuOrchestra;

	public GameObject[] lobbySlotObjects = new GameObject[6];
	/// <summary>
	/// Parallel to lobbySlotObjects: UpdatePlayerSlot fills an entry, and OnPlayerNameSelected
	/// reads it for the profile request.
	/// </summary>
	public string[] lobbySlotPlatformIds = new string[6];

	public GameObject[] menuOptions = new GameObject[3];

	/// <summary>
	/// Sized as menuOptions.Length plus lobbySlotObjects.Length (3 + 6); Start indexes
	/// lobbySlotObjects with pos - 3, so the three arrays must keep that total.
	/// </summary>
	private Vector3[] cursorOptionPositions = new Vector3[9];

	private bool selectionMade = false;
	private float selectionAnimationTimer = 0;

	private bool isRematchEnabled = true;
	/// <summary>
	/// Makes the rematch request go out once per rematch; only PrepareForRematch clears it.
	/// </summary>
	private bool hasRematchBeenSelected = false;

	public bool isPreparingForRematch = false;

	public gameObjMover gameObjMoverScript;

	public Transform swipeInObj;

	private GameObject onlineSystemObj;
	private GameObject videoballNetworkManObj;

	public GameObject dialogSystem;
	
	public void Start () {
		bool sendMessage = true;
		if (MessageSender.Instance) MessageSender.Instance.SetLevel();
		// Slot 0 is the cursor's own start, not menuOptions[0]; that object is used only for
		// greying in OnPlayerLeftGame.
		cursorOptionPositions[0] = transform.position;
		for (int pos = 1; pos < cursorOptionPositions.Length; pos++)
		{
			if (pos < menuOptions.Length)
			{
				cursorOptionPositions[pos] = menuOptions[pos].transform.position;
			}
			else
			{
				int lobbySlotIndex = pos - menuOptions.Length;

				cursorOptionPositions[pos] = lobbySlotObjects[lobbySlotIndex].transform.position;
			}
		}

		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		menuOrchestra = SfxManager.Instance().orchestra;

		firstPos = transform.parent.transform.position;
		transform.parent.transform.position = firstPos + new Vector3 (800,0,0);

		onlineSystemObj = GameObject.Find("OnlineSystem");
		videoballNetworkManObj = GameObject.Find("NetworkManager");

		// Empty text makes a slot unreachable by navigation until UpdatePlayerSlot gives it a
		// name.
		ResetAllPlayerSlots();

		// sendMessage is true, so the message goes only when Globals.UnetMultiplayer is set.
		if(Globals.UnetMultiplayer == sendMessage)
		    videoballNetworkManObj.GetComponent("VideoBallNetworkManager").SendMessage("OnPostgameOnlineBegin");

		dialogSystem = GameObject.Find( "DialogSystem" );
	}

	public void Update ()
	{
		// Unscaled time is needed here because the menu sets Time.timeScale to 0, which keeps
		// scaled delta time at zero.
		if (!canPush)
		{
			canPushCount += Time.unscaledDeltaTime;
			if (canPushCount > 4)
			{
				canPushCount = 0;
				canPush = true;
			}
		}

		if (isActive)
		{
			isActiveCount += 1 * Time.unscaledDeltaTime;
			// At 60 fps this passes 0.25 after about 15 frames; clamping instead of resetting
			// keeps input live on every later frame.
			if (isActiveCount > 0.25f)
			{
				InputAmounts();
				isActiveCount = 0.25f;
			}
		}
		if (!isActive)
			isActiveCount = 0;

		Selects();
	}

	public void LateUpdate () 
	{
		if (isActive)
		{
			transform.parent.transform.position = firstPos;
			// Lerp clamps its factor to 1, so at 60 fps the cursor covers a third of the remaining
			// gap per frame, and any frame over 0.05 s snaps it straight onto the slot.
			transform.position = Vector3.Lerp(transform.position, cursorOptionPositions[currentPos], 20 * Time.unscaledDeltaTime);
		}
	}

	public void InputAmounts () {
		float moveV = InputWrapper.GetMoveVerticalAllPlayers();
		float moveH = InputWrapper.GetMoveHorizontalAllPlayers();

		bool played = false;

		int playerIndex = 0;
		GameObject lobbyObj = null;
		TextMesh lobbyText = null;
		// Lets the vertical loops stop after one full lap when the rest of the column has no
		// names.
		int startPos = currentPos;
		if (moveV > 0.7f && canMove)
		{
			if (Globals.IsDialogBoxOpen) {
				dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "DOWN");
			} else {
				// Down wraps within the column: 4 goes to 5, and 5 goes back to 3. The loop always
				// ends, because it stops on menu options 0 to 2, on a named slot, or back at the start.
				while (true)
				{
					if ((currentPos + 1) % 3 == 0 || currentPos + 1 >= cursorOptionPositions.Length)
						currentPos -= 2;
					else
						currentPos++;

					playerIndex = currentPos - menuOptions.Length;
					if (playerIndex >= 0 && playerIndex < lobbySlotObjects.Length)
					{
						lobbyObj = lobbySlotObjects[playerIndex];
						lobbyText = lobbyObj.GetComponent("TextMesh") as TextMesh;
					}
					// either a menu item, a non-empty lobby slot, or the starting slot
					if (currentPos < menuOptions.Length || lobbyText.text.Length != 0 || currentPos == startPos) {
						break;
					}
				}
				played = true;
			}
		}
		else if (moveV < -0.7f && canMove)
		{
			if (Globals.IsDialogBoxOpen) {
				dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "UP");
			} else {
				while (true)
				{
					// Up wraps the other way: 3 goes to 5, and 4 goes to 3. It stops under the
					// same rule as down.
					if (currentPos % 3 == 0 || currentPos - 1 < 0)
						currentPos += 2;
					else
						currentPos--;

					playerIndex = currentPos - menuOptions.Length;
					if (playerIndex >= 0 && playerIndex < lobbySlotObjects.Length)
					{
						lobbyObj = lobbySlotObjects[playerIndex];
						lobbyText = lobbyObj.GetComponent("TextMesh") as TextMesh;
					}
					// either a menu item, a non-empty lobby slot, or the starting slot
					if (currentPos < menuOptions.Length || lobbyText.text.Length != 0 || currentPos == startPos) {
						break;
					}
				}
				played = true;
			}
		}
		else
		{
			if (moveH < -0.7f && canMove) // right
			{
				if (Globals.IsDialogBoxOpen) {
					dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "RIGHT");
				} else {
					while (true)
					{
						// Steps one column with wrap, e.g. 4 goes to 7, and 7 goes to 1. Within
						// three steps it reaches column 0, which always stops the loop.
						if (currentPos + 3 >= cursorOptionPositions.Length)
							currentPos = currentPos + 3 - cursorOptionPositions.Length;
						else
							currentPos += 3;

						playerIndex = currentPos - menuOptions.Length;
						if (playerIndex >= 0 && playerIndex < lobbySlotObjects.Length)
						{
							lobbyObj = lobbySlotObjects[playerIndex];
							lobbyText = lobbyObj.GetComponent("TextMesh") as TextMesh;
						}
						// either a menu item or a non-empty lobby slot
						if (currentPos < menuOptions.Length || lobbyText.text.Length != 0) {
							break;
						}
					}
					played = true;
				}
			}
			if (moveH > 0.7f && canMove) // left
			{
				if (Globals.IsDialogBoxOpen) {
					dialogSystem.GetComponent("DialogSystem").SendMessage("OnDialogDirectionalInput", "LEFT");
				} else {
					while (true)
					{
						// Wraps backward, e.g. 1 goes to 9 - 2 = 7, and 0 goes to 6.
						if (currentPos - 3 < 0)
							currentPos = cursorOptionPositions.Length - (3 - currentPos);
						else
							currentPos -= 3;

						playerIndex = currentPos - menuOptions.Length;
						if (playerIndex >= 0 && playerIndex < lobbySlotObjects.Length)
						{
							lobbyObj = lobbySlotObjects[playerIndex];
							lobbyText = lobbyObj.GetComponent("TextMesh") as TextMesh;
						}
						// either a menu item or a non-empty lobby slot
						if (currentPos < menuOptions.Length || lobbyText.text.Length != 0) {
							break;
						}
					}
					played = true;
				}
			}
		}

		if (played)
		{
			canMove = false;
			// Time.timeScale is raised to 1 only around the clip call and set back to 0
			// afterwards.
			Time.timeScale = 1;
			AudioSource.PlayClipAtPoint(menuUpDown, Vector3.zero, SfxManager.GetSoundVolume());
			Time.timeScale = 0;
		}

		// Both axes must return inside ±0.7 before another move, so a held stick moves the cursor
		// one slot.
		if (moveV < 0.7f && moveV > -0.7f && moveH < 0.7f && moveH > -0.7f)
			canMove = true;

		if (canPush && InputWrapper.GetButtonUpAnyPlayer("Shoot"))
		{
			if (Globals.IsDialogBoxOpen) {
				dialogSystem.GetComponent("DialogSystem").SendMessage( "OnDialogShootInput" );
				if (menuSelect != null)
					AudioSource.PlayClipAtPoint(menuSelect, Vector3.zero, SfxManager.GetSoundVolume());
			} else {
				canPush = false;
				selectionMade = true;
				// Shows the blink mesh while a selection runs; each handler swaps the two
				// renderers back when it finishes.
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;

				Time.timeScale = 1;
				AudioSource.PlayClipAtPoint(GetClipForSelection(), Vector3.zero, SfxManager.GetSoundVolume());
				musicHandler.Instance.GetComponent<AudioSource>().Stop();
				Time.timeScale = 0;
			}
		}
	}

	public AudioClip GetClipForSelection ()
	{
		// Rematch (0) and exit (2) play the orchestra clip; details and player names play
		// menuSelect.
		if (currentPos == 0 || currentPos == 2)
			return menuOrchestra;
		return menuSelect;
	}

	public void Selects ()
	{
		if (selectionMade)
		{
			canMove = false;

			if (currentPos == 0)
				OnRematchSelected();
			else if (currentPos == 1)
				OnDetailsSelected();
			else if (currentPos == 2)
				OnExitSelected();
			else
				OnPlayerNameSelected();
		}
	}

	public void OnPlayerNameSelected()
	{
		bool madeSelection = false;
		selectionAnimationTimer += Time.unscaledDeltaTime;
		if (selectionAnimationTimer > 0.35f)
		{
			// Slots 3 to 8 map to lobby indices 0 to 5.
			int index = currentPos - menuOptions.Length;
			if (index >= 0 && index < lobbySlotObjects.Length)
			{
				GameObject lobbyObj = lobbySlotObjects[index];
				TextMesh lobbyText = lobbyObj.GetComponent("TextMesh") as TextMesh;

				// valid selection
				if (lobbyText.text.Length > 0)
				{
					string platformId = lobbySlotPlatformIds[index];
					
					onlineSystemObj.GetComponent("OnlineSystem").SendMessage("ShowProfile", platformId);
				}
			}
			else
			{
				DebugText.Instance.Text("cursorOnlinePostGame::OnPlayerNameSelected - somehow got an out of range player index? currentPos:" + currentPos);
			}

			// Ends the selection whether or not a profile was requested, e.g. for a slot emptied
			// while the timer ran.
			madeSelection = true;
		}
		
		if (madeSelection)
		{
			transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = true;
			transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = false;
			selectionMade = false;
			selectionAnimationTimer = 0;
			canPush = true;
		}
	}

	public void OnRematchSelected()
	{
		if (MessageSender.Instance) MessageSender.Instance.DoSetLevel();
		bool madeSelection = false;
		if (isRematchEnabled)
		{
			// The timer is 0 only on the first frame of a selection, and the flag stops repeats
			// across later selections.
			if (selectionAnimationTimer == 0 && !hasRematchBeenSelected)
			{
				hasRematchBeenSelected = true;
				videoballNetworkManObj.GetComponent("VideoBallNetworkManager").SendMessage("OnRematchSelected");
			}
			selectionAnimationTimer += Time.unscaledDeltaTime;
			if (selectionAnimationTimer > 0.35f)
				madeSelection = true;
		}
		else
			madeSelection = true;

		if (madeSelection)
		{
			transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = true;
			transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = false;
			selectionMade = false;
			selectionAnimationTimer = 0;
			canPush = true;
		}
	}

	public void OnDetailsSelected ()
	{
		 selectionAnimationTimer += Time.unscaledDeltaTime;
			if (selectionAnimationTimer > 0.35f)
			{
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = true;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = false;
				selectionAnimationTimer = 0;
				selectionMade = false;
				// Parks the panel again and passes control to gameObjMoverScript; currentPos
				// resets so the next activation starts on rematch.
				transform.parent.transform.position = firstPos + new Vector3 (800,0,0);
				canPush = true;
				canPushCount = 0;
				currentPos = 0;
				isActive = false;

				gameObjMoverScript.isActive = true;
				gameObjMoverScript.snapTo = true;
			}
	}

	public void OnReturnToLobby()
	{
		selectionAnimationTimer += Time.unscaledDeltaTime;

		// Set on every frame of the sequence; the cleanup after one second clears it.
		Globals.RestartKillStuff = true;

		if (selectionAnimationTimer > 0.35f && canDoSwipe)
		{
			transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = true;
			transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = false;
			canDoSwipe = false;
			Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
		}
		// Cleanup follows the swipe, which spawns at 0.35 s.
		if (selectionAnimationTimer > 1)
		{
			selectionAnimationTimer = 0;
			Time.timeScale = 0;
			timerScript.Instance.Reset();
			timerScript.madeSplash = false;
			timerScript.forceEnd = false;
			Globals.GameEnd = false;

			Globals.playerEnabled1 = false;
			Globals.playerEnabled2 = false;
			Globals.playerEnabled3 = false;
			Globals.playerEnabled4 = false;
			Globals.playerEnabled5 = false;
			Globals.playerEnabled6 = false;

			Globals.CanMakeGameScreen = true;

			Globals.RestartKillStuff = false;	
			displayScores.P1Score = 0;
			displayScores.P2Score = 0;
			Globals.WhichSong = 5;
			globalColors.NewRandomColor();

			Globals.ShipSelect = true;

			// Only the server asks the network manager to change scene.
			if (Network.isServer)
				videoballNetworkManObj.GetComponent("VideoBallNetworkManager").SendMessage ("ServerChangeScene", "onlineLobbyIG");
			}
	}

	public void OnExitSelected ()
	{
		selectionAnimationTimer += Time.unscaledDeltaTime;
		
		Globals.RestartKillStuff = true;

		if (selectionAnimationTimer > 0.35f && canDoSwipe)
		{
			canDoSwipe = false;
			Instantiate(swipeInObj, new Vector3(0,135,0), Quaternion.Euler(0,0,0));
		}
		if (selectionAnimationTimer > 1)
		{
			// Leaves the game first, then shuts the online system down, before resetting globals
			// and loading the scene.
			onlineSystemObj.GetComponent("OnlineSystem").SendMessage("LeaveGame");
			onlineSystemObj.GetComponent("OnlineSystem").SendMessage("ShutdownOnline");

			selectionAnimationTimer = 0;

			Time.timeScale = 0;
			timerScript.myTime = 180;
			
			timerScript.madeSplash = false;
			timerScript.forceEnd = false;
			Globals.GameEnd = false;

			Globals.playerEnabled1 = false;
			Globals.playerEnabled2 = false;
			Globals.playerEnabled3 = false;
			Globals.playerEnabled4 = false;
			Globals.playerEnabled5 = false;
			Globals.playerEnabled6 = false;

			Globals.CanMakeGameScreen = true;

			Globals.RestartKillStuff = false;	
			displayScores.P1Score = 0;
			displayScores.P2Score = 0;
			Globals.WhichSong = 5;
			globalColors.NewRandomColor();

			Globals.ShipSelect = true;

			Globals.GamePaused = 0;
			Globals.ChallengeMode = false;

			// Cleared so that Start of a later post-game screen sends no network message.
			Globals.UnetMultiplayer = false;

			Application.LoadLevel("sceneOne"); 
		}
	}
	
	public void ResetAllPlayerSlots()
	{
		for (int i = 0; i < lobbySlotObjects.Length; i++)
		{
			TextMesh text = lobbySlotObjects[i].GetComponent("TextMesh") as TextMesh;
			text.text = string.Empty;
		}
	}

	public void UpdatePlayerSlot(object updatedPlayerInfo)
	{
		// Expects a string array of slot, name, ready and platform id, e.g. {"2", name, "True",
		// id} fills lobby slot 2, which is cursor slot 5.
		string[] playerInfo = updatedPlayerInfo as string[];
		int playerSlot = UnityBuiltins.parseInt(playerInfo[0]);
		string playerName = playerInfo[1];
		// Compared exactly, so only "True" marks a player ready.
		bool playerReady = (playerInfo[2] == "True");
		string playerPlatformId = playerInfo[3];

		TextMesh name = lobbySlotObjects[playerSlot].GetComponent("TextMesh") as TextMesh;
		MeshRenderer renderer = lobbySlotObjects[playerSlot].GetComponent("MeshRenderer") as MeshRenderer;
		
		// A non-empty name makes the slot reachable by navigation.
		name.text = playerName;
		lobbySlotPlatformIds[playerSlot] = playerPlatformId;
		if (playerReady)
			renderer.material.SetColor("_Color", Color.green);
		else
			renderer.material.SetColor("_Color", Color.white);
		
	}
	
	public void PrepareForRematch () 
	{
		transform.parent.transform.position = firstPos + new Vector3 (800,0,0);
		isActive = false;
		isPreparingForRematch = true;
		// Re-arms the single rematch request for the next post-game screen.
		hasRematchBeenSelected = false;
		canPushCount = 0;
		canPush = true;
		currentPos = 0;
		// Unpauses time for the new match, unlike the menu paths that set Time.timeScale to 0.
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

		globalColors.NewRandomColor();
	
		// Sent last, after all local match state has been reset.
		videoballNetworkManObj.GetComponent("VideoBallNetworkManager").SendMessage("ClientReadyForRematch");
	}
	
	public void OnPlayerLeftGame()
	{
		// Any later rematch selection now ends at once without a request.
		isRematchEnabled = false;
		GameObject rematchBox = menuOptions[0];
		MeshRenderer renderer = rematchBox.GetComponent("MeshRenderer") as MeshRenderer;
		renderer.material.SetColor("_Color", Color.grey);
	}
}
