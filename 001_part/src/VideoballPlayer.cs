/*
 * Keeps one networked player's identity, team, spawn slot, match-session settings and online
 * win/loss/rating record in step between the server and every client copy of that player object.
 * At start the owning player reads its platform details and stats from OnlineSystem, copies them
 * into the static AchievementsHub arrays and sends them to the server through commands. The server
 * writes the synced fields, assigns team and spawn, and pushes leaderboard values and per-player
 * stat arrays back through client RPCs. Each synced field has a Network-prefixed property that
 * stores it and sets its dirty bit. OnSerialize writes dirty fields in bit order and OnDeserialize
 * reads them in the same order, running change hooks that hand session settings to OnlineSystem
 * for the owner. Commands and RPCs go out through Call* methods under a registered ID, and the
 * receiver unpacks them with the matching static Invoke* method.
 */
using UnityEngine;
using UnityEngine.Networking;
using Rewired.Data.Mapping;
using System;
using System.Runtime.InteropServices;
using Unity;

public class VideoballPlayer : NetworkBehaviour
{
	/// <summary>
	/// Dirty-mask bit 0 (value 1). OnStartLocalPlayer and CmdInitPlayerInfo write it through
	/// NetworkPlatformUserName.
	/// </summary>
	[SyncVar]
	private string PlatformUserName;
	/// <summary>
	/// Bit 1 (value 2). It starts as the empty-GUID string set in the constructor. Remote updates
	/// reach it through OnPlayerTeamIdChanged, which also gives the new id to OnlineSystem for the
	/// owning player.
	/// </summary>
	[SyncVar(hook = "OnPlayerTeamIdChanged")]
	private string PlayerTeamId;
	/// <summary>
	/// Bit 2 (value 4). Together with SpawnId it selects this player's slot in the AchievementsHub
	/// arrays. Start sets it to -1 until the server calls SetGameTeamAndSpawn.
	/// </summary>
	[SyncVar]
	public int ChosenTeamId;
	[SyncVar]
	public int SpawnId;
	[SyncVar]
	public string PlatformId;
	/// <summary>
	/// The seven session settings use bits 5 to 11 (values 32 to 2048). Each has a hook, so a
	/// change arriving from the server rebuilds the whole SearchSessionProperties for the owning
	/// player.
	/// </summary>
	[SyncVar(hook = "OnSessionPropScoreSettingChanged")]
	private SearchSessionProperties.ScoreSetting SessionPropScoreSetting;
	[SyncVar(hook = "OnSessionPropTeamSizeChanged")]
	private SearchSessionProperties.TeamSize SessionPropTeamSize;
	[SyncVar(hook = "OnSessionPropBallSettingChanged")]
	private SearchSessionProperties.BallsSetting SessionPropBallsSetting;
	[SyncVar(hook = "OnSessionPropertyGameStateChanged")]
	private SearchSessionProperties.SessionGameState SessionPropertyGameState;
	[SyncVar(hook = "OnSessionPropertyIsTeamChanged")]
	private bool SessionPropertyIsTeam;
	[SyncVar(hook = "OnSessionRankedModeChanged")]
	private bool SessionRankedMode;
	[SyncVar(hook = "OnSessionIsPrivateMatchChanged")]
	private bool SessionIsPrivateMatch;

	/// <summary>
	/// Bits 12 to 14 (values 4096, 8192, 16384) hold the online record. These travel as packed
	/// unsigned ints and are cast back to int on receipt.
	/// </summary>
	[SyncVar]
	public int OnlineWins;
	[SyncVar]
	public int OnlineLosses;
	[SyncVar]
	public int OnlineRating;

	/// <summary>
	/// Command and RPC IDs, assigned and registered in the static constructor. Each Call* method
	/// writes its ID so the receiver can find the matching Invoke* delegate.
	/// </summary>
	private static int kCmdCmdInitPlayerInfo;
	private static int kCmdCmdInitPlayerTeam;
	private static int kRpcRpc_StartMatchSignal;
	private static int kCmdCmdConfirmMsgReceived;
	private static int kCmdCmdRematchSelected;
	private static int kCmdCmdSendReadyForRematch;
	private static int kRpcRpc_UpdateStats;

	public VideoballPlayer()
	{
		// The string form of Guid.Empty is the "no team" value that OnStartLocalPlayer checks
		// before it sends a team id.
		PlayerTeamId = Guid.Empty.ToString();
	}

	// Use this for initialization
	void Start()
	{
		// Keeps the player object, and so its synced state, alive across scene loads.
		DontDestroyOnLoad(gameObject);

		// Goes through the property rather than the field so that dirty bit 2 is set and the -1 is
		// included in the next serialization from the server.
		NetworkChosenTeamId = -1;
	}

	/// <summary>
	/// Runs only on the machine that owns this player. It fills the synced identity and stats
	/// fields locally, forwards the received session settings on non-host clients, and records its
	/// own stats in AchievementsHub. Last, it sends the same data to the server, because SyncVar
	/// writes made on a client are not replicated.
	/// </summary>
	public override void OnStartLocalPlayer()
	{
		base.OnStartLocalPlayer();

		NetworkPlatformUserName = OnlineSystem.Instance.GetPlatformUserName();
		NetworkPlatformId = OnlineSystem.Instance.GetPlatformId();

		DebugText.Instance.Text("OnStartLocalPlayer with " + SessionPropTeamSize + " " + SessionPropScoreSetting + " " +
			SessionPropertyGameState.ToString() + " " + SessionPropertyIsTeam + " " + SessionRankedMode);
		// On a client, the session settings arrive in the initial state, which OnDeserialize
		// assigns without running hooks, so they are forwarded here. On the host, the property
		// setters already ran the hooks.
		if (!isServer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}

		// The stats are stored locally first so that the AchievementsHub writes and the command
		// call below read current values from the fields.
		NetworkOnlineWins = OnlineSystem.Instance.GetPlayerOnlineWins();
		NetworkOnlineLosses = OnlineSystem.Instance.GetPlayerOnlineLosses();
		NetworkOnlineRating = OnlineSystem.Instance.GetPlayerOnlineRating();

		// Slot = (players per team) * team + spawn. With Globals.numberOfPlayers = 4, team 1 and
		// spawn 1 this gives 4 / 2 * 1 + 1 = 3. Integer division rounds the team size down when
		// the player count is odd.
		int playerIndexInThe2DArray = Globals.numberOfPlayers / 2 * ChosenTeamId + SpawnId;
		AchievementsHub.PlayerRating[playerIndexInThe2DArray] = OnlineRating;
		AchievementsHub.PlayerLosses[playerIndexInThe2DArray] = OnlineLosses;
		AchievementsHub.PlayerWins[playerIndexInThe2DArray] = OnlineWins;

		// Sends the values to the server, because on a remote client the property writes above
		// change only this copy.
		CallCmdInitPlayerInfo(OnlineSystem.Instance.GetPlatformUserName(), OnlineSystem.Instance.GetPlatformId(),
			OnlineRating, OnlineWins, OnlineLosses);

		// An empty-GUID team id means the player has no team, so nothing is sent and the server
		// keeps its current value.
		string teamId = OnlineSystem.Instance.GetTeamId();
		if (teamId != Guid.Empty.ToString())
		{
			CallCmdInitPlayerTeam(OnlineSystem.Instance.GetTeamId());
		}

		// Adds this player to the manager's list when this machine is not the host and a manager
		// instance exists.
		if (!isServer && VideoBallNetworkManager.Instance != null)
		{
			VideoBallNetworkManager.Instance.AddToPlayerList(this);
		}

		// The score and ball settings are used as array indexes, so their enum values must stay
		// within the bounds of ScoreOptionsInts and BallOptionsInts.
		Globals.OnlineScoreHolder = SearchSessionProperties.ScoreOptionsInts[(int)SessionPropScoreSetting];
		Globals.OnlineBallHolder = SearchSessionProperties.BallOptionsInts[(int)SessionPropBallsSetting];
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Runs for every player object that appears on this client, remote players included, so each
	/// one is added to the manager's list.
	/// </summary>
	public override void OnStartClient()
	{
		base.OnStartClient();

		if (VideoBallNetworkManager.Instance != null)
		{
			VideoBallNetworkManager.Instance.AddToPlayerList(this);
		}
	}

	/// <summary>
	/// Removes the player from the manager before the base teardown. Removal is skipped when no
	/// manager instance exists.
	/// </summary>
	public override void OnNetworkDestroy()
	{
		if (VideoBallNetworkManager.Instance != null)
		{
			VideoBallNetworkManager.Instance.RemoveFromPlayerList(this);
		}

		base.OnNetworkDestroy();
	}

	/// <summary>
	/// Runs on the server with values supplied by the owning client. Each property write sets its
	/// dirty bit so the values reach the other clients.
	/// </summary>
	[Command]
	void CmdInitPlayerInfo(string userName, string onlineId, int inOnlineRating, int inOnlineWins, int inOnlineLosses)
	{
		NetworkPlatformUserName = userName;
		NetworkPlatformId = onlineId;
		NetworkOnlineRating = inOnlineRating;
		NetworkOnlineWins = inOnlineWins;
		NetworkOnlineLosses = inOnlineLosses;
	}

	[Command]
	void CmdInitPlayerTeam(string teamId)
	{
		// Goes through the property, so on a host the team-id hook also runs immediately.
		NetworkPlayerTeamId = teamId;
	}

	/// <summary>
	/// Server-side way to assign a team id. Called where no server is active, it logs a warning and
	/// leaves the value unchanged.
	/// </summary>
	[Server]
	public void InitTeamId(string teamId)
	{
		if (!NetworkServer.active)
		{
			Debug.LogWarning("[Server] function 'System.Void VideoballPlayer::InitTeamId(System.String)' called on client");
			return;
		}
		NetworkPlayerTeamId = teamId;
	}

	/// <summary>
	/// Sets the team and spawn slot that later index the per-player stat arrays. The call is
	/// ignored, with a warning, unless the server is active.
	/// </summary>
	[Server]
	public void SetGameTeamAndSpawn(int team, int spawn)
	{
		if (!NetworkServer.active)
		{
			Debug.LogWarning("[Server] function 'System.Void VideoballPlayer::SetGameTeamAndSpawn(System.Int32,System.Int32)' called on client");
			return;
		}
		NetworkChosenTeamId = team;
		NetworkSpawnId = spawn;
	}

	/// <summary>
	/// Delivered to every copy of this player object, but only the owner's copy updates the
	/// leaderboard and stats statics. The loop uses the rating array's length for all three arrays.
	/// The wins and losses arrays must therefore be at least as long, and the AchievementsHub
	/// arrays must hold that many entries.
	/// </summary>
	[ClientRpc]
	public void Rpc_StartMatchSignal(int localPlayerChosenTeam, int firstTeamHighScore, int secondTeamHighScore, int[] inOnlineRating, int[] inOnlineWins, int[] inOnlineLosses)
	{
		if (isLocalPlayer)
		{
			LeaderboardHub.localPlayerTeam = localPlayerChosenTeam;
			LeaderboardHub.Team1Rating = firstTeamHighScore;
			LeaderboardHub.Team2Rating = secondTeamHighScore;

			OnlineSystem.Instance.SetLobbyInfoForLeaderboards();

			for (int i = 0; i < inOnlineRating.Length; ++i)
			{
				AchievementsHub.PlayerRating[i] = inOnlineRating[i];
				AchievementsHub.PlayerLosses[i] = inOnlineLosses[i];
				AchievementsHub.PlayerWins[i] = inOnlineWins[i];
			}
			// Set only after the arrays are filled, marking the stats as belonging to an online
			// game.
			AchievementsHub.bInOnlineGame = true;
		}
	}

	/// <summary>
	/// Passes the acknowledged message type to the manager along with this player, so the manager
	/// can tell which player confirmed it.
	/// </summary>
	[Command]
	public void CmdConfirmMsgReceived(short msgType)
	{
		VideoBallNetworkManager.Instance.OnConfirmedMsgReceived(msgType, this);
	}

	/// <summary>
	/// Copies all seven session settings into their synced properties. On a host, each setter also
	/// runs its hook, which republishes the full set for the owning player.
	/// </summary>
	[Server]
	public void SetSessionProperties(SearchSessionProperties props)
	{
		if (!NetworkServer.active)
		{
			Debug.LogWarning("[Server] function 'System.Void VideoballPlayer::SetSessionProperties(SearchSessionProperties)' called on client");
			return;
		}
		NetworkSessionPropScoreSetting = props.ScoringSetting;
		NetworkSessionPropertyGameState = props.SessionGameStateSetting;
		NetworkSessionPropTeamSize = props.TeamSizeSetting;
		NetworkSessionPropBallsSetting = props.NumBallsSetting;
		NetworkSessionPropertyIsTeam = props.TeamMode;
		NetworkSessionRankedMode = props.RankedMode;
		NetworkSessionIsPrivateMatch = props.PrivateMatch;
	}

	/// <summary>
	/// These getters return the synced fields as they are. On a client that means the values from
	/// the last sync.
	/// </summary>
	public string GetPlayerName()
	{
		return PlatformUserName;
	}

	public string GetPlayerPlatformId()
	{
		return PlatformId;
	}

	public string GetPlayerTeamId()
	{
		return PlayerTeamId;
	}

	public int GetOnlineRating()
	{
		return OnlineRating;
	}

	/// <summary>
	/// OnDeserialize calls this with the received value, and on a host the property setter calls it
	/// too. On a client, the assignment through NetworkPlayerTeamId is what stores the value,
	/// because OnDeserialize passes the value here instead of writing the field.
	/// </summary>
	void OnPlayerTeamIdChanged(string value)
	{
		DebugText.Instance.Text("OnPlayerTeamIdChanged - " + value);
		// On the host the setter's guard is already set at this point, so this nested assignment
		// stores the value without calling the hook again.
		NetworkPlayerTeamId = value;

		if (isLocalPlayer)
		{
			// Only the owning player's team id is given to OnlineSystem.
			OnlineSystem.Instance.SetTeamId(PlayerTeamId);
		}
	}

	/// <summary>
	/// Every session hook follows the same steps. It stores the value through the property first,
	/// so the rebuilt properties read the new value. Then, for the owner, it rebuilds a full
	/// SearchSessionProperties from all seven current fields, because OnlineSystem takes the whole
	/// set even when only one field changed.
	/// </summary>
	void OnSessionPropertyIsTeamChanged(bool value)
	{
		NetworkSessionPropertyIsTeam = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	/// <summary>
	/// Game-state hook; it follows the same store-then-republish steps.
	/// </summary>
	void OnSessionPropertyGameStateChanged(SearchSessionProperties.SessionGameState value)
	{
		NetworkSessionPropertyGameState = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	/// <summary>
	/// Team-size hook; it follows the same store-then-republish steps.
	/// </summary>
	void OnSessionPropTeamSizeChanged(SearchSessionProperties.TeamSize value)
	{
		NetworkSessionPropTeamSize = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	void OnSessionPropBallSettingChanged(SearchSessionProperties.BallsSetting value)
	{
		NetworkSessionPropBallsSetting = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	void OnSessionPropScoreSettingChanged(SearchSessionProperties.ScoreSetting value)
	{
		NetworkSessionPropScoreSetting = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	void OnSessionRankedModeChanged(bool value)
	{
		NetworkSessionRankedMode = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	void OnSessionIsPrivateMatchChanged(bool value)
	{
		NetworkSessionIsPrivateMatch = value;
		if (isLocalPlayer)
		{
			SearchSessionProperties props = new SearchSessionProperties(SessionPropTeamSize,
				SessionPropScoreSetting, SessionPropBallsSetting, SessionPropertyGameState,
				SessionPropertyIsTeam, SessionRankedMode, SessionIsPrivateMatch);
			OnlineSystem.Instance.UpdateSearchSessionProperties(props);
		}
	}

	/// <summary>
	/// On the server, this records the player's refreshed info through the same call used at start.
	/// It then tells the manager, by netId, that this player chose a rematch.
	/// </summary>
	[Command]
	public void CmdRematchSelected(string playerName, string onlineId, int onlineRating, int onlineWins, int onlineLosses)
	{
		CallCmdInitPlayerInfo(playerName, onlineId, onlineRating, onlineWins, onlineLosses);
		VideoBallNetworkManager.Instance.OnPlayerHasSelectedRematch(netId);
	}

	/// <summary>
	/// Only notifies the manager. No player or data is passed along.
	/// </summary>
	[Command]
	public void CmdSendReadyForRematch()
	{
		VideoBallNetworkManager.Instance.OnReceivedReadyForRematch();
	}

	/// <summary>
	/// Unlike Rpc_StartMatchSignal there is no owner check, so every receiving copy writes the same
	/// data into the shared static arrays. The same array-length rule applies.
	/// </summary>
	[ClientRpc]
	public void Rpc_UpdateStats(int[] inOnlineRating, int[] inOnlineWins, int[] inOnlineLosses)
	{
		for (int i = 0; i < inOnlineRating.Length; ++i)
		{
			AchievementsHub.PlayerRating[i] = inOnlineRating[i];
			AchievementsHub.PlayerLosses[i] = inOnlineLosses[i];
			AchievementsHub.PlayerWins[i] = inOnlineWins[i];
		}
	}

	void UNetVersion()
	{
	}

	/// <summary>
	/// Synced fields are changed for sending only through these Network* properties. SetSyncVar
	/// stores the value and sets the given dirty bit, here bit 0.
	/// </summary>
	public string NetworkPlatformUserName
	{
		get
		{
			return PlatformUserName;
		}
		[param: In]
		set
		{
			SetSyncVar<string>(value, ref PlatformUserName, (uint)(1 << 0));
		}
	}

	/// <summary>
	/// On a host (server with a local client), a hooked property calls the hook first, because a
	/// host's client does not deserialize its own changes. syncVarHookGuard blocks re-entry when
	/// the hook assigns back through this property. The hook's nested assignment then goes straight
	/// to SetSyncVar, and the outer SetSyncVar runs afterwards with the same value.
	/// </summary>
	public string NetworkPlayerTeamId
	{
		get
		{
			return PlayerTeamId;
		}
		[param: In]
		set
		{
			string nV = value;
			uint dirtyBit = 2u;
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnPlayerTeamIdChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<string>(nV, ref PlayerTeamId, (uint)dirtyBit);
		}
	}

	/// <summary>
	/// Properties without hooks only store the value and mark it dirty, here with bit 2 (value 4).
	/// </summary>
	public int NetworkChosenTeamId
	{
		get
		{
			return ChosenTeamId;
		}
		[param: In]
		set
		{
			SetSyncVar<int>(value, ref ChosenTeamId, (uint)(1 << 2));
		}
	}

	public int NetworkSpawnId
	{
		get
		{
			return SpawnId;
		}
		[param: In]
		set
		{
			SetSyncVar<int>(value, ref SpawnId, (uint)(1 << 3));
		}
	}
	public string NetworkPlatformId
	{
		get
		{
			return PlatformId;
		}
		[param: In]
		set
		{
			SetSyncVar<string>(value, ref PlatformId, (uint)(1 << 4));
		}
	}

	/// <summary>
	/// Score setting: dirty bit 5 (value 32), with the same host hook handling as the team-id
	/// property.
	/// </summary>
	public SearchSessionProperties.ScoreSetting NetworkSessionPropScoreSetting
	{
		get
		{
			return SessionPropScoreSetting;
		}
		[param: In]
		set
		{
			SearchSessionProperties.ScoreSetting nV = value;
			uint dirtyBit = 32u;
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionPropScoreSettingChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<SearchSessionProperties.ScoreSetting>(nV, ref SessionPropScoreSetting, (uint)dirtyBit);
		}
	}
	/// <summary>
	/// Team size: dirty bit 6 (value 64).
	/// </summary>
	public SearchSessionProperties.TeamSize NetworkSessionPropTeamSize
	{
		get
		{
			return SessionPropTeamSize;
		}
		[param: In]
		set
		{
			SearchSessionProperties.TeamSize nV = value;
			uint dirtyBit = 64u;
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionPropTeamSizeChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<SearchSessionProperties.TeamSize>(nV, ref SessionPropTeamSize, (uint)dirtyBit);
		}
	}

	/// <summary>
	/// Ball setting: dirty bit 7 (value 128).
	/// </summary>
	public SearchSessionProperties.BallsSetting NetworkSessionPropBallsSetting
	{
		get
		{
			return SessionPropBallsSetting;
		}
		[param: In]
		set
		{
			SearchSessionProperties.BallsSetting nV = value;
			uint dirtyBit = (1u << 7);
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionPropBallSettingChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<SearchSessionProperties.BallsSetting>(nV, ref SessionPropBallsSetting, (uint)dirtyBit);
		}
	}

	/// <summary>
	/// Game state: dirty bit 8 (value 256).
	/// </summary>
	public SearchSessionProperties.SessionGameState NetworkSessionPropertyGameState
	{
		get
		{
			return SessionPropertyGameState;
		}
		[param: In]
		set
		{
			SearchSessionProperties.SessionGameState nV = value;
			uint dirtyBit = (1u << 8);
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionPropertyGameStateChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<SearchSessionProperties.SessionGameState>(nV, ref SessionPropertyGameState, (uint)dirtyBit);
		}
	}
	/// <summary>
	/// Team mode, ranked mode and private match use bits 9, 10 and 11 (512, 1024, 2048).
	/// </summary>
	public bool NetworkSessionPropertyIsTeam
	{
		get
		{
			return SessionPropertyIsTeam;
		}
		[param: In]
		set
		{
			bool nV = value;
			uint dirtyBit = (1u << 9);
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionPropertyIsTeamChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<bool>(nV, ref SessionPropertyIsTeam, (uint)dirtyBit);
		}
	}
	public bool NetworkSessionRankedMode
	{
		get
		{
			return SessionRankedMode;
		}
		[param: In]
		set
		{
			bool nV = value;
			uint dirtyBit = (1u << 10);
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionRankedModeChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<bool>(nV, ref SessionRankedMode, (uint)dirtyBit);
		}
	}
	public bool NetworkSessionIsPrivateMatch
	{
		get
		{
			return SessionIsPrivateMatch;
		}
		[param: In]
		set
		{
			bool nV = value;
			uint dirtyBit = (1u << 11);
			if (NetworkServer.localClientActive && !syncVarHookGuard)
			{
				syncVarHookGuard = true;
				OnSessionIsPrivateMatchChanged(value);
				syncVarHookGuard = false;
			}
			SetSyncVar<bool>(nV, ref SessionIsPrivateMatch, (uint)dirtyBit);
		}
	}
	/// <summary>
	/// Wins, losses and rating use bits 12, 13 and 14, with no hooks.
	/// </summary>
	public int NetworkOnlineWins
	{
		get
		{
			return OnlineWins;
		}
		[param: In]
		set
		{
			SetSyncVar<int>(value, ref OnlineWins, (uint)(1 << 12));
		}
	}
	public int NetworkOnlineLosses
	{
		get
		{
			return OnlineLosses;
		}
		[param: In]
		set
		{
			SetSyncVar<int>(value, ref OnlineLosses, (uint)(1 << 13));
		}
	}
	public int NetworkOnlineRating
	{
		get
		{
			return OnlineRating;
		}
		[param: In]
		set
		{
			SetSyncVar<int>(value, ref OnlineRating, (uint)(1 << 14));
		}
	}
	
	/// <summary>
	/// Runs on the server for a received command. It reads the arguments in exactly the order
	/// CallCmdInitPlayerInfo wrote them, so a change on one side must be mirrored on the other.
	/// </summary>
	protected static void InvokeCmdCmdInitPlayerInfo(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdInitPlayerInfo called on client.");
			return;
		}
		((VideoballPlayer)obj).CmdInitPlayerInfo(reader.ReadString(), reader.ReadString(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Reads the single team-id string that CallCmdInitPlayerTeam wrote.
	/// </summary>
	protected static void InvokeCmdCmdInitPlayerTeam(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdInitPlayerTeam called on client.");
			return;
		}
		((VideoballPlayer)obj).CmdInitPlayerTeam(reader.ReadString());
	}

	/// <summary>
	/// The message type travels as a packed uint and is narrowed back to short here.
	/// </summary>
	protected static void InvokeCmdCmdConfirmMsgReceived(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdConfirmMsgReceived called on client.");
			return;
		}
		((VideoballPlayer)obj).CmdConfirmMsgReceived((short)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Same argument layout as InvokeCmdCmdInitPlayerInfo: two strings, then three packed ints.
	/// </summary>
	protected static void InvokeCmdCmdRematchSelected(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdRematchSelected called on client.");
			return;
		}
		((VideoballPlayer)obj).CmdRematchSelected(reader.ReadString(), reader.ReadString(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
	}

	protected static void InvokeCmdCmdSendReadyForRematch(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("Command CmdSendReadyForRematch called on client.");
			return;
		}
		((VideoballPlayer)obj).CmdSendReadyForRematch();
	}

	/// <summary>
	/// Called on the owning client. A host runs the command body directly. Otherwise the writer
	/// gets two leading short values, the command ID, this object's netId and the arguments, and
	/// the message is sent on channel 0.
	/// </summary>
	public void CallCmdInitPlayerInfo(string userName, string onlineId, int inOnlineRating, int inOnlineWins, int inOnlineLosses)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdInitPlayerInfo called on server.");
			return;
		}
		// A host does not send the command to itself; it runs the method body immediately.
		if (isServer)
		{
			CmdInitPlayerInfo(userName, onlineId, inOnlineRating, inOnlineWins, inOnlineLosses);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		// This ID must equal the one registered in the static constructor, or the server cannot
		// dispatch the message to InvokeCmdCmdInitPlayerInfo.
		networkWriter.WritePackedUInt32((uint)kCmdCmdInitPlayerInfo);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(userName);
		networkWriter.Write(onlineId);
		// Negative ints survive the round trip: -1 is written as the uint 4294967295 and the
		// Invoke side casts it back to -1.
		networkWriter.WritePackedUInt32((uint)inOnlineRating);
		networkWriter.WritePackedUInt32((uint)inOnlineWins);
		networkWriter.WritePackedUInt32((uint)inOnlineLosses);
		SendCommandInternal(networkWriter, 0, "CmdInitPlayerInfo");
	}

	/// <summary>
	/// Same send path as CallCmdInitPlayerInfo, carrying only the team id.
	/// </summary>
	public void CallCmdInitPlayerTeam(string teamId)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdInitPlayerTeam called on server.");
			return;
		}
		if (isServer)
		{
			CmdInitPlayerTeam(teamId);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdInitPlayerTeam);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(teamId);
		SendCommandInternal(networkWriter, 0, "CmdInitPlayerTeam");
	}

	/// <summary>
	/// Same send path, carrying the message type widened to a packed uint.
	/// </summary>
	public void CallCmdConfirmMsgReceived(short msgType)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdConfirmMsgReceived called on server.");
			return;
		}
		if (isServer)
		{
			CmdConfirmMsgReceived(msgType);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdConfirmMsgReceived);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)msgType);
		SendCommandInternal(networkWriter, 0, "CmdConfirmMsgReceived");
	}

	/// <summary>
	/// Same layout and send path as CallCmdInitPlayerInfo, but it uses the rematch command ID.
	/// </summary>
	public void CallCmdRematchSelected(string playerName, string onlineId, int onlineRating, int onlineWins, int onlineLosses)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdRematchSelected called on server.");
			return;
		}
		if (isServer)
		{
			CmdRematchSelected(playerName, onlineId, onlineRating, onlineWins, onlineLosses);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdRematchSelected);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(playerName);
		networkWriter.Write(onlineId);
		networkWriter.WritePackedUInt32((uint)onlineRating);
		networkWriter.WritePackedUInt32((uint)onlineWins);
		networkWriter.WritePackedUInt32((uint)onlineLosses);
		SendCommandInternal(networkWriter, 0, "CmdRematchSelected");
	}

	/// <summary>
	/// Sends only the header, ID and netId, because the command takes no arguments.
	/// </summary>
	public void CallCmdSendReadyForRematch()
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("Command function CmdSendReadyForRematch called on server.");
			return;
		}
		if (isServer)
		{
			CmdSendReadyForRematch();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmdSendReadyForRematch);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "CmdSendReadyForRematch");
	}

	/// <summary>
	/// Runs on a client for a received RPC. The three ints and three arrays are read in the order
	/// CallRpc_StartMatchSignal wrote them.
	/// </summary>
	protected static void InvokeRpcRpc_StartMatchSignal(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_StartMatchSignal called on server.");
			return;
		}
		((VideoballPlayer)obj).Rpc_StartMatchSignal((int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32(), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader));
	}

	/// <summary>
	/// Reads the three stat arrays in rating, wins, losses order.
	/// </summary>
	protected static void InvokeRpcRpc_UpdateStats(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_UpdateStats called on server.");
			return;
		}
		((VideoballPlayer)obj).Rpc_UpdateStats(GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader), GeneratedNetworkCode._ReadArrayInt32_None(reader));
	}

	/// <summary>
	/// Server-only. It builds the RPC message and hands it to SendRPCInternal on channel 0; called
	/// without an active server, it logs an error and sends nothing.
	/// </summary>
	public void CallRpc_StartMatchSignal(int localPlayerChosenTeam, int firstTeamHighScore, int secondTeamHighScore, int[] inOnlineRating, int[] inOnlineWins, int[] inOnlineLosses)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_StartMatchSignal called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_StartMatchSignal);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)localPlayerChosenTeam);
		networkWriter.WritePackedUInt32((uint)firstTeamHighScore);
		networkWriter.WritePackedUInt32((uint)secondTeamHighScore);
		// The array helpers write each array so that the matching _ReadArrayInt32_None calls can
		// rebuild it on the client, in the same order.
		GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, inOnlineRating);
		GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, inOnlineWins);
		GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, inOnlineLosses);
		SendRPCInternal(networkWriter, 0, "Rpc_StartMatchSignal");
	}

	/// <summary>
	/// Server-only; it uses the same layout as the start signal but with the arrays only.
	/// </summary>
	public void CallRpc_UpdateStats(int[] inOnlineRating, int[] inOnlineWins, int[] inOnlineLosses)
	{
		if (!NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_UpdateStats called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_UpdateStats);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, inOnlineRating);
		GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, inOnlineWins);
		GeneratedNetworkCode._WriteArrayInt32_None(networkWriter, inOnlineLosses);
		SendRPCInternal(networkWriter, 0, "Rpc_UpdateStats");
	}

	/// <summary>
	/// Runs once before the type is first used, binding each command and RPC ID to its Invoke*
	/// method so that incoming messages carrying that ID are routed to it.
	/// </summary>
	static VideoballPlayer()
	{
		kCmdCmdInitPlayerInfo = -74687526;
		NetworkBehaviour.RegisterCommandDelegate(typeof(VideoballPlayer), kCmdCmdInitPlayerInfo, InvokeCmdCmdInitPlayerInfo);
		kCmdCmdInitPlayerTeam = -74368631;
		NetworkBehaviour.RegisterCommandDelegate(typeof(VideoballPlayer), kCmdCmdInitPlayerTeam, InvokeCmdCmdInitPlayerTeam);
		kCmdCmdConfirmMsgReceived = -1003828323;
		NetworkBehaviour.RegisterCommandDelegate(typeof(VideoballPlayer), kCmdCmdConfirmMsgReceived, InvokeCmdCmdConfirmMsgReceived);
		kCmdCmdRematchSelected = -921316334;
		NetworkBehaviour.RegisterCommandDelegate(typeof(VideoballPlayer), kCmdCmdRematchSelected, InvokeCmdCmdRematchSelected);
		kCmdCmdSendReadyForRematch = -1311798999;
		NetworkBehaviour.RegisterCommandDelegate(typeof(VideoballPlayer), kCmdCmdSendReadyForRematch, InvokeCmdCmdSendReadyForRematch);
		kRpcRpc_StartMatchSignal = -1192403143;
		NetworkBehaviour.RegisterRpcDelegate(typeof(VideoballPlayer), kRpcRpc_StartMatchSignal, InvokeRpcRpc_StartMatchSignal);
		kRpcRpc_UpdateStats = 1901210728;
		NetworkBehaviour.RegisterRpcDelegate(typeof(VideoballPlayer), kRpcRpc_UpdateStats, InvokeRpcRpc_UpdateStats);
		NetworkCRC.RegisterBehaviour("VideoballPlayer", 0);
	}

	/// <summary>
	/// With forceAll (the initial state), this writes every field in a fixed order and returns
	/// true. Otherwise it writes the dirty mask once, just before the first dirty field, then each
	/// dirty field in bit order. Example: with bits 1 and 5 dirty, the mask is 34, followed by
	/// PlayerTeamId and the score setting as an int.
	/// </summary>
	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		if (forceAll)
		{
			writer.Write(PlatformUserName);
			writer.Write(PlayerTeamId);
			writer.WritePackedUInt32((uint)ChosenTeamId);
			writer.WritePackedUInt32((uint)SpawnId);
			writer.Write(PlatformId);
			writer.Write((int)SessionPropScoreSetting);
			writer.Write((int)SessionPropTeamSize);
			writer.Write((int)SessionPropBallsSetting);
			writer.Write((int)SessionPropertyGameState);
			writer.Write(SessionPropertyIsTeam);
			writer.Write(SessionRankedMode);
			writer.Write(SessionIsPrivateMatch);
			writer.WritePackedUInt32((uint)OnlineWins);
			writer.WritePackedUInt32((uint)OnlineLosses);
			writer.WritePackedUInt32((uint)OnlineRating);
			return true;
		}
		// flag1 records whether the mask has been written yet. It also becomes the return value,
		// which tells the caller whether anything was written.
		bool flag1 = false;
		if ((base.syncVarDirtyBits & 1u) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(PlatformUserName);
		}
		if ((base.syncVarDirtyBits & 2u) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(PlayerTeamId);
		}
		if ((base.syncVarDirtyBits & (1u << 2)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.WritePackedUInt32((uint)ChosenTeamId);
		}
		if ((base.syncVarDirtyBits & (1u << 3)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.WritePackedUInt32((uint)SpawnId);
		}
		if ((base.syncVarDirtyBits & (1u << 4)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(PlatformId);
		}
		if ((base.syncVarDirtyBits & (1u << 5)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write((int)SessionPropScoreSetting);
		}
		if ((base.syncVarDirtyBits & (1u << 6)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write((int)SessionPropTeamSize);
		}
		if ((base.syncVarDirtyBits & (1u << 7)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write((int)SessionPropBallsSetting);
		}
		if ((base.syncVarDirtyBits & (1u << 8)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write((int)SessionPropertyGameState);
		}
		if ((base.syncVarDirtyBits & (1u << 9)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(SessionPropertyIsTeam);
		}
		if ((base.syncVarDirtyBits & (1u << 10)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(SessionRankedMode);
		}
		if ((base.syncVarDirtyBits & (1u << 11)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.Write(SessionIsPrivateMatch);
		}
		if ((base.syncVarDirtyBits & (1u << 12)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.WritePackedUInt32((uint)OnlineWins);
		}
		if ((base.syncVarDirtyBits & (1u << 13)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.WritePackedUInt32((uint)OnlineLosses);
		}
		if ((base.syncVarDirtyBits & (1u << 14)) != 0u)
		{
			if (!flag1)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				flag1 = true;
			}
			writer.WritePackedUInt32((uint)OnlineRating);
		}
		// When nothing is dirty the mask (0) is still written so that the reader always finds one,
		// and the method returns false.
		if (!flag1)
		{
			writer.WritePackedUInt32(base.syncVarDirtyBits);
		}
		return flag1;
	}

	/// <summary>
	/// Must read in exactly the order OnSerialize writes. The initial state sets fields directly
	/// without running hooks. Later updates read the mask and, for hooked fields, pass the value to
	/// the hook, which stores it.
	/// </summary>
	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
		if (initialState)
		{
			PlatformUserName = reader.ReadString();
			PlayerTeamId = reader.ReadString();
			ChosenTeamId = (int)reader.ReadPackedUInt32();
			SpawnId = (int)reader.ReadPackedUInt32();
			PlatformId = reader.ReadString();
			SessionPropScoreSetting = (SearchSessionProperties.ScoreSetting)reader.ReadInt32();
			SessionPropTeamSize = (SearchSessionProperties.TeamSize)reader.ReadInt32();
			SessionPropBallsSetting = (SearchSessionProperties.BallsSetting)reader.ReadInt32();
			SessionPropertyGameState = (SearchSessionProperties.SessionGameState)reader.ReadInt32();
			SessionPropertyIsTeam = reader.ReadBoolean();
			SessionRankedMode = reader.ReadBoolean();
			SessionIsPrivateMatch = reader.ReadBoolean();
			OnlineWins = (int)reader.ReadPackedUInt32();
			OnlineLosses = (int)reader.ReadPackedUInt32();
			OnlineRating = (int)reader.ReadPackedUInt32();
			return;
		}
		// Mask values: 1 name, 2 team id, 4 chosen team, 8 spawn, 16 platform id, 32 to 2048
		// session settings, and 4096, 8192, 16384 for wins, losses and rating.
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			PlatformUserName = reader.ReadString();
		}
		if ((num & 2) != 0)
		{
			// This line does not assign the field; the hook stores the value through the property.
			OnPlayerTeamIdChanged(reader.ReadString());
		}
		if ((num & 4) != 0)
		{
			ChosenTeamId = (int)reader.ReadPackedUInt32();
		}
		if ((num & 8) != 0)
		{
			SpawnId = (int)reader.ReadPackedUInt32();
		}
		if ((num & 16) != 0)
		{
			PlatformId = reader.ReadString();
		}
		if ((num & 32) != 0)
		{
			OnSessionPropScoreSettingChanged((SearchSessionProperties.ScoreSetting)reader.ReadInt32());
		}
		if ((num & 64) != 0)
		{
			OnSessionPropTeamSizeChanged((SearchSessionProperties.TeamSize)reader.ReadInt32());
		}
		if ((num & 128) != 0)
		{
			OnSessionPropBallSettingChanged((SearchSessionProperties.BallsSetting)reader.ReadInt32());
		}
		if ((num & 256) != 0)
		{
			OnSessionPropertyGameStateChanged((SearchSessionProperties.SessionGameState)reader.ReadInt32());
		}
		if ((num & 512) != 0)
		{
			OnSessionPropertyIsTeamChanged(reader.ReadBoolean());
		}
		if ((num & 1024) != 0)
		{
			OnSessionRankedModeChanged(reader.ReadBoolean());
		}
		if ((num & 2048) != 0)
		{
			OnSessionIsPrivateMatchChanged(reader.ReadBoolean());
		}
		if ((num & 4096) != 0)
		{
			// The stat fields have no hooks, so they are assigned directly and AchievementsHub is
			// not touched here.
			OnlineWins = (int)reader.ReadPackedUInt32();
		}
		if ((num & 8192) != 0)
		{
			OnlineLosses = (int)reader.ReadPackedUInt32();
		}
		if ((num & 16384) != 0)
		{
			OnlineRating = (int)reader.ReadPackedUInt32();
		}
	}
}
