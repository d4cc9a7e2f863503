// Stand-in for UnityEngine (engine not available): physics and navigation without collision detection.
// Rigidbodies move by velocity and forces each fixed step; raycasts find nothing; NavMesh paths are straight lines;
// collision and trigger messages are delivered by the host or a test with SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly List<string> s_Names = new List<string>();
		internal static void Reset() => s_Names.Clear();
		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
		// Built-in layers 0..5; other names get the user layers 8..31 in order of first use.
		public static int NameToLayer(string name)
		{
			int builtin = Array.IndexOf(new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" }, name);
			if (builtin >= 0 && name != "") return builtin;
			if (string.IsNullOrEmpty(name)) return -1;
			if (!s_Names.Contains(name)) { if (s_Names.Count >= 24) return -1; s_Names.Add(name); }
			return 8 + s_Names.IndexOf(name);
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> s_IgnoredLayers = new HashSet<(int, int)>();
		static readonly HashSet<(Collider, Collider)> s_IgnoredPairs = new HashSet<(Collider, Collider)>();
		internal static void Reset() { s_IgnoredLayers.Clear(); s_IgnoredPairs.Clear(); }

		// No colliders are simulated, so a ray never hits anything.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = ~4) { hitInfo = default; return false; }

		public static void IgnoreLayerCollision(int layer1, int layer2) => IgnoreLayerCollision(layer1, layer2, true);
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) s_IgnoredLayers.Add(key); else s_IgnoredLayers.Remove(key);
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) => s_IgnoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		public static void IgnoreCollision(Collider a, Collider b) => IgnoreCollision(a, b, true);
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) { s_IgnoredPairs.Add((a, b)); s_IgnoredPairs.Add((b, a)); }
			else { s_IgnoredPairs.Remove((a, b)); s_IgnoredPairs.Remove((b, a)); }
		}
		public static bool GetIgnoreCollision(Collider a, Collider b) => s_IgnoredPairs.Contains((a, b));
	}

	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float drag, angularDrag = 0.05f, mass = 1;
		public bool isKinematic, freezeRotation;
		Vector3 m_PendingDv, m_PendingDw;

		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z), ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode) => m_PendingDv += Change(force, mode);
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => m_PendingDw += Change(torque, mode);
		Vector3 Change(Vector3 f, ForceMode mode)
		{
			float m = mass > 0 ? mass : 1;
			switch (mode)
			{
				case ForceMode.Force: return f * (Time.fixedDeltaTime / m);
				case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
				case ForceMode.Impulse: return f / m;
				default: return f;
			}
		}

		internal void Step(float dt)
		{
			if (isKinematic) { m_PendingDv = m_PendingDw = Vector3.zero; return; }
			velocity = (velocity + m_PendingDv) * Math.Max(0, 1 - drag * dt);
			angularVelocity = freezeRotation ? Vector3.zero : (angularVelocity + m_PendingDw) * Math.Max(0, 1 - angularDrag * dt);
			m_PendingDv = m_PendingDw = Vector3.zero;
			Transform t = transform;
			t.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * t.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		internal virtual Vector3 LocalSize => Vector3.one;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize);
				return new Bounds(transform.TransformPoint(LocalCenter), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
		public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override Vector3 LocalSize => size;
		internal override Vector3 LocalCenter => center;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalSize => Vector3.one * (radius * 2);
		internal override Vector3 LocalCenter => center;
	}

	public class MeshCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point { get; }
		public Vector3 normal { get; }
		public Collider thisCollider { get; }
		public Collider otherCollider { get; }
		/// <summary>Test side: a contact at a point with its normal.</summary>
		public ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider = null, Collider otherCollider = null)
		{ this.point = point; this.normal = normal; this.thisCollider = thisCollider; this.otherCollider = otherCollider; }
	}

	public class Collision
	{
		/// <summary>Test side: a collision with <paramref name="other"/> (its collider and rigidbody are looked up).</summary>
		public Collision(GameObject other, Vector3 relativeVelocity = default, params ContactPoint[] contacts)
		{
			gameObject = other;
			collider = other != null ? other.GetComponent<Collider>() : null;
			rigidbody = other != null ? other.GetComponent<Rigidbody>() : null;
			this.relativeVelocity = relativeVelocity;
			this.contacts = contacts != null && contacts.Length > 0 ? contacts
				: new[] { new ContactPoint(other != null ? other.transform.position : Vector3.zero, Vector3.up, null, collider) };
		}
		public GameObject gameObject { get; }
		public Collider collider { get; }
		public Rigidbody rigidbody { get; }
		public Transform transform => gameObject != null ? gameObject.transform : null;
		public ContactPoint[] contacts { get; }
		public Vector3 relativeVelocity { get; }
	}

	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];
		public Vector3[] corners => (Vector3[])m_Corners.Clone();
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
		public void ClearCorners() { m_Corners = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
	}

	public struct NavMeshHit
	{
		public Vector3 position, normal;
		public float distance;
		public int mask;
		public bool hit;
	}

	// The whole world is walkable: sampling returns the point, paths are straight lines.
	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0, mask = 1, hit = true };
			return true;
		}
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.m_Corners = new[] { sourcePosition, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
	}

	public class NavMeshObstacle : Behaviour
	{
		public bool carving;
		public Vector3 center, size = Vector3.one;
	}
}
