using UnityEngine;

/// <summary>
/// Menu states double as indexes into menuList, so the order of the members before mS_TotalCount
/// must match the screens returned by GetScreenObject. mS_Inactive is -1 so it falls outside the
/// array, and every callback checks for it before indexing.
/// </summary>
public class OnlineMenuScript : MonoBehaviour {
	public enum menuState {
		mS_Front,
		mS_TeamFront,
		mS_SoloFront,
		mS_SoloPrivateFront,
		mS_RankedSelect,
		mS_TeamCreate,
		mS_SoloCreate,
		mS_SoloSearch,
		mS_TotalCount,
		mS_Inactive = -1,
	}
	/// <summary>
	/// Starts inactive: no screen is shown until Update sees that mainObject is ready and calls
	/// SetupFrontPage.
	/// </summary>
	private menuState m_state = menuState.mS_Inactive;
	public onlineScreen mainObject;
	public GameObject cursor;

	/// <summary>
	/// Sized by mS_TotalCount so each real state has one slot; Start fills it.
	/// </summary>
	private GameObject[] menuList = new GameObject[(int)menuState.mS_TotalCount];

	/// <summary>
	/// Holds the team, score, ball, ranked and private choices gathered across the screens, and is
	/// handed to mainObject when a match is created or searched for.
	/// </summary>
	private SearchSessionProperties searchProperties = new SearchSessionProperties();

	private bool m_TeamMode;
	private bool m_initialized = false;
	/// <summary>
	/// True on the create screens and false on the search screen; the toggle handlers use it to
	/// drop the last option slot when creating.
	/// </summary>
	private bool m_Creating;

	/// <summary>
	/// Both button fields are cached after the first GameObject.Find, because Find only returns
	/// active objects and these buttons get deactivated.
	/// </summary>
	private GameObject privateModeButton;
	private GameObject privateModeButtonDisabled;

	// Use this for initialization
	void Start () {
		// Every screen starts hidden; the setup methods activate one at a time.
		for( int ii = 0; ii < (int)menuState.mS_TotalCount; ++ii ) {
			GameObject screenObject = GetScreenObject( (menuState)ii );
			if( screenObject != null ) {
				screenObject.SetActive( false );
			}
			menuList[ii] = screenObject;
		}
		// Seeds the global ball count from the default ball setting, so it holds a value before
		// the player touches a ball toggle.
		int numBallIndex = (int)searchProperties.NumBallsSetting;
		Globals.OnlineBallHolder = SearchSessionProperties.BallOptionsInts[numBallIndex];
	}

	// Update is called once per frame
	void Update () {
		// The m_initialized flag makes this one-time setup run on the first frame where mainObject
		// reports ready, not on every frame.
		if( !m_initialized && mainObject.IsReady() ) {
			m_initialized = true;
			transform.Find( "backGraphics" ).gameObject.SetActive( true );
			transform.Find( "highlight" ).gameObject.SetActive( true );
			SetupFrontPage();
		}
	}

	/// <summary>
	/// Each Setup method follows the same order: set m_state, adjust searchProperties, activate the
	/// matching screen, then point the cursor at that screen's initial object. The callbacks hide
	/// the previous screen before calling one.
	/// </summary>
	void SetupFrontPage() {
		m_state = menuState.mS_Front;
		menuList[(int)m_state].SetActive ( true );
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );
	}
	/// <summary>
	/// Team and solo both use the RankedSelect screen; only the heading text, the TeamMode flag and
	/// which private-mode button is visible differ.
	/// </summary>
	void SetupTeamMode() {
		m_state = menuState.mS_RankedSelect;
		searchProperties.TeamMode = true;
		menuList[(int)m_state].SetActive( true );
		SetCreateTextChild( menuList[(int)m_state].transform, LocalizationTable.GetLocalizedWordForKey( "onlineTeamMode" ) );
		if (privateModeButton == null) {
			privateModeButton = GameObject.Find ("PrivateModeButton");
		}
		// In team mode the usable private button is hidden and its disabled copy shown;
		// SetupSoloMode does the reverse.
		privateModeButton.SetActive(false);
		if (privateModeButtonDisabled == null) {
			privateModeButtonDisabled = GameObject.Find ("PrivateModeButtonDisabled");
		}
		privateModeButtonDisabled.SetActive(true);
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );
	}
	void SetupTeamFront() {
		m_state = menuState.mS_TeamFront;
		searchProperties.SessionGameStateSetting = SearchSessionProperties.SessionGameState.SGT_TeamSessionForming;
		menuList[(int)m_state].SetActive( true );
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );
	}

	/// <summary>
	/// Searches the children of the current state's screen, not targetTransform, so m_state must
	/// already be set. It writes the text to the child named createText and to its shadowText
	/// child, stopping at the first match of each.
	/// </summary>
	void SetCreateTextChild( Transform targetTransform, string text ) {
		foreach( Transform child in menuList[(int)m_state].transform ) {
			if( child.name == "createText" ) {
				// get the text mesh behind this object!
				foreach( Transform childChild in child ) {
					if( childChild.name == "shadowText" ) {
						TextMesh childChildMesh = childChild.GetComponent<TextMesh>();
						if( childChildMesh != null ) {
							childChildMesh.text = text;
						}
						break;
					}
				}
				TextMesh grabbedTextMesh = child.GetComponent<TextMesh>();
				if( grabbedTextMesh != null ) {
					grabbedTextMesh.text = text;
				}
				break;
			}
		}
	}
	void SetupSoloMode() {
		Globals.UnetSoloMode = true;
		m_state = menuState.mS_RankedSelect;
		searchProperties.TeamMode = false;
		menuList[(int)m_state].SetActive( true );
		SetCreateTextChild( menuList[(int)m_state].transform, LocalizationTable.GetLocalizedWordForKey( "onlineSoloMode" ) );	
		if (privateModeButton == null) {
			privateModeButton = GameObject.Find ("PrivateModeButton");
		}
		privateModeButton.SetActive(true);
		if (privateModeButtonDisabled == null) {
			privateModeButtonDisabled = GameObject.Find ("PrivateModeButtonDisabled");
		}
		privateModeButtonDisabled.SetActive(false);

		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );
	}
	void SetupSoloFront() {
		// PrivateMatch picks the front screen: ProceedAsPrivate sets it and lands on
		// mS_SoloPrivateFront, which GetScreenObject maps to the same TeamFront object as
		// mS_TeamFront.
		m_state = (searchProperties.PrivateMatch) ? menuState.mS_SoloPrivateFront : menuState.mS_SoloFront;
		searchProperties.SessionGameStateSetting = SearchSessionProperties.SessionGameState.SGT_SoloSession;
		menuList[(int)m_state].SetActive( true );
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );
	}
	/// <summary>
	/// Creating starts from fixed defaults of 2v2, first to ten and three balls, whatever was
	/// chosen before; m_Creating is set before UpdateDisplayToggles so later toggles use the
	/// shorter ranges.
	/// </summary>
	void SetupTeamCreate() {
		m_state = menuState.mS_TeamCreate;
		searchProperties.TeamSizeSetting = SearchSessionProperties.TeamSize.TS_TwoVsTwo;
		searchProperties.ScoringSetting = SearchSessionProperties.ScoreSetting.SS_FirstToTen;
		searchProperties.NumBallsSetting = SearchSessionProperties.BallsSetting.BS_ThreeBall;
		m_Creating = true;
		UpdateDisplayToggles();
		menuList[(int)m_state].SetActive( true );
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );
	}
	void SetupSoloCreate() {
		m_state = menuState.mS_SoloCreate;
		searchProperties.TeamSizeSetting = SearchSessionProperties.TeamSize.TS_TwoVsTwo;
		searchProperties.ScoringSetting = SearchSessionProperties.ScoreSetting.SS_FirstToTen;
		searchProperties.NumBallsSetting = SearchSessionProperties.BallsSetting.BS_ThreeBall;
		m_Creating = true;
		UpdateDisplayToggles();
		menuList[(int)m_state].SetActive( true );
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );		
	}
	void SetupSoloSearch() {
		m_state = menuState.mS_SoloSearch;
		// in case we're coming from another screen, the default option will give us a default screen
		searchProperties.TeamSizeSetting = SearchSessionProperties.TeamSize.TS_AnyOption;
		searchProperties.ScoringSetting = SearchSessionProperties.ScoreSetting.SS_AnyOption;
		searchProperties.NumBallsSetting = SearchSessionProperties.BallsSetting.BS_AnyOption;
		m_Creating = false;
		UpdateDisplayToggles();
		
		menuList[(int)m_state].SetActive( true );
		menuHolderScript holderScript = menuList[(int)m_state].GetComponent<menuHolderScript>();
		cursor.SendMessage( "SetTargetFromObject", holderScript.GetInitObject() );	
	}

	/// <summary>
	/// Writes the current setting labels onto the active screen. It assumes that screen has
	/// children named TeamModeToggle, ScoringToggle, ScoringToggleDisabled, BallsToggle and
	/// BallsToggleDisabled.
	/// </summary>
	public void UpdateDisplayToggles() {
		GameObject topLevelToggles = menuList[(int)m_state];
		GameObject teamToggles = topLevelToggles.transform.Find( "TeamModeToggle" ).gameObject;
		if( teamToggles != null ) {
			string teamToggleLocalized = SearchSessionProperties.GetLocalizedTeamOptionString( searchProperties.TeamSizeSetting );
			teamToggles.GetComponent<TextMesh>().text = teamToggleLocalized;
		}
		GameObject scoreToggles = topLevelToggles.transform.Find( "ScoringToggle" ).gameObject;
		GameObject scoreTogglesDisabled = topLevelToggles.transform.Find( "ScoringToggleDisabled" ).gameObject;
		if( scoreToggles != null ) {
			string scoreToggleLocalized = SearchSessionProperties.GetLocalizedScoreOptionString( searchProperties.ScoringSetting );
			scoreToggles.GetComponent<TextMesh>().text = scoreToggleLocalized;
			// Each disabled copy gets the same label, so switching between the two copies never
			// changes the text shown.
			scoreTogglesDisabled.GetComponent<TextMesh>().text = scoreToggleLocalized;
		}

		GameObject ballsToggles = topLevelToggles.transform.Find( "BallsToggle" ).gameObject;
		GameObject ballsTogglesDisabled = topLevelToggles.transform.Find( "BallsToggleDisabled" ).gameObject;
		if( ballsToggles != null ) {
			string ballToggleLocalized = SearchSessionProperties.GetLocalizedBallOptionString( searchProperties.NumBallsSetting );
			ballsToggles.GetComponent<TextMesh>().text = ballToggleLocalized;
			ballsTogglesDisabled.GetComponent<TextMesh>().text = ballToggleLocalized;
		}

		// In ranked mode the score and ball choices are shown only as their disabled copies, so
		// the player can see them but not change them.
		if( searchProperties.RankedMode ) {
			scoreToggles.SetActive( false );
			ballsToggles.SetActive( false );
			scoreTogglesDisabled.SetActive( true );
			ballsTogglesDisabled.SetActive( true );
		} else {
			scoreToggles.SetActive( true );
			ballsToggles.SetActive( true );
			scoreTogglesDisabled.SetActive( false );
			ballsTogglesDisabled.SetActive( false );
		}
	}

	/// <summary>
	/// mS_TeamFront and mS_SoloPrivateFront both return the TeamFront object, so those two menuList
	/// slots hold the same GameObject.
	/// </summary>
	GameObject GetScreenObject( menuState idx ) {
		switch( idx ) {
		case menuState.mS_Front:
			return transform.Find( "FrontScreenHolder" ).gameObject;
		case menuState.mS_SoloFront:
			return transform.Find( "SoloFront" ).gameObject;
		case menuState.mS_TeamFront:
		case menuState.mS_SoloPrivateFront:
			return transform.Find( "TeamFront" ).gameObject;
		case menuState.mS_RankedSelect:
			return transform.Find( "RankedSelect" ).gameObject;
		case menuState.mS_TeamCreate:
			return transform.Find( "TeamCreate" ).gameObject;
		case menuState.mS_SoloCreate:
			return transform.Find( "SoloCreate" ).gameObject;
		case menuState.mS_SoloSearch:
			return transform.Find( "SoloSearch" ).gameObject;
		}
		return null;
	}

	#region callbacks
	public void SoloModeEnter() {
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );		
		}
		SetupSoloMode();
	}
	public void ProceedAsRanked() {
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );
		}

		// Ranked clears PrivateMatch so that SetupSoloFront picks the plain solo front screen.
		searchProperties.RankedMode = true;
		searchProperties.PrivateMatch = false;
		if( searchProperties.TeamMode ) {
			SetupTeamFront();
		} else {
			SetupSoloFront();
		}
	}


	public void ProceedAsExhibition() {	 
		Globals.UnetExhibitionMode = true;
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );
		}
		
		searchProperties.RankedMode = false;
		searchProperties.PrivateMatch = false;
		if( searchProperties.TeamMode ) {
			SetupTeamFront();
		} else {
			SetupSoloFront();
		}
	}

	/// <summary>
	/// Private play is only reached through the solo front screen, so TeamMode is not checked here.
	/// </summary>
	public void ProceedAsPrivate() {	 
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );
		}
		
		searchProperties.RankedMode = false;
		searchProperties.PrivateMatch = true;
		SetupSoloFront();
	}
	
	public void TeamModeEntered() {
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );		
		}
		SetupTeamMode();
	}
	
	public void EnterCreateOptions() {
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );		
		}
		if( searchProperties.TeamMode ) {
			SetupTeamCreate();
		} else {
			SetupSoloCreate();
		}
	}
	
	public void EnterSearchOptions() {
		// Team mode has no search screen here, so the current screen stays shown and nothing changes.
		if( searchProperties.TeamMode ) {
			return;
		}
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );		
		}
		SetupSoloSearch();
	}

	public void CreateMatch() {
		// now we have to start a match based on what we set in the "search parameters"
		mainObject.StartHost( searchProperties );
	}

	public void SearchMatch() {
		mainObject.StartSearch( searchProperties );
	}
	
	/// <summary>
	/// Hides the current screen first, then m_state still names the screen being left, and the
	/// switch opens its parent. From the front page it leaves online play; from mS_Inactive no case
	/// matches and nothing is shown.
	/// </summary>
	public void SelectBack() {
		if( m_state != menuState.mS_Inactive ) {
			menuList[(int)m_state].SetActive( false );		
		}
		switch( m_state ) {
		case menuState.mS_Front:
			mainObject.ExitOnline();
			break;
		case menuState.mS_RankedSelect:
			SetupFrontPage();
			break;
		case menuState.mS_SoloFront:
			SetupSoloMode();
			break;
		// Back from a private front screen returns to the solo RankedSelect screen, the same as
		// from the normal solo front.
		case menuState.mS_SoloPrivateFront:
			SetupSoloMode();
			break;
		case menuState.mS_TeamFront:
			SetupTeamMode();
			break;
		case menuState.mS_SoloCreate:
			SetupSoloFront();
			break;
		case menuState.mS_SoloSearch:
			SetupSoloFront();
			break;
		case menuState.mS_TeamCreate:
			SetupTeamFront();
			break;
		}
	}

	/// <summary>
	/// Steps the team size down and wraps below the lowest allowed index. Team mode starts at index
	/// 1 because 1v1 is excluded. Example: creating in team mode at index 1, it goes to 0, which is
	/// below 1, so it wraps to 3 - 1 = 2. Without m_Creating it would wrap to 3.
	/// </summary>
	public void LeftTeamToggle() {
		int teamSizeState = (int)searchProperties.TeamSizeSetting;
		teamSizeState--;
		int lowestTeamSetting = 0; // 0 = 1v1, 1 = 2v2, 2 = 3v3
		if( searchProperties.TeamMode ) {
			// team mode means we've already toggled to team mode, so our lowest is 2v2
			lowestTeamSetting = 1;
		}
		int maxTeamSetting = 4;
		if( m_Creating ) {
			maxTeamSetting--;
		}
		if( teamSizeState < lowestTeamSetting ) {
			teamSizeState = maxTeamSetting - 1;
		}
		searchProperties.TeamSizeSetting = (SearchSessionProperties.TeamSize)teamSizeState;
		
		UpdateDisplayToggles();

		// Only indexes 0 to 2 map to a player count of 2, 4 or 6; index 3 leaves
		// Globals.numberOfPlayers as it was.
		if (teamSizeState == 0) {
			Globals.numberOfPlayers = 2;
			print("set globals 1v1");
		}
		if (teamSizeState == 1) {
			Globals.numberOfPlayers = 4;
			print("set globals 2v2");
		}
		if (teamSizeState == 2) {
			Globals.numberOfPlayers = 6;
			print("set globals 3v3");
		}

	}
	/// <summary>
	/// Steps the team size up and wraps at maxTeamSetting to the lowest allowed index. Example:
	/// creating in solo at index 2, it goes to 3, which is at least 3, so it wraps to 0; in team
	/// mode it would wrap to 1.
	/// </summary>
	public void RightTeamToggle() {
		int teamSizeState = (int)searchProperties.TeamSizeSetting;
		teamSizeState++;
		int maxTeamSetting = 4;

		if( m_Creating ) {
			maxTeamSetting--;
		}
		if( teamSizeState >= maxTeamSetting ) {
			if( searchProperties.TeamMode ) {
				// have to go back to 1
				teamSizeState = 1;
			} else {
				teamSizeState = 0;
			}
		}
		searchProperties.TeamSizeSetting = (SearchSessionProperties.TeamSize)teamSizeState;
		UpdateDisplayToggles();

		if (teamSizeState == 0) {
			Globals.numberOfPlayers = 2;
			print("set globals 1v1");
		}
		if (teamSizeState == 1) {
			Globals.numberOfPlayers = 4;
			print("set globals 2v2");
		}
		if (teamSizeState == 2) {
			Globals.numberOfPlayers = 6;
			print("set globals 3v3");
		}

	}
	/// <summary>
	/// Score options wrap over four indexes, or three when creating. Example: creating at index 0,
	/// it goes to -1 and wraps to 2.
	/// </summary>
	public void LeftScoreToggle() {
		int scoreSetting = (int)searchProperties.ScoringSetting;
		scoreSetting--;
		int maxScoreToggle = 4;
		if( m_Creating ) {
			maxScoreToggle--;
		}
		if( scoreSetting < 0 ) {
			scoreSetting = maxScoreToggle - 1;
		}
		searchProperties.ScoringSetting = (SearchSessionProperties.ScoreSetting)scoreSetting;
		UpdateDisplayToggles();
	}
	/// <summary>
	/// Mirror of LeftScoreToggle. Example: creating at index 2, it goes to 3, which is at least 3,
	/// so it wraps to 0.
	/// </summary>
	public void RightScoreToggle() {
		int scoreSetting = (int)searchProperties.ScoringSetting;
		scoreSetting++;
		int maxScoreToggle = 4;

		if( m_Creating ) {
			maxScoreToggle--;
		}

		if( scoreSetting >= maxScoreToggle ) {
			scoreSetting = 0;
		}
		searchProperties.ScoringSetting = (SearchSessionProperties.ScoreSetting)scoreSetting;
		UpdateDisplayToggles();
	}

	/// <summary>
	/// Ball options wrap over six indexes, or five when creating. The same index reads
	/// BallOptionsInts, so the global ball count stays in step with the shown setting. Example:
	/// creating at 0, it wraps to 4.
	/// </summary>
	public void LeftBallToggle() {
		int ballSetting = (int)searchProperties.NumBallsSetting;
		ballSetting--;
		int maxBallSetting = 6;
		if( m_Creating ) {
			maxBallSetting--;
		}
		if( ballSetting < 0 ) {
			ballSetting = maxBallSetting - 1;
		}
		searchProperties.NumBallsSetting = (SearchSessionProperties.BallsSetting)ballSetting;
		Globals.OnlineBallHolder = SearchSessionProperties.BallOptionsInts[ballSetting];
		UpdateDisplayToggles();
	}
	/// <summary>
	/// Mirror of LeftBallToggle. Example: creating at index 4, it goes to 5 and wraps to 0, and
	/// OnlineBallHolder is then read from BallOptionsInts[0].
	/// </summary>
	public void RightBallToggle() {
		int ballSetting = (int)searchProperties.NumBallsSetting;
		ballSetting++;
		int maxBallSetting = 6;

		if( m_Creating ) {
			maxBallSetting--;
		}
		
		if( ballSetting >= maxBallSetting ) {
			ballSetting = 0;
		}
		searchProperties.NumBallsSetting = (SearchSessionProperties.BallsSetting)ballSetting;
		Globals.OnlineBallHolder = SearchSessionProperties.BallOptionsInts[ballSetting];
		UpdateDisplayToggles();
	}

	/// <summary>
	/// The static LeaderboardHub fields are set before the scene loads, so the leaderboard scene
	/// finds them already set when it opens.
	/// </summary>
	public void GoToLeaderboards() {
		LeaderboardHub.initialBoardIndex = -2;
		LeaderboardHub.teamSize = 0;
		LeaderboardHub.sessionGameState = 0;
		Application.LoadLevel( "onlineLeaderboard" );
	}
	#endregion
}
