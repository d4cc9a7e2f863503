/*
 * Registers itself with the network manager when it starts on a client, then rebuilds the
 * post-game slots every frame from the VideoballPlayer objects present. A rematch choice reaches
 * the server through OnPlayerSelectedRematch, which records the player's netId and mirrors it to
 * the clients by RPC, so each peer marks the same slots. Each RPC pairs a Call method, which
 * writes the arguments, with an Invoke method, which reads them back in the same order.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

/// <summary>
/// Spawned by the host when the online post-game screen begins. It fills that screen's player
/// slots on every peer, marks who chose rematch, and once every player has chosen it the host
/// prepares the rematch.
/// </summary>
public class OnlinePostgameHelper : NetworkBehaviour
{
	/// <summary>
	/// NetIds of players who chose rematch, filled on the server by OnPlayerSelectedRematch and on
	/// clients by RpcPlayerSelectedRematch; every add checks Contains, so a repeated choice counts
	/// once.
	/// </summary>
	private List<NetworkInstanceId> rematchPlayers = new List<NetworkInstanceId>();
	/// <summary>
	/// Largest player count seen so far; it only grows, so a count below it is read as a departure.
	/// </summary>
	private int playerCount = 0;
	/// <summary>
	/// Nothing in this class clears it once set, so rematch stays blocked for this helper.
	/// </summary>
	private bool playerLeft = false;

	private static int kRpcRpcPrepareForRematch;
	private static int kRpcRpcSetPlayerInitials;
	private static int kRpcRpcPlayerSelectedRematch;

	public override void OnStartClient()
	{
		base.OnStartClient();

		VideoBallNetworkManager.Instance.AssignPostgameHelper(this);
	}

	// The post-game screen may start after this helper, and players may leave, so the slots are
	// refilled every frame (as onlineLobbyScreen does with its roster).
	void Update()
	{
		RefreshPlayerListInUI();
	}

	/// <summary>
	/// Slots follow the lobby columns: team 0 in slots 0-2, team 1 in 3-5, by SpawnId. Fewer
	/// players than were seen means someone left, which disables rematch.
	/// </summary>
	public void RefreshPlayerListInUI()
	{
		Object[] players = FindObjectsOfType(typeof(VideoballPlayer));
		playerCount = Mathf.Max(playerCount, players.Length);
		// For example, four players seen and then three sets playerLeft, and it stays set even if
		// four are found again.
		playerLeft |= players.Length < playerCount;

		cursorOnlinePostGame postGameCursor = (cursorOnlinePostGame)FindObjectOfType(typeof(cursorOnlinePostGame));
		if (postGameCursor == null)
			return;
		if (playerLeft)
			postGameCursor.OnPlayerLeftGame();

		// Clearing first means a player who left no longer keeps a filled slot.
		postGameCursor.ResetAllPlayerSlots();
		for (int i = 0; i < players.Length; i++)
		{
			VideoballPlayer player = (VideoballPlayer)players[i];
			// For example, team 1 with SpawnId 2 gives slot 5; slots outside the cursor's array
			// are skipped.
			int slot = player.ChosenTeamId * 3 + player.SpawnId;
			if (slot >= 0 && slot < postGameCursor.lobbySlotObjects.Length)
			{
				// The rematch flag goes over as bool text, "True" or "False".
				postGameCursor.UpdatePlayerSlot(new string[] { slot.ToString(), player.GetPlayerName(), rematchPlayers.Contains(player.netId).ToString(), player.GetPlayerPlatformId() });
			}
		}
	}

	// Server: from CmdRematchSelected.
	public void OnPlayerSelectedRematch(NetworkInstanceId playerNetId)
	{
		if (!rematchPlayers.Contains(playerNetId))
			rematchPlayers.Add(playerNetId);
		// The broadcast can also reach the host's own client, where the Contains check keeps the
		// list free of duplicates.
		CallRpcPlayerSelectedRematch(playerNetId);

		// Rematch starts once the distinct choices reach the manager's player count and nobody has
		// left; four players need four netIds.
		if (!playerLeft && rematchPlayers.Count >= VideoBallNetworkManager.Instance.GetNumPlayers())
			VideoBallNetworkManager.Instance.PrepareForRematch();
	}

	// Client whose host dropped during the post-game.
	public void OnServerLeftGame()
	{
		playerLeft = true;
		RefreshPlayerListInUI();
	}

	[ClientRpc]
	public void RpcPlayerSelectedRematch(NetworkInstanceId playerNetId)
	{
		if (!rematchPlayers.Contains(playerNetId))
			rematchPlayers.Add(playerNetId);
	}

	[ClientRpc]
	public void RpcPrepareForRematch()
	{
		cursorOnlinePostGame postGameCursor = (cursorOnlinePostGame)FindObjectOfType(typeof(cursorOnlinePostGame));
		if (postGameCursor != null)
			postGameCursor.PrepareForRematch();
	}

	// Slot is the player's index after the rematch shuffle; initials are numbered from 1.
	[ClientRpc]
	public void RpcSetPlayerInitials(int slot, string playerName)
	{
		// For example, slot 0 sets initials 1.
		Globals.SetPlayerInitials(slot + 1, playerName);
	}

	/// <summary>
	/// Reads the arguments in the order CallRpcPlayerSelectedRematch writes them, and runs only
	/// where a client is active.
	/// </summary>
	protected static void InvokeRpcRpcPlayerSelectedRematch(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcPlayerSelectedRematch called on server.");
			return;
		}
		((OnlinePostgameHelper)obj).RpcPlayerSelectedRematch(reader.ReadNetworkId());
	}

	protected static void InvokeRpcRpcPrepareForRematch(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcPrepareForRematch called on server.");
			return;
		}
		((OnlinePostgameHelper)obj).RpcPrepareForRematch();
	}

	protected static void InvokeRpcRpcSetPlayerInitials(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC RpcSetPlayerInitials called on server.");
			return;
		}
		((OnlinePostgameHelper)obj).RpcSetPlayerInitials((int)reader.ReadPackedUInt32(), reader.ReadString());
	}

	public void CallRpcPlayerSelectedRematch(NetworkInstanceId playerNetId)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcPlayerSelectedRematch called on client.");
			return;
		}
		// The header shorts, the RPC id and this object's netId come first, so the receiver can
		// find the target object and its Invoke method; the arguments follow.
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcPlayerSelectedRematch);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(playerNetId);
		SendRPCInternal(networkWriter, 0, "RpcPlayerSelectedRematch");
	}

	public void CallRpcPrepareForRematch()
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcPrepareForRematch called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcPrepareForRematch);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "RpcPrepareForRematch");
	}

	public void CallRpcSetPlayerInitials(int slot, string playerName)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function RpcSetPlayerInitials called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpcSetPlayerInitials);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)slot);
		networkWriter.Write(playerName);
		SendRPCInternal(networkWriter, 0, "RpcSetPlayerInitials");
	}

	/// <summary>
	/// Each id is registered with its Invoke method; a receiving peer looks up the id from the
	/// message, so the values must match on every peer.
	/// </summary>
	static OnlinePostgameHelper()
	{
		kRpcRpcPlayerSelectedRematch = 1330911537;
		NetworkBehaviour.RegisterRpcDelegate(typeof(OnlinePostgameHelper), kRpcRpcPlayerSelectedRematch, InvokeRpcRpcPlayerSelectedRematch);
		kRpcRpcPrepareForRematch = -1575413946;
		NetworkBehaviour.RegisterRpcDelegate(typeof(OnlinePostgameHelper), kRpcRpcPrepareForRematch, InvokeRpcRpcPrepareForRematch);
		kRpcRpcSetPlayerInitials = 1946232907;
		NetworkBehaviour.RegisterRpcDelegate(typeof(OnlinePostgameHelper), kRpcRpcSetPlayerInitials, InvokeRpcRpcSetPlayerInitials);
		NetworkCRC.RegisterBehaviour("OnlinePostgameHelper", 0);
	}
}
