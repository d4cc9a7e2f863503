/*
 * Runs the online lobby: it turns the networked LobbyInfo into the six on-screen player slots and
 * lets the host start the match once the lobby is full. Start builds the slot list, registers with
 * OnlineSystem and lays the slots out from the search settings. AssignLobbyInfoObject later hands
 * over the LobbyInfo, and from then on Update rebuilds each slot's text and flags every frame. The
 * slot queries and actions (kick, profile, local-player checks) read the flags Update last wrote.
 * StartMatch assigns teams and spawns in lobby order before the server changes scene.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;



public class onlineLobbyScreen : sceneListeners
{
    /// <summary>
    /// Localization keys for the placeholder text of an empty slot: the ranked key is used in
    /// ranked lobbies and the invite key in all others.
    /// </summary>
    protected const string INVITE_PLAYER_TEXT_KEY = "lobbyInvitePlayer";
	protected const string RANKED_PLAYER_TEXT_KEY = "lobbyEmptyPlayer";

	public GameObject			lobbyControls;

	/// <summary>
	/// Slot objects set in the scene, each with a TextMesh; AdjustSlotsForNumberOfPlayers addresses
	/// indices 0 to 5 directly, so the list needs at least six entries, and every layout enables
	/// the same count from 0-2 as from 3-5.
	/// </summary>
	public List<GameObject>		lobbySlotsObjects = new List<GameObject>();
	/// <summary>
	/// Built from lobbySlotsObjects in the same order, so an index here names the same slot object
	/// there.
	/// </summary>
	protected List<LobbySlotInfo> 	lobbySlots = new List<LobbySlotInfo>();
	/// <summary>
	/// Starts unassigned, so the first Update that has a LobbyInfo re-runs the layout whenever the
	/// LobbyInfo reports a different team size.
	/// </summary>
	protected SearchSessionProperties.TeamSize currentTeamSizeLayout = SearchSessionProperties.TeamSize.TS_Unassigned;

	protected LobbyInfo			lobbyInfo;			// set by LobbyInfo.cs, registered on Server (host) anyway
	protected bool				isDirty = false;	// client updated with new LobbyInfo

	private bool				didWait;
	private float				didWaitCount;

	/// <summary>
	/// Cached in Start so Update can restore the Start Match button from gray once the match can be
	/// started.
	/// </summary>
	private Color				startMatchBaseColor = Color.white;


	/// <summary>
	/// A struct, so entries read from lobbySlots are copies: code edits a local copy and writes it
	/// back into the list, or the change is lost.
	/// </summary>
	protected struct LobbySlotInfo
	{
		public GameObject 		gameObject;
		public bool				occupied;
		public bool				isLocalUser;
		public string 			playerPlatformId;
	}


	//-----------------------------
	private void			Start() 
	{
		// Only Host should create the LobbyInfo, connected clients get sent it by Host
		// When they scene change into here, it outputs it's StartClient() call with 
		// the netId assigned.
		if( VideoBallNetworkManager.Instance.IsHosting )
		{
			GameObject newObject = (GameObject)Instantiate(Resources.Load("OnlinePrefabs/lobbyInfo"));
			NetworkServer.Spawn( newObject );
		}

		GameObject startMatchGO = GameObject.Find("StartMatch");
		if (startMatchGO)
		{
			startMatchBaseColor = startMatchGO.GetComponent<MeshRenderer>().material.color;
		}
				
		// SetupLobbySlots must run before AdjustSlotsForNumberOfPlayers, which indexes lobbySlots
		// directly and would fail on an empty list.
		SetupLobbySlots();

		OnlineSystem.Instance.RegisterScene( this );

		Globals.UnetMultiplayer = true;
		
		// If lobbyInfo has not been assigned yet, this lays the slots out from OnlineSystem's
		// search settings; Update redoes it once a LobbyInfo with another team size arrives.
		AdjustSlotsForNumberOfPlayers();

		//Close any lingering network related dialog boxes 
		string titleText = LocalizationTable.GetLocalizedWordForKey("onlineHosting");
		// Closes the hosting and searching dialogs that the online screen opens, found by their
		// localized titles.
		DialogSystem.Instance.CloseMessageDialog( titleText );
		
		titleText = LocalizationTable.GetLocalizedWordForKey("onlineSearching");
		DialogSystem.Instance.CloseMessageDialog( titleText );
	}

	//------------------------
	protected void 				SetupLobbySlots()
	{
		// Every slot starts empty, not local and with no platform id.
		for( int index = 0; index < lobbySlotsObjects.Count; index++ )
		{
			LobbySlotInfo newSlot;
			
			newSlot.gameObject = lobbySlotsObjects[index];
			newSlot.occupied = false;
			newSlot.isLocalUser = false;
			newSlot.playerPlatformId = null;
			
			lobbySlots.Add( newSlot );
		}
	}
	
	//------------------------
	protected virtual void		AdjustSlotsForNumberOfPlayers()
	{
		// determine Lobby team size
		if( lobbyInfo != null )
		{
			// Two-vs-two enables slots 0, 1, 3 and 4; one-vs-one enables 0 and 3; any other
			// setting, unassigned included, enables all six.
			currentTeamSizeLayout = lobbyInfo.GetTeamSizeSetting();

			if( currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_TwoVsTwo )
			{
				// enable lobby slots for 2v2
				lobbySlots[0].gameObject.SetActive( true );
				lobbySlots[1].gameObject.SetActive( true );
				lobbySlots[2].gameObject.SetActive( false );

				lobbySlots[3].gameObject.SetActive( true );
				lobbySlots[4].gameObject.SetActive( true );
				lobbySlots[5].gameObject.SetActive( false );
			}
			else if( currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_OneVsOne )
			{
				// enable lobby slots for 1v1
				lobbySlots[0].gameObject.SetActive( true );
				lobbySlots[1].gameObject.SetActive( false );
				lobbySlots[2].gameObject.SetActive( false );

				lobbySlots[3].gameObject.SetActive( true );
				lobbySlots[4].gameObject.SetActive( false );
				lobbySlots[5].gameObject.SetActive( false );
			}
			else
			{
				// Enable lobby slots for 3v3
				lobbySlots[0].gameObject.SetActive( true );
				lobbySlots[1].gameObject.SetActive( true );
				lobbySlots[2].gameObject.SetActive( true );
				
				lobbySlots[3].gameObject.SetActive( true );
				lobbySlots[4].gameObject.SetActive( true );
				lobbySlots[5].gameObject.SetActive( true );
			}
		}
		else
		{
			// on client we do the same thing, but right now they only have a SearchSessionProperties, because the LobbyInfo
			// isn't yet registered (since they aren't even in the game yet)
			SearchSessionProperties searchProperties = OnlineSystem.Instance.SearchSessionProperties;
			// With neither a LobbyInfo nor search properties, the slots keep whatever active state
			// they already had.
			if( searchProperties != null )
			{
				currentTeamSizeLayout = searchProperties.TeamSizeSetting;

				if( currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_TwoVsTwo )
				{
					// enable lobby slots for 2v2
					lobbySlots[0].gameObject.SetActive( true );
					lobbySlots[1].gameObject.SetActive( true );
					lobbySlots[2].gameObject.SetActive( false );
					
					lobbySlots[3].gameObject.SetActive( true );
					lobbySlots[4].gameObject.SetActive( true );
					lobbySlots[5].gameObject.SetActive( false );
				}
				else if( currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_OneVsOne )
				{
					// enable lobby slots for 1v1
					lobbySlots[0].gameObject.SetActive( true );
					lobbySlots[1].gameObject.SetActive( false );
					lobbySlots[2].gameObject.SetActive( false );
					
					lobbySlots[3].gameObject.SetActive( true );
					lobbySlots[4].gameObject.SetActive( false );
					lobbySlots[5].gameObject.SetActive( false );
				}
				else
				{
					// Enable lobby slots for 3v3
					lobbySlots[0].gameObject.SetActive( true );
					lobbySlots[1].gameObject.SetActive( true );
					lobbySlots[2].gameObject.SetActive( true );
					
					lobbySlots[3].gameObject.SetActive( true );
					lobbySlots[4].gameObject.SetActive( true );
					lobbySlots[5].gameObject.SetActive( true );
				}
			}
		}
	}
	
	//------------------------
	protected int 			GetLobbySlotForPlayerIndex( int playerIndex )
	{
		// Maps a player's position in the lobby to the slot that shows it by counting only active
		// slots; the count starts at -1 so the first active slot counts as 0. In two-vs-two
		// (active 0, 1, 3, 4), player 2 is reached at i=3, so it returns 3.
		int activeSlotCount = -1;
		
		// we have to do some wonky slot count because not all the lobby slots will be active
		for( int i = 0; i < lobbySlots.Count; i++ )
		{
			if( lobbySlots[i].gameObject.activeSelf )
			{	// it's active, count it..
				activeSlotCount++;
			}
			
			if( activeSlotCount == playerIndex )
			{
				return i;
			}
		}
		
		// With fewer active slots than the index, the player index itself is returned; Update only
		// uses it if it is below the slot count.
		return playerIndex;
	}

	public bool				IsValidTeamIdForLobby( string teamId )
	{
		// Before a LobbyInfo arrives, this logs and reports every team id as invalid.
		if( lobbyInfo != null )
		{
			// check if the LobbyInfo has a team with that id
			return( lobbyInfo.IsValidTeamIdForLobby( teamId ) );
		}
		else
		{
			// shouldn't be needed, but just incase....
			DebugText.Instance.Text( "OnlineLobbyScreen::IsValidTeamIdForLobby - calling function before LobbyInfo is set!" );
			return false;
		}
	}


	private void OnDisable() {
		// Undoes the RegisterScene call made in Start.
		OnlineSystem.Instance.UnregisterScene(this);
	}

	private void Update() 
	{
		// Slots are not redrawn until a LobbyInfo is assigned; the Start Match button and the
		// dialog handling below still run every frame.
		if( lobbyInfo != null )
		{
			// adjust sizes based on team size..
			if( lobbyInfo.GetTeamSizeSetting() != currentTeamSizeLayout )
			{
				AdjustSlotsForNumberOfPlayers();
			}


			// The first pass resets every slot to the placeholder and clears occupied and
			// isLocalUser, so a slot whose player left shows as empty; the second pass fills in
			// the players who are present.
			for( int index = 0; index < lobbySlots.Count; index++ )
			{
				lobbySlots[index].gameObject.GetComponent<TextMesh>().text = lobbyInfo.GetIsRankedLobby() ? LocalizationTable.GetLocalizedWordForKey(RANKED_PLAYER_TEXT_KEY) : LocalizationTable.GetLocalizedWordForKey(INVITE_PLAYER_TEXT_KEY);
				
				LobbySlotInfo newSlot = lobbySlots[index];
				newSlot.occupied = false;
				newSlot.isLocalUser = false;
				lobbySlots[index] = newSlot;
			}
		
			for( int index = 0; index < lobbyInfo.GetNumPlayers(); index++ )
			{
				LobbyInfo.playerInfo playerInformation = lobbyInfo.GetPlayerAt(index);
				
				// Players should be in array in contiguous order from 0 to 5, but sanity check anyway
				int slotToUpdate = GetLobbySlotForPlayerIndex( index );
				
				// Set up player name
				if( slotToUpdate < lobbySlots.Count )
				{
					if( playerInformation.playerName != null )
					{
						// NOTE: To change emblem check walks the list of children. And when we change the TextMesh, 
						//	emblem loses it's value. So we have to save off the Emblem GO, and re-add it after setting text
						//	- no idea why these two are intertwined like this..
						lobbySlots[slotToUpdate].gameObject.GetComponent<TextMesh>().text = playerInformation.playerName;
						
						// Children are copied into an array first because DetachChildren empties
						// the transform, which would leave nothing to iterate when reparenting.
						Transform[] kids = null;
						kids = new Transform[lobbySlots[slotToUpdate].gameObject.transform.childCount];
						int childCount = 0;
						foreach( Transform c in lobbySlots[slotToUpdate].gameObject.transform )
						{
							kids[childCount++] = c;
						}
						
						lobbySlots[slotToUpdate].gameObject.transform.DetachChildren();
						lobbySlots[slotToUpdate].gameObject.GetComponent<doFunctionBridge>().BridgeFunction( "Refresh" );
						
						foreach( Transform bridge in kids )
						{
							bridge.parent = lobbySlots[slotToUpdate].gameObject.transform;
						}

						LobbySlotInfo newSlot = lobbySlots[slotToUpdate];
						newSlot.occupied = true;
						newSlot.playerPlatformId = playerInformation.platformId;
						VideoballPlayer localPlayer = VideoBallNetworkManager.Instance.GetOurVideoballPlayer();
						// A slot is local only when its netId matches our own player's; with no
						// local player yet, no slot reads as local.
						newSlot.isLocalUser = (localPlayer != null && localPlayer.netId == playerInformation.netId) ? true : false;
						lobbySlots[slotToUpdate] = newSlot;
					}
					else
					{
						// Set player to "invite" (BLANK) since we have no player here
						lobbySlots[slotToUpdate].gameObject.GetComponent<TextMesh>().text = lobbyInfo.GetIsRankedLobby() ? LocalizationTable.GetLocalizedWordForKey(RANKED_PLAYER_TEXT_KEY) : LocalizationTable.GetLocalizedWordForKey(INVITE_PLAYER_TEXT_KEY);

						// A null name leaves the slot as an unoccupied placeholder with no
						// platform id, so ShowGamerTag does nothing for it.
						LobbySlotInfo newSlot = lobbySlots[slotToUpdate];
						newSlot.occupied = false;
						newSlot.playerPlatformId = null;
						lobbySlots[slotToUpdate] = newSlot;
					}
				}
			}
		}

		GameObject startMatchGO = GameObject.Find("StartMatch");
		// The button keeps its base color only for the host and only when CanBeginGame sees a full
		// lobby; clients always see it gray.
		if( VideoBallNetworkManager.Instance.IsHosting && CanBeginGame() )
		{
			if (startMatchGO)
			{
				startMatchGO.GetComponent<MeshRenderer>().material.SetColor("_Color", startMatchBaseColor);
			}
		}
		else
		{
			if (startMatchGO)
			{
				startMatchGO.GetComponent<MeshRenderer>().material.SetColor("_Color", Color.gray);
			}
		}

		// While an online game is in progress, any open dialog is closed on every frame.
		if( AchievementsHub.bInOnlineGame )
		{
			if( Globals.IsDialogBoxOpen )
			{
                DialogSystem.Instance.CloseMessageDialog();
			}
		}	
	}

	public bool			IsOurSlotObject( GameObject slotObject )
	{
		VideoballPlayer ourPlayer = VideoBallNetworkManager.Instance.GetOurVideoballPlayer();
		// Matches our player's name against the slot's displayed text rather than the slot flags,
		// so it relies on Update having written the name.
		if( ourPlayer != null && ourPlayer.GetPlayerName() == slotObject.gameObject.GetComponent<TextMesh>().text )
		{
			return true;
		}

		return false;
	}

	public bool			IsPlayerActive( GameObject slotObject )
	{
		int slotIndex = -1;
		for( int index = 0; index < lobbySlots.Count; index++ )
		{
			if( lobbySlots[index].gameObject == slotObject )
			{
				slotIndex = index;
				break;
			}
		}

		// Reads the occupied flag Update last wrote; an object that is not one of the lobby slots
		// gives false.
		if( slotIndex >= 0 )
		{
			return( lobbySlots[slotIndex].occupied );
		}

		return false;
	}

	public bool			IsLocalPlayer( GameObject slotObject )
	{
		int slotIndex = -1;
		for( int index = 0; index < lobbySlots.Count; index++ )
		{
			if( lobbySlots[index].gameObject == slotObject )
			{
				slotIndex = index;
				break;
			}
		}
		
		// Same lookup as IsPlayerActive, returning the isLocalUser flag from the last Update
		// instead.
		if( slotIndex >= 0 )
		{
			return( lobbySlots[slotIndex].isLocalUser );
		}
		
		return false;
	}

	public void			KickPlayer( GameObject slotObject )
	{
		int slotIndex = -1;
		for( int index = 0; index < lobbySlots.Count; index++ )
		{
			if( lobbySlots[index].gameObject == slotObject )
			{
				slotIndex = index;
				break;
			}
		}
		
		// The slot's player is found by comparing lobby names with the slot's text, and each
		// player with that name is kicked by netId; this needs lobbyInfo to be assigned.
		if( slotIndex >= 0 )
		{
			// do whatever you have to do to find the player "index" at this lobby slot
			for( int index = 0; index < lobbyInfo.GetNumPlayers(); index++ )
			{
				LobbyInfo.playerInfo playerInformation = lobbyInfo.GetPlayerAt(index);
				if( playerInformation.playerName == lobbySlots[slotIndex].gameObject.GetComponent<TextMesh>().text )
				{
					VideoBallNetworkManager.Instance.KickPlayer( playerInformation.netId );
				}
			}
		}

	}

	public void			ShowGamerTag( GameObject slotObject )
	{
		int slotIndex = -1;
		for( int index = 0; index < lobbySlots.Count; index++ )
		{
			if( lobbySlots[index].gameObject == slotObject )
			{
				slotIndex = index;
				break;
			}
		}
		
		if( slotIndex >= 0 )
		{
			// Only slots that Update marked occupied carry a platform id, so empty slots open no
			// profile.
			if( lobbySlots[slotIndex].playerPlatformId != null )
			{
				OnlineSystem.Instance.ShowProfile( lobbySlots[slotIndex].playerPlatformId );
			}
		}
		
	}

	public void			AssignLobbyInfoObject( LobbyInfo newLobbyInfo )
	{
		// From the next Update on, the slots are drawn from this LobbyInfo.
		lobbyInfo = newLobbyInfo;
		isDirty = true;
	}

	public void			LobbyListDirty()
	{
		isDirty = true;
	}

	public void			StartMatch()
	{
		// The session is closed and teams and spawns are assigned while all players are still
		// listed in the lobby, before the server switches scene.
		if( VideoBallNetworkManager.Instance.IsHosting && CanBeginGame() )
		{
            OnlineSystem.Instance.CloseGameSession();
			AssignTeamAndSpawnInfo();
			VideoBallNetworkManager.Instance.ServerChangeScene( "sceneOne" );
		}
	}

	private bool				CanBeginGame()
	{
		// Needs exactly the full count for the search team size: 4 for two-vs-two, 6 for
		// three-vs-three, and 2 for one-vs-one or any other setting.
		int		neededPlayers = 2;
		SearchSessionProperties searchProperties = OnlineSystem.Instance.SearchSessionProperties;
		switch( searchProperties.TeamSizeSetting )
		{
		case SearchSessionProperties.TeamSize.TS_TwoVsTwo:
			neededPlayers = 4;
			break;
		case SearchSessionProperties.TeamSize.TS_ThreeVsThree:
			neededPlayers = 6;
			break;
		}

		if( lobbyInfo.GetNumPlayers() == neededPlayers )
		{
			return true;
		}
		return false;
	}

	private void				AssignTeamAndSpawnInfo() 
	{
		// determine which team each player is on (and where they spawn)
		int			playersPerTeam = 0;
		SearchSessionProperties searchProperties = OnlineSystem.Instance.SearchSessionProperties;
		switch( searchProperties.TeamSizeSetting )
		{
		case SearchSessionProperties.TeamSize.TS_OneVsOne:
			playersPerTeam = 1;
			break;
		case SearchSessionProperties.TeamSize.TS_TwoVsTwo:
			playersPerTeam = 2;
			break;
		case SearchSessionProperties.TeamSize.TS_ThreeVsThree:
			playersPerTeam = 3;
			break;
		}

		string[] emblemNames = new string[ lobbyInfo.GetNumPlayers() ];
		// Players fill one team in lobby order, then move to the next: in two-vs-two, players 0
		// and 1 get team 0 at spawns 0 and 1, and players 2 and 3 get team 1 at spawns 0 and 1.
		int		teamNumber = 0;
		int		spawnNumber = 0;
		for( int index = 0; index < lobbyInfo.GetNumPlayers(); index++ )
		{
			VideoballPlayer player = VideoBallNetworkManager.Instance.GetPlayerByNetId( lobbyInfo.GetPlayerAt(index).netId );

			// A player not found by netId gets no team and uses no spawn, so the players after it
			// each move up one place.
			if( player )
			{
				player.SetGameTeamAndSpawn( teamNumber, spawnNumber );

				spawnNumber++;
				// With playersPerTeam at 0 (unassigned size) this is always true, so each found
				// player starts a new team at spawn 0.
				if( spawnNumber >= playersPerTeam )
				{
					teamNumber++;
					spawnNumber = 0;
				}
			}

			// Names are gathered for every lobby player, found or not, in lobby order, and passed
			// to the LobbyInfo RPC call.
			emblemNames[index] = lobbyInfo.GetPlayerAt(index).playerName;
		}

		lobbyInfo.CallRpc_SetPlayerInitials(emblemNames);
	}

	public void 			ExitLobby()
	{
		string confirmString = LocalizationTable.GetLocalizedWordForKey("onlineExitLobby");
		// Only asks; leaving happens in ExitLobbyCallback if the player picks yes.
		DialogSystem.Instance.ShowMessageDialog( confirmString, DialogSystem.dialogType.DT_YesNo, DialogSystem.dialogPriority.DP_Informational, ExitLobbyCallback );
	}

	//-----------------------------------
	public void	ExitLobbyCallback( DialogSystem.dialogResult result )
	{
		// Ignored while an online game is in progress and on any answer other than yes.
		if( AchievementsHub.bInOnlineGame == false && result == DialogSystem.dialogResult.DR_Yes )
		{
			VideoBallNetworkManager.Instance.LeaveGame();
		
			OnlineSystem.Instance.ResetTeamId();
			OnlineSystem.Instance.ShutdownOnline();

			// soft turn the lobby off
			if( lobbyControls != null )
			{
				// With lobby controls present, the lobby is only hidden, and loading sceneOne is
				// left to ShutdownComplete.
				lobbyControls.SetActive( false );
			}
			else
			{
				// no menu controls, then this was the start scene, so reload us
				Globals.UnetMultiplayer = false;
				Application.LoadLevel("sceneOne");
			}
		}
	}

	public override void ShutdownComplete()
	{
		// Also clears the multiplayer flag that Start set.
		Application.LoadLevel( "sceneOne" );
		Globals.UnetMultiplayer = false;
	}

	public override void PlayerRemoved()
	{
		// Only the host of a team lobby reacts; the coroutine is started by name, so renaming
		// SendOpponentsLeftError means changing this string too.
		if( VideoBallNetworkManager.Instance.IsHosting && lobbyInfo.GetIsTeamLobby() )
		{
			StartCoroutine( "SendOpponentsLeftError" );
		}
	}

	private IEnumerator			SendOpponentsLeftError()
	{
		// A short delay before raising the opponent-left error that returns to the title screen.
		yield return new WaitForSeconds(0.05f);
		string disconnectMessage = "Someone left the team lobby, you have been disconnected.";
		OnlineSystem.Instance.HandleError( ErrorHandler.ErrorMessage.EM_OpponentHasLeft, ErrorHandler.ErrorType.ET_ReturnToTitleScreenImmediate, disconnectMessage );
	}

	public bool			GetIsRankedLobby()
	{
		// False until a LobbyInfo is assigned, as with GetIsTeamLobby.
		return( lobbyInfo != null && lobbyInfo.GetIsRankedLobby() );
	}

	public bool			GetIsTeamLobby()
	{
		return( lobbyInfo != null && lobbyInfo.GetIsTeamLobby() );
	}
}
