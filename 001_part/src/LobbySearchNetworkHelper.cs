using UnityEngine;
using UnityEngine.Networking;
using Steamworks;


/// <summary>
/// Networked relay between the lobby screen and the online system; the server sends travel and
/// dialog instructions to clients, and clients send cancel and travel results back as commands.
/// </summary>
public class LobbySearchNetworkHelper : NetworkBehaviour
{
    private onlineTeamLobbyScreen teamLobbyScreen = null;

    /// <summary>
    /// Server-side entry point; the session info bytes are passed through unchanged to every
    /// client.
    /// </summary>
    public void TellClientsToTravel (byte[] sessionInfoBin)
    {
        RpcDoClientSessionTravel (sessionInfoBin);
    }

    // Called from server only to tell clients to travel to the new session
	[ClientRpc]
	void RpcDoClientSessionTravel(byte[] sessionInfoBin)
	{
        // A ClientRpc also runs on a host, whose own client half is the server, so the host skips
        // the travel it already started.
        if(!isServer)
		{
            DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcDoClientSessionTravel");
  			OnlineSystem.Instance.TravelToSession(sessionInfoBin);
		}
	}

	[ClientRpc]
	public void RpcCloseSearchingMessage()
	{
        // Only remote clients close the dialog; the dialog is found by its localized text, so the
        // key must match the one used to open it.
        if(!isServer)
        {
        	DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcCloseSearchingMessage");
			string searchMessage = LocalizationTable.GetLocalizedWordForKey ("onlineSearching");
            DialogSystem.Instance.CloseMessageDialog(searchMessage);
        }
	}

    [ClientRpc]
    public void RpcEnableCancelSearchOption(bool enabled)
    {
        if(!isServer)
        {
            DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcEnableCancelSearchOption");

            if(enabled)
            {
   	            DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcEnableCancelSearchOption - re-enabling input");
                DialogSystem.Instance.ReeanbleDialogInput();
            }
            else
            {
    	        DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcEnableCancelSearchOption - disabling input");
                // Disabling passes the same localized searching text, so the dialog it targets is
                // the one closed by RpcCloseSearchingMessage.
                DialogSystem.Instance.DisableDialogInput(LocalizationTable.GetLocalizedWordForKey ("onlineSearching"));
            }
        }
    }

    /// <summary>
    /// Runs on the server when a client asks to cancel; nothing happens if the lobby object or its
    /// screen is not present.
    /// </summary>
    [Command]
    public void CmdRequestCancelSearch()
    {
        DebugText.Instance.Text ("LobbySearchnetworkHelper::CmdRequestCancelSearch");

        GameObject teamLobbyObj = GameObject.Find ("onlineLobby");
        if(teamLobbyObj != null)
        {
            teamLobbyScreen = teamLobbyObj.GetComponent<onlineTeamLobbyScreen> ();
            if(teamLobbyScreen != null)
			{
				teamLobbyScreen.RequestCancelSearching();
			}
        }
    }

	[Command]
	public void CmdConfirmClientSessionTravel()
	{
		DebugText.Instance.Text ("LobbySearchNetworkHelper::CmdConfirmClientSessionTravel");

        // The RPC reaches clients before the online system is told about the confirmation on the
        // server.
        RpcClientConfirmTravelMessage();
		OnlineSystem.Instance.OnClientTravelConfirmed();
	}

	[Command]
	public void CmdOnSessionTravelFailed()
	{
		DebugText.Instance.Text ("LobbySearchNetworkHelper::CmdOnSessionTravelFailed");

		OnlineSystem.Instance.OnClientTravelFailed();
	}

    /// <summary>
    /// Unregisters this helper from the lobby screen so the screen keeps no reference to a
    /// destroyed network object.
    /// </summary>
    public override void OnNetworkDestroy()
    {
        DebugText.Instance.Text ("LobbySearchnetworkHelper::OnNetworkDestroy");

        GameObject teamLobbyObj = GameObject.Find ("onlineLobby");
        if(teamLobbyObj != null)
        {
            teamLobbyScreen = teamLobbyObj.GetComponent<onlineTeamLobbyScreen> ();
            if(teamLobbyScreen != null)
            {
                teamLobbyScreen.RemoveLobbySearchNetworkHelper (this);
            }
        }

        base.OnNetworkDestroy ();
    }

    /// <summary>
    /// Every client instance, the host's included, registers itself with the lobby screen when the
    /// object spawns.
    /// </summary>
    public override void OnStartClient()
    {
        DebugText.Instance.Text ("LobbySearchNetworkHelper:OnStartClient");

        GameObject teamLobbyObj = GameObject.Find ("onlineLobby");
	
        if(teamLobbyObj != null)
        {
            teamLobbyScreen = teamLobbyObj.GetComponent<onlineTeamLobbyScreen> ();
            if(teamLobbyScreen != null)
            {
                teamLobbyScreen.AssignLobbySearchNetworkHelper(this);
            }
        }
    }

	[ClientRpc]
	public void RpcClientConfirmTravelMessage()
	{
		if (!isServer) 
		{
			DebugText.Instance.Text ("LobbySearchNetworkHelper::ClientConfirmTravelMessage");

            GameObject teamLobbyObj = GameObject.Find ("onlineLobby");
	
            if(teamLobbyObj != null)
            {
                teamLobbyScreen = teamLobbyObj.GetComponent<onlineTeamLobbyScreen> ();
                // Both confirmations run only when the lobby screen exists, so without it
                // OnlineSystem is not told either.
                if(teamLobbyScreen != null)
                {
                    teamLobbyScreen.ConfirmClientSessionTravelReceived();
		            OnlineSystem.Instance.OnConfirmClientSessionTravelReceived();
                }
            }
		}
	}
}
