/*
 * Carries the lobby-search handshake between a server and its clients over UNet. Server-to-client
 * RPCs tell clients to travel to a session, close the searching dialog, toggle cancel input and
 * confirm travel. Client-to-server commands request a cancel, confirm travel or report a travel
 * failure. Each message has a Call sender and an Invoke receiver: the sender writes a header, a
 * numeric id and this object's netId, then any arguments, and the receiver is registered under the
 * same id in the static constructor. On client start the helper registers itself with the
 * onlineTeamLobbyScreen found on the "onlineLobby" object, and it removes itself when destroyed.
 */
using UnityEngine;
using UnityEngine.Networking;
using Steamworks;


public class LobbySearchNetworkHelper : NetworkBehaviour
{
    /// <summary>
    /// Lobby screen component, looked up again from the "onlineLobby" object by each method that
    /// needs it and overwritten on every lookup; it stays null if that object or component is
    /// absent.
    /// </summary>
    private onlineTeamLobbyScreen teamLobbyScreen = null;

	/// <summary>
	/// Numeric ids for each RPC and command, set once in the static constructor. The sender writes
	/// the id into the message and the receiving side uses it to find the matching Invoke method,
	/// so both sides must hold the same values.
	/// </summary>
	private static int kRpcRpcDoClientSessionTravel;
	private static int kRpcRpcCloseSearchingMessage;
	private static int kRpcRpcEnableCancelSearchOption;
	private static int kRpcRpcClientConfirmTravelMessage;
	private static int kCmdCmdRequestCancelSearch;
	private static int kCmdCmdConfirmClientSessionTravel;
	private static int kCmdCmdOnSessionTravelFailed;

    /// <summary>
    /// Server-side entry point for sending a serialized session description to the clients; it goes
    /// through CallRpcDoClientSessionTravel, which logs an error and sends nothing when no server
    /// is active.
    /// </summary>
    public void TellClientsToTravel (byte[] sessionInfoBin)
    {
        CallRpcDoClientSessionTravel (sessionInfoBin);
    }

    // Called from server only to tell clients to travel to the new session
	[ClientRpc]
	void RpcDoClientSessionTravel(byte[] sessionInfoBin)
	{
        // On a host the RPC also runs locally, so this check limits the travel to remote clients.
        if(!isServer)
		{
            DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcDoClientSessionTravel");
  			OnlineSystem.Instance.TravelToSession(sessionInfoBin);
		}
	}

	[ClientRpc]
	public void RpcCloseSearchingMessage()
	{
        // Skipped on the host, as in every RPC here.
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

            // true re-enables dialog input; false disables it and passes the localized
            // "onlineSearching" text along.
            if(enabled)
            {
   	            DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcEnableCancelSearchOption - re-enabling input");
                DialogSystem.Instance.ReeanbleDialogInput();
            }
            else
            {
    	        DebugText.Instance.Text ("LobbySearchNetworkHelper::RpcEnableCancelSearchOption - disabling input");
                DialogSystem.Instance.DisableDialogInput(LocalizationTable.GetLocalizedWordForKey ("onlineSearching"));
            }
        }
    }

    /// <summary>
    /// Runs on the server for the client that sent it; it forwards the cancel request to the
    /// server's lobby screen and does nothing if "onlineLobby" or its onlineTeamLobbyScreen cannot
    /// be found.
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

	/// <summary>
	/// Handles a client's travel confirmation on the server: it first broadcasts
	/// RpcClientConfirmTravelMessage to the clients, then tells OnlineSystem on the server that a
	/// client confirmed.
	/// </summary>
	[Command]
	public void CmdConfirmClientSessionTravel()
	{
		DebugText.Instance.Text ("LobbySearchNetworkHelper::CmdConfirmClientSessionTravel");

        CallRpcClientConfirmTravelMessage();
		OnlineSystem.Instance.OnClientTravelConfirmed();
	}

	/// <summary>
	/// Reports on the server that a client failed to travel; the handling is left to OnlineSystem.
	/// </summary>
	[Command]
	public void CmdOnSessionTravelFailed()
	{
		DebugText.Instance.Text ("LobbySearchNetworkHelper::CmdOnSessionTravelFailed");

		OnlineSystem.Instance.OnClientTravelFailed();
	}

    /// <summary>
    /// Undoes the registration made in OnStartClient by removing this helper from the lobby screen,
    /// then lets the base class finish its own teardown.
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
    /// Runs on each client, the host included, and hands this helper to the lobby screen; if the
    /// lobby object or component is missing, the helper is not registered.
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

	/// <summary>
	/// On remote clients only, tells the lobby screen and then OnlineSystem that the server
	/// received a travel confirmation; OnlineSystem is notified only when the lobby screen was
	/// found.
	/// </summary>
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
                if(teamLobbyScreen != null)
                {
                    teamLobbyScreen.ConfirmClientSessionTravelReceived();
		            OnlineSystem.Instance.OnConfirmClientSessionTravelReceived();
                }
            }
		}
	}

	/// <summary>
	/// Receiver for the cancel command, registered under kCmdCmdRequestCancelSearch. It refuses to
	/// run unless a server is active, then casts the target behaviour and calls the command; the
	/// command has no arguments, so the reader is left untouched.
	/// </summary>
	protected static void InvokeCmdCmdRequestCancelSearch(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRequestCancelSearch called on client.");
			return;
		}
		((LobbySearchNetworkHelper)obj).CmdRequestCancelSearch();
	}

	/// <summary>
	/// Same pattern as InvokeCmdCmdRequestCancelSearch, for the travel-confirmation command.
	/// </summary>
	protected static void InvokeCmdCmdConfirmClientSessionTravel(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdConfirmClientSessionTravel called on client.");
			return;
		}
		((LobbySearchNetworkHelper)obj).CmdConfirmClientSessionTravel();
	}

	protected static void InvokeCmdCmdOnSessionTravelFailed(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdOnSessionTravelFailed called on client.");
			return;
		}
		((LobbySearchNetworkHelper)obj).CmdOnSessionTravelFailed();
	}

	/// <summary>
	/// Client-side sender. With no active client it logs an error and sends nothing. On a host
	/// (isServer) it runs the command directly instead of sending it. Otherwise it writes two
	/// header shorts, the packed command id and this object's netId, and sends on channel 0.
	/// </summary>
	public void CallCmdRequestCancelSearch()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdRequestCancelSearch called on server.");
			return;
		}
		if (isServer)
		{
			CmdRequestCancelSearch();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRequestCancelSearch);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdRequestCancelSearch");
	}

	/// <summary>
	/// Same sending steps as CallCmdRequestCancelSearch, with its own command id.
	/// </summary>
	public void CallCmdConfirmClientSessionTravel()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdConfirmClientSessionTravel called on server.");
			return;
		}
		if (isServer)
		{
			CmdConfirmClientSessionTravel();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdConfirmClientSessionTravel);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdConfirmClientSessionTravel");
	}

	public void CallCmdOnSessionTravelFailed()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdOnSessionTravelFailed called on server.");
			return;
		}
		if (isServer)
		{
			CmdOnSessionTravelFailed();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdOnSessionTravelFailed);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdOnSessionTravelFailed");
	}

	/// <summary>
	/// ReadBytesAndSize reads the length-prefixed array that WriteBytesFull writes in
	/// CallRpcDoClientSessionTravel; the two calls must stay paired or the payload is misread.
	/// </summary>
	protected static void InvokeRpcRpcDoClientSessionTravel(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcDoClientSessionTravel called on server.");
			return;
		}
		((LobbySearchNetworkHelper)obj).RpcDoClientSessionTravel(reader.ReadBytesAndSize());
	}

	protected static void InvokeRpcRpcCloseSearchingMessage(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcCloseSearchingMessage called on server.");
			return;
		}
		((LobbySearchNetworkHelper)obj).RpcCloseSearchingMessage();
	}

	/// <summary>
	/// Reads the single bool that CallRpcEnableCancelSearchOption writes after the netId.
	/// </summary>
	protected static void InvokeRpcRpcEnableCancelSearchOption(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcEnableCancelSearchOption called on server.");
			return;
		}
		((LobbySearchNetworkHelper)obj).RpcEnableCancelSearchOption(reader.ReadBoolean());
	}

	protected static void InvokeRpcRpcClientConfirmTravelMessage(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcClientConfirmTravelMessage called on server.");
			return;
		}
		((LobbySearchNetworkHelper)obj).RpcClientConfirmTravelMessage();
	}

	/// <summary>
	/// Server-side sender. It logs an error and returns when no server is active; otherwise it
	/// writes the header shorts, the RPC id, the netId and then the session bytes with their
	/// length, and sends to clients on channel 0. Unlike the command senders it has no local
	/// shortcut, and the RPC's own isServer check covers the host.
	/// </summary>
	public void CallRpcDoClientSessionTravel(byte[] sessionInfoBin)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcDoClientSessionTravel called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcDoClientSessionTravel);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WriteBytesFull(sessionInfoBin);
		SendRPCInternal(networkWriter, 0, "RpcDoClientSessionTravel");
	}

	public void CallRpcCloseSearchingMessage()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcCloseSearchingMessage called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcCloseSearchingMessage);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcCloseSearchingMessage");
	}

	/// <summary>
	/// The flag is written last, after the netId, which is where
	/// InvokeRpcRpcEnableCancelSearchOption reads it.
	/// </summary>
	public void CallRpcEnableCancelSearchOption(bool enabled)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcEnableCancelSearchOption called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcEnableCancelSearchOption);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(enabled);
		SendRPCInternal(networkWriter, 0, "RpcEnableCancelSearchOption");
	}

	/// <summary>
	/// Sent from CmdConfirmClientSessionTravel; it carries nothing beyond the header, id and netId.
	/// </summary>
	public void CallRpcClientConfirmTravelMessage()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcClientConfirmTravelMessage called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcClientConfirmTravelMessage);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcClientConfirmTravelMessage");
	}

	/// <summary>
	/// Runs once before the class is first used. It assigns every message id and registers each
	/// Invoke method under it, commands with RegisterCommandDelegate and RPCs with
	/// RegisterRpcDelegate, so incoming messages can be dispatched by id.
	/// </summary>
	static LobbySearchNetworkHelper()
	{
		kCmdCmdRequestCancelSearch = -1782356498;
		NetworkBehaviour.RegisterCommandDelegate(typeof(LobbySearchNetworkHelper), kCmdCmdRequestCancelSearch, InvokeCmdCmdRequestCancelSearch);
		kCmdCmdConfirmClientSessionTravel = 629175634;
		NetworkBehaviour.RegisterCommandDelegate(typeof(LobbySearchNetworkHelper), kCmdCmdConfirmClientSessionTravel, InvokeCmdCmdConfirmClientSessionTravel);
		kCmdCmdOnSessionTravelFailed = -352918231;
		NetworkBehaviour.RegisterCommandDelegate(typeof(LobbySearchNetworkHelper), kCmdCmdOnSessionTravelFailed, InvokeCmdCmdOnSessionTravelFailed);
		kRpcRpcDoClientSessionTravel = 1095282114;
		NetworkBehaviour.RegisterRpcDelegate(typeof(LobbySearchNetworkHelper), kRpcRpcDoClientSessionTravel, InvokeRpcRpcDoClientSessionTravel);
		kRpcRpcCloseSearchingMessage = -2090173441;
		NetworkBehaviour.RegisterRpcDelegate(typeof(LobbySearchNetworkHelper), kRpcRpcCloseSearchingMessage, InvokeRpcRpcCloseSearchingMessage);
		kRpcRpcEnableCancelSearchOption = -431586376;
		NetworkBehaviour.RegisterRpcDelegate(typeof(LobbySearchNetworkHelper), kRpcRpcEnableCancelSearchOption, InvokeRpcRpcEnableCancelSearchOption);
		kRpcRpcClientConfirmTravelMessage = 1718634407;
		NetworkBehaviour.RegisterRpcDelegate(typeof(LobbySearchNetworkHelper), kRpcRpcClientConfirmTravelMessage, InvokeRpcRpcClientConfirmTravelMessage);
		// Adds this behaviour's name to NetworkCRC's registry.
		NetworkCRC.RegisterBehaviour("LobbySearchNetworkHelper", 0);
	}
}
