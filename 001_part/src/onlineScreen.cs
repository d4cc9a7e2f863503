/*
 * Drives the online entry screen through a small state machine. Start resets OnlineSystem's
 * per-session data and starts online unless an invite is in progress, and OnlineStarted marks the
 * screen ready. StartHost and StartSearch show a dialog, record the state and hand off to
 * OnlineSystem. Its callbacks then bring up the network host or client connection, and
 * LobbyReadyToProceed moves the server to the lobby scene.
 */
using UnityEngine;

public class onlineScreen : sceneListeners
{
	private enum		ScreenOperation
		{
			SO_Starting,
			SO_Ready,
			SO_Hosting,
			SO_Searching,
			SO_ShuttingDown
		};

	public GameObject			onlineMenuHolder;
	private ScreenOperation		state;

	private void 				Start() 
	{
		state = ScreenOperation.SO_Starting;
		
		OnlineSystem.Instance.RegisterScene(this);
		OnlineSystem.Instance.ResetInGameVariables();
		OnlineSystem.Instance.ResetTeamId();

		Time.timeScale = 1; //IMPORTANT: Forcibly reset timescale if user shut down and restarted Online

		// While an invite is in progress, online is not started here, and the state stays at
		// starting until OnlineStarted.
		if( ! OnlineSystem.Instance.IsInviteInProgress() )
		{
			OnlineSystem.Instance.StartOnline();
		}
	}

	private void OnDisable() {
		OnlineSystem.Instance.UnregisterScene(this);
	}

	public bool				IsReady()
	{
		// True only after OnlineStarted or ShutdownComplete has run.
		return state == ScreenOperation.SO_Ready;
	}

	public void 			StartHost( SearchSessionProperties searchProperties )
	{
		string titleText = LocalizationTable.GetLocalizedWordForKey("onlineHosting");
		DialogSystem.Instance.ShowMessageDialog( titleText, DialogSystem.dialogType.DT_None, DialogSystem.dialogPriority.DP_Informational, null);

		state = ScreenOperation.SO_Hosting;
		OnlineSystem.Instance.StartHosting( searchProperties );
	}

	public void 			StartSearch( SearchSessionProperties searchProperties )
	{
		string titleText = LocalizationTable.GetLocalizedWordForKey("onlineSearching");
		DialogSystem.Instance.ShowMessageDialog( titleText, DialogSystem.dialogType.DT_Cancel, DialogSystem.dialogPriority.DP_Informational, CancelOperation);
		// Shows the loading emblem in the dialog popup while the search runs.
		DialogSystem.Instance.transform.gameObject.transform.Find("DialogPopup/emblemLoadGeneric").gameObject.active = true;

		state = ScreenOperation.SO_Searching;
		OnlineSystem.Instance.StartSearching( searchProperties );
	}

	public void 			ExitOnline()
	{
		OnlineSystem.Instance.ShutdownOnline();
		// ShutdownComplete later resets the state and loads sceneOne.
		state = ScreenOperation.SO_ShuttingDown;
	}

	private void			CancelOperation( DialogSystem.dialogResult result )
	{
		// The recorded state picks what the dialog's cancel stops; in any other state it does
		// nothing.
		if( state == ScreenOperation.SO_Hosting )
		{
			OnlineSystem.Instance.CancelHosting();
		}
		else if( state == ScreenOperation.SO_Searching )
		{
			OnlineSystem.Instance.CancelSearching();
		}
	}

	public override void OnlineStarted()
	{
		state = ScreenOperation.SO_Ready;
	}

	public override void HostingFinished()
	{
		// When OnlineSystem finishes hosting, the network host starts; FinishedJoining does the
		// same for a client through Connect.
		VideoBallNetworkManager.Instance.Host();
	}

	public override void HostingCancelled()
	{
		DebugText.Instance.Text("onlineScreen::HostingCancelled");
        string titleText = LocalizationTable.GetLocalizedWordForKey("onlineCancelingHost");
        DialogSystem.Instance.CloseMessageDialog(titleText);
    }

	public override void FinishedJoining()
	{
		VideoBallNetworkManager.Instance.Connect();
	}
	
	public override void SearchCancelled()
	{

	}

	public override void SearchResultsFound()
	{

	}

	public override void LobbyReadyToProceed()
	{
		// ServerChangeScene moves the connected clients to the lobby scene along with the server.
		VideoBallNetworkManager.Instance.ServerChangeScene( "onlineLobbyIG" );
	}

	public override void LeftSession()
	{
		string titleText = LocalizationTable.GetLocalizedWordForKey("onlineSearching");
		DialogSystem.Instance.CloseMessageDialog( titleText );
	}

	public override void ShutdownComplete()
	{
		state = ScreenOperation.SO_Ready;
		Globals.UnetMultiplayer = false;
		Application.LoadLevel( "sceneOne" );
	}
}
