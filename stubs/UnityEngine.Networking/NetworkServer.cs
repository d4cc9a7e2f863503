// Stand-in of UNET (engine not available): NetworkServer (unsealed, with the transport hooks a subclass overrides) and its connection table.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Networking.NetworkSystem;

namespace UnityEngine.Networking
{
	/// <summary>The server's connections by connection id.</summary>
	public class ConnectionArray
	{
		readonly SortedDictionary<int, NetworkConnection> m_Connections = new SortedDictionary<int, NetworkConnection>();
		public int Count { get { return m_Connections.Count; } }
		public int Add(int connId, NetworkConnection conn) { m_Connections[connId] = conn; return connId; }
		public NetworkConnection Get(int connId)
		{
			NetworkConnection c;
			return m_Connections.TryGetValue(connId, out c) ? c : null;
		}
		public NetworkConnection GetUnsafe(int connId) { return Get(connId); }
		public void Remove(int connId) { m_Connections.Remove(connId); }
		internal List<NetworkConnection> All() { return new List<NetworkConnection>(m_Connections.Values); }
	}

	public class NetworkServer
	{
		protected static object s_Sync = new object();
		protected static NetworkServer s_Instance;
		static bool s_Active;

		protected ConnectionArray m_Connections = new ConnectionArray();
		protected NetworkMessageHandlers m_MessageHandlers = new NetworkMessageHandlers();
		protected float m_MaxDelay = 0.1f;
		ULocalConnectionToClient m_LocalConnection;
		readonly Dictionary<NetworkInstanceId, NetworkIdentity> m_Objects = new Dictionary<NetworkInstanceId, NetworkIdentity>();

		protected NetworkServer() { }

		static NetworkServer instance
		{
			get
			{
				lock (s_Sync) { if (s_Instance == null) s_Instance = new NetworkServer(); return s_Instance; }
			}
		}

		public static bool active { get { return s_Active; } }
		public static bool localClientActive { get { return s_Instance != null && s_Instance.m_LocalConnection != null; } }
		public static Dictionary<NetworkInstanceId, NetworkIdentity> objects { get { return instance.m_Objects; } }
		public static ReadOnlyCollection<NetworkConnection> connections { get { return instance.AllConnections().AsReadOnly(); } }
		public static float maxDelay { get { return instance.m_MaxDelay; } set { instance.m_MaxDelay = value; } }
		internal static NetworkConnection localConnection { get { return s_Instance != null ? s_Instance.m_LocalConnection : null; } }

		List<NetworkConnection> AllConnections()
		{
			List<NetworkConnection> all = m_Connections.All();
			// Null entries are dropped here, while the connections list in UNET keeps a null slot
			// for each freed connection id, so code written against UNET null-checks every entry.
			all.RemoveAll(c => c == null);
			if (m_LocalConnection != null) all.Insert(0, m_LocalConnection);
			return all;
		}

		public static bool Listen(int serverPort) { return Listen(null, serverPort); }
		public static bool Listen(string ipAddress, int serverPort)
		{
			NetworkManager.EnsurePump();
			return instance.InternalListen(ipAddress, serverPort);
		}

		/// <summary>The stock listen: there is no socket transport here, so the server only serves the host's
		/// own local client (a subclass brings a real transport).</summary>
		protected virtual bool InternalListen(string ipAddress, int serverPort)
		{
			// ipAddress and serverPort are ignored and the result is always true here, whereas
			// UNET opens a host socket on the port through NetworkTransport and returns false when
			// that fails.
			ActivateAndRegisterHandlers();
			return true;
		}

		/// <summary>Marks the server active and registers its built-in handlers.</summary>
		protected void ActivateAndRegisterHandlers()
		{
			s_Active = true;
			m_MessageHandlers.RegisterHandlerSafe(MsgType.Ready, OnClientReadyMessage);
			m_MessageHandlers.RegisterHandlerSafe(MsgType.Command, OnCommandMessage);
			m_MessageHandlers.RegisterHandlerSafe(MsgType.LocalPlayerTransform, NetworkTransform.HandleTransform);
			m_MessageHandlers.RegisterHandlerSafe(MsgType.RemovePlayer, OnRemovePlayerMessage);
		}

		public static void Update() { if (s_Instance != null && s_Active) s_Instance.InternalUpdate(); }

		protected virtual void InternalUpdate() { UpdateServerObjects(); }

		/// <summary>Sends the dirty sync state of every spawned object, then flushes the connections' channels.</summary>
		protected void UpdateServerObjects()
		{
			foreach (KeyValuePair<NetworkInstanceId, NetworkIdentity> kv in new List<KeyValuePair<NetworkInstanceId, NetworkIdentity>>(m_Objects))
			{
				if (kv.Value == null) { m_Objects.Remove(kv.Key); continue; }
				kv.Value.UNetUpdate();
			}
			foreach (NetworkConnection c in AllConnections()) c.FlushChannels();
		}

		/// <summary>Tells a new client the behaviour names and channels the server knows, for it to compare.</summary>
		protected void SendCrc(NetworkConnection targetConnection)
		{
			if (!NetworkCRC.scriptCRCCheck) return;
			CRCMessage msg = new CRCMessage();
			lock (NetworkCRC.s_Scripts) foreach (var kv in NetworkCRC.s_Scripts) msg.scripts[kv.Key] = kv.Value;
			targetConnection.Send(MsgType.CRC, msg);
		}

		public static void RegisterHandler(short msgType, NetworkMessageDelegate handler) { instance.m_MessageHandlers.RegisterHandler(msgType, handler); }

		/// <summary>Connects the host's own client: its server-side connection is id 0 and gets the Connect handler at once.</summary>
		internal static ULocalConnectionToClient AddLocalClient(LocalClient localClient)
		{
			NetworkServer s = instance;
			if (s.m_LocalConnection != null) { Debug.LogError("Local connection already exists"); return null; }
			s.m_LocalConnection = new ULocalConnectionToClient(localClient);
			s.m_LocalConnection.SetHandlers(s.m_MessageHandlers);
			s.m_LocalConnection.InvokeHandlerNoData(MsgType.Connect);
			return s.m_LocalConnection;
		}

		internal static void RemoveLocalClient()
		{
			if (s_Instance == null || s_Instance.m_LocalConnection == null) return;
			s_Instance.m_LocalConnection.RemoveObservers();
			s_Instance.m_LocalConnection = null;
		}

		static bool IsLocal(NetworkConnection conn) { return conn is ULocalConnectionToClient; }

		public static NetworkIdentity FindLocalObjectIdentity(NetworkInstanceId netId)
		{
			NetworkIdentity uv = null;
			if (s_Instance != null) s_Instance.m_Objects.TryGetValue(netId, out uv);
			return uv;
		}

		public static GameObject FindLocalObject(NetworkInstanceId netId)
		{
			NetworkIdentity uv = FindLocalObjectIdentity(netId);
			return uv != null ? uv.gameObject : null;
		}

		// ---- sending

		public static bool SendToClient(int connectionId, short msgType, MessageBase msg)
		{
			NetworkServer s = instance;
			NetworkConnection conn = connectionId == 0 && s.m_LocalConnection != null ? s.m_LocalConnection : s.m_Connections.Get(connectionId);
			if (conn == null) { Debug.LogError("SendToClient: no connection " + connectionId); return false; }
			return conn.Send(msgType, msg);
		}

		public static bool SendToAll(short msgType, MessageBase msg)
		{
			bool ok = true;
			foreach (NetworkConnection c in instance.AllConnections()) ok &= c.Send(msgType, msg);
			return ok;
		}

		/// <summary>A finished message to the object's ready observers; the host's own client can be left out
		/// (it shares the server's objects, so state updates mean nothing to it).</summary>
		internal static void SendWriterToObservers(NetworkIdentity uv, NetworkWriter writer, int channelId, bool includeLocal)
		{
			foreach (NetworkConnection c in uv.observers)
				if (c.isReady && (includeLocal || !IsLocal(c))) c.SendWriter(writer, channelId);
		}

		// ---- readiness

		public static void SetClientReady(NetworkConnection conn)
		{
			if (conn.isReady) return;
			conn.isReady = true;
			foreach (NetworkIdentity uv in new List<NetworkIdentity>(instance.m_Objects.Values))
			{
				if (uv == null || uv.serverOnly) continue;
				uv.AddObserver(conn);
				SendSpawnMessage(uv, conn);
			}
		}

		public static void SetClientNotReady(NetworkConnection conn)
		{
			if (!conn.isReady) return;
			conn.isReady = false;
			conn.RemoveObservers();
			conn.Send(MsgType.NotReady, new NotReadyMessage());
		}

		public static void SetAllClientsNotReady()
		{
			if (s_Instance == null) return;
			foreach (NetworkConnection c in s_Instance.AllConnections()) SetClientNotReady(c);
		}

		void OnClientReadyMessage(NetworkMessage netMsg) { SetClientReady(netMsg.conn); }

		void OnRemovePlayerMessage(NetworkMessage netMsg)
		{
			RemovePlayerMessage msg = netMsg.ReadMessage<RemovePlayerMessage>();
			PlayerController pc;
			if (!netMsg.conn.GetPlayerController(msg.playerControllerId, out pc)) return;
			netMsg.conn.RemovePlayerController(msg.playerControllerId);
			if (pc.gameObject != null) Destroy(pc.gameObject);
		}

		/// <summary>[hash][netId][args]: runs the command on the object's behaviour when the sender owns the object.</summary>
		void OnCommandMessage(NetworkMessage netMsg)
		{
			int cmdHash = (int)netMsg.reader.ReadPackedUInt32();
			NetworkInstanceId netId = netMsg.reader.ReadNetworkId();
			NetworkIdentity uv = FindLocalObjectIdentity(netId);
			if (uv == null) { Debug.LogWarning("Instance not found when handling Command message [netId=" + netId + "]"); return; }
			if (!uv.IsOwnedBy(netMsg.conn))
			{
				Debug.LogWarning("Command for object without authority [netId=" + netId + "] from connection " + netMsg.conn.connectionId);
				return;
			}
			uv.HandleInvoke(NetworkBehaviour.UNetInvokeType.Command, cmdHash, netMsg.reader);
		}

		// ---- spawning

		static void SendSpawnMessage(NetworkIdentity uv, NetworkConnection conn)
		{
			if (IsLocal(conn)) return; // the host's client already holds the object
			ObjectSpawnMessage msg = new ObjectSpawnMessage
			{
				netId = uv.netId, assetId = uv.sceneId.IsEmpty() ? uv.assetId : new NetworkHash128(), sceneId = uv.sceneId,
				position = uv.transform.position, rotation = uv.transform.rotation, payload = uv.SerializeAll(),
				playerControllerId = uv.connectionToClient == conn ? uv.playerControllerId : (short)-1,
			};
			if (uv.connectionToClient == conn && uv.playerControllerId >= 0) msg.flags |= 1;
			if (uv.clientAuthorityOwner == conn) msg.flags |= 2;
			conn.Send(uv.sceneId.IsEmpty() ? MsgType.ObjectSpawn : MsgType.ObjectSpawnScene, msg);
		}

		static bool SpawnObject(GameObject obj)
		{
			if (!s_Active) { Debug.LogError("SpawnObject for " + obj + ", NetworkServer is not active. Cannot spawn objects without an active server."); return false; }
			NetworkIdentity uv = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
			if (uv == null) { Debug.LogError("SpawnObject " + obj + " has no NetworkIdentity. Please add a NetworkIdentity to " + obj); return false; }
			uv.OnStartServer();
			instance.m_Objects[uv.netId] = uv;
			if (!uv.serverOnly)
				foreach (NetworkConnection c in instance.AllConnections())
				{
					if (!c.isReady) continue;
					uv.AddObserver(c);
					SendSpawnMessage(uv, c);
				}
			// The spawn message carried the full state.
			foreach (NetworkBehaviour b in uv.behaviours) b.ClearAllDirtyBits();
			if (localClientActive && NetworkClient.active)
			{
				// The host's client uses the server's object itself. It starts it after the remote spawn messages
				// went out, as its own spawn message comes through its queue: what it changes then reaches the
				// other clients as an update.
				ClientScene.SetLocalObject(uv.netId, uv);
				uv.SetConnectionToServer(ClientScene.localConnection);
				uv.OnStartClient();
				if (uv.clientAuthorityOwner != null && IsLocal(uv.clientAuthorityOwner)) uv.ForceAuthority(true);
			}
			return true;
		}

		public static void Spawn(GameObject obj) { SpawnObject(obj); }

		public static bool SpawnWithClientAuthority(GameObject obj, NetworkConnection conn)
		{
			if (conn == null || !conn.isReady) { Debug.LogError("SpawnWithClientAuthority: connection is null or not ready for " + obj); return false; }
			NetworkIdentity uv = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
			if (uv == null) { Debug.LogError("SpawnWithClientAuthority " + obj + " has no NetworkIdentity"); return false; }
			uv.SetClientOwner(conn);
			if (!SpawnObject(obj)) { uv.ClearClientOwner(); return false; }
			conn.AddOwnedObject(uv);
			return true;
		}

		/// <summary>Spawns the scene objects marked with a scene id that are not spawned yet.</summary>
		public static bool SpawnObjects()
		{
			if (!s_Active) return true;
			foreach (NetworkIdentity uv in Object.FindObjectsOfType<NetworkIdentity>())
				if (!uv.sceneId.IsEmpty() && uv.netId.IsEmpty()) SpawnObject(uv.gameObject);
			return true;
		}

		public static bool AddPlayerForConnection(NetworkConnection conn, GameObject player, short playerControllerId)
		{
			NetworkIdentity uv = player != null ? player.GetComponent<NetworkIdentity>() : null;
			if (uv == null) { Debug.LogError("AddPlayer: playerGameObject has no NetworkIdentity. Please add a NetworkIdentity to " + player); return false; }
			PlayerController existing;
			if (conn.GetPlayerController(playerControllerId, out existing) && existing.gameObject != null)
			{
				Debug.LogError("AddPlayer: player object already exists for playerControllerId of " + playerControllerId);
				return false;
			}
			conn.SetPlayerController(new PlayerController(player, playerControllerId));
			uv.SetConnectionToClient(conn);
			uv.SetLocalPlayerId(playerControllerId);
			bool wasSpawned = !uv.netId.IsEmpty() && FindLocalObjectIdentity(uv.netId) == uv;
			if (!wasSpawned && !SpawnObject(player)) return false;
			if (IsLocal(conn))
			{
				ClientScene.AddLocalPlayer(uv, playerControllerId);
				uv.SetLocalPlayer(playerControllerId);
			}
			else if (wasSpawned)
				conn.Send(MsgType.Owner, new OwnerMessage { netId = uv.netId, playerControllerId = playerControllerId });
			return true;
		}

		public static void DestroyPlayersForConnection(NetworkConnection conn)
		{
			foreach (PlayerController pc in conn.playerControllers)
				if (pc.IsValid && pc.gameObject != null) Destroy(pc.gameObject);
			conn.playerControllers.Clear();
			if (conn.clientOwnedObjects != null)
				foreach (NetworkInstanceId id in new List<NetworkInstanceId>(conn.clientOwnedObjects))
				{
					GameObject go = FindLocalObject(id);
					if (go != null) Destroy(go);
				}
		}

		/// <summary>Unspawns an object on every client (destroying it there) and here too when asked.</summary>
		internal static void DestroyObject(NetworkIdentity uv, bool destroyServerObject)
		{
			if (s_Instance != null) s_Instance.m_Objects.Remove(uv.netId);
			if (uv.clientAuthorityOwner != null) uv.clientAuthorityOwner.RemoveOwnedObject(uv);
			ObjectDestroyMessage msg = new ObjectDestroyMessage { netId = uv.netId };
			bool toLocal = false;
			foreach (NetworkConnection c in new List<NetworkConnection>(uv.observers))
				if (c.isReady) { c.Send(MsgType.ObjectDestroy, msg); toLocal |= IsLocal(c); }
			// The host's client drops the object when the message is read (after any rpc sent before it), or now.
			if (!toLocal) ClientScene.ForgetObject(uv);
			uv.OnNetworkDestroy();
			if (destroyServerObject) Object.Destroy(uv.gameObject);
			else uv.ResetState();
		}

		public static void Destroy(GameObject obj)
		{
			NetworkIdentity uv = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
			// An object with no NetworkIdentity is simply destroyed here, while UNET's Destroy
			// logs an error for it and leaves the object in place.
			if (uv == null || uv.netId.IsEmpty()) { if (obj != null) Object.Destroy(obj); return; }
			// Scene objects (non-empty scene id) are only reset here and stay on the server, while
			// UNET's Destroy destroys the server copy of every spawned object.
			DestroyObject(uv, uv.sceneId.IsEmpty());
		}

		public static void UnSpawn(GameObject obj)
		{
			NetworkIdentity uv = obj != null ? obj.GetComponent<NetworkIdentity>() : null;
			if (uv == null || uv.netId.IsEmpty()) { Debug.LogWarning("UnSpawn: object is not spawned: " + obj); return; }
			DestroyObject(uv, false);
		}

		// ---- stopping

		public static void DisconnectAll()
		{
			if (s_Instance == null) return;
			foreach (NetworkConnection c in s_Instance.m_Connections.All())
			{
				if (c == null) continue;
				c.Disconnect();
				c.Dispose();
			}
			s_Instance.m_Connections = new ConnectionArray();
			RemoveLocalClient();
		}

		/// <summary>Stops serving: the spawned objects are dropped (destroyed unless scene objects, with no
		/// OnNetworkDestroy), connections are closed and the instance is dropped, so the next start may install another
		/// subclass.</summary>
		public static void Shutdown()
		{
			// Inactive first: a destroy callback that stops the server again finds nothing left to stop.
			NetworkServer s = s_Instance;
			s_Active = false;
			if (s != null)
			{
				foreach (NetworkIdentity uv in new List<NetworkIdentity>(s.m_Objects.Values))
				{
					if (uv == null) continue;
					ClientScene.ForgetObject(uv);
					if (uv.sceneId.IsEmpty()) Object.Destroy(uv.gameObject); else uv.ResetState();
				}
				s.m_Objects.Clear();
				DisconnectAll();
			}
			lock (s_Sync) if (s_Instance == s) s_Instance = null;
			NetworkManager.CancelSceneLoad();
		}
	}
}
