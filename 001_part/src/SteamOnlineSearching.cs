/*
 * Runs a Steam lobby search as a state machine driven by Update and by the Steam callback
 * OnLobbyMatchList. Init arms the search; Update then adds lobby filters and requests a lobby
 * list. The callback moves to SS_LobbyFound when there are results. With no results, a team search
 * finishes at once, while a solo search retries and, once its attempts are spent, hosts its own
 * lobby for a random time before searching again. From SS_LobbyFound the first usable lobby is
 * picked and the state becomes SS_Done, which callers poll through IsFinishedSearching before
 * reading GetLobby.
 */
using UnityEngine;


public class SteamOnlineSearching : OnlineSearching {

  /// <summary>
  /// Number of empty results a solo search tolerates before hosting its own lobby; Init and the
  /// hosting timeout both reset the counter to it.
  /// </summary>
  const int MAX_SEARCH_ATTEMPTS = 5;
	/// <summary>
	/// Bounds in seconds for how long a hosted search lobby waits; Random.Range picks a float
	/// between them (e.g. 60.5) each time hosting starts.
	/// </summary>
	const float MIN_SEARCH_HOSTING_TIME = 45f;
	const float MAX_SEARCH_HOSTING_TIME = 90f;


	/// <summary>
	/// Same object as the base m_searchProperties; this copy is the one passed to InitAsHost.
	/// </summary>
	SearchSessionProperties	m_SearchProperties;
	SearchState				m_state = SearchState.SS_Inactive;

	/// <summary>
	/// Latest lobby list answer, stored by OnLobbyMatchList and walked by Update in SS_LobbyFound.
	/// </summary>
	Steamworks.LobbyMatchList_t	m_lobbyMatches;
	int							m_lobbyIndex;

	/// <summary>
	/// Chosen lobby; Nil until SS_LobbyFound picks one, and set back to Nil for each skipped
	/// candidate.
	/// </summary>
	Steamworks.CSteamID			m_lobby = Steamworks.CSteamID.Nil;



	/// <summary>
	/// Routes the RequestLobbyList answer to OnLobbyMatchList; cancelling it drops any pending
	/// answer.
	/// </summary>
	Steamworks.CallResult<Steamworks.LobbyMatchList_t>	OnLobbyMatchListCallResult;

	int m_SearchAttempts_Remaining;

	SteamOnlineSession	m_searchSession;

	float				m_HostingTimeLeft;

	/// <summary>
	/// Any session state other than solo counts as a team search, which ends at once on empty
	/// results instead of retrying or hosting.
	/// </summary>
	bool				m_bIsTeamSearch;
	
	public SteamOnlineSearching(SearchSessionProperties searchProperties, OnlineManager owner) : base(searchProperties)
	{
		m_owner = owner;

		OnLobbyMatchListCallResult = Steamworks.CallResult<Steamworks.LobbyMatchList_t>.Create(new Steamworks.CallResult<Steamworks.LobbyMatchList_t>.APIDispatchDelegate(OnLobbyMatchList));
	
		m_SearchProperties = searchProperties;

		m_bIsTeamSearch = m_SearchProperties.SessionGameStateSetting != SearchSessionProperties.SessionGameState.SGT_SoloSession;
	}

	/// <summary>
	/// Starts or restarts a search on the next Update. It is also called from SS_LobbyFound when
	/// every candidate was skipped, which gives the new search a full attempt budget.
	/// </summary>
	public override void Init()
	{
		m_state = SearchState.SS_StartSearch;

		m_SearchAttempts_Remaining = MAX_SEARCH_ATTEMPTS;
	}

	/// <summary>
	/// Cancels any pending lobby list answer so it is not delivered after disposal.
	/// </summary>
	public override void Dispose()
	{
		m_SearchAttempts_Remaining = 0;

		OnLobbyMatchListCallResult.Cancel();

		base.Dispose ();
	}

	/// <summary>
	/// Leaves the hosted search lobby only while hosting; in other states it just drops a pending
	/// request. SS_Inactive is then ignored by Update.
	/// </summary>
	public void CancelSearch()
	{
		if(m_state == SearchState.SS_HostingSearch && m_searchSession != null)
		{
            m_searchSession.LeaveSession();
            OnlineSystem.Instance.LeaveGame();
		}

		OnLobbyMatchListCallResult.Cancel();

		m_state = SearchState.SS_Inactive;
	}

	public override void Update()
	{
		// Pumps the hosted session each frame once one has been created.
		if(m_searchSession != null)
		{
			m_searchSession.Update();
		}

		switch(m_state)
		{
		case SearchState.SS_StartSearch:
		{
            // Steam applies these filters to the next RequestLobbyList call only, so they are all
            // added again on each pass through this case.
            Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("Ranked", m_searchProperties.RankedMode ? "True" : "False", Steamworks.ELobbyComparison.k_ELobbyComparisonEqual );
            Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("Private", m_searchProperties.PrivateMatch ? "True" : "False", Steamworks.ELobbyComparison.k_ELobbyComparisonEqual );
			Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("OnlineVersion", OnlineVersion.BuildNumber.ToString(), Steamworks.ELobbyComparison.k_ELobbyComparisonEqual);
           
			// AnyOption settings add no filter, so lobbies with any value for that key match.
			if(m_searchProperties.TeamSizeSetting != SearchSessionProperties.TeamSize.TS_AnyOption)
			{
                Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("TeamSize", m_searchProperties.TeamSizeSetting.ToString(), Steamworks.ELobbyComparison.k_ELobbyComparisonEqual );
            }
              
			if(m_searchProperties.ScoringSetting != SearchSessionProperties.ScoreSetting.SS_AnyOption)
			{
                Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("ScoringSetting", m_searchProperties.ScoringSetting.ToString(), Steamworks.ELobbyComparison.k_ELobbyComparisonEqual );
            }
        
			if(m_searchProperties.NumBallsSetting != SearchSessionProperties.BallsSetting.BS_AnyOption)
			{
                Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("NumBalls", m_searchProperties.NumBallsSetting.ToString(), Steamworks.ELobbyComparison.k_ELobbyComparisonEqual );
            }
        
			if(m_searchProperties.SessionGameStateSetting == SearchSessionProperties.SessionGameState.SGT_TeamSessionSearching)
			{
				//When you are searching, only other people who are Hosting will be matched.
				Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("SessionGameState", SearchSessionProperties.SessionGameState.SGT_TeamSessionHosting.ToString(), Steamworks.ELobbyComparison.k_ELobbyComparisonEqual);
			}
			else
			{
                Steamworks.SteamMatchmaking.AddRequestLobbyListStringFilter("SessionGameState", m_searchProperties.SessionGameStateSetting.ToString(), Steamworks.ELobbyComparison.k_ELobbyComparisonEqual );
            }
        
			// The near-value filter excludes nothing; it orders the results by how close their
			// Rating is to this value.
			int rating = OnlineManager.GetRankedRatingForSesson(m_searchProperties, -1);
			Steamworks.SteamMatchmaking.AddRequestLobbyListNearValueFilter("Rating", rating);

			Steamworks.SteamAPICall_t apiCall = Steamworks.SteamMatchmaking.RequestLobbyList();
			// The answer arrives later through OnLobbyMatchList; until then the state stays
			// SS_SearchingForLobby, which Update does not act on.
			OnLobbyMatchListCallResult.Set(apiCall, null);

			m_state = SearchState.SS_SearchingForLobby;
		}
			break;
		case SearchState.SS_LobbyFound:
        {
			// Takes the first lobby in result order that passes both checks. For example, with 3
			// results where lobby 0 has an OtherTeamID and lobby 1 is ours, lobby 2 is picked; if
			// all are skipped, m_lobby ends as Nil.
			m_lobbyIndex = 0;
            while(m_lobbyIndex < (long)(m_lobbyMatches.m_nLobbiesMatching))
            {
                m_lobby = Steamworks.SteamMatchmaking.GetLobbyByIndex(m_lobbyIndex);

				if(Steamworks.SteamMatchmaking.GetLobbyData(m_lobby, "OtherTeamID") != string.Empty)
				{
					//This lobby is waiting for someone, but it already has a team, so just skip this lobby
					DebugText.Instance.Text("Skipping lobby " + m_lobbyIndex + ", other team is already joining it");
                    m_lobby = Steamworks.CSteamID.Nil;
                }
				else if (((OnlineManagerSteam)m_owner).IsSameLobbyAsOurs(m_lobby))
				{
					//Make sure its not one of ours, cant be matched against ourselves
					DebugText.Instance.Text("Skipping lobby " + m_lobbyIndex + ", is the same as one of our lobbies");
                    m_lobby = Steamworks.CSteamID.Nil;
                }
                else
                {
                    break;
                }
                m_lobbyIndex++;
            }

			if(m_lobby == Steamworks.CSteamID.Nil)
			{
				//Bad lobby, search again
				DebugText.Instance.Text("Found Results were bad, re-searching");
				Init();
			}
			else
			{
				m_state = SearchState.SS_Done;
			}
        }
			break;
		case SearchState.SS_HostingSearch:
			// Counts down by frame time; with 60 seconds left at 60 frames per second, the lobby
			// is dropped after about 3600 frames.
			m_HostingTimeLeft -= Time.deltaTime;

			if(m_HostingTimeLeft <= 0.0f)
			{
				DebugText.Instance.Text("SteamOnlineSearching::Update - hosting time done, leaving search session");
				m_searchSession.LeaveSession();
				OnlineSystem.Instance.LeaveGame();

				OnLobbyMatchListCallResult.Cancel();

				// Gives the next search a fresh budget before it hosts again.
				m_SearchAttempts_Remaining = MAX_SEARCH_ATTEMPTS;

				m_state = SearchState.SS_StartSearch;
			}

			break;
		default:
			break;
		}
	}

	/// <summary>
	/// SS_Done is reached both when a lobby was picked and when a team search found none, so the
	/// state alone does not say which.
	/// </summary>
	public bool IsFinishedSearching()
	{
		return m_state == SearchState.SS_Done;
	}

	public bool IsHostingSearchSession()
	{
		return m_state == SearchState.SS_HostingSearch;
	}

	public SteamOnlineSession GetSearchSession()
	{
		return m_searchSession;
	}

	public Steamworks.CSteamID GetLobby()
	{
		return m_lobby;
	}

	/// <summary>
	/// Only the match count and the current state decide what happens next.
	/// </summary>
	void OnLobbyMatchList(Steamworks.LobbyMatchList_t pCallback, bool bIOFailure)
	{
		m_lobbyMatches = pCallback;

        if (m_lobbyMatches.m_nLobbiesMatching > 0)
        {
            DebugText.Instance.Text("SteamOnlineSearching::OnLobbyMatchList - Found Lobby");

            m_state = SearchState.SS_LobbyFound;
            OnlineSystem.Instance.SendEventToListeners("SearchResultsFound");
        }
		else if(m_bIsTeamSearch)
		{
			//A team search fails right away when no other team is found.
			DebugText.Instance.Text("SteamOnlineSearching::OnLobbyMatchList - Search failed - no lobbies found");
            m_state = SearchState.SS_Done;
		}
		else if(m_state == SearchState.SS_SearchingForLobby)
		{
			DebugText.Instance.Text("SteamOnlineSearching::OnLobbyMatchList - Search failed - no lobbies found");

			m_SearchAttempts_Remaining--;

			if(m_SearchAttempts_Remaining > 0)
			{
				DebugText.Instance.Text("SteamOnlineSearching::OnLobbyMatchList - " + m_SearchAttempts_Remaining + " attempts remaining, re-searching");

				m_state = SearchState.SS_StartSearch;
			}
			else
			{
				DebugText.Instance.Text("SteamOnlineSearching::OnLobbyMatchList - Hosting Search lobby");

				// The hosted session is kept in m_searchSession for GetSearchSession, CancelSearch
				// and the hosting timeout.
				m_searchSession = new SteamOnlineSession((OnlineManagerSteam)m_owner);
				m_searchSession.InitAsHost(m_SearchProperties);

				OnlineSystem.Instance.SendEventToListeners("HostingFinished");

				m_state = SearchState.SS_HostingSearch;
				m_HostingTimeLeft = Random.Range(MIN_SEARCH_HOSTING_TIME, MAX_SEARCH_HOSTING_TIME);
			}
		}
	}

	/// <summary>
	/// Update acts only on SS_StartSearch, SS_LobbyFound and SS_HostingSearch; in any other state
	/// it waits for the callback or a caller.
	/// </summary>
	enum SearchState
	{
		SS_Inactive,
		SS_StartSearch,
		SS_SearchingForLobby,
		SS_HostingSearch,
		SS_LeavingSessionToSearch,
		SS_LobbyFound,
		SS_JoiningLobby,
		SS_Done
	}
}
