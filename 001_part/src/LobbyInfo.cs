/*
 * Keeps a networked lobby roster and the lobby settings in step from the server to clients with
 * Unity's UNet. On the server, Start picks a random level for the player count. Update then
 * rebuilds the roster each frame from the network manager's players: it trims extra entries, adds
 * or refreshes records, records the first two distinct team ids, and re-sorts by team when
 * something changed or the teams sit out of order. Clients get the roster through the sync list
 * and the settings through sync vars, and OnStartClient links the lobby screen so that list
 * changes refresh it. OnSerialize and OnDeserialize must keep the same field order, with dirty
 * bits 1, 2, 4 and 8 standing for team size, ranked, team mode and level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.Runtime.InteropServices;
using Unity;

public class LobbyInfo : NetworkBehaviour
{
	private bool didWait = false;
	private float didWaitCount = 0;
	
	/// <summary>
	/// One roster entry. Its fields travel in exactly the order that SerializeItem writes and
	/// DeserializeItem reads.
	/// </summary>
	public struct playerInfo
	{
		public string playerName;
		public string teamId;
		public string platformId;
		public NetworkInstanceId netId;
		public bool isHost;
	}
	public class playerInfoList : SyncListStruct<playerInfo>
	{
		/// <summary>
		/// The write order must match the read order in DeserializeItem; swapping one side only
		/// shifts every later field on the client.
		/// </summary>
		public override void SerializeItem(NetworkWriter writer, playerInfo item) {
			writer.Write(item.playerName);
			writer.Write(item.teamId);
			writer.Write(item.platformId);
			writer.Write(item.netId);
			writer.Write(item.isHost);
		}

		public override playerInfo DeserializeItem(NetworkReader reader) {
			return new playerInfo() { 
				playerName = reader.ReadString(), 
				teamId = reader.ReadString(),
				platformId = reader.ReadString(),
				netId = reader.ReadNetworkId(),
				isHost = reader.ReadBoolean()
			};
		}
	}
		
	/// <summary>
	/// The roster changes only on the server, in Update and SortByTeamId, and each change is sent
	/// to clients as a sync list message.
	/// </summary>
	private playerInfoList mList;
	private onlineLobbyScreen lobbyScreen;
	/// <summary>
	/// These hold the first two distinct team ids seen in a team lobby; the empty Guid string means
	/// that slot is not known yet.
	/// </summary>
	private string mTeamId1;
	private string mTeamId2;
	
	/// <summary>
	/// On the server these are set through the Network* properties below, because only those raise
	/// the dirty bit that sends the new value to clients.
	/// </summary>
	[SyncVar]
	private SearchSessionProperties.TeamSize teamSizeSetting;
	[SyncVar]
	private bool isRankedLobby;
	[SyncVar]
	private bool isTeamLobby;
	[SyncVar]
	private string unetLevel;	

	/// <summary>
	/// These ids are set in the static constructor and route incoming list and RPC messages back to
	/// this class.
	/// </summary>
	private static int kListmList;
	private static int kRpcRpc_SetPlayerInitials;

	//--------------------------------------------------------
	public LobbyInfo() {
		// The list exists before Awake binds it to this behaviour.
		mList = new playerInfoList();
		mTeamId1 = Guid.Empty.ToString();
		mTeamId2 = Guid.Empty.ToString();
	}
	
	//--
	[ClientRpc]
	public void Rpc_SetPlayerInitials( string[] initials )
	{
		// Slots start at 1, so initials[0] goes to player 1 and initials[2] to player 3.
		for ( int i = 0; i < initials.Length; ++i )
			Globals.SetPlayerInitials( i+1, initials[i] );
	}
	//--------------------------------------------------------
	void Awake()
	{
		// Binds the list to this behaviour under its id so its messages reach it; this runs before
		// Start sets the callback or any entry changes.
		mList.InitializeBehaviour( this, kListmList );
	}
	//--------------------------------------------------------
	void Start()
	{	
		mList.Callback = OnLobbyListChanged;
		if ( isServer )
		{
			print( "setting multiplayer level for server" );
			// Only counts of 2, 4 and 6 pick a level; any other count leaves Globals.UnetLevel as
			// it was.
			if ( Globals.numberOfPlayers == 2 )
			{
				// The integer Random.Range excludes its upper bound, so a set of 3 levels gives an
				// index of 0, 1 or 2.
				int levelIdx = UnityEngine.Random.Range( 0, Globals.LevelSet1v1.Length );
				Globals.UnetLevel = Globals.LevelSet1v1[levelIdx];
			}
			if ( Globals.numberOfPlayers == 4 )
			{
				int levelIdx = UnityEngine.Random.Range( 0, Globals.LevelSet2v2.Length );
				Globals.UnetLevel = Globals.LevelSet2v2[levelIdx];
			}
			if ( Globals.numberOfPlayers == 6 )
			{
				int levelIdx = UnityEngine.Random.Range( 0, Globals.LevelSet3v3.Length );
				Globals.UnetLevel = Globals.LevelSet3v3[levelIdx];
			}
			
			// Assigning through the property raises dirty bit 8, so clients receive the chosen
			// level.
			NetworkunetLevel = Globals.UnetLevel;
		}
	}//-----------------------------------------------------------
	// For all other clients ...
	void Update()
	{
		// Every instance copies the synced level into Globals each frame, so clients take up the
		// server's choice once it arrives.
		Globals.UnetLevel = unetLevel;
		
		if ( isServer )
		{
			int curPlayerCount = VideoBallNetworkManager.Instance.GetNumPlayers();
			int numListEntries = mList.Count;
			
			bool dirty = false;
			// This local hides the isTeamLobby sync var and reads the live search properties
			// instead; null properties count as a non-team lobby.
			bool isTeamLobby = OnlineSystem.Instance.SearchSessionProperties != null ? OnlineSystem.Instance.SearchSessionProperties.TeamMode : false; 
			
			// Trims from the end: with 5 entries and 3 players it removes index 4 and then index
			// 3, so the list never runs longer than the player count.
			if ( numListEntries > curPlayerCount )
			{
				int numToRemove = numListEntries - curPlayerCount;
				for ( int i = 0; i != numToRemove; ++i )
					mList.RemoveAt( numListEntries-1-i );
			}
			
			// Entries line up by index with the network manager's player order.
			for ( int i = 0; i < curPlayerCount; ++i )
			{
				VideoballPlayer ii = VideoBallNetworkManager.Instance.GetPlayerAt(i);
				string playerTeam = ii.GetPlayerTeamId();
				
				if ( i >= mList.Count )
				{
					playerInfo newPlayerInfo = new playerInfo();
					newPlayerInfo.playerName = ii.GetPlayerName();
					newPlayerInfo.platformId = ii.GetPlayerPlatformId();
					newPlayerInfo.netId = ii.netId;
					newPlayerInfo.teamId = playerTeam;
					newPlayerInfo.isHost = ii.isLocalPlayer;
					dirty = true;
					mList.Add( newPlayerInfo );
				} else
				{
					// Outside team sessions a record is rewritten only when its name is missing or
					// differs, and that rewrite alone does not mark the list dirty.
					if ( OnlineSystem.Instance.SearchSessionProperties.SessionGameStateSetting != SearchSessionProperties.SessionGameState.SGT_TeamSession )
					{	
						playerInfo playerInfoRecord = mList[i];
						if ( playerInfoRecord.playerName == null || playerInfoRecord.playerName != ii.GetPlayerName() )
						{
							playerInfoRecord.playerName = ii.GetPlayerName();	
							playerInfoRecord.platformId = ii.GetPlayerPlatformId();	
							playerInfoRecord.netId = ii.netId;
							playerInfoRecord.teamId = playerTeam;	
							playerInfoRecord.isHost = ii.isLocalPlayer;	
							mList[i] = playerInfoRecord;
						}
					} else
					{
						playerInfo playerInfoRecord = mList[i];
						// In team sessions no record is rewritten here; a missing name or an unset
						// team only marks the list dirty, and SortByTeamId then refreshes it.
						if ( playerInfoRecord.playerName == null || playerInfoRecord.playerName.Length < 1 || playerInfoRecord.teamId == Guid.Empty.ToString() )
							dirty = true;
					}
				}
				
				if ( isTeamLobby )
				{
					// The first player's team becomes team 1, and the first different team seen
					// becomes team 2; any third team is ignored.
					if ( mTeamId1 == Guid.Empty.ToString() )
					{	
						mTeamId1 = playerTeam;
						dirty = true;
					} else if ( mTeamId2 == Guid.Empty.ToString() && mTeamId1 != playerTeam )
					{
						mTeamId2 = playerTeam;
						dirty = true;
					}					
				}
			}
			
			// Even without changes, the check needs teammates to be adjacent: slots 0–1 and 2–3
			// with 4 players, 0–2 and 3–5 with 6. With teams A,B,A,B, slots 0 and 1 differ, so the
			// list is re-sorted.
			if ( isTeamLobby && !dirty )
			{
				if ( (curPlayerCount == 4 && ( mList[0].teamId != mList[1].teamId ||  mList[2].teamId != mList[3].teamId )) ||
					(curPlayerCount == 6 &&
					     (mList[0].teamId != mList[1].teamId 
					 ||  mList[1].teamId != mList[2].teamId 
					 ||  mList[0].teamId != mList[2].teamId
					 ||	 mList[3].teamId != mList[4].teamId 
					 ||  mList[4].teamId != mList[5].teamId 
					 ||  mList[3].teamId != mList[5].teamId
					))
				)
					dirty = true;
			}
			
			if ( isTeamLobby && dirty )
				SortByTeamId();
		}
	}
	
	
	/// <summary>
	/// Any team is accepted until both team ids are known; after that only those two pass.
	/// </summary>
	public bool IsValidTeamIdForLobby( string teamId )
	{
		if ( mTeamId1 == Guid.Empty.ToString() || mTeamId2 == Guid.Empty.ToString() )
			return true;
		
		return teamId == mTeamId1 || teamId == mTeamId2;
	}
	
	public int GetNumPlayers()
	{
		return mList.Count;
	}
	
	public playerInfo GetPlayerAt( int idx )
	{
		return mList[idx];
	}
	
	public SearchSessionProperties.TeamSize GetTeamSizeSetting(  )
	{
		return teamSizeSetting;
	}
	public bool GetIsRankedLobby()
	{
		return isRankedLobby;
	}
	public bool GetIsTeamLobby()
	{
		return isTeamLobby;
	}
		
	//----------------------------------------------------------------------
	public override void OnStartServer()
	{
		// Settings are copied only when this machine is hosting; the property setters raise the
		// dirty bits so clients receive them.
		DebugText.Instance.Text( "OnStartServer" );
		if ( VideoBallNetworkManager.Instance.IsHosting )
		{
			SearchSessionProperties searchProps = OnlineSystem.Instance.SearchSessionProperties;
			NetworkteamSizeSetting = searchProps.TeamSizeSetting;
			NetworkisRankedLobby = searchProps.RankedMode;
			NetworkisTeamLobby = searchProps.TeamMode;
		}
	}
	//---------------------------------
	public void OnLobbyListChanged( SyncList<playerInfo>.Operation op, int itemIndex )
	{
		// Before OnStartClient finds the lobby screen, list changes have nowhere to go and are
		// dropped.
		if ( lobbyScreen != null )
		{
			lobbyScreen.LobbyListDirty();
		}
	}
	
	//---------------------------------
	public override void OnStartClient()
	{
		// Looks the screen up by object name; if it is absent, no screen is linked and roster
		// changes are not shown.
		GameObject lobbyScreenObj = GameObject.Find( "onlineLobby" );
		if ( lobbyScreenObj != null )
		{
			lobbyScreen = lobbyScreenObj.GetComponent<onlineLobbyScreen>();
			lobbyScreen.AssignLobbyInfoObject( this );
		}
	}
	//---------------------------------
	public override void OnNetworkDestroy()
	{
		DebugText.Instance.Text( "LobbyInfo - OnNetworkDestroy" );
	}
	
	//---------------------------------
	void SortByTeamId()
	{
		// First brings each entry up to date from the player found by its netId; entries whose
		// player is not found keep their old data.
		for (int i=0; i<mList.Count; i++)
		{
			playerInfo pInfo = mList[i];
			VideoballPlayer ii = VideoBallNetworkManager.Instance.GetPlayerByNetId( pInfo.netId );
			
			if ( ii != null )
			{
				if ( pInfo.playerName == null || pInfo.playerName.Length < 1 || pInfo.playerName != ii.GetPlayerName() )
				{
					pInfo.playerName = ii.GetPlayerName();
					pInfo.platformId = ii.GetPlayerPlatformId();
					pInfo.netId = ii.netId;
					pInfo.teamId = ii.GetPlayerTeamId();
					pInfo.isHost = ii.isLocalPlayer;
					mList[i] = pInfo;
				}
			}
		}
		
		List<playerInfo> IntermediateList = new List<playerInfo>();
		// Team 2 entries are appended in order, and every other entry is inserted at the front:
		// the host at 0, the rest at 1. From [H(t1), X(t2), P(t1), Q(t1)] this gives [H], [H,X],
		// [H,P,X] and then [H,Q,P,X], so team 1 fills the first slots with the host first.
		for ( int i = 0; i < mList.Count; ++i )
		{
			//if Team2				
			if ( mList[i].teamId == mTeamId2 )
				IntermediateList.Add( mList[i] );
			else
			{
				// if (isHost) : put player0 (the host) into array[0]
				if ( mList[i].isHost )
					IntermediateList.Insert(0, mList[i]);
				else
					IntermediateList.Insert(1, mList[i]);
			}
		}
		
		// Copies back one slot at a time; each assignment is a sync list set that reaches clients
		// as its own update.
		for (int i=0; i<mList.Count; i++)
			mList[i] = IntermediateList[i];
	}

	/// <summary>
	/// Each setter passes its own dirty bit (1, 2, 4, 8), and these must match the masks in
	/// OnSerialize and OnDeserialize.
	/// </summary>
	public SearchSessionProperties.TeamSize NetworkteamSizeSetting
	{
		get
		{
			return teamSizeSetting;
		}
		[param: In]
		set
		{
			SetSyncVar<SearchSessionProperties.TeamSize>(value, ref teamSizeSetting, 1u);
		}
	}

	public bool NetworkisRankedLobby
	{
		get
		{
			return isRankedLobby;
		}
		[param: In]
		set
		{
			SetSyncVar<bool>(value, ref isRankedLobby, 2u);
		}
	}

	public bool NetworkisTeamLobby
	{
		get
		{
			return isTeamLobby;
		}
		[param: In]
		set
		{
			SetSyncVar<bool>(value, ref isTeamLobby, 4u);
		}
	}

	public string NetworkunetLevel
	{
		get
		{
			return unetLevel;
		}
		[param: In]
		set
		{
			SetSyncVar<string>(value, ref unetLevel, 8u);
		}
	}

	protected static void InvokeSyncListmList(NetworkBehaviour obj, NetworkReader reader)
	{
		// Applies an incoming list message to mList on a client; on a server with no active client
		// it logs and ignores the message.
		if (!NetworkClient.active)
		{
			Debug.LogError("SyncList mList called on server.");
			return;
		}
		((LobbyInfo)obj).mList.HandleMsg(reader);
	}

	/// <summary>
	/// Reads the initials array from the message and runs the RPC body on the client.
	/// </summary>
	protected static void InvokeRpcRpc_SetPlayerInitials(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_SetPlayerInitials called on server.");
			return;
		}
		((LobbyInfo)obj).Rpc_SetPlayerInitials(GeneratedNetworkCode._ReadArrayString_None(reader));
	}

	/// <summary>
	/// Runs on the server only. It writes two header shorts, the RPC's id, this object's netId and
	/// then the initials, and sends them to clients.
	/// </summary>
	public void CallRpc_SetPlayerInitials(string[] initials)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_SetPlayerInitials called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_SetPlayerInitials);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		GeneratedNetworkCode._WriteArrayString_None(networkWriter, initials);
		SendRPCInternal(networkWriter, 0, "Rpc_SetPlayerInitials");
	}

	/// <summary>
	/// Registers the RPC and list handlers under fixed ids; the server and the clients must use the
	/// same ids for messages to match.
	/// </summary>
	static LobbyInfo()
	{
		kRpcRpc_SetPlayerInitials = -1469433125;
		NetworkBehaviour.RegisterRpcDelegate(typeof(LobbyInfo), kRpcRpc_SetPlayerInitials, InvokeRpcRpc_SetPlayerInitials);
		kListmList = 1283596498;
		NetworkBehaviour.RegisterSyncListDelegate(typeof(LobbyInfo), kListmList, InvokeSyncListmList);
		NetworkCRC.RegisterBehaviour("LobbyInfo", 0);
	}

	// The roster goes whole in the initial state; later changes reach clients as SyncList messages.
	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		// Full state holds the item count, each item, and then the four settings, in the order
		// that OnDeserialize reads them.
		if (forceAll)
		{
			writer.WritePackedUInt32((uint)mList.Count);
			for (int i = 0; i < mList.Count; i++)
			{
				mList.SerializeItem(writer, mList[i]);
			}
			writer.Write((int)teamSizeSetting);
			writer.Write(isRankedLobby);
			writer.Write(isTeamLobby);
			writer.Write(unetLevel);
			return true;
		}
		// A delta writes the dirty mask once, before the first changed field. For a mask of 10 it
		// writes 10, then isRankedLobby, then unetLevel.
		bool flag1 = false;
		if ((base.syncVarDirtyBits & 1u) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write((int)teamSizeSetting);
		}
		if ((base.syncVarDirtyBits & 2u) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(isRankedLobby);
		}
		if ((base.syncVarDirtyBits & 4u) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(isTeamLobby);
		}
		if ((base.syncVarDirtyBits & 8u) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(unetLevel);
		}
		// When nothing is dirty the mask is still written, so the reader always finds one, and
		// false reports that no field changed.
		if (!flag1)
		{
			writer.WritePackedUInt32(base.syncVarDirtyBits);
		}
		return flag1;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
		if (initialState)
		{
			// Initial state rebuilds the roster from scratch and then reads the settings in the
			// order OnSerialize wrote them.
			mList.Clear();
			int count = (int)reader.ReadPackedUInt32();
			for (int i = 0; i < count; i++)
			{
				mList.Add(mList.DeserializeItem(reader));
			}
			teamSizeSetting = (SearchSessionProperties.TeamSize)reader.ReadInt32();
			isRankedLobby = reader.ReadBoolean();
			isTeamLobby = reader.ReadBoolean();
			unetLevel = reader.ReadString();
			return;
		}
		// Reads the mask, then only the fields it flags, in ascending bit order to mirror
		// OnSerialize.
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			teamSizeSetting = (SearchSessionProperties.TeamSize)reader.ReadInt32();
		}
		if ((num & 2) != 0)
		{
			isRankedLobby = reader.ReadBoolean();
		}
		if ((num & 4) != 0)
		{
			isTeamLobby = reader.ReadBoolean();
		}
		if ((num & 8) != 0)
		{
			unetLevel = reader.ReadString();
		}
	}
}
