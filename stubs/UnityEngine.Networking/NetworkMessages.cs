// Stand-in of UNET (engine not available): binary writer/reader, ids, message types, handlers, small types and attributes.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine.Networking
{
	public struct NetworkInstanceId : IEquatable<NetworkInstanceId>
	{
		readonly uint m_Value;
		public NetworkInstanceId(uint value) { m_Value = value; }
		public uint Value { get { return m_Value; } }
		public bool IsEmpty() { return m_Value == 0; }
		public static NetworkInstanceId Zero = new NetworkInstanceId(0);
		public bool Equals(NetworkInstanceId other) { return m_Value == other.m_Value; }
		public override bool Equals(object obj) { return obj is NetworkInstanceId && Equals((NetworkInstanceId)obj); }
		public override int GetHashCode() { return (int)m_Value; }
		public static bool operator ==(NetworkInstanceId a, NetworkInstanceId b) { return a.m_Value == b.m_Value; }
		public static bool operator !=(NetworkInstanceId a, NetworkInstanceId b) { return a.m_Value != b.m_Value; }
		public override string ToString() { return m_Value.ToString(); }
	}

	public struct NetworkSceneId : IEquatable<NetworkSceneId>
	{
		readonly uint m_Value;
		public NetworkSceneId(uint value) { m_Value = value; }
		public uint Value { get { return m_Value; } }
		public bool IsEmpty() { return m_Value == 0; }
		public bool Equals(NetworkSceneId other) { return m_Value == other.m_Value; }
		public override bool Equals(object obj) { return obj is NetworkSceneId && Equals((NetworkSceneId)obj); }
		public override int GetHashCode() { return (int)m_Value; }
		public override string ToString() { return m_Value.ToString(); }
	}

	/// <summary>16-byte asset id, written as 32 hex digits.</summary>
	public struct NetworkHash128 : IEquatable<NetworkHash128>
	{
		internal ulong hi, lo;
		public void Reset() { hi = lo = 0; }
		public bool IsValid() { return (hi | lo) != 0; }
		public static NetworkHash128 Parse(string text)
		{
			NetworkHash128 h = new NetworkHash128();
			text = (text ?? "").Trim();
			for (int i = 0; i < 32; i++)
			{
				// A character that is not a hex digit makes Convert.ToInt32 throw FormatException
				// in this stub, unlike UNET, which reads such a digit as 0.
				ulong d = i < text.Length ? (ulong)Convert.ToInt32(text[i].ToString(), 16) : 0;
				if (i < 16) h.hi |= d << (60 - 4 * i); else h.lo |= d << (60 - 4 * (i - 16));
			}
			return h;
		}
		/// <summary>Stable id derived from a name, so every peer gives a prefab the same id.</summary>
		internal static NetworkHash128 FromName(string name)
		{
			byte[] b = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(name ?? ""));
			return new NetworkHash128 { hi = BitConverter.ToUInt64(b, 0) | 1, lo = BitConverter.ToUInt64(b, 8) };
		}
		public bool Equals(NetworkHash128 o) { return hi == o.hi && lo == o.lo; }
		public override bool Equals(object obj) { return obj is NetworkHash128 && Equals((NetworkHash128)obj); }
		public override int GetHashCode() { return (hi ^ lo).GetHashCode(); }
		public static bool operator ==(NetworkHash128 a, NetworkHash128 b) { return a.Equals(b); }
		public static bool operator !=(NetworkHash128 a, NetworkHash128 b) { return !a.Equals(b); }
		public override string ToString() { return hi.ToString("x16") + lo.ToString("x16"); }
	}

	/// <summary>Growable little-endian buffer. Messages are [ushort body length][short msgType][body].</summary>
	public class NetworkWriter
	{
		byte[] m_Buffer;
		int m_Pos;
		public NetworkWriter() { m_Buffer = new byte[64]; }
		public NetworkWriter(byte[] buffer) { m_Buffer = buffer; }
		public short Position { get { return (short)m_Pos; } }
		public void SeekZero() { m_Pos = 0; }
		public byte[] ToArray() { byte[] r = new byte[m_Pos]; Array.Copy(m_Buffer, r, m_Pos); return r; }
		public byte[] AsArray() { return m_Buffer; }
		public ArraySegment<byte> AsArraySegment() { return new ArraySegment<byte>(m_Buffer, 0, m_Pos); }

		void Room(int n)
		{
			if (m_Pos + n <= m_Buffer.Length) return;
			Array.Resize(ref m_Buffer, Math.Max(m_Pos + n, m_Buffer.Length * 2));
		}
		public void Write(byte value) { Room(1); m_Buffer[m_Pos++] = value; }
		public void Write(bool value) { Write((byte)(value ? 1 : 0)); }
		public void Write(short value) { Write((ushort)value); }
		public void Write(ushort value) { Write((byte)value); Write((byte)(value >> 8)); }
		public void Write(int value) { Write((uint)value); }
		public void Write(uint value) { for (int i = 0; i < 4; i++) Write((byte)(value >> (8 * i))); }
		public void Write(ulong value) { for (int i = 0; i < 8; i++) Write((byte)(value >> (8 * i))); }
		public void Write(float value) { Write(BitConverter.SingleToUInt32Bits(value)); }
		public void Write(string value)
		{
			byte[] b = Encoding.UTF8.GetBytes(value ?? "");
			// This stub allows strings up to 65535 UTF-8 bytes. UNET throws once a string reaches
			// its 32 KB limit.
			if (b.Length > ushort.MaxValue) throw new IndexOutOfRangeException("NetworkWriter: string too long");
			Write((ushort)b.Length);
			Write(b, 0, b.Length);
		}
		public void Write(byte[] buffer, int offset, int count) { Room(count); Array.Copy(buffer, offset, m_Buffer, m_Pos, count); m_Pos += count; }
		public void WriteBytesAndSize(byte[] buffer, int count)
		{
			if (buffer == null || count <= 0) { Write((ushort)0); return; }
			// A count above 65535 is silently truncated to 16 bits here, so the length prefix no
			// longer matches the bytes written. UNET logs an error and writes nothing in that
			// case.
			Write((ushort)count);
			Write(buffer, 0, count);
		}
		public void WriteBytesFull(byte[] buffer)
		{
			if (buffer == null) { Write((ushort)0); return; }
			WriteBytesAndSize(buffer, buffer.Length);
		}
		public void WritePackedUInt32(uint value)
		{
			// This stub writes plain 7-bit groups, low bits first, with the high bit set on every
			// byte except the last. For example, 300 becomes 0xAC 0x02. UNET's packed format
			// instead switches on value thresholds (a single byte up to 240), so the two encodings
			// do not match on the wire.
			do { byte b = (byte)(value & 0x7f); value >>= 7; Write(value != 0 ? (byte)(b | 0x80) : b); } while (value != 0);
		}
		public void Write(NetworkInstanceId value) { WritePackedUInt32(value.Value); }
		public void Write(NetworkSceneId value) { WritePackedUInt32(value.Value); }
		/// <summary>
		/// This stub writes hi and then lo as little-endian ulongs, so the bytes of digits 14-15
		/// come first. UNET writes the 16 hash bytes in hex-digit order.
		/// </summary>
		public void Write(NetworkHash128 value) { Write(value.hi); Write(value.lo); }
		public void Write(Vector3 value) { Write(value.x); Write(value.y); Write(value.z); }
		public void Write(Quaternion value) { Write(value.x); Write(value.y); Write(value.z); Write(value.w); }

		public void StartMessage(short msgType) { SeekZero(); Write((short)0); Write(msgType); }
		/// <summary>Fills the body length (everything after the 4-byte header) at the start.</summary>
		public void FinishMessage()
		{
			int size = m_Pos - 4;
			if (size < 0 || size > ushort.MaxValue) throw new InvalidOperationException("NetworkWriter: bad message size " + size);
			m_Buffer[0] = (byte)size; m_Buffer[1] = (byte)(size >> 8);
		}
	}

	public class NetworkReader
	{
		byte[] m_Buffer;
		int m_Pos, m_Length;
		public NetworkReader() : this(new byte[0]) { }
		public NetworkReader(byte[] buffer) : this(buffer, buffer.Length) { }
		internal NetworkReader(byte[] buffer, int length) { m_Buffer = buffer; m_Length = length; }
		public NetworkReader(NetworkWriter writer) : this(writer.AsArray(), writer.Position) { }
		public uint Position { get { return (uint)m_Pos; } }
		public void SeekZero() { m_Pos = 0; }

		public byte ReadByte()
		{
			if (m_Pos >= m_Length) throw new IndexOutOfRangeException("NetworkReader: read past end (" + m_Length + ")");
			return m_Buffer[m_Pos++];
		}
		public bool ReadBoolean() { return ReadByte() != 0; }
		public ushort ReadUInt16() { return (ushort)(ReadByte() | (ReadByte() << 8)); }
		public short ReadInt16() { return (short)ReadUInt16(); }
		public uint ReadUInt32() { uint v = 0; for (int i = 0; i < 4; i++) v |= (uint)ReadByte() << (8 * i); return v; }
		public int ReadInt32() { return (int)ReadUInt32(); }
		public ulong ReadUInt64() { ulong v = 0; for (int i = 0; i < 8; i++) v |= (ulong)ReadByte() << (8 * i); return v; }
		public float ReadSingle() { return BitConverter.UInt32BitsToSingle(ReadUInt32()); }
		/// <summary>
		/// Any 16-bit length is accepted here. UNET throws when a string's byte count reaches its
		/// 32 KB limit.
		/// </summary>
		public string ReadString() { return Encoding.UTF8.GetString(ReadBytes(ReadUInt16())); }
		public byte[] ReadBytes(int count)
		{
			if (count < 0 || m_Pos + count > m_Length) throw new IndexOutOfRangeException("NetworkReader: read past end (" + m_Length + ")");
			byte[] r = new byte[count];
			Array.Copy(m_Buffer, m_Pos, r, 0, count);
			m_Pos += count;
			return r;
		}
		public byte[] ReadBytesAndSize()
		{
			ushort n = ReadUInt16();
			return n == 0 ? new byte[0] : ReadBytes(n);
		}
		public uint ReadPackedUInt32() { return (uint)ReadPackedUInt64(); }
		/// <summary>
		/// This decodes only the stub's 7-bit form from WritePackedUInt32, not UNET's
		/// threshold-based packing. Reading stops after 10 bytes even if the continuation bit is
		/// still set.
		/// </summary>
		public ulong ReadPackedUInt64()
		{
			ulong v = 0; int shift = 0; byte b;
			do { b = ReadByte(); v |= (ulong)(b & 0x7f) << shift; shift += 7; } while ((b & 0x80) != 0 && shift < 64);
			return v;
		}
		public NetworkInstanceId ReadNetworkId() { return new NetworkInstanceId(ReadPackedUInt32()); }
		public NetworkSceneId ReadSceneId() { return new NetworkSceneId(ReadPackedUInt32()); }
		public NetworkHash128 ReadNetworkHash128() { return new NetworkHash128 { hi = ReadUInt64(), lo = ReadUInt64() }; }
		public Vector3 ReadVector3() { return new Vector3(ReadSingle(), ReadSingle(), ReadSingle()); }
		public Quaternion ReadQuaternion() { return new Quaternion(ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle()); }
		public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new() { TMsg m = new TMsg(); m.Deserialize(this); return m; }
	}

	public abstract class MessageBase
	{
		/// <summary>A message without fields writes nothing; subclasses write theirs.</summary>
		public virtual void Deserialize(NetworkReader reader) { }
		public virtual void Serialize(NetworkWriter writer) { }
	}

	/// <summary>Message ids. Command 5 and Rpc 2 are what woven senders write; ids above Highest (47) and
	/// Highest itself are free for the game.</summary>
	public class MsgType
	{
		public const short ObjectDestroy = 1;
		public const short Rpc = 2;
		public const short ObjectSpawn = 3;
		public const short Owner = 4;
		public const short Command = 5;
		public const short LocalPlayerTransform = 6;
		public const short SyncEvent = 7;
		public const short UpdateVars = 8;
		public const short SyncList = 9;
		public const short ObjectSpawnScene = 10;
		public const short CRC = 14;
		public const short Connect = 32;
		public const short Disconnect = 33;
		public const short Error = 34;
		public const short Ready = 35;
		public const short NotReady = 36;
		public const short AddPlayer = 37;
		public const short RemovePlayer = 38;
		public const short Scene = 39;
		public const short Highest = 47;
	}

	public class NetworkMessage
	{
		public short msgType;
		public NetworkConnection conn;
		public NetworkReader reader;
		public int channelId;
		public TMsg ReadMessage<TMsg>() where TMsg : MessageBase, new() { TMsg m = new TMsg(); m.Deserialize(reader); return m; }
	}

	public delegate void NetworkMessageDelegate(NetworkMessage netMsg);
	public delegate GameObject SpawnDelegate(Vector3 position, NetworkHash128 assetId);
	public delegate void UnSpawnDelegate(GameObject spawned);

	public class NetworkMessageHandlers
	{
		readonly Dictionary<short, NetworkMessageDelegate> m_Handlers = new Dictionary<short, NetworkMessageDelegate>();
		public void RegisterHandler(short msgType, NetworkMessageDelegate handler)
		{
			if (handler == null) { Debug.LogError("RegisterHandler id:" + msgType + " handler is null"); return; }
			m_Handlers[msgType] = handler;
		}
		public void RegisterHandlerSafe(short msgType, NetworkMessageDelegate handler)
		{
			if (!m_Handlers.ContainsKey(msgType)) RegisterHandler(msgType, handler);
		}
		public void UnregisterHandler(short msgType) { m_Handlers.Remove(msgType); }
		public NetworkMessageDelegate GetHandler(short msgType)
		{
			NetworkMessageDelegate d;
			return m_Handlers.TryGetValue(msgType, out d) ? d : null;
		}
	}

	public class Channels
	{
		public const int DefaultReliable = 0;
		public const int DefaultUnreliable = 1;
	}

	public enum ChannelOption { MaxPendingBuffers = 1 }

	/// <summary>Transport channel setup; only handed through StartClient here (there is no socket transport to configure).</summary>
	public class ConnectionConfig { }

	public enum NetworkError
	{
		Ok, WrongHost, WrongConnection, WrongChannel, NoResources, BadMessage, Timeout, MessageToLong,
		WrongOperation, VersionMismatch, CRCMismatch, DNSFailure, UsageError
	}

	public class LogFilter
	{
		public enum FilterLevel { Developer = 0, Debug = 1, Info = 2, Warn = 3, Error = 4, Fatal = 5 }
		public static int currentLogLevel = (int)FilterLevel.Info;
		public static bool logDebug { get { return currentLogLevel <= (int)FilterLevel.Debug; } }
		public static bool logError { get { return currentLogLevel <= (int)FilterLevel.Error; } }
	}

	/// <summary>Behaviour names and channel counts; the server sends them and a client compares them with its own.</summary>
	public class NetworkCRC
	{
		internal static readonly Dictionary<string, int> s_Scripts = new Dictionary<string, int>();
		public static bool scriptCRCCheck = true;
		public static void RegisterBehaviour(string name, int channel) { lock (s_Scripts) s_Scripts[name] = channel; }
		internal static bool Validate(Dictionary<string, int> remote)
		{
			lock (s_Scripts)
				foreach (var kv in remote)
				{
					int mine;
					if (s_Scripts.TryGetValue(kv.Key, out mine) && mine != kv.Value)
					{
						Debug.LogError("HLAPI CRC channel mismatch: script " + kv.Key + " has " + mine + " channels here, " + kv.Value + " on the server");
						return false;
					}
				}
			return true;
		}
	}

	// Attributes: markers only, no weaver runs; the woven members are written by hand beside them.
	[AttributeUsage(AttributeTargets.Field)] public class SyncVarAttribute : Attribute { public string hook; }
	[AttributeUsage(AttributeTargets.Method)] public class CommandAttribute : Attribute { public int channel = Channels.DefaultReliable; }
	[AttributeUsage(AttributeTargets.Method)] public class ClientRpcAttribute : Attribute { public int channel = Channels.DefaultReliable; }
	[AttributeUsage(AttributeTargets.Method)] public class ServerAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public class ServerCallbackAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public class ClientAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public class ClientCallbackAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class NetworkSettingsAttribute : Attribute { public int channel = Channels.DefaultReliable; public float sendInterval = 0.1f; }
}

namespace UnityEngine.Networking.Match
{
	/// <summary>Matchmaker result handed to StartClient; the project passes null or its own values.</summary>
	public class MatchInfo { }
}

namespace UnityEngine.Networking.NetworkSystem
{
	public class IntegerMessage : MessageBase
	{
		public int value;
		public IntegerMessage() { }
		public IntegerMessage(int v) { value = v; }
		public override void Deserialize(NetworkReader reader) { value = (int)reader.ReadPackedUInt32(); }
		public override void Serialize(NetworkWriter writer) { writer.WritePackedUInt32((uint)value); }
	}

	public class StringMessage : MessageBase
	{
		public string value;
		public StringMessage() { }
		public StringMessage(string v) { value = v; }
		public override void Deserialize(NetworkReader reader) { value = reader.ReadString(); }
		public override void Serialize(NetworkWriter writer) { writer.Write(value); }
	}

	public class EmptyMessage : MessageBase { }

	public class ErrorMessage : MessageBase
	{
		public int errorCode;
		public override void Deserialize(NetworkReader reader) { errorCode = reader.ReadUInt16(); }
		public override void Serialize(NetworkWriter writer) { writer.Write((ushort)errorCode); }
	}
}
