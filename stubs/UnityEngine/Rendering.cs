// Stand-in for UnityEngine (engine not available): renderers, materials, meshes, text, cameras and screen keep their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader with that name. Unity returns null when no shader of that
		/// name exists.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Texture : Object { }

	// A blank texture: every pixel is white.
	public class Texture2D : Texture
	{
		public Color GetPixelBilinear(float u, float v) => Color.white;
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
		internal Renderer m_Owner;
		internal Material() { }
		internal Material(Material source) { shader = source.shader; name = source.name; foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value; }
		public Shader shader { get; set; }
		public Color color { get => m_Props.TryGetValue("_Color", out var v) ? v is Vector4 q ? (Color)q : (Color)v : Color.white; set => SetColor("_Color", value); }
		public Texture mainTexture { get => m_Props.TryGetValue("_MainTex", out var t) ? t as Texture : null; set => m_Props["_MainTex"] = value; }
		public void SetColor(string name, Color value) => m_Props[name] = value;
		public void SetVector(string name, Vector4 value) => m_Props[name] = value;
		internal override Object CloneSelf() => new Material(this);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_Material = new Material { name = "Default-Material" };
		// Reading material gives this renderer its own copy of a shared one, as the engine does.
		public Material material
		{
			get
			{
				if (m_Material != null && !ReferenceEquals(m_Material.m_Owner, this))
					m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)", m_Owner = this };
				return m_Material;
			}
			set => m_Material = value;
		}
		public Bounds bounds => Bounds.Of(transform);
	}

	public class MeshRenderer : Renderer { }

	public sealed class Mesh : Object
	{
		internal MeshFilter m_Owner;
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		internal Vector3[] normals = new Vector3[0];
		public void RecalculateNormals()
		{
			var n = new Vector3[vertices.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				if (a >= n.Length || b >= n.Length || c >= n.Length) continue;
				Vector3 f = Vector3.Cross(vertices[b] - vertices[a], vertices[c] - vertices[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}
		internal override Object CloneSelf() => new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), uv = (Vector2[])uv.Clone(), colors = (Color[])colors.Clone(), triangles = (int[])triangles.Clone(), normals = (Vector3[])normals.Clone() };
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		// Reading mesh gives this filter its own copy of a shared mesh, as the engine does.
		public Mesh mesh
		{
			get
			{
				if (m_Mesh == null) m_Mesh = new Mesh { m_Owner = this };
				else if (!ReferenceEquals(m_Mesh.m_Owner, this)) { m_Mesh = (Mesh)m_Mesh.CloneSelf(); m_Mesh.m_Owner = this; }
				return m_Mesh;
			}
			set { m_Mesh = value; if (value != null) value.m_Owner = this; }
		}
	}

	public class Font : Object { }

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public float characterSize { get; set; } = 1;
		public Font font { get; set; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Camera : Behaviour
	{
		public static Camera main => EngineHost.s_Objects.Where(g => !g.m_Destroyed && g.m_Tag == "MainCamera" && g.activeInHierarchy)
			.SelectMany(g => g.m_Components.OfType<Camera>()).FirstOrDefault(c => c.enabled && !c.m_Destroyed);
		public float orthographicSize { get; set; } = 5;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
		float m_Aspect = -1;
		public float aspect { get => m_Aspect > 0 ? m_Aspect : pixelRect.height > 0 ? pixelRect.width / pixelRect.height : 1; set => m_Aspect = value; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public Rect pixelRect
		{
			get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
			set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
		}
		// Plain orthographic mapping: the camera looks along its forward axis, the view is 2*size high.
		public Vector3 ViewportToWorldPoint(Vector3 v) =>
			transform.position + transform.rotation * new Vector3((v.x - 0.5f) * 2 * orthographicSize * aspect, (v.y - 0.5f) * 2 * orthographicSize, v.z);
		/// <summary>
		/// This is private here, while Unity's Camera exposes WorldToViewportPoint publicly.
		/// </summary>
		Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(l.x / (2 * orthographicSize * aspect) + 0.5f, l.y / (2 * orthographicSize) + 0.5f, l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { Rect r = pixelRect; return ViewportToWorldPoint(new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z)); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 1920 by 1080, and height is internal. Unity reports the real
		/// window size and makes height public.
		/// </summary>
		public static int width => 1920;
		internal static int height => 1080;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	// No editor view: gizmos have nowhere to be drawn; the colour is kept.
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
