/*
 * Runs the online match lifecycle on both host and client: hosting and joining, choosing and
 * changing scenes, registering networked prefabs and pooled spawn handlers, and tracking players.
 * On the host, playerList holds every player, and it drives team checks, rematch shuffling and the
 * match start in OnServerReady. On a client, only the local player is remembered, in ourPlayer.
 * Post-game state is the presence of postGameHelper: OnPostgameOnlineBegin spawns it,
 * AssignPostgameHelper stores it, and IsInPostGame tests it. The rematch counter must be reset by
 * PrepareForRematch before OnReceivedReadyForRematch counts ready clients.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Networking;

public class VideoBallNetworkManager : NetworkManagerSteam
{

	private class KickedFromGameMessage : MessageBase
	{
	}

	public int cMaxConnections = 6;
	public int cGamePort = 25000;
	
	/// <summary>
	/// The same id is registered as a client handler in OnStartClient and used as the send id in
	/// KickPlayer.
	/// </summary>
	private const short MsgKickedFromGame = 47;
	
	private NetworkClient localClient;
	/// <summary>
	/// Filled only while hosting, by AddToPlayerList, so GetNumPlayers reports zero on a pure
	/// client.
	/// </summary>
	private List<VideoballPlayer> playerList = new List<VideoballPlayer>();
	/// <summary>
	/// Counts ready-for-rematch reports since the last PrepareForRematch, and is compared against
	/// the player count.
	/// </summary>
	private int clientsReadyForRematch = 0;
	/// <summary>
	/// Client-side reference to the local player, set and cleared by AddToPlayerList and
	/// RemoveFromPlayerList.
	/// </summary>
	private VideoballPlayer ourPlayer;
	/// <summary>
	/// Non-null means the game is in post-game; the client disconnect handling and VerifyTeams
	/// branch on this.
	/// </summary>
	private OnlinePostgameHelper postGameHelper;
	
	public bool IsHosting = false;

	public static VideoBallNetworkManager Instance = null;

	/// <summary>
	/// Keeps a single instance: a later copy destroys its own GameObject before registering
	/// anything. The survivor persists across scene loads and registers prefabs before any spawn
	/// can arrive.
	/// </summary>
	void Start()
	{
		if(Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		
		Instance = this;
		
		DontDestroyOnLoad(this.gameObject);

		SetupPrefabList();
		
		base.networkPort = 8700;


	}

	public override void  OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
	{
		DebugText.Instance.Text( "Server Add Player was called" );

		// A new player object is made for each connection and given the current search settings
		// before it is bound to that connection.
		GameObject obj =(GameObject) GameObject.Instantiate (Resources.Load("OnlinePrefabs/OnlinePlayerPref") );
		obj.GetComponent<VideoballPlayer>().SetSessionProperties( OnlineSystem.Instance.SearchSessionProperties );

		NetworkServer.AddPlayerForConnection (conn, obj, playerControllerId);		
	}

	public override void  OnServerRemovePlayer(NetworkConnection conn, PlayerController player)
	{
		DebugText.Instance.Text( "Server Remove Player was called - let Quariza know when you saw this!" );


		// When the player object is gone there is nothing to remove from the list or destroy on
		// the network.
		if( player.gameObject != null )
		{
			playerList.Remove( player.gameObject.GetComponent<VideoballPlayer>() );
			NetworkServer.Destroy(player.gameObject);
		}


	}

	public override void OnServerConnect(NetworkConnection conn)
	{
		// It's important that server message buffers are larger on the server, to create room for 1 buffer per client
		// Packets received on client channel 0 can get large (Object creation spam)
		conn.SetChannelOption (0, ChannelOption.MaxPendingBuffers, 64);
	}

	public override void OnStartHost()
	{
		// The Steam server override runs before base.OnStartHost, so the host starts after it is
		// in place.
		NetworkServerSteam.OverrideNetworkServer();

		base.OnStartHost();

		SearchSessionProperties found = OnlineSystem.Instance.SearchSessionProperties;
		
		// Team mode goes to the pregame lobby, and other modes go to the normal lobby. While a
		// search is running, no scene change is made here.
		if( found != null && found.TeamMode )
		{
			ServerChangeScene("onlinePregameLobbyIG");
		}
		else if( !OnlineSystem.Instance.IsSearching() )
		{
			ServerChangeScene("onlineLobbyIG");
		}

		// Clearing the helper leaves IsInPostGame false for the new session.
		postGameHelper = null;
	}
	
	public override void OnStartClient(NetworkClient inClient)
	{
		base.OnStartClient(inClient);
		
		DebugText.Instance.Text( "On Client Start" );
		
		inClient.RegisterHandler(MsgKickedFromGame, OnKickedFromGame);
		
		postGameHelper = null;

		// Drops a destroyed entry from the client object table. The loop breaks right after Remove
		// because changing the dictionary while enumerating it invalidates the enumerator, so at
		// most one stale entry is removed per call.
		foreach( KeyValuePair<NetworkInstanceId, NetworkIdentity> pair in ClientScene.objects )
		{
			if( pair.Value == null )
			{
				ClientScene.objects.Remove( pair.Key );
				break;
			}
		}
	}
	
	public override void OnClientError(NetworkConnection conn, int errorCode)
	{
		OnlineSystem.Instance.LeaveSession();
	}
	
	public override void OnClientConnect(NetworkConnection conn)
	{
	}

	public override void OnClientDisconnect(NetworkConnection conn)
	{
		base.OnClientDisconnect(conn);
		
		// Outside post-game, a drop shows an error and returns to the title screen, but only while
		// still connected to the network. In post-game, the helper is told that the server left
		// instead.
		if( !IsInPostGame() )
		{
			if( OnlineSystem.Instance.IsConnectedToNetwork() )
			{
				DebugText.Instance.Text("VideoballNetworkManager::OnClientDisconnect - showing error message");
				OnlineSystem.Instance.HandleError( ErrorHandler.ErrorMessage.EM_DisconnectedFromGame, ErrorHandler.ErrorType.ET_ReturnToTitleScreenImmediate );	
			}
		}
		else
		{
			OnServerLeftPostGame();
		}
	}

	public int GetNumPlayers()
	{
		return playerList.Count;
	}

	public VideoballPlayer GetPlayerAt(int idx)
	{
		return playerList[idx];
	}

	public override void OnClientSceneChanged (NetworkConnection conn)
	{
		DebugText.Instance.Text( "Scene was changed, have with us "+playerList.Count + " players" );

		ClientScene.Ready(conn);

        // A player is added when there are no local players, or when none of them still has a live
        // GameObject after the scene change.
        bool addPlayer = ClientScene.localPlayers.Count == 0;

        bool found = false;

        foreach (PlayerController pc in ClientScene.localPlayers)
        {
            if (pc.gameObject != null)
            {
                found = true;
                break;
            }
        }

        if (!found)
        {
            addPlayer = true;
        }

        if (addPlayer)
        {
            ClientScene.AddPlayer(0);
        }
	}

    public void Host()
    { 
	
		DebugText.Instance.Text( "Starting Host" );
	
		Reset( );

		IsHosting = true;

		SearchSessionProperties found = OnlineSystem.Instance.SearchSessionProperties;
		
		// The connection limit is derived from the team size. For example, 3v3 while the team is
		// still forming allows 3; otherwise it allows 6. For 2v2 the values are 2 and 4, and any
		// other size stays at 2.
		bool bIsTeamForming = found.SessionGameStateSetting == SearchSessionProperties.SessionGameState.SGT_TeamSessionForming;

		int maxConnections = 2;

		if( found.TeamSizeSetting == SearchSessionProperties.TeamSize.TS_TwoVsTwo )
        { 
			maxConnections = bIsTeamForming ? 2 : 4;
		}
		else if( found.TeamSizeSetting == SearchSessionProperties.TeamSize.TS_ThreeVsThree )
        {
			maxConnections = bIsTeamForming ? 3 : 6;
		}

		base.maxConnections = maxConnections;

		localClient = StartHost( );

		OnlineSystem.Instance.HostingComplete();
    }
    
    public void LeaveGame()
    {
		DebugText.Instance.Text( "VideoballNetworkManager::LeaveGame" );

		// The stop call matches how the session was started. Reset then clears IsHosting, so the
		// check must come first.
		if( IsHosting )
		{
			base.StopHost();
		}
		else
		{
			base.StopClient();
		}

		ourPlayer = null;
		postGameHelper = null;

		Reset();
	}
	
    public void Reset()
    {
		IsHosting = false;
		playerList.Clear();
	}
	
	public void Connect()
	{
		// Reset clears IsHosting and the player list. The client is only started if PrepareForJoin
		// accepts this manager.
		Reset();
		
		if (OnlineSystem.Instance.PrepareForJoin(this))
		{
			localClient = base.StartClient();
			IsHosting = false;
		}
	}

	void SetupPrefabList()
	{	
		// Plainly registered prefabs are created by normal instantiation on clients. The assets
		// below instead get spawn handlers that reuse ObjectPool objects keyed by the assetId of
		// each prefab's NetworkIdentity.
		ClientScene.RegisterPrefab( (GameObject) Resources.Load("OnlinePrefabs/OnlinePlayerPref"  ) );
		ClientScene.RegisterPrefab( (GameObject) Resources.Load("OnlinePrefabs/lobbyInfo"  ) );
		
		ClientScene.RegisterPrefab( (GameObject) Resources.Load("OnlinePrefabs/LobbySearchHelper"  ) );

		ClientScene.RegisterPrefab( (GameObject) Resources.Load("OnlinePrefabs/OnlinePostgameHelper"  ) );
				
		ClientScene.RegisterPrefab( (GameObject) Resources.Load("OnlinePrefabs/MessageSender"  ) );
		
		ClientScene.RegisterPrefab( (GameObject) Resources.Load("OnlinePrefabs/playerOne"  ) );	
		
		GameObject ball = (GameObject) Resources.Load("OnlinePrefabs/asteroid"  );		
		NetworkHash128 ballHash = ball.GetComponent<NetworkIdentity>().assetId;
		ClientScene.RegisterSpawnHandler( ballHash, SpawnBall, UnSpawnBall );
		
		GameObject barrier = (GameObject) Resources.Load("OnlinePrefabs/barrier1"  );	
		NetworkHash128 barrierHash = barrier.GetComponent<NetworkIdentity>().assetId;
		ClientScene.RegisterSpawnHandler( barrierHash, SpawnBarrier, UnSpawnBarrier );
		
		GameObject shot1 = (GameObject) Resources.Load("OnlinePrefabs/bullet2"  );
		NetworkHash128 shot1Hash = shot1.GetComponent<NetworkIdentity>().assetId;
		ClientScene.RegisterSpawnHandler( shot1Hash, SpawnLvl1Shot, UnSpawnLvl1Shot );

		GameObject shot2 = (GameObject) Resources.Load("OnlinePrefabs/bullet3"  );
		NetworkHash128 shot2Hash = shot2.GetComponent<NetworkIdentity>().assetId;
		ClientScene.RegisterSpawnHandler( shot2Hash, SpawnLvl2Shot, UnSpawnLvl2Shot );
		
		GameObject shot3 = (GameObject) Resources.Load("OnlinePrefabs/bullet5"  );
		NetworkHash128 shot3Hash = shot3.GetComponent<NetworkIdentity>().assetId;
		ClientScene.RegisterSpawnHandler( shot3Hash, SpawnLvl3Shot, UnSpawnLvl3Shot );
	}
	
	public GameObject SpawnBall(Vector3 position, NetworkHash128 assetId)
	{
		// Takes a pooled object and activates it together with its children, rather than
		// instantiating a new one.
		GameObject spawnObject = ObjectPool.current.GetPoolObj( "Ball" );
		spawnObject.SetActiveRecursively(true);
		
		return spawnObject;
	}
		
	public void UnSpawnBall(GameObject spawned)
	{
		// The ball goes back through the pool directly, while the shots below return by a
		// ReturnToPool message sent to the object's components.
		ObjectPool.current.DeactivatePoolObj( spawned, "Ball" );

	}
	
	public GameObject SpawnBarrier(Vector3 position, NetworkHash128 assetId)
	{
		GameObject spawnObject =  ObjectPool.current.GetPoolObj( "Barrier" );
		spawnObject.SetActiveRecursively(true);
		return spawnObject;
	}
		
	public void UnSpawnBarrier(GameObject spawned)
	{
	}
	
	public GameObject SpawnLvl1Shot(Vector3 position, NetworkHash128 assetId)
	{
		GameObject spawnObject =  ObjectPool.current.GetPoolObj( "Lvl1" );
		spawnObject.SetActiveRecursively(true);
		return spawnObject;
	}
		
	public void UnSpawnLvl1Shot(GameObject spawned)
	{
		spawned.SendMessage("ReturnToPool");
	}
	
	public GameObject SpawnLvl2Shot(Vector3 position, NetworkHash128 assetId)
	{
		GameObject spawnObject =  ObjectPool.current.GetPoolObj( "Lvl2" );
		spawnObject.SetActiveRecursively(true);
		return spawnObject;
	}
		
	public void UnSpawnLvl2Shot(GameObject spawned)
	{
		spawned.SendMessage("ReturnToPool");
	}
	
	public GameObject SpawnLvl3Shot(Vector3 position, NetworkHash128 assetId)
	{
		GameObject spawnObject =  ObjectPool.current.GetPoolObj( "Lvl3" );
		spawnObject.SetActiveRecursively(true);
		return spawnObject;
	}
		
	public void UnSpawnLvl3Shot(GameObject spawned)
	{
		spawned.SendMessage("ReturnToPool");
	}

	public void AddToPlayerList( VideoballPlayer player )
	{
		// Only the host keeps the full list and stamps each player with the session settings. A
		// client remembers just its own local player.
		if( IsHosting )
		{
			player.SetSessionProperties( OnlineSystem.Instance.SearchSessionProperties );
			
			playerList.Add( player );
			
			OnlineSystem.Instance.SendEventToListeners( "PlayerAdded" );
		}
		else
		{
			if( player.isLocalPlayer )
			{
				ourPlayer = player;
			}
		}
	}
	
	public void RemoveFromPlayerList( VideoballPlayer player )
	{
		if( IsHosting )
		{
			// After a host-side removal, listeners are notified and then the teams are checked for
			// an emptied side.
			playerList.Remove( player );
			
			OnlineSystem.Instance.SendEventToListeners( "PlayerRemoved" );
			
			VerifyTeams();
		}
		else
		{
			if( player.isLocalPlayer )
			{
				ourPlayer = null;
			}
		}
	}

	void VerifyTeams()
	{
		// Skipped in post-game and when off the network. The loop returns early if any player
		// still has team -1, so counting only happens once everyone has chosen. Any id other than
		// 0 counts as the second team. An empty list leaves both counts at zero and also triggers
		// the error.
		if( IsHosting && !IsInPostGame() && OnlineSystem.Instance.IsConnectedToNetwork() )
		{	
			int player1Count = 0;
			int player2Count = 0;
			
			for( int i=0; i<playerList.Count; i++ )
			{
				VideoballPlayer player = playerList[i];
				
				if( player.ChosenTeamId == -1 )
				{
					return;
				}
				
				if( player.ChosenTeamId == 0 )
				{
					player1Count++;
				}
				else
				{
					player2Count++;
				}
			}
			
			if( player1Count == 0 || player2Count == 0 )
			{
				string extraText = "A team has had all of its players leave, you have been disconnected.";
				OnlineSystem.Instance.HandleError( ErrorHandler.ErrorMessage.EM_OpponentHasLeft, ErrorHandler.ErrorType.ET_ReturnToTitleScreenImmediate, extraText );	
			}
		}
	}

	public VideoballPlayer GetOurVideoballPlayer()
	{
		// The host finds its own player by scanning the full list for the local one, and returns
		// null if none is found. A client returns its stored reference.
		if( IsHosting )
		{
			for( int i=0; i<playerList.Count; i++ )
			{
				VideoballPlayer player = playerList[i];
				
				if( player.isLocalPlayer )
				{
					return player;
				}
			}
		}
		else
		{
			return ourPlayer;
		}
		
		return null;
	}

	public VideoballPlayer GetPlayerByNetId( NetworkInstanceId id )
	{
		// Linear search by network id. Returns null when no player in the host list matches.
		for( int i=0; i<playerList.Count; i++ )
		{
			VideoballPlayer player = playerList[i];
			
			if( player.netId == id )
			{
				return player;
			}
		}
		
		return null;
	}

	public override void OnServerDisconnect(NetworkConnection conn)
	{
		base.OnServerDisconnect(conn);

		// A server-side disconnect shows an error only while a search is running.
		if( OnlineSystem.Instance.IsSearching() )
		{
			DebugText.Instance.Text("VideoballNetworkManager::OnServerDisconnect - showing error");
			OnlineSystem.Instance.HandleError( ErrorHandler.ErrorMessage.EM_DisconnectedFromGame, ErrorHandler.ErrorType.ET_ReturnToOnlineScreen );	
		}
	
	}
	
	public void KickPlayer(NetworkInstanceId playerNetId)
	{
        if (IsHosting && NetworkServer.active)
        {
				VideoballPlayer player = GetPlayerByNetId( playerNetId );

				// The message carries no data; its type alone tells the client it was kicked. This
				// method only sends the notice, and the connection is closed in
				// OnConfirmedMsgReceived.
				KickedFromGameMessage message = new KickedFromGameMessage();
				
				if( player.connectionToClient != null )
				{
					NetworkServer.SendToClient( player.connectionToClient.connectionId, MsgKickedFromGame, message );
				}

		}
		
		
	}

	public void OnConfirmedMsgReceived(short msgType, VideoballPlayer player )
	{
		if( msgType == MsgKickedFromGame )
		{
				// Closes the kicked player's connection once the kick message type is confirmed.
				player.connectionToClient.Disconnect( );
		}
	}
	
	public void OnKickedFromGame(NetworkMessage netMsg) 
	{
		OnlineSystem.Instance.HandleError( ErrorHandler.ErrorMessage.EM_KickedFromLobby, ErrorHandler.ErrorType.ET_ReturnToTitleScreenImmediate );
	}

	public void OnPostgameOnlineBegin()
	{
		if( IsHosting )
		{
			// Only the host creates the post-game helper, and it is network-spawned so every peer
			// gets a copy.
			GameObject helpObj = (GameObject) Instantiate(Resources.Load("OnlinePrefabs/OnlinePostgameHelper"  ) );
			NetworkServer.Spawn( helpObj );	
		}	
	}
	
	public void AssignPostgameHelper( OnlinePostgameHelper helper )
	{
		postGameHelper = helper;
		postGameHelper.RefreshPlayerListInUI();
	}
	
	public void OnRematchSelected()
	{
		// Sends the local player's name, platform id, rating, wins and losses to the server
		// through a command on its player object. Nothing is sent if no local player is found.
		VideoballPlayer player = GetOurVideoballPlayer();
		
		if( player != null )
		{
			int wins = OnlineSystem.Instance.GetPlayerOnlineWins();
			int losses = OnlineSystem.Instance.GetPlayerOnlineLosses();
			int rating = OnlineSystem.Instance.GetPlayerOnlineRating();

            string platformUserName = OnlineSystem.Instance.GetPlatformUserName();

            string platformId = OnlineSystem.Instance.GetPlatformId();

			player.CallCmdRematchSelected(platformUserName, platformId, rating, wins, losses);
		}
	}

	public void OnPlayerHasSelectedRematch( NetworkInstanceId netId )
	{
		if( postGameHelper != null )
		{
			postGameHelper.OnPlayerSelectedRematch( netId );
		}
	}
	
	public void ClientReadyForRematch()
	{
		VideoballPlayer player = GetOurVideoballPlayer();
	
		if( player != null )
		{
			player.CallCmdSendReadyForRematch();
		}
	}
	
	public void PrepareForRematch()
	{
		// Resets the ready counter before clients are asked to prepare, so the count starts at
		// zero for this rematch.
		clientsReadyForRematch = 0;
		
		if( postGameHelper != null )
		{	
			postGameHelper.CallRpcPrepareForRematch();
		}
	}
	
	public void OnReceivedReadyForRematch()
	{	
		clientsReadyForRematch++;
		
		// Proceeds only on the report that makes the count equal the host's player count. The team
		// reshuffle happens only outside team mode.
		if( clientsReadyForRematch == GetNumPlayers() )
		{
			int[] ratings = new int[ playerList.Count ];
			int[] losses = new int[ playerList.Count ];
			int[] wins = new int[ playerList.Count ];
			
			SearchSessionProperties found = OnlineSystem.Instance.SearchSessionProperties;
			
			if( !found.TeamMode )
			{
				ShufflePlayersWithTeamChangeVerify();
			}
				
			for( int i=0; i<playerList.Count; i++ )
			{
				VideoballPlayer player = playerList[i];
				
				// The stat slot is the team offset plus the spawn index. For example, if
				// numberOfPlayers were 4, team 1 spawn 1 would land in slot 2*1+1 = 3, so team 0
				// fills the low slots.
				int index = Globals.numberOfPlayers / 2 * player.ChosenTeamId + player.SpawnId;
				
				ratings[index] = player.OnlineRating;
				wins[index] = player.OnlineWins;
				losses[index] = player.OnlineLosses;
			}
			
			for( int i=0; i<playerList.Count; i++ )
			{
				VideoballPlayer player = playerList[i];
				player.CallRpc_UpdateStats( ratings, wins, losses );
			}
			
			// Every player gets the same stat arrays before the move to the match scene.
			ServerChangeScene( "sceneOne" );
		}
		
	}

	void ShufflePlayersWithTeamChangeVerify()
	{
		// Runs only for more than two players on the host.
		if( playerList.Count > 2 && IsHosting )
		{
			bool noChangesFound = true;
			
			int[] arrayOfTeamIds = new int[ playerList.Count ];
			NetworkInstanceId[] arrayOfNetIds = new NetworkInstanceId[ playerList.Count ];
			
			//Remember who's teams are what so if it changes we know and can run again
			for( int i=0; i<playerList.Count; i++ )
			{
				arrayOfTeamIds[i] = playerList[i].ChosenTeamId;
				arrayOfNetIds[i] = playerList[i].netId;
			}
			
			// Shuffles repeatedly until at least one player's team differs from the recorded one,
			// so the rematch never keeps the exact previous split.
			do
			{
				noChangesFound = true;
				
				ShufflePlayers();
				
				for( int i=0; i<playerList.Count; i++ )
				{
					VideoballPlayer player = playerList[i];
					
					for( int j=0; j<arrayOfNetIds.Length; j++ )
					{
						if( arrayOfNetIds[j] == player.netId )
						{
							if( arrayOfTeamIds[j] != player.ChosenTeamId )
							{
								noChangesFound = false;
							}
							
							break;
						}
					}
					
					if( !noChangesFound )
					{
						break;
					}
				}
			}while( noChangesFound );

			// The new order is pushed to the post-game UI.
			UpdatePlayerInitialsInPostGame(); 
		}
	}

	void ShufflePlayers()
	{
		// Fisher-Yates: each index swaps with a random index from itself to the end.
		for( int i=0; i<playerList.Count; i++ )
		{
			VideoballPlayer localObjTemp = playerList[i];
			int randomIndex = Random.Range(i, playerList.Count);
			playerList[i] = playerList[randomIndex];
			playerList[randomIndex] = localObjTemp;
		}
		
		int curTeam = 0;
		int curSpawn = 0;
		// Players are assigned in list order, filling each team's spawns before moving on. With 4
		// players this gives two per side: indices 0 and 1 go to team 0 (spawns 0 and 1), and
		// indices 2 and 3 go to team 1 (spawns 0 and 1).
		int numOnOneSide = playerList.Count / 2;
		
		for( int i=0; i<playerList.Count; i++ )
		{
			VideoballPlayer player = playerList[i];
			
			// The Unity bool test skips destroyed players without using up a spawn slot.
			if( player )
			{
				player.SetGameTeamAndSpawn(curTeam, curSpawn);
				curSpawn++;
				if(curSpawn >= numOnOneSide)
				{
					curTeam++;
					curSpawn = 0;
				}
			}
		}

	}

	void UpdatePlayerInitialsInPostGame()
	{
		if( postGameHelper != null )
		{	
			for( int i=0; i<playerList.Count; i++ )
			{
				// The index is the player's position in the current list, so the post-game UI
				// names follow the latest shuffle.
				postGameHelper.CallRpcSetPlayerInitials( i, playerList[i].GetPlayerName() );
			}
		}
	}

	public override void  OnServerReady(NetworkConnection conn)
	{
		if (conn.playerControllers.Count == 0 && LogFilter.logDebug)
			Debug.Log("Ready with no player object");
		
		NetworkServer.SetClientReady(conn);

		// The online match starts once every player is ready in the match scene: the host spawns
		// the in-match message sender and each player's ship with that player's authority, then
		// sends the start signal.
		if( IsHosting && Application.loadedLevelName == "sceneOne" && playerList.TrueForAll( p => p.connectionToClient.isReady ) )
		{
			NetworkServer.Spawn( (GameObject) Instantiate( Resources.Load( "OnlinePrefabs/MessageSender" ) ) );
			foreach( VideoballPlayer player in playerList )
			{
				GameObject ship = (GameObject) Instantiate( Resources.Load( "OnlinePrefabs/playerOne" ) );
				playerOneMove shipMove = ship.GetComponent<playerOneMove>();
				shipMove.whichPlayer = Globals.numberOfPlayers / 2 * player.ChosenTeamId + player.SpawnId + 1;
				shipMove.sideLeft = player.ChosenTeamId == 0;
				NetworkServer.SpawnWithClientAuthority( ship, player.connectionToClient );
			}
			MatchHasStarted();
		}
	}


	public void  OnServerLeftPostGame()
	{
		if( postGameHelper )
		{
			postGameHelper.OnServerLeftGame();
		}
	}

	public bool IsInPostGame()
	{
		return ( postGameHelper != null );
	}
	
	public void MatchHasStarted()
	{	
		// Gathers per-team best ratings and the stat arrays (arranged as in
		// OnReceivedReadyForRematch), then sends each player its team and this shared data.
		if( IsHosting )
		{	
			//Find best rating on either team, pass those along with the send team ratings/wins/losses to the clients

			
			int bestRatingOnTeamOne = 0;
			int bestRatingOnTeamTwo = 0;
			
			int[] ratings = new int[ playerList.Count ];
			int[] losses = new int[ playerList.Count ];
			int[] wins = new int[ playerList.Count ];

			for( int i=0; i<playerList.Count; i++ )
			{
				VideoballPlayer player = playerList[i];
				
				// Both bests start at 0, so a team whose ratings are all zero or below reports 0.
				// Players with other team ids are not counted for either best.
				if( player.ChosenTeamId == 0 && player.GetOnlineRating() > bestRatingOnTeamOne )
				{
					bestRatingOnTeamOne = player.GetOnlineRating();
				}
				else if( player.ChosenTeamId == 1 && player.GetOnlineRating() > bestRatingOnTeamTwo )
				{
					bestRatingOnTeamTwo = player.GetOnlineRating();
				}
				
				int index = Globals.numberOfPlayers / 2 * player.ChosenTeamId + player.SpawnId;
				
				ratings[index] = player.OnlineRating;
				wins[index] = player.OnlineWins;
				losses[index] = player.OnlineLosses;
			}
			
			for( int i=0; i<playerList.Count; i++ )
			{
				VideoballPlayer player = playerList[i];
				
				player.CallRpc_StartMatchSignal(player.ChosenTeamId, bestRatingOnTeamOne, bestRatingOnTeamTwo, ratings, wins, losses);  
			}
		}
	}
}
