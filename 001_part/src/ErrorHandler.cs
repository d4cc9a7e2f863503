/*
 * Shows online error dialogs and then steers the game back to a suitable scene. HandleError maps
 * an ErrorMessage to localized text, picks the dialog callback from the ErrorType and registers
 * the handler as a scene listener. When the dialog closes, or at once for the Immediate types,
 * ShutdownOnlineCallback leaves any network game and shuts online down. ShutdownComplete then sets
 * the state that repeated UpdateErrors calls use to unregister, load the target scene and, one
 * call later, re-enable dialog input. SetOwner must run before any shutdown, since that path reads
 * m_owner.
 */
using UnityEngine;



public class ErrorHandler : sceneListeners
{
    public enum ErrorMessage
    {
        EM_Generic,
        EM_DisconnectedFromNetwork,
        EM_DisconnectedFromXboxLive,
        EM_NotSignedIn,
        EM_NotSignedInPSN,
        EM_PlayStationPlusRequired,
        EM_GameUpdateAvailablePSN,
        EM_SystemUpdateAvailablePSN,
        EM_SignedOutOfPSN,
        EM_FailedToSync,
        EM_NoNetworkConnection,
        EM_DisconnectedFromGame,
        EM_KickedFromLobby,
        EM_UnableToAccessFeature,
        EM_UnableToAccessFeature_AgeRestriction,
        EM_OpponentHasLeft,
        EM_FailedSessionJoin,
        EM_FailedSessionHost,
    }
    
    /// <summary>
    /// What you want to do after displaying the error
    /// Either return to title, return to online, or do nothing
    /// Immediate types mean that the dialog input is disabled, if you require online functionality after the dialog closes, do not use immediate.
    /// Use immediate when the player cannot access online anymore.
    /// </summary>
    public enum ErrorType
    {
        ET_None,
        ET_ReturnToTitleScreen,
        ET_ReturnToTitleScreenImmediate,
        ET_ReturnToOnlineScreen,
        ET_ReturnToOnlineScreenImmediate,
        ET_DoNothing
    }
    /// <summary>
    /// Supplies IsActive, ShutdownOnline and ResetInGameVariables to the shutdown path; it stays
    /// null until SetOwner runs.
    /// </summary>
    private OnlineSystem m_owner;
    private enum ErrorState
    {
        ES_Inactive,
        ES_ShutdownGame,
        ES_SetupProfile,
        ES_PostShutdown,
        ES_Cleanup
    }
    /// <summary>
    /// Starts at ES_Inactive, the enum's first value, because the constructor leaves it unset;
    /// UpdateErrors does nothing in that state.
    /// </summary>
    private ErrorState m_errorState;
    /// <summary>
    /// Kept from HandleError so UpdateErrors can choose the scene once shutdown has finished; reset
    /// to ET_None when the flow ends.
    /// </summary>
    private ErrorType m_currentErrorType;
    /// <summary>
    /// Optional caller callback that both dialog callbacks invoke first with the dialog result;
    /// each HandleError call overwrites it, including with null.
    /// </summary>
    private DialogSystem.DialogCallback m_customCb;
    public ErrorHandler()
    {

    }
    
    public void SetOwner( OnlineSystem owner )
    {
        m_owner = owner;
    }

    // Utility to convert an error to a string.
    string ConvertErrorToString(ErrorMessage errorMessage)
    {
        string toReturn = string.Empty;
        // Each ErrorMessage maps to one localization key that is then looked up, e.g.
        // EM_KickedFromLobby gives "onlineKicked"; a value outside the enum reaches default and
        // passes an empty key.
        switch(errorMessage)
        {
            case ErrorMessage.EM_Generic:
                toReturn =  "onlineGeneric";
                break;
            case ErrorMessage.EM_DisconnectedFromNetwork:
                toReturn = "onlineDisconnectedFromNetwork";
                break;
            case ErrorMessage.EM_DisconnectedFromXboxLive:
                toReturn = "onlineDisconnectedFromXBL";
                break;
            case ErrorMessage.EM_NotSignedIn:
                toReturn = "onlineNotSignedIn";
                break;
            case ErrorMessage.EM_NotSignedInPSN:
                toReturn = "onlineNotSignedInToPSN";
                break;
            case ErrorMessage.EM_PlayStationPlusRequired:
                toReturn = "onlinePlayStationPlusRequired";
                break;
            case ErrorMessage.EM_GameUpdateAvailablePSN:
                toReturn = "onlineGameUpdateAvailablePSN";
                break;
            case ErrorMessage.EM_SystemUpdateAvailablePSN:
                toReturn = "onlineSystemUpdateAvailablePSN";
                break;
            case ErrorMessage.EM_SignedOutOfPSN:
                toReturn = "onlineSignedOutPSN";
                break;
            case ErrorMessage.EM_FailedToSync:
                toReturn = "onlineSyncFailed";
                break;
            case ErrorMessage.EM_NoNetworkConnection:
                toReturn = "onlineNoNetworkConnection";
                break;

            case ErrorMessage.EM_DisconnectedFromGame:
                toReturn = "onlineDisconnectedFromGame";
                break;
            case ErrorMessage.EM_KickedFromLobby:
                toReturn = "onlineKicked";
                break;
            case ErrorMessage.EM_UnableToAccessFeature:
                toReturn = "onlineUnableToAccess";
                break;
            case ErrorMessage.EM_UnableToAccessFeature_AgeRestriction:
                toReturn = "onlineUnableToAccessAgeRestrict";
                break;
            case ErrorMessage.EM_OpponentHasLeft:
                toReturn = "onlineOpponentsLeft";
                break;
            case ErrorMessage.EM_FailedSessionJoin:
                toReturn = "onlineSessionFailedToJoin";
                break;
            case ErrorMessage.EM_FailedSessionHost:
                toReturn = "onlineSessionFailedToHost";
                break;
            default:
                toReturn = string.Empty;
                break;
        }
        return LocalizationTable.GetLocalizedWordForKey(toReturn);
    }
    public void HandleError(ErrorMessage errorMessage,ErrorType errorType,string debugMessage = "",DialogSystem.DialogCallback customCallback = null)
    {
        // The debug text goes both to the on-screen DebugText and to the Unity console; an empty
        // string skips both.
        if (debugMessage != string.Empty)
        {
            DebugText.Instance.Text(debugMessage);
            MonoBehaviour.print(debugMessage);
        }
        string message = ConvertErrorToString(errorMessage);
        // Type and callback are stored before the dialog opens because the callbacks and
        // UpdateErrors read them later, possibly many frames after this call returns.
        m_currentErrorType = errorType;
        m_customCb = customCallback;
        switch (errorType)
        {
            // Both return types share one callback; the choice between the online screen and the
            // title screen is made only in UpdateErrors.
            case ErrorType.ET_ReturnToOnlineScreen:
                DialogSystem.Instance.ShowMessageDialog(message, DialogSystem.dialogType.DT_Ok, DialogSystem.dialogPriority.DP_Error, ShutdownOnlineCallback);
                break;
            case ErrorType.ET_ReturnToTitleScreen:
                DialogSystem.Instance.ShowMessageDialog(message, DialogSystem.dialogType.DT_Ok, DialogSystem.dialogPriority.DP_Error, ShutdownOnlineCallback);
                break;
            case ErrorType.ET_DoNothing:
                DialogSystem.Instance.ShowMessageDialog(message, DialogSystem.dialogType.DT_Ok, DialogSystem.dialogPriority.DP_Error, DoNothingCallback);
                break;
            //Immediate
            case ErrorType.ET_ReturnToTitleScreenImmediate:
            case ErrorType.ET_ReturnToOnlineScreenImmediate:
                // Immediate types still show the dialog but lock its input, and use
                // DoNothingCallback because the shutdown runs below rather than on dialog close;
                // ES_Cleanup unlocks input after the scene load.
                DialogSystem.Instance.ShowMessageDialog(message, DialogSystem.dialogType.DT_Ok, DialogSystem.dialogPriority.DP_Error, DoNothingCallback);
                DialogSystem.Instance.DisableDialogInput(message);
                break;
            default:
                // ET_None returns before registering, so it shows no dialog and leaves no listener
                // behind.
                return;
        }
        // Registered before any shutdown starts; DoNothingCallback or ES_PostShutdown later
        // unregisters it.
        OnlineSystem.Instance.RegisterScene(this, true, false);
        //Immediate types shut down online right away.
        if (errorType == ErrorType.ET_ReturnToOnlineScreenImmediate || errorType == ErrorType.ET_ReturnToTitleScreenImmediate)
        {
            // Acts as an OK press so the shutdown begins now instead of waiting for input the
            // player can no longer give.
            ShutdownOnlineCallback(DialogSystem.dialogResult.DR_Ok);
        }
    }

    public void UpdateErrors()
    {
        // Polled repeatedly; each call advances at most one state.
        switch(m_errorState)
        {
            case ErrorState.ES_ShutdownGame:
                if( m_owner.IsActive() == false && Application.loadedLevelName == "sceneOnline")
                {
                    m_errorState = ErrorState.ES_SetupProfile;
                }
                break;
            case ErrorState.ES_SetupProfile:
                OnlineSystem.Instance.StartOnline();
                m_errorState = ErrorState.ES_Inactive;
                break;
            case ErrorState.ES_PostShutdown:
                OnlineSystem.Instance.UnregisterScene(this);
                bool loadingScene = false;
                // Return-to-online loads sceneOnline only when still connected and not on the
                // title screen; otherwise it clears UnetMultiplayer and loads sceneOne like the
                // title types. For example ET_ReturnToOnlineScreen while disconnected loads
                // sceneOne.
                bool goingToTitle = Globals.IsOnTitleScreen;
                if (m_currentErrorType == ErrorType.ET_ReturnToOnlineScreen || m_currentErrorType == ErrorType.ET_ReturnToOnlineScreenImmediate)
                {
                    if (OnlineSystem.Instance.IsConnectedToNetwork() && goingToTitle == false)
                    {
                        Application.LoadLevel("sceneOnline");
                        loadingScene = true;
                    }
                    else
                    {
                        Globals.UnetMultiplayer = false;
                        Application.LoadLevel("sceneOne");
                        loadingScene = true;
                    }
                }
                else if (m_currentErrorType == ErrorType.ET_ReturnToTitleScreen || m_currentErrorType == ErrorType.ET_ReturnToTitleScreenImmediate)
                {
                    Globals.UnetMultiplayer = false;
                    Application.LoadLevel("sceneOne");
                    loadingScene = true;
                }
                // A scene load defers the final reset to ES_Cleanup on the next call; other types,
                // such as ET_DoNothing, finish here.
                if (loadingScene == true)
                {
                    m_errorState = ErrorState.ES_Cleanup;
                }
                else
                {
                    m_currentErrorType = ErrorType.ET_None;
                    m_errorState = ErrorState.ES_Inactive;
                }
                break;
            case ErrorState.ES_Cleanup:
                // Only the Immediate types disabled input in HandleError, so only they re-enable
                // it.
                if (m_currentErrorType == ErrorType.ET_ReturnToOnlineScreenImmediate || m_currentErrorType == ErrorType.ET_ReturnToTitleScreenImmediate)
                {
                    DialogSystem.Instance.ReeanbleDialogInput();
                }
                m_currentErrorType = ErrorType.ET_None;
                m_errorState = ErrorState.ES_Inactive;
                break;
        }
    }

    /// <summary>
    /// Runs the caller's callback first, then leaves any active network game and shuts online down;
    /// if online is already inactive it calls ShutdownComplete directly so the state machine still
    /// advances. In-game variables are reset in both cases.
    /// </summary>
    private void ShutdownOnlineCallback(DialogSystem.dialogResult result)
    {
        if (m_customCb != null)
        {
            m_customCb(result);
        }
        if(VideoBallNetworkManager.Instance.isNetworkActive == true)
        {
            VideoBallNetworkManager.Instance.LeaveGame();
        }
        if (m_owner.IsActive())
        {
            m_owner.ShutdownOnline();
        }
        else
        {
            ShutdownComplete();
        }
        m_owner.ResetInGameVariables();
    }

    /// <summary>
    /// Used when no scene change is wanted: after the caller's callback, the listener registration
    /// from HandleError is dropped.
    /// </summary>
    private void DoNothingCallback(DialogSystem.dialogResult result )
    {
        if (m_customCb != null)
        {
            m_customCb(result);
        }
        OnlineSystem.Instance.UnregisterScene(this);
    }

    /// <summary>
    /// Entering ES_PostShutdown hands control to the next UpdateErrors call.
    /// </summary>
    public override void ShutdownComplete()
    {
        m_errorState = ErrorState.ES_PostShutdown;
    }
}
