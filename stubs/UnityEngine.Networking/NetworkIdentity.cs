// Stand-in of UNET (engine not available): NetworkIdentity, NetworkBehaviour (commands, rpcs, sync vars), SyncList, NetworkTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UnityEngine.Networking
{
	/// <summary>Gives a GameObject its network id and roles; the server spawns it, clients create it from
	/// the spawn message, and commands, rpcs and state updates are routed to its NetworkBehaviours.</summary>
	public sealed class NetworkIdentity : MonoBehaviour
	{
		// Set up on the prefab or scene object (the inspector's part).
		NetworkSceneId m_SceneId;
		NetworkHash128 m_AssetId;
		bool m_ServerOnly;
		bool m_LocalPlayerAuthority;

		// Runtime state.
		NetworkInstanceId m_NetId;
		bool m_IsServer, m_IsClient, m_HasAuthority, m_IsLocalPlayer, m_NetworkDestroyed;
		short m_PlayerId = -1;
		NetworkConnection m_ConnectionToServer, m_ConnectionToClient, m_ClientAuthorityOwner;
		List<NetworkConnection> m_Observers = new List<NetworkConnection>();
		NetworkBehaviour[] m_NetworkBehaviours;
		static uint s_NextNetworkId = 1;

		public bool isClient { get { return m_IsClient; } }
		public bool isServer { get { return m_IsServer && NetworkServer.active; } }
		public bool hasAuthority { get { return m_HasAuthority; } }
		public bool isLocalPlayer { get { return m_IsLocalPlayer; } }
		public NetworkInstanceId netId { get { return m_NetId; } }
		public NetworkSceneId sceneId { get { return m_SceneId; } }
		public short playerControllerId { get { return m_PlayerId; } }
		public NetworkConnection connectionToServer { get { return m_ConnectionToServer; } }
		public NetworkConnection connectionToClient { get { return m_ConnectionToClient; } }
		public NetworkConnection clientAuthorityOwner { get { return m_ClientAuthorityOwner; } }
		public bool serverOnly { get { return m_ServerOnly; } set { m_ServerOnly = value; } }
		public bool localPlayerAuthority { get { return m_LocalPlayerAuthority; } set { m_LocalPlayerAuthority = value; } }
		public ReadOnlyCollection<NetworkConnection> observers { get { return m_Observers.AsReadOnly(); } }

		/// <summary>The prefab's asset id. Unless set, it is derived from the object's name (without "(Clone)"),
		/// so a prefab and its clones, on every peer, share it.</summary>
		public NetworkHash128 assetId
		{
			get
			{
				if (!m_AssetId.IsValid())
				{
					string n = gameObject.name;
					while (n.EndsWith("(Clone)")) n = n.Substring(0, n.Length - 7).TrimEnd();
					// UNET takes a prefab's asset id from the editor's asset GUID. This stub
					// hashes the trimmed object name, so two different prefabs with the same name
					// get the same id.
					m_AssetId = NetworkHash128.FromName(n);
				}
				return m_AssetId;
			}
		}
		public void SetAssetId(NetworkHash128 newAssetId) { m_AssetId = newAssetId; }

		void Awake()
		{
			// A clone must not inherit the runtime state of the object it was copied from.
			m_NetId = NetworkInstanceId.Zero;
			m_IsServer = m_IsClient = m_HasAuthority = m_IsLocalPlayer = m_NetworkDestroyed = false;
			m_PlayerId = -1;
			m_ConnectionToServer = m_ConnectionToClient = m_ClientAuthorityOwner = null;
			m_Observers = new List<NetworkConnection>();
			m_NetworkBehaviours = null;
		}

		void OnDestroy()
		{
			if (m_IsServer && NetworkServer.active && !m_NetworkDestroyed) NetworkServer.DestroyObject(this, false);
			ClientScene.ForgetObject(this);
		}

		internal NetworkBehaviour[] behaviours
		{
			get
			{
				if (m_NetworkBehaviours == null) m_NetworkBehaviours = GetComponents<NetworkBehaviour>();
				return m_NetworkBehaviours;
			}
		}

		internal void SetNetworkInstanceId(NetworkInstanceId newNetId) { m_NetId = newNetId; }
		internal void SetConnectionToServer(NetworkConnection conn) { m_ConnectionToServer = conn; }
		internal void SetConnectionToClient(NetworkConnection conn) { m_ConnectionToClient = conn; }
		internal void SetLocalPlayerId(short id) { m_PlayerId = id; }
		internal void SetClientOwner(NetworkConnection conn) { m_ClientAuthorityOwner = conn; }
		internal void ClearClientOwner() { m_ClientAuthorityOwner = null; }
		internal bool IsOwnedBy(NetworkConnection conn) { return conn != null && (m_ConnectionToClient == conn || m_ClientAuthorityOwner == conn); }

		void Each(string what, Action<NetworkBehaviour> call)
		{
			foreach (NetworkBehaviour b in behaviours)
			{
				try { call(b); }
				catch (Exception e) { Debug.LogError("Exception in " + what + " of " + b.GetType().Name + ": " + e); }
			}
		}

		internal void OnStartServer()
		{
			if (m_IsServer) return;
			m_IsServer = true;
			m_NetworkDestroyed = false;
			m_HasAuthority = !m_LocalPlayerAuthority && m_ClientAuthorityOwner == null;
			if (m_NetId.IsEmpty()) m_NetId = new NetworkInstanceId(s_NextNetworkId++);
			Each("OnStartServer", b => b.OnStartServer());
		}

		internal void OnStartClient()
		{
			if (m_IsClient) return;
			m_IsClient = true;
			Each("OnStartClient", b => b.OnStartClient());
		}

		internal void SetLocalPlayer(short localPlayerControllerId)
		{
			m_IsLocalPlayer = true;
			m_PlayerId = localPlayerControllerId;
			bool gotAuthority = !m_HasAuthority && (m_LocalPlayerAuthority || m_IsServer);
			if (m_LocalPlayerAuthority || m_IsServer) m_HasAuthority = true;
			if (gotAuthority) Each("OnStartAuthority", b => b.OnStartAuthority());
			Each("OnStartLocalPlayer", b => b.OnStartLocalPlayer());
		}

		internal void ForceAuthority(bool authority)
		{
			if (m_HasAuthority == authority) return;
			m_HasAuthority = authority;
			if (authority) Each("OnStartAuthority", b => b.OnStartAuthority());
			else Each("OnStopAuthority", b => b.OnStopAuthority());
		}

		internal void OnNetworkDestroy()
		{
			if (m_NetworkDestroyed) return;
			m_NetworkDestroyed = true;
			Each("OnNetworkDestroy", b => b.OnNetworkDestroy());
			m_IsServer = false;
		}

		/// <summary>Back to unspawned, so a pooled object can be spawned again with a new id.</summary>
		internal void ResetState()
		{
			foreach (NetworkConnection c in m_Observers) c.m_VisList.Remove(this);
			if (m_ClientAuthorityOwner != null) m_ClientAuthorityOwner.RemoveOwnedObject(this);
			Awake();
		}

		internal void AddObserver(NetworkConnection conn)
		{
			if (m_Observers.Contains(conn)) return;
			m_Observers.Add(conn);
			conn.m_VisList.Add(this);
		}
		internal void RemoveObserverInternal(NetworkConnection conn) { m_Observers.Remove(conn); }

		/// <summary>Full state: the count of behaviours, then each behaviour's OnSerialize(forceAll) as a sized block.</summary>
		internal byte[] SerializeAll()
		{
			NetworkWriter w = new NetworkWriter(), part = new NetworkWriter();
			w.Write((byte)behaviours.Length);
			foreach (NetworkBehaviour b in behaviours)
			{
				part.SeekZero();
				b.OnSerialize(part, true);
				w.WriteBytesAndSize(part.AsArray(), part.Position);
			}
			return w.ToArray();
		}

		internal void DeserializeAll(byte[] payload)
		{
			if (payload == null || payload.Length == 0) return;
			NetworkReader r = new NetworkReader(payload);
			int n = r.ReadByte();
			for (int i = 0; i < n; i++)
			{
				byte[] block = r.ReadBytesAndSize();
				if (i < behaviours.Length) DeserializeBlock(behaviours[i], block, true);
			}
		}

		static void DeserializeBlock(NetworkBehaviour b, byte[] block, bool initial)
		{
			try { b.OnDeserialize(new NetworkReader(block), initial); }
			catch (Exception e) { Debug.LogError("Exception in OnDeserialize of " + b.GetType().Name + ": " + e); }
		}

		/// <summary>Server, each update: the dirty behaviours' OnSerialize(false) go out as one UpdateVars message
		/// (count, then [index, sized block] per behaviour), and their dirty bits are cleared.</summary>
		internal void UNetUpdate()
		{
			NetworkWriter w = null, part = null;
			int count = 0;
			for (int i = 0; i < behaviours.Length; i++)
			{
				NetworkBehaviour b = behaviours[i];
				if (b == null || b.syncVarDirtyBitsInternal == 0) continue;
				if (w == null) { w = new NetworkWriter(); part = new NetworkWriter(); }
				part.SeekZero();
				b.OnSerialize(part, false);
				b.ClearAllDirtyBits();
				w.Write((byte)i);
				w.WriteBytesAndSize(part.AsArray(), part.Position);
				count++;
			}
			if (count == 0) return;
			NetworkWriter msg = new NetworkWriter();
			msg.StartMessage(MsgType.UpdateVars);
			msg.Write(m_NetId);
			msg.Write((byte)count);
			ArraySegment<byte> body = w.AsArraySegment();
			msg.Write(body.Array, 0, body.Count);
			msg.FinishMessage();
			// UNET groups dirty behaviours by their GetNetworkChannel and sends each behaviour
			// only after its send interval has passed. This stub ignores both, so every dirty
			// behaviour goes out in one message on DefaultReliable each time UNetUpdate runs.
			NetworkServer.SendWriterToObservers(this, msg, Channels.DefaultReliable, false);
		}

		internal void OnUpdateVars(NetworkReader reader)
		{
			int count = reader.ReadByte();
			for (int k = 0; k < count; k++)
			{
				int i = reader.ReadByte();
				byte[] block = reader.ReadBytesAndSize();
				if (i < behaviours.Length) DeserializeBlock(behaviours[i], block, false);
			}
		}

		internal void HandleInvoke(NetworkBehaviour.UNetInvokeType kind, int hash, NetworkReader reader)
		{
			foreach (NetworkBehaviour b in behaviours)
				if (NetworkBehaviour.InvokeHandler(kind, hash, b, reader)) return;
			Debug.LogError("Found no " + kind + " with hash " + hash + " on " + name + " netId " + m_NetId);
		}
	}

	/// <summary>Base of networked scripts: roles, the sync var dirty mask, and the registries of command,
	/// rpc and sync list invokers (by type and hash) that woven code fills in its static constructor.</summary>
	[RequireComponent(typeof(NetworkIdentity))]
	public class NetworkBehaviour : MonoBehaviour
	{
		public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);
		internal enum UNetInvokeType { Command, ClientRpc, SyncEvent, SyncList }

		class Invoker { public UNetInvokeType kind; public Type invokeClass; public CmdDelegate invokeFunction; }
		static readonly Dictionary<int, List<Invoker>> s_Invokers = new Dictionary<int, List<Invoker>>();

		uint m_SyncVarDirtyBits;
		NetworkIdentity m_MyView;

		public bool localPlayerAuthority { get { return myView.localPlayerAuthority; } }
		public bool isServer { get { return myView.isServer; } }
		public bool isClient { get { return myView.isClient; } }
		public bool isLocalPlayer { get { return myView.isLocalPlayer; } }
		public bool hasAuthority { get { return myView.hasAuthority; } }
		public NetworkInstanceId netId { get { return myView.netId; } }
		public NetworkConnection connectionToServer { get { return myView.connectionToServer; } }
		public NetworkConnection connectionToClient { get { return myView.connectionToClient; } }
		public short playerControllerId { get { return myView.playerControllerId; } }
		public NetworkIdentity netIdentity { get { return myView; } }
		protected uint syncVarDirtyBits { get { return m_SyncVarDirtyBits; } }
		internal uint syncVarDirtyBitsInternal { get { return m_SyncVarDirtyBits; } }
		protected bool syncVarHookGuard { get; set; }

		NetworkIdentity myView
		{
			get
			{
				if (m_MyView == null)
				{
					// RequireComponent's part: a networked script always has an identity beside it.
					m_MyView = GetComponent<NetworkIdentity>();
					if (m_MyView == null) m_MyView = gameObject.AddComponent<NetworkIdentity>();
				}
				return m_MyView;
			}
		}

		static void Register(UNetInvokeType kind, Type invokeClass, int hash, CmdDelegate func)
		{
			List<Invoker> list;
			if (!s_Invokers.TryGetValue(hash, out list)) s_Invokers[hash] = list = new List<Invoker>();
			list.RemoveAll(i => i.kind == kind && i.invokeClass == invokeClass);
			list.Add(new Invoker { kind = kind, invokeClass = invokeClass, invokeFunction = func });
		}
		public static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func) { Register(UNetInvokeType.Command, invokeClass, cmdHash, func); }
		public static void RegisterRpcDelegate(Type invokeClass, int cmdHash, CmdDelegate func) { Register(UNetInvokeType.ClientRpc, invokeClass, cmdHash, func); }
		public static void RegisterSyncListDelegate(Type invokeClass, int cmdHash, CmdDelegate func) { Register(UNetInvokeType.SyncList, invokeClass, cmdHash, func); }

		internal static bool InvokeHandler(UNetInvokeType kind, int hash, NetworkBehaviour target, NetworkReader reader)
		{
			List<Invoker> list;
			if (target == null || !s_Invokers.TryGetValue(hash, out list)) return false;
			Invoker inv = list.Find(i => i.kind == kind && i.invokeClass == target.GetType()) ?? list.Find(i => i.kind == kind && i.invokeClass.IsInstanceOfType(target));
			if (inv == null) return false;
			try { inv.invokeFunction(target, reader); }
			catch (Exception e) { Debug.LogError("Exception in " + kind + " " + hash + " of " + target.GetType().Name + ": " + e); }
			return true;
		}

		/// <summary>Client: the woven sender's writer ([0][5] hash netId args) gets its length and goes to the server.</summary>
		protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName)
		{
			if (!isLocalPlayer && !hasAuthority)
			{
				Debug.LogWarning("Trying to send command " + cmdName + " for object without authority.");
				return;
			}
			if (ClientScene.readyConnection == null)
			{
				Debug.LogError("Send command " + cmdName + " attempted with no client running.");
				return;
			}
			writer.FinishMessage();
			ClientScene.readyConnection.SendWriter(writer, channelId);
		}

		/// <summary>Server: the woven sender's writer ([0][2] hash netId args) goes to every ready observer.</summary>
		protected void SendRPCInternal(NetworkWriter writer, int channelId, string rpcName)
		{
			if (!isServer)
			{
				Debug.LogWarning("ClientRpc " + rpcName + " called on un-spawned object: " + name);
				return;
			}
			writer.FinishMessage();
			NetworkServer.SendWriterToObservers(myView, writer, channelId, true);
		}

		protected void SetSyncVar<T>(T value, ref T fieldValue, uint dirtyBit)
		{
			bool changed = value == null ? fieldValue != null : !value.Equals(fieldValue);
			if (!changed) return;
			SetDirtyBit(dirtyBit);
			fieldValue = value;
		}

		public void SetDirtyBit(uint dirtyBit) { m_SyncVarDirtyBits |= dirtyBit; }
		public void ClearAllDirtyBits() { m_SyncVarDirtyBits = 0; }

		public virtual bool OnSerialize(NetworkWriter writer, bool initialState) { return false; }
		public virtual void OnDeserialize(NetworkReader reader, bool initialState) { }
		public virtual void OnNetworkDestroy() { }
		public virtual void OnStartServer() { }
		public virtual void OnStartClient() { }
		public virtual void OnStartLocalPlayer() { }
		public virtual void OnStartAuthority() { }
		public virtual void OnStopAuthority() { }

		public virtual int GetNetworkChannel()
		{
			object[] a = GetType().GetCustomAttributes(typeof(NetworkSettingsAttribute), true);
			return a.Length > 0 ? ((NetworkSettingsAttribute)a[0]).channel : Channels.DefaultReliable;
		}
		public virtual float GetNetworkSendInterval()
		{
			object[] a = GetType().GetCustomAttributes(typeof(NetworkSettingsAttribute), true);
			return a.Length > 0 ? ((NetworkSettingsAttribute)a[0]).sendInterval : 0.1f;
		}
	}

	/// <summary>A list kept on the server and mirrored on clients by one SyncList message per change
	/// ([0][9] hash netId op index item); the owning behaviour sends the whole list in its own OnSerialize.</summary>
	public abstract class SyncList<T> : IList<T>
	{
		public delegate void SyncListChanged(Operation op, int itemIndex);
		public enum Operation { OP_ADD, OP_CLEAR, OP_INSERT, OP_REMOVE, OP_REMOVEAT, OP_SET, OP_DIRTY }

		readonly List<T> m_Objects = new List<T>();
		NetworkBehaviour m_Behaviour;
		int m_CmdHash;

		public SyncListChanged Callback { get; set; }
		public int Count { get { return m_Objects.Count; } }
		public bool IsReadOnly { get { return false; } }

		public abstract void SerializeItem(NetworkWriter writer, T item);
		public abstract T DeserializeItem(NetworkReader reader);

		public void InitializeBehaviour(NetworkBehaviour beh, int cmdHash) { m_Behaviour = beh; m_CmdHash = cmdHash; }

		static bool HasItem(Operation op) { return op != Operation.OP_CLEAR && op != Operation.OP_REMOVEAT; }

		void SendMsg(Operation op, int itemIndex, T item)
		{
			if (m_Behaviour == null || !m_Behaviour.isServer) return;
			NetworkWriter w = new NetworkWriter();
			w.StartMessage(MsgType.SyncList);
			w.WritePackedUInt32((uint)m_CmdHash);
			w.Write(m_Behaviour.netId);
			w.Write((byte)op);
			w.WritePackedUInt32((uint)itemIndex);
			if (HasItem(op)) SerializeItem(w, item);
			w.FinishMessage();
			NetworkServer.SendWriterToObservers(m_Behaviour.netIdentity, w, m_Behaviour.GetNetworkChannel(), false);
			if (m_Behaviour.isClient && Callback != null) Callback(op, itemIndex);
		}

		/// <summary>Client: applies one change read after the hash and netId, then calls Callback.</summary>
		public void HandleMsg(NetworkReader reader)
		{
			Operation op = (Operation)reader.ReadByte();
			int itemIndex = (int)reader.ReadPackedUInt32();
			T item = HasItem(op) ? DeserializeItem(reader) : default(T);
			switch (op)
			{
				case Operation.OP_ADD: m_Objects.Add(item); break;
				case Operation.OP_CLEAR: m_Objects.Clear(); break;
				case Operation.OP_INSERT: m_Objects.Insert(itemIndex, item); break;
				case Operation.OP_REMOVE:
				case Operation.OP_REMOVEAT: m_Objects.RemoveAt(itemIndex); break;
				case Operation.OP_SET:
				case Operation.OP_DIRTY: m_Objects[itemIndex] = item; break;
			}
			if (Callback != null) Callback(op, itemIndex);
		}

		public void Add(T item) { m_Objects.Add(item); SendMsg(Operation.OP_ADD, m_Objects.Count - 1, item); }
		public void Clear() { m_Objects.Clear(); SendMsg(Operation.OP_CLEAR, 0, default(T)); }
		public bool Contains(T item) { return m_Objects.Contains(item); }
		public void CopyTo(T[] array, int index) { m_Objects.CopyTo(array, index); }
		public int IndexOf(T item) { return m_Objects.IndexOf(item); }
		public void Insert(int index, T item) { m_Objects.Insert(index, item); SendMsg(Operation.OP_INSERT, index, item); }
		public bool Remove(T item)
		{
			int i = m_Objects.IndexOf(item);
			if (i < 0) return false;
			m_Objects.RemoveAt(i);
			SendMsg(Operation.OP_REMOVE, i, item);
			return true;
		}
		public void RemoveAt(int index) { T item = m_Objects[index]; m_Objects.RemoveAt(index); SendMsg(Operation.OP_REMOVEAT, index, item); }
		public void Dirty(int index) { SendMsg(Operation.OP_DIRTY, index, m_Objects[index]); }
		public T this[int i]
		{
			get { return m_Objects[i]; }
			set
			{
				bool changed = value == null ? m_Objects[i] != null : !value.Equals(m_Objects[i]);
				m_Objects[i] = value;
				if (changed) SendMsg(Operation.OP_SET, i, value);
			}
		}
		public IEnumerator<T> GetEnumerator() { return m_Objects.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public abstract class SyncListStruct<T> : SyncList<T> where T : struct { }

	/// <summary>Keeps an object's position and rotation in step: the server (or the client with authority,
	/// through LocalPlayerTransform messages) sends them at most every sendInterval when they changed.</summary>
	public class NetworkTransform : NetworkBehaviour
	{
		float m_SendInterval = 0.1f;
		float m_LastSend;
		Vector3 m_LastPos;
		Quaternion m_LastRot;

		public float sendInterval { get { return m_SendInterval; } set { m_SendInterval = value; } }
		public override int GetNetworkChannel() { return Channels.DefaultUnreliable; }
		public override float GetNetworkSendInterval() { return m_SendInterval; }

		bool Moved()
		{
			Vector3 p = transform.position; Quaternion q = transform.rotation;
			return (p - m_LastPos).sqrMagnitude > 1e-8f || Math.Abs(q.x - m_LastRot.x) + Math.Abs(q.y - m_LastRot.y) + Math.Abs(q.z - m_LastRot.z) + Math.Abs(q.w - m_LastRot.w) > 1e-6f;
		}

		static bool Remote(NetworkConnection c) { return c != null && !(c is ULocalConnectionToClient); }

		void Remember() { m_LastPos = transform.position; m_LastRot = transform.rotation; m_LastSend = Time.time; }

		void FixedUpdate()
		{
			if (Time.time - m_LastSend < m_SendInterval) return;
			NetworkIdentity id = netIdentity;
			bool remoteOwned = (id.localPlayerAuthority && Remote(id.connectionToClient)) || Remote(id.clientAuthorityOwner);
			if (isServer && !remoteOwned)
			{
				if (Moved()) { Remember(); SetDirtyBit(1); }
			}
			else if (!isServer && hasAuthority && ClientScene.readyConnection != null && Moved())
			{
				Remember();
				NetworkWriter w = new NetworkWriter();
				w.StartMessage(MsgType.LocalPlayerTransform);
				w.Write(netId);
				w.Write(transform.position);
				w.Write(transform.rotation);
				w.FinishMessage();
				ClientScene.readyConnection.SendWriter(w, GetNetworkChannel());
			}
		}

		/// <summary>Server handler of LocalPlayerTransform: moves the owner's object and passes the move on.</summary>
		internal static void HandleTransform(NetworkMessage netMsg)
		{
			NetworkIdentity uv = NetworkServer.FindLocalObjectIdentity(netMsg.reader.ReadNetworkId());
			if (uv == null || !uv.IsOwnedBy(netMsg.conn)) return;
			uv.transform.position = netMsg.reader.ReadVector3();
			uv.transform.rotation = netMsg.reader.ReadQuaternion();
			NetworkTransform nt = uv.GetComponent<NetworkTransform>();
			if (nt != null) { nt.Remember(); nt.SetDirtyBit(1); }
		}

		public override bool OnSerialize(NetworkWriter writer, bool initialState)
		{
			writer.Write(transform.position);
			writer.Write(transform.rotation);
			return true;
		}

		public override void OnDeserialize(NetworkReader reader, bool initialState)
		{
			Vector3 p = reader.ReadVector3(); Quaternion q = reader.ReadQuaternion();
			if (isServer || (hasAuthority && !initialState)) return;
			// UNET's NetworkTransform can interpolate toward the states it receives and offers
			// rigidbody and character controller sync modes. This stub snaps the transform
			// straight to each received position and rotation.
			transform.position = p;
			transform.rotation = q;
			Remember();
		}
	}
}
