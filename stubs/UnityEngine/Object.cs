// Stand-in for UnityEngine (engine not available): Object (identity, destroy, instantiate by cloning, find).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		internal int m_Id = ++s_NextId;
		internal bool m_Destroyed;
		string m_Name = "";
		public virtual string name { get => m_Name; set => m_Name = value; }
		public int GetInstanceID() => m_Id;
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override int GetHashCode() => m_Id;
		public override bool Equals(object o) => (o == null || o is Object) && Same(this, o as Object);
		internal static bool Alive(Object o) => !(o is null) && !o.m_Destroyed;
		static bool Same(Object a, Object b) => a is null || b is null ? !Alive(a) && !Alive(b) : ReferenceEquals(a, b);
		public static bool operator ==(Object a, Object b) => Same(a, b);
		public static bool operator !=(Object a, Object b) => !Same(a, b);
		public static implicit operator bool(Object o) => Alive(o);

		public static void Destroy(Object obj) => EngineHost.QueueDestroy(obj, 0);
		public static void Destroy(Object obj, float t) => EngineHost.QueueDestroy(obj, t);
		[Obsolete] public static void DestroyObject(Object obj) => Destroy(obj);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of the object's hierarchy, so a child object takes its whole tree
			// across loads. Unity only accepts root objects here and logs a warning for any other.
			if (go != null) go.transform.root.gameObject.m_Persistent = true;
		}

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, null);

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (var go in EngineHost.s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (var c in go.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			// The array's element type is the type asked for, so callers may cast it (as BackgroundSelector[]).
			var found = Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) found.SetValue(list[i], i);
			return (Object[])found;
		}
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

		internal virtual Object CloneSelf() { var o = (Object)MemberwiseClone(); o.m_Id = ++s_NextId; o.m_Destroyed = false; return o; }
	}

	// Instantiate: copies a GameObject hierarchy with its components; references to the original's own
	// objects are pointed at their copies.
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly HashSet<Type> s_EngineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				Object o = original.CloneSelf(); o.name = original.name + "(Clone)"; return o;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			Transform t = root.transform, st = src.transform;
			t.localScale = st.localScale;
			t.position = pos ?? st.position;
			t.rotation = rot ?? st.rotation;
			foreach (var pair in map.ToArray())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, sc.GetType(), map);
			foreach (var go in Walk(root)) if (go.activeInHierarchy) EngineHost.Activate(go);
			return (Object)map[original];
		}

		static IEnumerable<GameObject> Walk(GameObject go)
		{
			yield return go;
			foreach (var c in go.transform.m_Children.ToArray()) foreach (var g in Walk(c.gameObject)) yield return g;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name, false) { m_Tag = src.m_Tag, layer = src.layer, m_ActiveSelf = src.m_ActiveSelf };
			map[src] = go; map[src.transform] = go.transform;
			Transform t = go.transform, st = src.transform;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
			foreach (var c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = go; go.m_Components.Add(nc);
				if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
				map[c] = nc;
			}
			EngineHost.Register(go);
			foreach (var ct in st.m_Children) if (!ct.gameObject.m_Destroyed) CopyTree(ct.gameObject, t, map);
			return go;
		}

		static FieldInfo[] Fields(Type t)
		{
			if (s_Fields.TryGetValue(t, out var f)) return f;
			var list = new List<FieldInfo>();
			// Copies every instance field below the engine base types except delegates, including
			// private and non-serialized ones. Unity copies only serialized fields and leaves the
			// rest at their defaults.
			for (Type x = t; x != null && !s_EngineBases.Contains(x); x = x.BaseType)
				list.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(fi => !typeof(Delegate).IsAssignableFrom(fi.FieldType)));
			return s_Fields[t] = list.ToArray();
		}

		static void CopyFields(object src, object dst, Type t, Dictionary<object, object> map)
		{
			foreach (var f in Fields(t))
			{
				object v = f.GetValue(src);
				if (Map(v, map, out object nv)) f.SetValue(dst, nv);
			}
		}

		static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// false = leave the copy's own value (what its constructor set)
		static bool Map(object v, Dictionary<object, object> map, out object result)
		{
			result = v;
			if (v == null || v is string || v.GetType().IsValueType) return true;
			if (v is Object uo) { if (map.TryGetValue(uo, out var m)) result = m; return true; }
			if (map.TryGetValue(v, out var done)) { result = done; return true; }
			Type t = v.GetType();
			if (v is Array a)
			{
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = na; result = na;
				for (int i = 0; i < a.Length; i++) if (Map(a.GetValue(i), map, out var e)) na.SetValue(e, i);
				return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var nl = (IList)Activator.CreateInstance(t);
				map[v] = nl; result = nl;
				foreach (var e in (IList)v) nl.Add(Map(e, map, out var ne) ? ne : null);
				return true;
			}
			if (t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace != "System" && !(t.Namespace ?? "").StartsWith("System."))
			{
				object c = s_MemberwiseClone.Invoke(v, null);
				map[v] = c; result = c;
				for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
					foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (Map(f.GetValue(v), map, out var fv)) f.SetValue(c, fv);
				return true;
			}
			return false;
		}
	}
}
