/*
 * Joins a pending invite through a state machine that UpdateInvite advances once per call.
 * StartInvite begins validation; if the Steam platform manager's VerifyLobby returns false, the
 * handler registers as a scene listener, shows a joining dialog, leaves any network game, shuts
 * online down and loads sceneOnline. Once online is inactive in that scene it restarts online, and
 * the OnlineStarted and FinishedJoining overrides carry it through joining. The final update
 * connects, unregisters and closes the dialog; OnErrorInviting aborts from any state.
 */
using UnityEngine;


    
public class InviteHandler : sceneListeners
{
    private enum InviteState
    {
        IS_Inactive,
        IS_Validate,
        IS_ShutdownGame,
        IS_ShuttingDownGame,
        IS_SetupProfile,
        IS_SetingUpProfile,
        IS_StartingOnline,
        IS_JoiningRoom,
        IS_EnterGame,
    }
    OnlineSystem m_owner;
    private InviteState m_inviteState;
    public InviteHandler()
    {
        // IsActive reports false until StartInvite moves the state on.
        m_inviteState = InviteState.IS_Inactive;
    }

    public void SetOwner( OnlineSystem owner )
    {
        m_owner = owner;
    }

    public void StartInvite()
    {
        DebugText.Instance.Text("Getting here first");
        m_inviteState = InviteState.IS_Validate;
        DebugText.Instance.Text("Getting here");
    }

    public bool IsActive()
    {
        return m_inviteState != InviteState.IS_Inactive;
    }

    public void OnErrorInviting()
    {
        DebugText.Instance.Text( "OnErrorInviting");
        // Drops the listener registration and returns to inactive from any state; the joining
        // dialog is not closed here.
        OnlineSystem.Instance.UnregisterScene(this);
        m_inviteState = InviteState.IS_Inactive;
    }

    public void UpdateInvite()
    {
        switch( m_inviteState)
        {
            case InviteState.IS_Validate:
                // The cast throws if the platform manager is another type; a true VerifyLobby ends
                // the flow with nothing to do.
                OnlineManagerSteam manager = (OnlineManagerSteam)OnlineSystem.Instance.GetPlatformManager();
                if (manager.VerifyLobby() == true)
                {
                    m_inviteState = InviteState.IS_Inactive;
                }
                else
                {
                    m_inviteState = InviteState.IS_ShutdownGame;
                }
                break;
            case InviteState.IS_ShutdownGame:
                OnlineSystem.Instance.RegisterScene(this, true, false);
                string message = LocalizationTable.GetLocalizedWordForKey("onlineJoining");
                // No callback is passed; IS_EnterGame closes this dialog once joining is done.
                DialogSystem.Instance.ShowMessageDialog(message, DialogSystem.dialogType.DT_None, DialogSystem.dialogPriority.DP_Informational, null);
                
                // Without a network manager the state stays IS_ShutdownGame, so the next update
                // registers and shows the dialog again.
                if (VideoBallNetworkManager.Instance != null)
                {
                    m_inviteState = InviteState.IS_ShuttingDownGame;
                    if(VideoBallNetworkManager.Instance.isNetworkActive)
                    {
                        VideoBallNetworkManager.Instance.LeaveGame();
                    }

                    DebugText.Instance.Text("Is this dying");
                    if(m_owner.IsActive())
                    {
                        m_owner.ShutdownOnline();
                    }
                    OnlineSystem.Instance.ResetInGameVariables();
                    Application.LoadLevel("sceneOnline");
                }
                break;
            case InviteState.IS_ShuttingDownGame:
                // Waits across updates until shutdown has finished and the sceneOnline load has
                // taken effect.
                if( m_owner.IsActive() == false && Application.loadedLevelName == "sceneOnline" )
                {
                    m_inviteState = InviteState.IS_SetupProfile;
                }
                break;
            case InviteState.IS_SetupProfile:
                // IS_StartingOnline has no case in this switch; it waits for OnlineStarted.
                m_inviteState = InviteState.IS_StartingOnline;
                OnlineSystem.Instance.StartOnline();
                break;
            case InviteState.IS_EnterGame:

                VideoBallNetworkManager.Instance.Connect();

                m_inviteState = InviteState.IS_Inactive;
                OnlineSystem.Instance.UnregisterScene(this);
                DialogSystem.Instance.CloseMessageDialog();
                break;
        };
    }

    public void ProfileLoaded()
    {
        if( m_inviteState == InviteState.IS_SetingUpProfile )
        {
            m_inviteState = InviteState.IS_StartingOnline;
            Time.timeScale = 1.0f;
            Globals.Paused = false;
            OnlineSystem.Instance.StartOnline();
        }
    }

    public override void OnlineStarted()
    {
        // Does not check the current state; it joins the pending invite and waits in
        // IS_JoiningRoom, which also has no case, for FinishedJoining.
        OnlineSystem.Instance.JoinPendingInvite();
        m_inviteState = InviteState.IS_JoiningRoom;
    }

    public override void FinishedJoining()
    {
        // Clears pause so the game is running when IS_EnterGame connects on the next update.
        Time.timeScale = 1.0f;
        Globals.Paused = false;
        m_inviteState = InviteState.IS_EnterGame;
    }

}
