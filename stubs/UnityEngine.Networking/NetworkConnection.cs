// Stand-in of UNET (engine not available): connections, channel buffers, the host's local connection pair, player controllers, internal messages.
using System;
using System.Collections.Generic;
using UnityEngine.Networking.NetworkSystem;

namespace UnityEngine.Networking
{
	/// <summary>One end of a link. A subclass gives the transport (SendBytes); received bytes go to
	/// HandleBytes, which splits them into messages and calls the registered handlers.</summary>
	public class NetworkConnection : IDisposable
	{
		protected ChannelBuffer[] m_Channels;
		protected NetworkWriter m_Writer = new NetworkWriter();
		NetworkMessageHandlers m_MessageHandlers;
		readonly List<PlayerController> m_PlayerControllers = new List<PlayerController>();
		internal readonly HashSet<NetworkIdentity> m_VisList = new HashSet<NetworkIdentity>();
		HashSet<NetworkInstanceId> m_ClientOwnedObjects;
		float m_MaxDelay = 0.01f;

		public int hostId = -1;
		public int connectionId = -1;
		public bool isReady;
		public string address = "";
		public float lastMessageTime;

		public List<PlayerController> playerControllers { get { return m_PlayerControllers; } }
		public HashSet<NetworkInstanceId> clientOwnedObjects { get { return m_ClientOwnedObjects; } }
		public bool isConnected { get { return hostId != -1; } }

		public void SetHandlers(NetworkMessageHandlers handlers) { m_MessageHandlers = handlers; }
		/// <summary>
		/// SetMaxDelay only stores the value and nothing in this stub reads it, whereas in UNET the
		/// delay reaches the channel buffers and decides how long they hold queued messages before
		/// sending them.
		/// </summary>
		public void SetMaxDelay(float seconds) { m_MaxDelay = seconds; }

		public bool SetChannelOption(int channelId, ChannelOption option, int value)
		{
			if (m_Channels == null || channelId < 0 || channelId >= m_Channels.Length) return false;
			return m_Channels[channelId].SetOption(option, value);
		}

		public bool CheckHandler(short msgType) { return m_MessageHandlers != null && m_MessageHandlers.GetHandler(msgType) != null; }

		public bool InvokeHandlerNoData(short msgType) { return InvokeHandler(msgType, null, 0); }

		public bool InvokeHandler(short msgType, NetworkReader reader, int channelId)
		{
			NetworkMessageDelegate handler = m_MessageHandlers != null ? m_MessageHandlers.GetHandler(msgType) : null;
			if (handler == null)
			{
				if (LogFilter.logError) Debug.LogError("Unknown message ID " + msgType + " connId:" + connectionId);
				return false;
			}
			handler(new NetworkMessage { msgType = msgType, conn = this, reader = reader, channelId = channelId });
			return true;
		}

		/// <summary>Splits a packet into messages ([ushort length][short msgType][body]) and dispatches each.</summary>
		protected internal void HandleBytes(byte[] buffer, int receivedSize, int channelId)
		{
			NetworkReader reader = new NetworkReader(buffer, Math.Min(receivedSize, buffer.Length));
			while (reader.Position + 4 <= receivedSize)
			{
				ushort size = reader.ReadUInt16();
				short msgType = reader.ReadInt16();
				if (reader.Position + size > receivedSize)
				{
					Debug.LogError("NetworkConnection: message " + msgType + " claims " + size + " bytes, packet has " + (receivedSize - reader.Position));
					return;
				}
				byte[] body = reader.ReadBytes(size);
				lastMessageTime = Time.time;
				InvokeHandler(msgType, new NetworkReader(body), channelId);
			}
		}

		public virtual void TransportRecieve(byte[] bytes, int numBytes, int channelId) { HandleBytes(bytes, numBytes, channelId); }

		/// <summary>The transport's send. A connection made without a transport has nowhere to send.</summary>
		public virtual bool SendBytes(byte[] bytes, int numBytes, int channelId)
		{
			// The base SendBytes here has no transport, so it only logs and returns false. In
			// UNET, SendBytes puts the bytes into the channel buffer, and TransportSend passes
			// them to NetworkTransport.
			if (LogFilter.logError) Debug.LogError("NetworkConnection " + connectionId + ": no transport to send " + numBytes + " bytes on");
			return false;
		}

		public virtual bool Send(short msgType, MessageBase msg) { return SendByChannel(msgType, msg, Channels.DefaultReliable); }

		public virtual bool SendByChannel(short msgType, MessageBase msg, int channelId)
		{
			m_Writer.StartMessage(msgType);
			msg.Serialize(m_Writer);
			m_Writer.FinishMessage();
			return SendWriter(m_Writer, channelId);
		}

		/// <summary>Queues the writer's bytes on the channel (sent at the next flush), or sends them at
		/// once when the connection has no channel buffers.</summary>
		public virtual bool SendWriter(NetworkWriter writer, int channelId)
		{
			ArraySegment<byte> seg = writer.AsArraySegment();
			if (m_Channels == null) return SendBytes(seg.Array, seg.Count, channelId);
			if (channelId < 0 || channelId >= m_Channels.Length)
			{
				Debug.LogError("NetworkConnection " + connectionId + ": no channel " + channelId);
				return false;
			}
			return m_Channels[channelId].SendBytes(seg.Array, seg.Count);
		}

		public void FlushChannels()
		{
			if (m_Channels == null) return;
			foreach (ChannelBuffer c in m_Channels) if (c != null) c.Flush();
		}

		public virtual void Disconnect()
		{
			address = "";
			isReady = false;
			ClientScene.HandleClientDisconnect(this);
			if (hostId == -1) return;
			// UNET also calls NetworkTransport.Disconnect for this host and connection at this
			// point. This stub closes nothing at the transport level and only resets the fields
			// and observers shown here.
			RemoveObservers();
			hostId = -1;
		}

		public void RemoveObservers()
		{
			foreach (NetworkIdentity uv in new List<NetworkIdentity>(m_VisList))
				if (uv != null) uv.RemoveObserverInternal(this);
			m_VisList.Clear();
		}

		internal void AddOwnedObject(NetworkIdentity uv)
		{
			if (m_ClientOwnedObjects == null) m_ClientOwnedObjects = new HashSet<NetworkInstanceId>();
			m_ClientOwnedObjects.Add(uv.netId);
		}
		internal void RemoveOwnedObject(NetworkIdentity uv) { if (m_ClientOwnedObjects != null) m_ClientOwnedObjects.Remove(uv.netId); }

		internal void SetPlayerController(PlayerController player)
		{
			while (player.playerControllerId >= m_PlayerControllers.Count) m_PlayerControllers.Add(new PlayerController());
			m_PlayerControllers[player.playerControllerId] = player;
		}
		internal void RemovePlayerController(short playerControllerId)
		{
			for (int i = 0; i < m_PlayerControllers.Count; i++)
				if (m_PlayerControllers[i].playerControllerId == playerControllerId) { m_PlayerControllers[i] = new PlayerController(); return; }
		}
		internal bool GetPlayerController(short playerControllerId, out PlayerController playerController)
		{
			playerController = m_PlayerControllers.Find(p => p.IsValid && p.playerControllerId == playerControllerId);
			return playerController != null;
		}

		public void Dispose()
		{
			if (m_ClientOwnedObjects != null)
				foreach (NetworkInstanceId id in new List<NetworkInstanceId>(m_ClientOwnedObjects))
				{
					NetworkIdentity uv = NetworkServer.FindLocalObjectIdentity(id);
					if (uv != null) uv.ClearClientOwner();
				}
			m_ClientOwnedObjects = null;
			m_Channels = null;
		}

		public override string ToString() { return "hostId: " + hostId + " connectionId: " + connectionId + " isReady: " + isReady; }
	}

	/// <summary>Collects a channel's messages into packets of up to bufferSize bytes and hands each full
	/// packet to the connection's SendBytes on flush.</summary>
	public class ChannelBuffer
	{
		readonly NetworkConnection m_Connection;
		readonly byte m_ChannelId;
		readonly bool m_IsReliable;
		readonly int m_MaxPacketSize;
		byte[] m_Packet;
		int m_PacketPos;
		readonly Queue<byte[]> m_Pending = new Queue<byte[]>();
		int m_MaxPendingPackets = 16;

		public ChannelBuffer(NetworkConnection conn, int bufferSize, byte cid, bool isReliable)
		{
			m_Connection = conn;
			m_MaxPacketSize = Math.Max(bufferSize, 16);
			m_Packet = new byte[m_MaxPacketSize];
			m_ChannelId = cid;
			m_IsReliable = isReliable;
		}

		public bool SetOption(ChannelOption option, int value)
		{
			// Only MaxPendingBuffers is accepted here, and every other option returns false.
			// UNET's ChannelBuffer also accepts options such as AllowFragmentation.
			if (option != ChannelOption.MaxPendingBuffers || value < 1 || value > 512) return false;
			m_MaxPendingPackets = value;
			return true;
		}

		public bool SendBytes(byte[] bytes, int bytesToSend)
		{
			// An oversized message is always sent here as one separate packet. UNET instead sends
			// it in fragments when fragmentation is allowed on the channel, and otherwise logs an
			// error and returns false.
			if (bytesToSend > m_MaxPacketSize)
			{
				// A message bigger than a packet goes alone, after what is already queued.
				Flush();
				return Transmit(bytes, bytesToSend);
			}
			if (m_PacketPos + bytesToSend > m_MaxPacketSize)
			{
				QueuePacket();
				if (m_Pending.Count > m_MaxPendingPackets)
				{
					Debug.LogError("ChannelBuffer " + m_ChannelId + ": more than " + m_MaxPendingPackets + " pending packets");
					if (!m_IsReliable) { m_Pending.Dequeue(); }
				}
			}
			Array.Copy(bytes, 0, m_Packet, m_PacketPos, bytesToSend);
			m_PacketPos += bytesToSend;
			return true;
		}

		void QueuePacket()
		{
			if (m_PacketPos == 0) return;
			byte[] p = new byte[m_PacketPos];
			Array.Copy(m_Packet, p, m_PacketPos);
			m_Pending.Enqueue(p);
			m_PacketPos = 0;
		}

		bool Transmit(byte[] bytes, int n) { return m_Connection.SendBytes(bytes, n, m_ChannelId); }

		public bool Flush()
		{
			QueuePacket();
			bool ok = true;
			while (m_Pending.Count > 0) { byte[] p = m_Pending.Dequeue(); ok &= Transmit(p, p.Length); }
			return ok;
		}
	}

	public class PlayerController
	{
		public const int MaxPlayersPerClient = 32;
		public short playerControllerId = -1;
		public NetworkIdentity unetView;
		public GameObject gameObject;
		public PlayerController() { }
		internal PlayerController(GameObject go, short playerControllerId)
		{
			gameObject = go;
			unetView = go.GetComponent<NetworkIdentity>();
			this.playerControllerId = playerControllerId;
		}
		public bool IsValid { get { return playerControllerId != -1; } }
	}

	/// <summary>Server side of the host's own client: packets are queued for the LocalClient, which reads them in its Update.</summary>
	class ULocalConnectionToClient : NetworkConnection
	{
		readonly LocalClient m_Client;
		public ULocalConnectionToClient(LocalClient client) { m_Client = client; hostId = -2; connectionId = 0; address = "localClient"; }
		public LocalClient localClient { get { return m_Client; } }
		public override bool SendBytes(byte[] bytes, int numBytes, int channelId) { m_Client.Enqueue(bytes, numBytes, channelId); return true; }
	}

	/// <summary>Client side of the host's own client: packets go straight to the server's end of the pair.</summary>
	class ULocalConnectionToServer : NetworkConnection
	{
		public ULocalConnectionToServer() { hostId = -2; connectionId = 0; address = "localServer"; }
		public override bool SendBytes(byte[] bytes, int numBytes, int channelId)
		{
			NetworkConnection serverSide = NetworkServer.localConnection;
			if (serverSide == null) { Debug.LogError("Local client sent to a server that is not running"); return false; }
			byte[] copy = new byte[numBytes];
			Array.Copy(bytes, copy, numBytes);
			serverSide.HandleBytes(copy, numBytes, channelId);
			return true;
		}
	}

	// Internal messages.
	class ReadyMessage : EmptyMessage { }
	class NotReadyMessage : EmptyMessage { }

	class AddPlayerMessage : MessageBase
	{
		public short playerControllerId;
		public override void Deserialize(NetworkReader r) { playerControllerId = r.ReadInt16(); }
		public override void Serialize(NetworkWriter w) { w.Write(playerControllerId); }
	}

	class RemovePlayerMessage : AddPlayerMessage { }

	/// <summary>Spawn of a prefab (by assetId) or of a scene object (by sceneId), with the object's full state.
	/// flags: 1 = the receiver's local player, 2 = the receiver has authority.</summary>
	class ObjectSpawnMessage : MessageBase
	{
		public NetworkInstanceId netId;
		public NetworkHash128 assetId;
		public NetworkSceneId sceneId;
		public Vector3 position;
		public Quaternion rotation;
		public byte flags;
		public short playerControllerId;
		public byte[] payload;
		public override void Deserialize(NetworkReader r)
		{
			netId = r.ReadNetworkId(); assetId = r.ReadNetworkHash128(); sceneId = r.ReadSceneId();
			position = r.ReadVector3(); rotation = r.ReadQuaternion(); flags = r.ReadByte(); playerControllerId = r.ReadInt16();
			payload = r.ReadBytesAndSize();
		}
		public override void Serialize(NetworkWriter w)
		{
			w.Write(netId); w.Write(assetId); w.Write(sceneId); w.Write(position); w.Write(rotation); w.Write(flags); w.Write(playerControllerId);
			w.WriteBytesFull(payload);
		}
	}

	class ObjectDestroyMessage : MessageBase
	{
		public NetworkInstanceId netId;
		public override void Deserialize(NetworkReader r) { netId = r.ReadNetworkId(); }
		public override void Serialize(NetworkWriter w) { w.Write(netId); }
	}

	class OwnerMessage : MessageBase
	{
		public NetworkInstanceId netId;
		public short playerControllerId;
		public override void Deserialize(NetworkReader r) { netId = r.ReadNetworkId(); playerControllerId = r.ReadInt16(); }
		public override void Serialize(NetworkWriter w) { w.Write(netId); w.Write(playerControllerId); }
	}

	class CRCMessage : MessageBase
	{
		public Dictionary<string, int> scripts = new Dictionary<string, int>();
		public override void Deserialize(NetworkReader r)
		{
			int n = r.ReadUInt16();
			for (int i = 0; i < n; i++) { string name = r.ReadString(); scripts[name] = r.ReadByte(); }
		}
		public override void Serialize(NetworkWriter w)
		{
			w.Write((ushort)scripts.Count);
			foreach (var kv in scripts) { w.Write(kv.Key); w.Write((byte)kv.Value); }
		}
	}
}
