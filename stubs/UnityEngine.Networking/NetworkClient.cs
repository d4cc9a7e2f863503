// Stand-in of UNET (engine not available): NetworkClient (with the hooks a transport subclass overrides), the host's LocalClient, ClientScene.
using System;
using System.Collections.Generic;
using UnityEngine.Networking.NetworkSystem;

namespace UnityEngine.Networking
{
	public class NetworkClient
	{
		protected enum ConnectState { None, Resolving, Resolved, Connecting, Connected, Disconnected, Failed }

		static readonly List<NetworkClient> s_Clients = new List<NetworkClient>();
		static bool s_IsActive;

		protected NetworkConnection m_Connection;
		protected NetworkMessageHandlers m_MessageHandlers = new NetworkMessageHandlers();
		protected byte[] m_MsgBuffer;
		protected NetworkReader m_MsgReader;
		protected ConnectState m_AsyncConnect = ConnectState.None;
		string m_ServerIp = "";
		int m_ServerPort;

		public NetworkClient()
		{
			m_MsgBuffer = new byte[ushort.MaxValue];
			m_MsgReader = new NetworkReader(m_MsgBuffer);
			lock (s_Clients) s_Clients.Add(this);
			NetworkManager.EnsurePump();
		}

		public static bool active { get { return s_IsActive; } }
		public NetworkConnection connection { get { return m_Connection; } }
		public bool isConnected { get { return m_AsyncConnect == ConnectState.Connected; } }
		internal NetworkMessageHandlers handlers { get { return m_MessageHandlers; } }

		/// <summary>Marks client networking active and registers the spawn/rpc/state handlers.</summary>
		protected void PrepareForConnect() { PrepareForConnect(false); }
		internal void PrepareForConnect(bool localClient)
		{
			s_IsActive = true;
			ClientScene.RegisterSystemHandlers(this, localClient);
			m_AsyncConnect = ConnectState.None;
		}

		/// <summary>The stock socket connect. There is no socket transport in this stand-in, so the attempt
		/// fails with a Timeout error at the next update.</summary>
		public void Connect(string serverIp, int serverPort)
		{
			PrepareForConnect();
			m_ServerIp = serverIp;
			m_ServerPort = serverPort;
			m_AsyncConnect = ConnectState.Connecting;
		}

		/// <summary>Calls the Error handler with the given NetworkError code.</summary>
		protected void GenerateConnectError(int error)
		{
			NetworkMessageDelegate h = m_MessageHandlers.GetHandler(MsgType.Error);
			if (h == null) { Debug.LogError("NetworkClient error: " + (NetworkError)error); return; }
			NetworkWriter w = new NetworkWriter();
			new ErrorMessage { errorCode = error }.Serialize(w);
			h(new NetworkMessage { msgType = MsgType.Error, conn = m_Connection, reader = new NetworkReader(w), channelId = 0 });
		}

		/// <summary>
		/// A transport subclass overrides this. The base here only fails a pending Connect, where
		/// UNET's base also resolves the address and polls its socket host for connect, data and
		/// disconnect events.
		/// </summary>
		protected virtual void Update()
		{
			if (m_AsyncConnect != ConnectState.Connecting) return;
			m_AsyncConnect = ConnectState.Failed;
			Debug.LogError("NetworkClient: cannot connect to " + m_ServerIp + ":" + m_ServerPort + " (no socket transport)");
			GenerateConnectError((int)NetworkError.Timeout);
		}

		public static void UpdateClients()
		{
			NetworkClient[] clients;
			lock (s_Clients) clients = s_Clients.ToArray();
			foreach (NetworkClient c in clients)
			{
				c.Update();
				if (c.m_Connection != null) c.m_Connection.FlushChannels();
			}
		}

		public virtual void Disconnect()
		{
			m_AsyncConnect = ConnectState.Disconnected;
			if (m_Connection == null) return;
			ClientScene.HandleClientDisconnect(m_Connection);
			m_Connection.Disconnect();
			m_Connection.Dispose();
			m_Connection = null;
		}

		bool CanSend()
		{
			if (m_Connection != null && m_AsyncConnect == ConnectState.Connected) return true;
			Debug.LogError("NetworkClient Send when not connected to a server");
			return false;
		}
		public bool Send(short msgType, MessageBase msg) { return CanSend() && m_Connection.Send(msgType, msg); }
		public bool SendByChannel(short msgType, MessageBase msg, int channelId) { return CanSend() && m_Connection.SendByChannel(msgType, msg, channelId); }
		public bool SendWriter(NetworkWriter writer, int channelId) { return CanSend() && m_Connection.SendWriter(writer, channelId); }

		public void RegisterHandler(short msgType, NetworkMessageDelegate handler) { m_MessageHandlers.RegisterHandler(msgType, handler); }
		public void UnregisterHandler(short msgType) { m_MessageHandlers.UnregisterHandler(msgType); }

		public void Shutdown()
		{
			m_AsyncConnect = ConnectState.None;
			lock (s_Clients)
			{
				s_Clients.Remove(this);
				if (s_Clients.Count == 0) s_IsActive = false;
			}
		}

		public static void ShutdownAll()
		{
			NetworkClient[] clients;
			lock (s_Clients) clients = s_Clients.ToArray();
			foreach (NetworkClient c in clients) { c.Disconnect(); c.Shutdown(); }
			s_IsActive = false;
			ClientScene.Shutdown();
			NetworkManager.CancelSceneLoad();
		}
	}

	/// <summary>The host's own client: it shares the server's objects and reads what the server sends it
	/// from a queue at each update.</summary>
	class LocalClient : NetworkClient
	{
		readonly Queue<KeyValuePair<byte[], int>> m_Incoming = new Queue<KeyValuePair<byte[], int>>();
		bool m_ConnectDelivered;

		internal void InternalConnectLocalServer()
		{
			PrepareForConnect(true);
			m_Connection = new ULocalConnectionToServer();
			m_Connection.SetHandlers(m_MessageHandlers);
			m_AsyncConnect = ConnectState.Connected;
			ClientScene.localConnection = m_Connection;
			NetworkServer.AddLocalClient(this);
		}

		internal void Enqueue(byte[] bytes, int numBytes, int channelId)
		{
			byte[] copy = new byte[numBytes];
			Array.Copy(bytes, copy, numBytes);
			m_Incoming.Enqueue(new KeyValuePair<byte[], int>(copy, channelId));
		}

		protected override void Update()
		{
			if (m_Connection == null) return;
			if (!m_ConnectDelivered)
			{
				m_ConnectDelivered = true;
				if (m_Connection.CheckHandler(MsgType.Connect)) m_Connection.InvokeHandlerNoData(MsgType.Connect);
			}
			for (int n = m_Incoming.Count; n > 0 && m_Incoming.Count > 0 && m_Connection != null; n--)
			{
				KeyValuePair<byte[], int> p = m_Incoming.Dequeue();
				m_Connection.HandleBytes(p.Key, p.Key.Length, p.Value);
			}
		}

		public override void Disconnect()
		{
			m_Incoming.Clear();
			if (ClientScene.localConnection == m_Connection) ClientScene.localConnection = null;
			base.Disconnect();
			NetworkServer.RemoveLocalClient();
		}
	}

	/// <summary>The client's view of spawned objects: creates them from registered prefabs or spawn handlers,
	/// applies their state, runs rpcs on them and tracks the local players.</summary>
	public class ClientScene
	{
		static readonly Dictionary<NetworkInstanceId, NetworkIdentity> s_Objects = new Dictionary<NetworkInstanceId, NetworkIdentity>();
		static readonly List<PlayerController> s_LocalPlayers = new List<PlayerController>();
		static readonly Dictionary<NetworkHash128, GameObject> s_GuidToPrefab = new Dictionary<NetworkHash128, GameObject>();
		static readonly Dictionary<NetworkHash128, SpawnDelegate> s_SpawnHandlers = new Dictionary<NetworkHash128, SpawnDelegate>();
		static readonly Dictionary<NetworkHash128, UnSpawnDelegate> s_UnspawnHandlers = new Dictionary<NetworkHash128, UnSpawnDelegate>();
		static readonly Dictionary<NetworkInstanceId, short> s_PendingOwners = new Dictionary<NetworkInstanceId, short>();
		static bool s_IsReady;
		static NetworkConnection s_ReadyConnection;
		internal static NetworkConnection localConnection;

		public static Dictionary<NetworkInstanceId, NetworkIdentity> objects { get { return s_Objects; } }
		public static List<PlayerController> localPlayers { get { return s_LocalPlayers; } }
		public static bool ready { get { return s_IsReady; } }
		public static NetworkConnection readyConnection { get { return s_ReadyConnection; } }

		public static bool Ready(NetworkConnection conn)
		{
			if (s_IsReady) { Debug.LogError("A connection has already been set as ready. There can only be one."); return false; }
			if (conn == null) { Debug.LogError("Ready() called with invalid connection object: conn=null"); return false; }
			s_IsReady = true;
			s_ReadyConnection = conn;
			conn.isReady = true;
			conn.Send(MsgType.Ready, new ReadyMessage());
			return true;
		}

		public static bool AddPlayer(short playerControllerId) { return AddPlayer(null, playerControllerId); }

		public static bool AddPlayer(NetworkConnection readyConn, short playerControllerId)
		{
			if (playerControllerId < 0 || playerControllerId >= PlayerController.MaxPlayersPerClient)
			{
				Debug.LogError("ClientScene::AddPlayer: playerControllerId of " + playerControllerId + " is out of range.");
				return false;
			}
			if (readyConn != null) { s_IsReady = true; s_ReadyConnection = readyConn; }
			else if (!s_IsReady) { Debug.LogError("Must call ClientScene.Ready(connection) before AddPlayer"); return false; }
			while (playerControllerId >= s_LocalPlayers.Count) s_LocalPlayers.Add(new PlayerController());
			PlayerController existing = s_LocalPlayers[playerControllerId];
			if (existing.IsValid && existing.gameObject != null)
			{
				Debug.LogError("ClientScene::AddPlayer: playerControllerId of " + playerControllerId + " already in use.");
				return false;
			}
			return s_ReadyConnection.Send(MsgType.AddPlayer, new AddPlayerMessage { playerControllerId = playerControllerId });
		}

		public static bool RemovePlayer(short playerControllerId)
		{
			if (playerControllerId < 0 || playerControllerId >= s_LocalPlayers.Count || !s_LocalPlayers[playerControllerId].IsValid || s_ReadyConnection == null)
			{
				Debug.LogError("Failed to find player ID " + playerControllerId);
				return false;
			}
			s_ReadyConnection.Send(MsgType.RemovePlayer, new RemovePlayerMessage { playerControllerId = playerControllerId });
			s_LocalPlayers[playerControllerId] = new PlayerController();
			return true;
		}

		public static void RegisterPrefab(GameObject prefab)
		{
			NetworkIdentity uv = prefab != null ? prefab.GetComponent<NetworkIdentity>() : null;
			if (uv == null) { Debug.LogError("Could not register '" + (prefab != null ? prefab.name : "null") + "' since it contains no NetworkIdentity component"); return; }
			s_GuidToPrefab[uv.assetId] = prefab;
		}

		public static void RegisterSpawnHandler(NetworkHash128 assetId, SpawnDelegate spawnHandler, UnSpawnDelegate unspawnHandler)
		{
			if (spawnHandler == null || unspawnHandler == null) { Debug.LogError("RegisterSpawnHandler custom spawn function null for " + assetId); return; }
			s_SpawnHandlers[assetId] = spawnHandler;
			s_UnspawnHandlers[assetId] = unspawnHandler;
		}

		public static GameObject FindLocalObject(NetworkInstanceId netId)
		{
			NetworkIdentity uv;
			return s_Objects.TryGetValue(netId, out uv) && uv != null ? uv.gameObject : null;
		}

		/// <summary>Unspawns every object this client holds (spawn handlers' unspawn, else destroy; scene objects are hidden),
		/// with no OnNetworkDestroy: that is only for objects the server destroys.</summary>
		public static void DestroyAllClientObjects()
		{
			foreach (NetworkIdentity uv in new List<NetworkIdentity>(s_Objects.Values))
			{
				if (uv == null) continue;
				UnSpawnObject(uv);
			}
			s_Objects.Clear();
		}

		static void UnSpawnObject(NetworkIdentity uv)
		{
			UnSpawnDelegate unspawn;
			if (uv.sceneId.IsEmpty() && s_UnspawnHandlers.TryGetValue(uv.assetId, out unspawn)) unspawn(uv.gameObject);
			else if (uv.sceneId.IsEmpty()) Object.Destroy(uv.gameObject);
			else uv.gameObject.SetActive(false);
			uv.ResetState();
		}

		internal static void SetLocalObject(NetworkInstanceId netId, NetworkIdentity uv) { s_Objects[netId] = uv; }

		internal static void ForgetObject(NetworkIdentity uv)
		{
			foreach (KeyValuePair<NetworkInstanceId, NetworkIdentity> kv in new List<KeyValuePair<NetworkInstanceId, NetworkIdentity>>(s_Objects))
				if (ReferenceEquals(kv.Value, uv)) s_Objects.Remove(kv.Key);
		}

		internal static void AddLocalPlayer(NetworkIdentity uv, short playerControllerId)
		{
			while (playerControllerId >= s_LocalPlayers.Count) s_LocalPlayers.Add(new PlayerController());
			s_LocalPlayers[playerControllerId] = new PlayerController(uv.gameObject, playerControllerId);
		}

		internal static void HandleClientDisconnect(NetworkConnection conn)
		{
			if (s_ReadyConnection == conn && s_IsReady) { s_IsReady = false; s_ReadyConnection = null; }
		}

		internal static void SetNotReady() { s_IsReady = false; }

		internal static void Shutdown()
		{
			s_Objects.Clear();
			s_LocalPlayers.Clear();
			s_PendingOwners.Clear();
			s_IsReady = false;
			s_ReadyConnection = null;
			localConnection = null;
		}

		internal static void RegisterSystemHandlers(NetworkClient client, bool localClient)
		{
			NetworkMessageHandlers h = client.handlers;
			h.RegisterHandler(MsgType.Rpc, OnRPCMessage);
			h.RegisterHandler(MsgType.Owner, OnOwnerMessage);
			h.RegisterHandlerSafe(MsgType.NotReady, m => SetNotReady());
			if (localClient)
			{
				h.RegisterHandler(MsgType.ObjectDestroy, OnLocalObjectDestroy);
				return;
			}
			h.RegisterHandler(MsgType.ObjectSpawn, OnObjectSpawn);
			h.RegisterHandler(MsgType.ObjectSpawnScene, OnObjectSpawn);
			h.RegisterHandler(MsgType.ObjectDestroy, OnObjectDestroy);
			h.RegisterHandler(MsgType.UpdateVars, OnUpdateVarsMessage);
			h.RegisterHandler(MsgType.SyncList, m => OnInvoke(m, NetworkBehaviour.UNetInvokeType.SyncList));
			h.RegisterHandler(MsgType.SyncEvent, m => OnInvoke(m, NetworkBehaviour.UNetInvokeType.SyncEvent));
			h.RegisterHandler(MsgType.CRC, m => NetworkCRC.Validate(m.ReadMessage<CRCMessage>().scripts));
		}

		static void OnObjectSpawn(NetworkMessage netMsg)
		{
			ObjectSpawnMessage msg = netMsg.ReadMessage<ObjectSpawnMessage>();
			NetworkIdentity uv;
			if (s_Objects.TryGetValue(msg.netId, out uv) && uv != null) { ApplySpawnPayload(uv, msg, false, netMsg.conn); return; }
			if (netMsg.msgType == MsgType.ObjectSpawnScene)
			{
				foreach (NetworkIdentity candidate in Object.FindObjectsOfType<NetworkIdentity>())
					if (candidate.sceneId.Value == msg.sceneId.Value && candidate.netId.IsEmpty()) { uv = candidate; break; }
				if (uv == null) { Debug.LogError("Spawn scene object not found for sceneId " + msg.sceneId); return; }
			}
			else
			{
				GameObject prefab, go;
				SpawnDelegate handler;
				if (s_GuidToPrefab.TryGetValue(msg.assetId, out prefab)) go = (GameObject)Object.Instantiate(prefab, msg.position, msg.rotation);
				else if (s_SpawnHandlers.TryGetValue(msg.assetId, out handler)) go = handler(msg.position, msg.assetId);
				else { Debug.LogError("Failed to spawn server object, did you forget to add it to the NetworkManager? assetId=" + msg.assetId + " netId=" + msg.netId); return; }
				uv = go != null ? go.GetComponent<NetworkIdentity>() : null;
				if (uv == null) { Debug.LogError("Client object spawned for assetId " + msg.assetId + " has no NetworkIdentity"); return; }
				uv.SetAssetId(msg.assetId);
			}
			ApplySpawnPayload(uv, msg, true, netMsg.conn);
		}

		static void ApplySpawnPayload(NetworkIdentity uv, ObjectSpawnMessage msg, bool isNew, NetworkConnection conn)
		{
			if (!uv.gameObject.activeSelf) uv.gameObject.SetActive(true);
			uv.transform.position = msg.position;
			uv.transform.rotation = msg.rotation;
			if (isNew)
			{
				uv.SetNetworkInstanceId(msg.netId);
				uv.SetConnectionToServer(conn);
				s_Objects[msg.netId] = uv;
			}
			uv.DeserializeAll(msg.payload);
			if (isNew) uv.OnStartClient();
			if ((msg.flags & 2) != 0) uv.ForceAuthority(true);
			short pending;
			if (s_PendingOwners.TryGetValue(msg.netId, out pending)) { s_PendingOwners.Remove(msg.netId); msg.flags |= 1; msg.playerControllerId = pending; }
			if ((msg.flags & 1) != 0 && !uv.isLocalPlayer)
			{
				AddLocalPlayer(uv, msg.playerControllerId);
				uv.SetLocalPlayer(msg.playerControllerId);
			}
		}

		static void OnObjectDestroy(NetworkMessage netMsg)
		{
			NetworkInstanceId netId = netMsg.ReadMessage<ObjectDestroyMessage>().netId;
			NetworkIdentity uv;
			if (!s_Objects.TryGetValue(netId, out uv) || uv == null) { s_Objects.Remove(netId); return; }
			s_Objects.Remove(netId);
			uv.OnNetworkDestroy();
			UnSpawnObject(uv);
		}

		static void OnLocalObjectDestroy(NetworkMessage netMsg)
		{
			NetworkInstanceId netId = netMsg.ReadMessage<ObjectDestroyMessage>().netId;
			NetworkIdentity uv;
			// The server already unspawned the shared object; only drop the entry unless it was spawned again.
			if (s_Objects.TryGetValue(netId, out uv) && (uv == null || uv.netId != netId)) s_Objects.Remove(netId);
		}

		static void OnUpdateVarsMessage(NetworkMessage netMsg)
		{
			NetworkInstanceId netId = netMsg.reader.ReadNetworkId();
			NetworkIdentity uv;
			if (s_Objects.TryGetValue(netId, out uv) && uv != null) uv.OnUpdateVars(netMsg.reader);
			else Debug.LogWarning("Did not find target for sync message for " + netId);
		}

		static void OnRPCMessage(NetworkMessage netMsg) { OnInvoke(netMsg, NetworkBehaviour.UNetInvokeType.ClientRpc); }

		/// <summary>[hash][netId][args] for an rpc, sync list change or sync event.</summary>
		static void OnInvoke(NetworkMessage netMsg, NetworkBehaviour.UNetInvokeType kind)
		{
			int hash = (int)netMsg.reader.ReadPackedUInt32();
			NetworkInstanceId netId = netMsg.reader.ReadNetworkId();
			NetworkIdentity uv;
			if (s_Objects.TryGetValue(netId, out uv) && uv != null) uv.HandleInvoke(kind, hash, netMsg.reader);
			else Debug.LogWarning("Did not find target for " + kind + " message for " + netId);
		}

		static void OnOwnerMessage(NetworkMessage netMsg)
		{
			OwnerMessage msg = netMsg.ReadMessage<OwnerMessage>();
			NetworkIdentity uv;
			if (s_Objects.TryGetValue(msg.netId, out uv) && uv != null)
			{
				AddLocalPlayer(uv, msg.playerControllerId);
				uv.SetLocalPlayer(msg.playerControllerId);
			}
			else s_PendingOwners[msg.netId] = msg.playerControllerId;
		}
	}
}
