// Stand-in for UnityEngine (engine not available): the legacy Network/NetworkView API; never connected, RPCs reach the local object.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RPCMode { All }

	public static class Network
	{
		public static bool isClient => false;
		public static bool isServer => false;
		// With no peers the object exists only here.
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) => Object.Instantiate(prefab, position, rotation);
	}

	public sealed class NetworkView : Behaviour
	{
		public bool isMine => true;
		// Only this peer exists: the method runs here.
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			foreach (var c in gameObject.m_Components.ToArray())
				if (c is MonoBehaviour b)
				{
					var m = Messages.FindMethod(b.GetType(), name, args.Length);
					if (m != null) Messages.Invoke(b, m, args);
				}
		}
	}

	public sealed class BitStream
	{
		readonly Queue<object> m_Values = new Queue<object>();
		public bool isWriting { get; internal set; } = true;
		public void Serialize(ref Vector3 value) { if (isWriting) m_Values.Enqueue(value); else if (m_Values.Count > 0) value = (Vector3)m_Values.Dequeue(); }
	}

	public struct NetworkMessageInfo { }
}
