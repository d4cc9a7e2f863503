// Stand-in for UnityEngine (engine not available): GameObject (components, tags, layers, activation, find, messages).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true, m_IsAsset, m_Persistent;
		internal string m_Tag = "Untagged";
		/// <summary>
		/// Any int is stored as the layer here, whereas Unity only accepts layers 0 to 31 and logs
		/// an error for any other value.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { EngineHost.Register(this); }
		// Not yet in the scene: a prefab asset (asset = true) or a copy that Instantiate registers when complete.
		internal GameObject(string name, bool asset)
		{
			this.name = name; m_IsAsset = asset;
			m_Transform = new Transform { m_GameObject = this };
			m_Components.Add(m_Transform);
		}

		public Transform transform => m_Transform;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag here, and null becomes Untagged, whereas Unity throws
		/// when the tag is not defined in the project's tag list.
		/// </summary>
		public string tag { get => m_Tag; set => m_Tag = value ?? "Untagged"; }
		public bool activeSelf => m_ActiveSelf;
		public bool activeInHierarchy => m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy);
		[Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			var before = EngineHost.Subtree(this).Select(g => (g, g.activeInHierarchy)).ToList();
			m_ActiveSelf = value;
			EngineHost.ActivationChanged(before);
		}
		[Obsolete] public void SetActiveRecursively(bool state)
		{
			var before = EngineHost.Subtree(this).Select(g => (g, g.activeInHierarchy)).ToList();
			foreach (var (g, _) in before) g.m_ActiveSelf = state;
			EngineHost.ActivationChanged(before);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(rc.m_Type) == null) AddComponent(rc.m_Type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			EngineHost.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => m_Components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(string type) => m_Components.FirstOrDefault(c => c.GetType().Name == type || c.GetType().FullName == type);
		public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();
		public Component GetComponentInChildren(Type type) => InChildren(type, false).FirstOrDefault();
		public T GetComponentInChildren<T>() => InChildren(typeof(T), false).Cast<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => InChildren(typeof(T), includeInactive).Cast<T>().ToArray();
		IEnumerable<Component> InChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (var c in m_Components) if (type.IsInstanceOfType(c)) yield return c;
			foreach (var ch in m_Transform.m_Children.ToArray())
				foreach (var c in ch.gameObject.InChildren(type, includeInactive)) yield return c;
		}

		public void SendMessage(string methodName) => Messages.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Messages.Send(this, methodName, value, true);

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (var go in EngineHost.s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.m_Transform; bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.m_Parent; ok = t != null && t.name == parts[i]; }
				if (ok && (!rooted || t.m_Parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, whereas Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			EngineHost.s_Objects.Where(g => !g.m_Destroyed && g.m_Tag == tag && g.activeInHierarchy).ToArray();
	}
}
