// Stand-in of UNET (engine not available): NetworkManager (host/server/client start and stop, scene changes, player add) and the per-frame pump.
using System;
using System.Collections.Generic;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.NetworkSystem;

namespace UnityEngine.Networking
{
	public class NetworkManager : MonoBehaviour
	{
		public int networkPort = 7777;
		public string networkAddress = "localhost";
		public int maxConnections = 4;
		public bool autoCreatePlayer = true;
		public GameObject playerPrefab;
		public List<GameObject> spawnPrefabs = new List<GameObject>();
		public bool dontDestroyOnLoad = true;
		[SerializeField] protected bool m_RunInBackground = true;
		public float maxDelay = 0.01f;

		public NetworkClient client;
		public bool isNetworkActive;
		public MatchInfo matchInfo;

		public static NetworkManager singleton;
		public static string networkSceneName = "";

		static string s_PendingLoad, s_LoadingScene;
		static NetworkManager s_LoadingManager;

		/// <summary>UNET runs from the engine's frame: every frame the server, then the clients, then a pending
		/// network scene load. Idempotent; called whenever a server, client or manager starts.</summary>
		internal static void EnsurePump()
		{
			EngineHost.EarlyUpdate -= Pump;
			EngineHost.EarlyUpdate += Pump;
			EngineHost.SceneLoaded -= OnSceneLoaded;
			EngineHost.SceneLoaded += OnSceneLoaded;
		}

		static void Pump()
		{
			NetworkServer.Update();
			NetworkClient.UpdateClients();
			if (s_PendingLoad == null) return;
			string scene = s_PendingLoad;
			s_PendingLoad = null;
			s_LoadingScene = scene;
			Application.LoadLevel(scene);
		}

		/// <summary>Forgets a network scene change not yet loaded (the server or every client stopped).</summary>
		internal static void CancelSceneLoad()
		{
			s_PendingLoad = s_LoadingScene = null;
			s_LoadingManager = null;
		}

		static void OnSceneLoaded(string scene)
		{
			if (s_LoadingScene == null || scene != s_LoadingScene) return;
			s_LoadingScene = null;
			NetworkManager m = s_LoadingManager;
			s_LoadingManager = null;
			if (m != null) m.FinishLoadScene();
		}

		void Awake() { InitializeSingleton(); }

		void InitializeSingleton()
		{
			if (singleton == null) singleton = this;
			if (dontDestroyOnLoad && transform.parent == null) DontDestroyOnLoad(gameObject);
			if (m_RunInBackground) Application.runInBackground = true;
			EnsurePump();
		}

		// ---- starting

		public bool StartServer()
		{
			InitializeSingleton();
			OnStartServer();
			if (!NetworkServer.Listen(networkPort))
			{
				Debug.LogError("StartServer listen failed.");
				return false;
			}
			RegisterServerMessages();
			NetworkServer.maxDelay = maxDelay;
			isNetworkActive = true;
			return true;
		}

		public virtual NetworkClient StartHost()
		{
			InitializeSingleton();
			OnStartHost();
			if (!StartServer()) return null;
			client = ConnectLocalClient();
			OnStartClient(client);
			return client;
		}

		NetworkClient ConnectLocalClient()
		{
			LocalClient local = new LocalClient();
			RegisterClientMessages(local);
			local.InternalConnectLocalServer();
			return local;
		}

		public NetworkClient StartClient() { return StartClient(null, null); }

		/// <summary>The stock client over a socket transport (which this stand-in lacks: it reports a connect
		/// error); a subclass overrides this with its own client.</summary>
		public virtual NetworkClient StartClient(MatchInfo info, ConnectionConfig config)
		{
			InitializeSingleton();
			matchInfo = info;
			if (m_RunInBackground) Application.runInBackground = true;
			isNetworkActive = true;
			client = new NetworkClient();
			RegisterClientMessages(client);
			client.Connect(networkAddress, networkPort);
			OnStartClient(client);
			return client;
		}

		public void RegisterClientMessages(NetworkClient client)
		{
			client.RegisterHandler(MsgType.Connect, OnClientConnectInternal);
			client.RegisterHandler(MsgType.Disconnect, OnClientDisconnectInternal);
			client.RegisterHandler(MsgType.NotReady, OnClientNotReadyMessageInternal);
			client.RegisterHandler(MsgType.Error, OnClientErrorInternal);
			client.RegisterHandler(MsgType.Scene, OnClientSceneInternal);
			if (playerPrefab != null) ClientScene.RegisterPrefab(playerPrefab);
			foreach (GameObject prefab in spawnPrefabs) if (prefab != null) ClientScene.RegisterPrefab(prefab);
		}

		void RegisterServerMessages()
		{
			NetworkServer.RegisterHandler(MsgType.Connect, OnServerConnectInternal);
			NetworkServer.RegisterHandler(MsgType.Disconnect, OnServerDisconnectInternal);
			NetworkServer.RegisterHandler(MsgType.Ready, OnServerReadyMessageInternal);
			NetworkServer.RegisterHandler(MsgType.AddPlayer, OnServerAddPlayerMessageInternal);
			NetworkServer.RegisterHandler(MsgType.RemovePlayer, OnServerRemovePlayerMessageInternal);
			NetworkServer.RegisterHandler(MsgType.Error, OnServerErrorInternal);
		}

		// ---- stopping

		public void StopHost()
		{
			OnStopHost();
			StopServer();
			StopClient();
		}

		public void StopServer()
		{
			if (!NetworkServer.active) return;
			OnStopServer();
			NetworkServer.Shutdown();
			isNetworkActive = false;
			networkSceneName = "";
		}

		public void StopClient()
		{
			OnStopClient();
			ClientScene.DestroyAllClientObjects();
			if (client != null)
			{
				client.Disconnect();
				client.Shutdown();
				client = null;
			}
			ClientScene.Shutdown();
			isNetworkActive = false;
		}

		// ---- scenes

		/// <summary>Server: every client is made not ready and told the scene; the scene loads at the next pump
		/// (after the queued messages), then OnServerSceneChanged and, for a host, OnClientSceneChanged run.</summary>
		public virtual void ServerChangeScene(string newSceneName)
		{
			// UNET starts an asynchronous scene load at this point; this stub only queues the
			// name, and Pump loads it with a blocking Application.LoadLevel on the next frame.
			// FinishLoadScene then runs from the engine's scene-loaded event rather than from
			// polling an async operation.
			if (string.IsNullOrEmpty(newSceneName)) { Debug.LogError("ServerChangeScene empty scene name"); return; }
			NetworkServer.SetAllClientsNotReady();
			networkSceneName = newSceneName;
			RequestLoad(newSceneName);
			NetworkServer.SendToAll(MsgType.Scene, new StringMessage(networkSceneName));
		}

		void ClientChangeScene(string newSceneName)
		{
			networkSceneName = newSceneName;
			RequestLoad(newSceneName);
		}

		void RequestLoad(string scene)
		{
			EnsurePump();
			s_PendingLoad = scene;
			s_LoadingManager = this;
		}

		void FinishLoadScene()
		{
			if (NetworkServer.active)
			{
				NetworkServer.SpawnObjects();
				OnServerSceneChanged(networkSceneName);
			}
			if (client != null && client.isConnected) OnClientSceneChanged(client.connection);
		}

		// ---- server handlers

		void OnServerConnectInternal(NetworkMessage netMsg)
		{
			netMsg.conn.SetMaxDelay(maxDelay);
			if (!string.IsNullOrEmpty(networkSceneName) && !(netMsg.conn is ULocalConnectionToClient))
				netMsg.conn.Send(MsgType.Scene, new StringMessage(networkSceneName));
			OnServerConnect(netMsg.conn);
		}

		void OnServerDisconnectInternal(NetworkMessage netMsg) { OnServerDisconnect(netMsg.conn); }
		void OnServerReadyMessageInternal(NetworkMessage netMsg) { OnServerReady(netMsg.conn); }

		void OnServerAddPlayerMessageInternal(NetworkMessage netMsg)
		{
			AddPlayerMessage msg = netMsg.ReadMessage<AddPlayerMessage>();
			OnServerAddPlayer(netMsg.conn, msg.playerControllerId);
		}

		void OnServerRemovePlayerMessageInternal(NetworkMessage netMsg)
		{
			RemovePlayerMessage msg = netMsg.ReadMessage<RemovePlayerMessage>();
			PlayerController player;
			if (!netMsg.conn.GetPlayerController(msg.playerControllerId, out player)) return;
			OnServerRemovePlayer(netMsg.conn, player);
			netMsg.conn.RemovePlayerController(msg.playerControllerId);
		}

		void OnServerErrorInternal(NetworkMessage netMsg) { OnServerError(netMsg.conn, netMsg.ReadMessage<ErrorMessage>().errorCode); }

		// ---- client handlers

		void OnClientConnectInternal(NetworkMessage netMsg)
		{
			netMsg.conn.SetMaxDelay(maxDelay);
			OnClientConnect(netMsg.conn);
		}

		void OnClientDisconnectInternal(NetworkMessage netMsg) { OnClientDisconnect(netMsg.conn); }

		void OnClientNotReadyMessageInternal(NetworkMessage netMsg)
		{
			ClientScene.SetNotReady();
			OnClientNotReady(netMsg.conn);
		}

		void OnClientErrorInternal(NetworkMessage netMsg) { OnClientError(netMsg.conn, netMsg.ReadMessage<ErrorMessage>().errorCode); }

		void OnClientSceneInternal(NetworkMessage netMsg)
		{
			string newSceneName = netMsg.reader.ReadString();
			if (client != null && client.isConnected && !NetworkServer.active) ClientChangeScene(newSceneName);
		}

		// ---- overridables

		public virtual void OnServerConnect(NetworkConnection conn) { }
		public virtual void OnServerDisconnect(NetworkConnection conn) { NetworkServer.DestroyPlayersForConnection(conn); }
		public virtual void OnServerReady(NetworkConnection conn) { NetworkServer.SetClientReady(conn); }

		public virtual void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
		{
			if (playerPrefab == null) { Debug.LogError("The PlayerPrefab is empty on the NetworkManager. Please setup a PlayerPrefab object."); return; }
			// This stub always places the player at the origin with identity rotation. UNET picks
			// a registered start position or the prefab's own transform. This stub also skips
			// UNET's checks that the prefab has a NetworkIdentity and that the player controller
			// id is not already in use.
			GameObject player = (GameObject)Object.Instantiate(playerPrefab, Vector3.zero, Quaternion.identity);
			NetworkServer.AddPlayerForConnection(conn, player, playerControllerId);
		}

		public virtual void OnServerRemovePlayer(NetworkConnection conn, PlayerController player)
		{
			if (player.gameObject != null) NetworkServer.Destroy(player.gameObject);
		}

		public virtual void OnServerError(NetworkConnection conn, int errorCode) { }
		public virtual void OnServerSceneChanged(string sceneName) { }

		public virtual void OnClientConnect(NetworkConnection conn)
		{
			if (ClientScene.ready) return;
			ClientScene.Ready(conn);
			if (autoCreatePlayer) ClientScene.AddPlayer(0);
		}

		public virtual void OnClientDisconnect(NetworkConnection conn) { StopClient(); }
		public virtual void OnClientError(NetworkConnection conn, int errorCode) { }
		public virtual void OnClientNotReady(NetworkConnection conn) { }

		public virtual void OnClientSceneChanged(NetworkConnection conn)
		{
			if (!ClientScene.ready) ClientScene.Ready(conn);
			if (!autoCreatePlayer) return;
			bool addPlayer = true;
			foreach (PlayerController pc in ClientScene.localPlayers) if (pc.gameObject != null) addPlayer = false;
			if (addPlayer) ClientScene.AddPlayer(0);
		}

		public virtual void OnStartHost() { }
		public virtual void OnStartServer() { }
		public virtual void OnStartClient(NetworkClient client) { }
		public virtual void OnStopServer() { }
		public virtual void OnStopClient() { }
		public virtual void OnStopHost() { }
	}
}
