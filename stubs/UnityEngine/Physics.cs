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
		int m_Value;
		public static implicit operator int(LayerMask m) => m.m_Value;
		public static implicit operator LayerMask(int v) => new LayerMask { m_Value = v };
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
		public static void IgnoreCollision(Collider a, Collider b) => IgnoreCollision(a, b, true);
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) { s_IgnoredPairs.Add((a, b)); s_IgnoredPairs.Add((b, a)); }
			else { s_IgnoredPairs.Remove((a, b)); s_IgnoredPairs.Remove((b, a)); }
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float drag;
		public bool freezeRotation, isKinematic;
		Vector3 m_PendingForce;

		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector3 force) => m_PendingForce += force;
		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
		// Deactivating its GameObject takes the body out of the simulation: it comes back at rest.
		internal void Rest() => velocity = angularVelocity = m_PendingForce = Vector3.zero;

		// One fixed step (mass 1): forces change the velocity, drag slows it, the transform moves by it; kinematic bodies stay put.
		internal void Step(float dt)
		{
			if (isKinematic) { m_PendingForce = Vector3.zero; return; }
			velocity = (velocity + m_PendingForce * dt) * Math.Max(0, 1 - drag * dt);
			m_PendingForce = Vector3.zero;
			if (freezeRotation) angularVelocity = Vector3.zero;
			Transform t = transform;
			t.position += velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0) t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity / w) * t.rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Bounds bounds => Bounds.Of(transform);
		public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
	}

	public class BoxCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point { get; }
		/// <summary>Test side: a contact at a point.</summary>
		public ContactPoint(Vector3 point) { this.point = point; }
	}

	public class Collision
	{
		/// <summary>Test side: a collision with <paramref name="other"/> (its rigidbody is looked up); one contact at its position unless given.</summary>
		public Collision(GameObject other, params ContactPoint[] contacts)
		{
			gameObject = other;
			rigidbody = other != null ? other.GetComponent<Rigidbody>() : null;
			this.contacts = contacts != null && contacts.Length > 0 ? contacts : new[] { new ContactPoint(other != null ? other.transform.position : Vector3.zero) };
		}
		public GameObject gameObject { get; }
		public Rigidbody rigidbody { get; }
		public ContactPoint[] contacts { get; }
	}

	public sealed class NavMeshPath
	{
		internal Vector3[] m_Corners = new Vector3[0];
		public Vector3[] corners => (Vector3[])m_Corners.Clone();
	}

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	// The whole world is walkable: sampling returns the point, paths are straight lines.
	public static class NavMesh
	{
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.m_Corners = new[] { sourcePosition, targetPosition };
			return true;
		}
	}

	public class NavMeshObstacle : Behaviour { }
}
