/*
 * Drives the team lobby scene, where a host gathers a party before searching for a match as one
 * team. Each frame Update fills the slots from the networked lobbyInfo, steps a
 * leave-then-reconnect sequence held in the pending flags, and greys the QuickMatch button unless
 * this peer hosts with exactly the needed player count. FinishedJoining starts that sequence, and
 * ConfirmClientSessionTravelReceived lets a client finish it. A host search copies the search
 * properties, marks the copy as searching, spawns LobbySearchNetworkHelper objects and starts the
 * search; helpers passed to AssignLobbySearchNetworkHelper relay the searching dialog, cancel
 * requests and its closing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// lobbySlots, lobbyInfo, currentTeamSizeLayout and INVITE_PLAYER_TEXT_KEY are inherited from
/// onlineLobbyScreen.
/// </summary>
public class onlineTeamLobbyScreen : onlineLobbyScreen 
{
	//--------------------------2v2-change----------------------------
	private const string LOADING_PLAYER_TEXT_KEY = "LOADING";
	//--------------------------2v2-change-ended--------------------------------

	bool bPendingClientConnect = false;
	/// <summary>
	/// Set by FinishedJoining while a network session is active; Update then leaves the current
	/// game once the confirmation flag is set or this peer is hosting.
	/// </summary>
	bool bPendingClientDisconnect = false;
	/// <summary>
	/// Set by ConfirmClientSessionTravelReceived only while a disconnect is pending, and cleared
	/// together with that flag in Update.
	/// </summary>
	bool bConfirmationMessageReceieved = false;
	/// <summary>
	/// Cleared by DisableSearchCancelling and set again by ReenableSearchCancelling; while false,
	/// neither PlayerRemoved nor RequestCancelSearching cancels a host's search.
	/// </summary>
	bool bCanCancelSearching = true;
	
    /// <summary>
    /// Colour the QuickMatch button had at Start, restored by Update whenever searching is allowed;
    /// stays white if no button was found.
    /// </summary>
    Color quickMatchBaseColor = Color.white;
	/// <summary>
	/// On a host, spawns the networked lobbyInfo prefab and later generates a team ID; every peer
	/// then sizes the slots and closes the dialog whose text is the localized "onlineHosting" word.
	/// </summary>
	void Start()
	{
		if (VideoBallNetworkManager.Instance.IsHosting)
		{
			GameObject lobbyInfoObj = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("OnlinePrefabs/lobbyInfo"));
			UnityEngine.Networking.NetworkServer.Spawn(lobbyInfoObj);
		}

		SetupLobbySlots();

		OnlineSystem.Instance.RegisterScene(this);

		Globals.UnetMultiplayer = true;


        GameObject quickMatchButton = GameObject.Find("QuickMatch");
        if (quickMatchButton)
        {
            // Read once here because Update overwrites the material colour with grey.
            quickMatchBaseColor = quickMatchButton.GetComponent<MeshRenderer>().material.color;
        }

		if (VideoBallNetworkManager.Instance.IsHosting)
		{
			OnlineSystem.Instance.GenerateTeamId();
		}

		AdjustSlotsForNumberOfPlayers();

		bCanCancelSearching = true;

		DialogSystem.Instance.CloseMessageDialog(LocalizationTable.GetLocalizedWordForKey("onlineHosting"));
	}

	/// <summary>
	/// Shows slot 0 for one-vs-one, slots 0 and 1 for two-vs-two and all three for any other size,
	/// taking the size from lobbyInfo when it exists and otherwise from OnlineSystem's search
	/// properties; with neither, nothing changes. currentTeamSizeLayout records the size used so
	/// Update can spot a change. lobbySlots must hold at least three entries.
	/// </summary>
	protected override void AdjustSlotsForNumberOfPlayers()
	{
		if(lobbyInfo != null)
		{
			currentTeamSizeLayout = lobbyInfo.GetTeamSizeSetting();

			if(currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_TwoVsTwo)
			{
				lobbySlots[0].gameObject.SetActive(true);
				lobbySlots[1].gameObject.SetActive(true);
				lobbySlots[2].gameObject.SetActive(false);
			}
			else if(currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_OneVsOne)
			{
				lobbySlots[0].gameObject.SetActive(true);
				lobbySlots[1].gameObject.SetActive(false);
				lobbySlots[2].gameObject.SetActive(false);
			}
			else
			{
				lobbySlots[0].gameObject.SetActive(true);
				lobbySlots[1].gameObject.SetActive(true);
				lobbySlots[2].gameObject.SetActive(true);
			}

		}
		else
		{
			SearchSessionProperties sessProps = OnlineSystem.Instance.SearchSessionProperties;

			if(sessProps != null) 
			{
				currentTeamSizeLayout = sessProps.TeamSizeSetting;

				if(currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_TwoVsTwo)
				{
					lobbySlots[0].gameObject.SetActive(true);
					lobbySlots[1].gameObject.SetActive(true);
					lobbySlots[2].gameObject.SetActive(false);
				}
				else if(currentTeamSizeLayout == SearchSessionProperties.TeamSize.TS_OneVsOne)
				{
					lobbySlots[0].gameObject.SetActive(true);
					lobbySlots[1].gameObject.SetActive(false);
					lobbySlots[2].gameObject.SetActive(false);
				}
				else
				{
					lobbySlots[0].gameObject.SetActive(true);
					lobbySlots[1].gameObject.SetActive(true);
					lobbySlots[2].gameObject.SetActive(true);
				}
			}
		}
	}

	void OnDisable()
	{
		OnlineSystem.Instance.UnregisterScene(this);
	}

    /// <summary>
    /// Runs every frame in three steps: mirror lobbyInfo's players into slots, advance the
    /// leave-and-reconnect sequence, then colour the QuickMatch button.
    /// </summary>
    void Update()
	{
		if(lobbyInfo != null)
		{
			//if the user changed the team size option we need to adjust the lobby slots appropriately
			if(lobbyInfo.GetTeamSizeSetting () != currentTeamSizeLayout)
			{
				AdjustSlotsForNumberOfPlayers();
			}

			int playerCount = 0;
			// Player i goes to the slot chosen by GetLobbySlotForPlayerIndex; a player with no
			// name yet shows the loading text and is marked unoccupied, and either way counts
			// toward playerCount.
			for(int i = 0; i < lobbyInfo.GetNumPlayers(); i++)
			{
				LobbyInfo.playerInfo pInfo = lobbyInfo.GetPlayerAt(i);
				int slotIndex = GetLobbySlotForPlayerIndex(i);

				if(slotIndex < lobbySlots.Count) //Should ALWAYS be true!
				{
					if(pInfo.playerName != null)
					{
						lobbySlots[slotIndex].gameObject.GetComponent<TextMesh>().text = pInfo.playerName;
						lobbySlots[slotIndex].gameObject.GetComponent<doFunctionBridge>().BridgeFunction("Refresh");

						//-----------------------------2v2-change--------------------------------
						LobbySlotInfo slotInfo = lobbySlots[slotIndex];
						slotInfo.occupied = true;
						slotInfo.playerPlatformId = pInfo.platformId;
						VideoballPlayer localPlayer = VideoBallNetworkManager.Instance.GetOurVideoballPlayer();
						// True only when our own player object exists and its netId matches this
						// lobby entry.
						slotInfo.isLocalUser = localPlayer != null && localPlayer.netId == pInfo.netId;
						// Storing slotInfo back keeps the change whether slot entries are values
						// or references.
						lobbySlots[slotIndex] = slotInfo;
						//------------------------------2v2-change-ended-----------------------------------
					}
					else
					{
						lobbySlots[slotIndex].gameObject.GetComponent<TextMesh>().text = LocalizationTable.GetLocalizedWordForKey(LOADING_PLAYER_TEXT_KEY);

						//-----------------------------2v2-change--------------------------------
						LobbySlotInfo slotInfo = lobbySlots[slotIndex];
						slotInfo.occupied = false;
						slotInfo.playerPlatformId = null;
						lobbySlots[slotIndex] = slotInfo;
						//------------------------------2v2-change-ended-----------------------------------
					}
					playerCount++;
				}
			}

			// Every slot index from playerCount up is reset to the invite text; with 2 players and
			// 3 slots only slot 2 is reset, hidden or not.
			for(int i = playerCount; i < lobbySlots.Count; i++)
			{
				//-----------------------------2v2-change--------------------------------
				LobbySlotInfo slotInfo = lobbySlots[i];
				slotInfo.occupied = false;
				slotInfo.gameObject.GetComponent<TextMesh>().text = LocalizationTable.GetLocalizedWordForKey(INVITE_PLAYER_TEXT_KEY);
				lobbySlots[i] = slotInfo;
				//------------------------------2v2-change-ended-----------------------------------
			}
		}

		//disconnect from our host/join someone elses game
		if(bPendingClientDisconnect && (bConfirmationMessageReceieved || VideoBallNetworkManager.Instance.IsHosting))
		{
			// A client waits for ConfirmClientSessionTravelReceived before going on, while a host
			// goes on at once; both flags clear first so each request runs once.
			bPendingClientDisconnect = false;
			bConfirmationMessageReceieved = false;

			if(VideoBallNetworkManager.Instance.IsHosting || OnlineSystem.Instance.ShouldJoinNewHost(VideoBallNetworkManager.Instance))
			{
				// If ShouldJoinNewHost refuses, a client drops the request and stays. Otherwise
				// the game is left, and the else branch connects again on a later frame once
				// isNetworkActive is false, so the new connection never starts while the old
				// session is up.
				bPendingClientConnect = true;
				VideoBallNetworkManager.Instance.LeaveGame();
			}
		}
		else if(bPendingClientConnect && !VideoBallNetworkManager.Instance.isNetworkActive)
		{
			bPendingClientConnect = false;
			VideoBallNetworkManager.Instance.Connect();
		}

        // set quick match button color
        GameObject quickMatch = GameObject.Find("QuickMatch");
		// Short-circuits so CanSearchGame, which reads lobbyInfo, is only called on a host.
		if (VideoBallNetworkManager.Instance.IsHosting && CanSearchGame())
		{
            if (quickMatch != null)
            {
                quickMatch.GetComponent<MeshRenderer>().material.SetColor("_Color", quickMatchBaseColor);
            }
		}
		else
		{
            // grey out if can't search
            if (quickMatch != null)
            {
                quickMatch.GetComponent<MeshRenderer>().material.SetColor("_Color", Color.grey);
            }
		}
	}

	/// <summary>
	/// True only for an exact player count: 1 for 1v1, 2 for 2v2, 3 for 3v3, 2 for anything else.
	/// Throws if lobbyInfo or the search properties are null.
	/// </summary>
	public bool CanSearchGame()
	{
		int numRequired = 2;
		SearchSessionProperties sessProps = OnlineSystem.Instance.SearchSessionProperties;
		SearchSessionProperties.TeamSize teams = sessProps.TeamSizeSetting;
		
		switch(teams)
		{
		case SearchSessionProperties.TeamSize.TS_OneVsOne:
			numRequired = 1;
			break;
		case SearchSessionProperties.TeamSize.TS_TwoVsTwo:
			numRequired = 2;
			break;
		case SearchSessionProperties.TeamSize.TS_ThreeVsThree:
			numRequired = 3;
			break;
		default:
			numRequired = 2;
			break;
		}
		
		if(lobbyInfo.GetNumPlayers() == numRequired) return true;
		
		return false;
	}
	
	/// <summary>
	/// Does nothing unless this peer hosts, has the exact team count and is not already searching.
	/// </summary>
	public void OnSearchForGames()
	{
		if(VideoBallNetworkManager.Instance.IsHosting)
		{
			if(CanSearchGame())
			{
				if(!OnlineSystem.Instance.IsSearching())
				{
					DialogSystem.Instance.ShowMessageDialog( LocalizationTable.GetLocalizedWordForKey("onlineSearching"), DialogSystem.dialogType.DT_Cancel, DialogSystem.dialogPriority.DP_Informational, CancelSearch);

					// prepare search helpers to recieve searching message
					m_SearchHelpers.Clear();

					SearchSessionProperties originalSessProps = OnlineSystem.Instance.SearchSessionProperties;
					// The search runs on a copy set to SGT_TeamSessionSearching, so the stored
					// search properties keep their own session state.
					SearchSessionProperties sessProps = new SearchSessionProperties(originalSessProps);
					sessProps.SessionGameStateSetting = SearchSessionProperties.SessionGameState.SGT_TeamSessionSearching;

					for (int i = 0; i < VideoBallNetworkManager.Instance.GetNumPlayers(); ++i)
					{
						VideoballPlayer player = VideoBallNetworkManager.Instance.GetPlayerAt(i);
						
						// Only players whose client connection is ready get a helper, spawned with
						// that client's authority.
						if(player.connectionToClient.isReady == true)
						{
							GameObject helperObj = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("OnlinePrefabs/LobbySearchHelper"));
							UnityEngine.Networking.NetworkServer.SpawnWithClientAuthority(helperObj, player.connectionToClient);
						}
					}

					// Started last, after the helpers are spawned and the cancelable dialog is up.
					OnlineSystem.Instance.StartSearching(sessProps);
				}
			}
		}
	}

	/// <summary>
	/// Closes the searching message on every registered helper, then cancels the OnlineSystem
	/// search; the dialog result is not read, so callers pass DR_Ok just to fill the parameter.
	/// </summary>
	void CancelSearch(DialogSystem.dialogResult result)
	{
		for(int i = 0; i < m_SearchHelpers.Count; ++i)
		{
			m_SearchHelpers[i].CallRpcCloseSearchingMessage();
		}

		OnlineSystem.Instance.CancelSearching();
	}

	void OnInvitePlayer()
	{
		OnlineSystem.Instance.StartInviting();
	}
	
	/// <summary>
	/// Picks the slot nearest the cursor and invites only if that slot shows the invite text,
	/// compared against the same localized word Update writes.
	/// </summary>
	public void OnPlayerSelected(Component cursor)
	{
		Vector3 cursorPos = cursor.transform.position;
		
		int slot = GetClosestLobbySlot(cursorPos);
		
		string slotText = lobbySlots[slot].gameObject.GetComponent<TextMesh>().text;
		
		if (slotText == LocalizationTable.GetLocalizedWordForKey(INVITE_PLAYER_TEXT_KEY))
		{
			OnInvitePlayer();
		}
		else if (slotText != LocalizationTable.GetLocalizedWordForKey(LOADING_PLAYER_TEXT_KEY))
		{
		}
	}

	//-------------------------2v2-change------------------------------
	public void ConfirmClientSessionTravelReceived()
	{
		DebugText.Instance.Text("OnlineTeamLobbyScreen::ConfirmClientSessionTravelReceived");
		// The confirmation only counts while a disconnect is pending; otherwise it is logged and
		// dropped.
		if(bPendingClientDisconnect == true)
		{
			bConfirmationMessageReceieved = true;
		}
		else
		{
			DebugText.Instance.Text("OnlineTeamLobbyScreen::ConfirmClientSessionTravelReceived - we don't have a pending disconnect, why did this fire?");
		}
	}

	/// <summary>
	/// Cleared when a host starts a search; used to broadcast close and cancel-option RPCs or, on a
	/// client, to send the cancel request.
	/// </summary>
	List<LobbySearchNetworkHelper> m_SearchHelpers = new List<LobbySearchNetworkHelper>();
	/// <summary>
	/// Nothing happens if the helper is not in the list.
	/// </summary>
	public void RemoveLobbySearchNetworkHelper(LobbySearchNetworkHelper helper)
	{
		bool found = false;

		foreach(LobbySearchNetworkHelper hlpr in m_SearchHelpers)
		{
			if(hlpr == helper)
			{
				found = true;
				break;
			}
		}

		if(found) m_SearchHelpers.Remove(helper);
	}

	public void AssignLobbySearchNetworkHelper(LobbySearchNetworkHelper helper)
	{
		m_SearchHelpers.Add(helper);

		// A host opens its searching dialog in OnSearchForGames, so only a client opens one here,
		// wired to OnClientCancelSearch.
		if (!VideoBallNetworkManager.Instance.IsHosting)
		{
			DebugText.Instance.Text("Assign lobby search network helper");

			DialogSystem.Instance.ShowMessageDialog(LocalizationTable.GetLocalizedWordForKey("onlineSearching"), DialogSystem.dialogType.DT_Cancel, DialogSystem.dialogPriority.DP_Informational, OnClientCancelSearch);
		}
	}

	public void OnClientCancelSearch(DialogSystem.dialogResult result)
	{
		DebugText.Instance.Text("onlineTeamLobbyScreen::OnClientCancelSearch");

		// Sends the cancel request through the first helper this peer holds authority over, then
		// stops, so only one request goes out.
		for(int i = 0; i < m_SearchHelpers.Count; ++i)
		{
			bool hasAuthority = m_SearchHelpers[i].hasAuthority;
			if(hasAuthority == true)
			{
				m_SearchHelpers[i].CallCmdRequestCancelSearch();
				break;
			}
		}
	}
	//---------------------------2v2-change-ended--------------------------------

	public override void HostingFinished()
	{
		// A peer not yet hosting starts hosting and spawns lobbyInfo here, the same spawn Start
		// does for a peer already hosting.
		if(!VideoBallNetworkManager.Instance.IsHosting)
		{
			VideoBallNetworkManager.Instance.Host();
			
			GameObject lobbyInfoObj = (GameObject)GameObject.Instantiate((GameObject)Resources.Load("OnlinePrefabs/lobbyInfo"));
			UnityEngine.Networking.NetworkServer.Spawn(lobbyInfoObj);
		}
	}

	public override void FinishedJoining()
	{	
		DebugText.Instance.Text("OnlineTeamLobbyScreen::FinishedJoining");

		//disconnect from our host/join someone elses game
		if(VideoBallNetworkManager.Instance.isNetworkActive)
		{
			// With a session still active the switch is deferred to Update, which leaves the
			// current game and reconnects; otherwise connect at once.
			bPendingClientDisconnect = true;
		}
		else
		{
			VideoBallNetworkManager.Instance.Connect();
		}
	}

	public override void SearchResultsFound()
	{
	}

	public override void LobbyReadyToProceed()
	{
		DebugText.Instance.Text( "LobbyReadyToProceed" );

		// stop searching, we have found a lobby
		for(int i = 0; i < m_SearchHelpers.Count; ++i)
		{
			m_SearchHelpers[i].CallRpcCloseSearchingMessage();
		}

		DebugText.Instance.Text("switching to onlineLobbyIG");

		// Closes each helper's searching message first, then moves the server and its clients to
		// the onlineLobbyIG scene.
		VideoBallNetworkManager.Instance.ServerChangeScene("onlineLobbyIG");
	}

	public override void PlayerAdded()
	{
		//when the search properties change into a team forming session, generate a team ID for it
		if(OnlineSystem.Instance.SearchSessionProperties.SessionGameStateSetting == SearchSessionProperties.SessionGameState.SGT_TeamSessionForming)
		{
			//-----------------------------2v2-change-----------------------------
			if(VideoBallNetworkManager.Instance.IsHosting)
			{
				// Every connected player is stamped again on each addition, so a late joiner ends
				// up with the same team ID as the rest.
				int numPlayers = VideoBallNetworkManager.Instance.GetNumPlayers();
				for(int i = 0; i < numPlayers; ++i)
				{
					VideoballPlayer player = VideoBallNetworkManager.Instance.GetPlayerAt(i);
					player.InitTeamId(OnlineSystem.Instance.GetTeamId());
				}
			}
			//------------------------2v2-change-ended-----------------------------
		}
	}

	public override void PlayerRemoved()
	{
		// Only a host cancels, and only while a search runs and cancelling has not been disabled.
		if(VideoBallNetworkManager.Instance.IsHosting)
		{
			//if we are searching we should cancel when we lose a player
			if(OnlineSystem.Instance.IsSearching() && bCanCancelSearching)
			{
				DialogSystem.dialogResult result = DialogSystem.dialogResult.DR_Ok;
				CancelSearch(result);
			}
		}
	}

    /// <summary>
    /// Locks the searching dialog and, on a host, tells every helper to hide its cancel option;
    /// ReenableSearchCancelling undoes both.
    /// </summary>
    public override void DisableSearchCancelling()
    {
        bCanCancelSearching = false;
        DialogSystem.Instance.DisableDialogInput(LocalizationTable.GetLocalizedWordForKey("onlineSearching"));

        if (VideoBallNetworkManager.Instance.IsHosting)
        {
            for (int i = 0; i < m_SearchHelpers.Count; ++i)
            {
                m_SearchHelpers[i].CallRpcEnableCancelSearchOption(false);
            }
        }
    }

    public override void ReenableSearchCancelling()
    {
        bCanCancelSearching = true;
        DialogSystem.Instance.ReeanbleDialogInput();

        if (VideoBallNetworkManager.Instance.IsHosting)
        {
            for (int i = 0; i < m_SearchHelpers.Count; ++i)
            {
                m_SearchHelpers[i].CallRpcEnableCancelSearchOption(true);
            }
        }
    }

	/// <summary>
	/// Linear scan for the smallest distance, with -1 marking no candidate yet; ties keep the lower
	/// index, every slot counts whether shown or not, and an empty list gives 0.
	/// </summary>
	private int GetClosestLobbySlot(Vector3 position)
	{
		int closestIndex = 0;
		float closestDist = -1.0f;
		
		for(int i = 0; i < lobbySlots.Count; ++i)
		{
			GameObject lobbySlot = lobbySlots[i].gameObject;
			
			float distToSlot = Vector3.Distance(position, lobbySlot.transform.position);
			
			if(closestDist == -1.0f || distToSlot < closestDist)
			{
				closestDist = distToSlot;
				closestIndex = i;
			}
		}
		
		return closestIndex;
	}

    /// <summary>
    /// Same guard and cancel as PlayerRemoved, for a cancel asked for from outside this class.
    /// </summary>
    public void RequestCancelSearching()
    {
        if (VideoBallNetworkManager.Instance.IsHosting)
        {
            if (OnlineSystem.Instance.IsSearching() && bCanCancelSearching)
            {
                DialogSystem.dialogResult result = DialogSystem.dialogResult.DR_Ok;
                CancelSearch(result);
            }
        }
    }
}
