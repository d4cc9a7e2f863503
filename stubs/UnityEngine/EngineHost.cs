// Stand-in for UnityEngine (engine not available): the host side — object registry, lifecycle calls, frame loop, scene loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public static float FixedStep = 0.02f;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static event Action EarlyUpdate;
		public static event Action<string> SceneLoaded;
		/// <summary>Exceptions thrown by game callbacks (logged as the engine does, and kept here for tests).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		internal static readonly List<string> s_SceneOrder = new List<string>();
		internal static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
		internal static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
		static readonly List<(Object obj, double at)> s_DestroyQueue = new List<(Object, double)>();
		internal static readonly List<(string name, bool additive, AsyncOperation op)> s_PendingLoads = new List<(string, bool, AsyncOperation)>();
		static float s_FixedAccumulator;

		public static void Reset()
		{
			foreach (var go in s_Objects.ToArray()) if (go.transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear(); s_Behaviours.Clear(); s_Scenes.Clear(); s_SceneOrder.Clear(); s_Prefabs.Clear(); s_Assets.Clear();
			s_DestroyQueue.Clear(); s_PendingLoads.Clear(); s_FixedAccumulator = 0; Exceptions.Clear();
			Scheduler.Reset(); Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); Application.Reset(); Resources.Reset();
			Physics.Reset(); LayerMask.Reset(); Random.Reset();
		}

		public static void RegisterScene(string name, Action build)
		{
			if (!s_SceneOrder.Contains(name)) s_SceneOrder.Add(name);
			s_Scenes[name] = build;
		}

		/// <summary>Registers a resource that Resources.Load(path) returns (art the project loads without naming its type).</summary>
		public static void RegisterAsset(string resourcePath, Object asset) => s_Assets[resourcePath] = asset;

		public static GameObject CreatePrefab(string resourcePath, string name)
		{
			var go = new GameObject(name, true);
			if (resourcePath != null) s_Prefabs[resourcePath] = go;
			return go;
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void RunFor(float seconds) { int n = (int)Math.Ceiling(seconds / FixedStep - 1e-4); Frames(Math.Max(n, 1)); }

		public static void Frame()
		{
			Time.BeginFrame(FixedStep);
			Guard(() => EarlyUpdate?.Invoke());
			foreach (var b in s_Behaviours.ToArray()) if (Runs(b)) EnsureStarted(b);
			s_FixedAccumulator += Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && s_FixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				s_FixedAccumulator -= Time.fixedDeltaTime;
				Time.s_InFixed = true;
				foreach (var b in s_Behaviours.ToArray()) if (Runs(b)) { EnsureStarted(b); Messages.Call(b, "FixedUpdate"); }
				foreach (var go in s_Objects.ToArray())
					if (!go.m_Destroyed && go.activeInHierarchy) foreach (var rb in go.m_Components.OfType<Rigidbody>().ToArray()) rb.Step(Time.fixedDeltaTime);
				Scheduler.Run(true);
				Time.s_InFixed = false;
			}
			foreach (var b in s_Behaviours.ToArray()) if (Runs(b)) { EnsureStarted(b); Messages.Call(b, "Update"); }
			Scheduler.Run(false);
			foreach (var b in s_Behaviours.ToArray()) if (Runs(b) && b.m_Started) Messages.Call(b, "LateUpdate");
			EndOfFrame();
			Input.EndFrame();
		}

		static void Guard(Action a) { try { a(); } catch (Exception e) { Report(e); } }
		internal static void Report(Exception e) { Exceptions.Add(e); Debug.LogException(e); }

		static bool Runs(MonoBehaviour b) => !b.m_Destroyed && b.m_Awoken && b.m_Enabled && b.m_GameObject.activeInHierarchy;
		static void EnsureStarted(MonoBehaviour b)
		{
			if (b.m_Started) return;
			b.m_Started = true;
			Messages.Call(b, "Start");
		}

		static void EndOfFrame()
		{
			foreach (var d in s_DestroyQueue.ToArray())
				if (d.at <= Time.timeExact + 1e-5) { s_DestroyQueue.Remove(d); DestroyNow(d.obj); }
			while (s_PendingLoads.Count > 0)
			{
				var load = s_PendingLoads[0]; s_PendingLoads.RemoveAt(0);
				LoadNow(load.name, load.additive, load.op);
			}
		}

		static void LoadNow(string name, bool additive, AsyncOperation op)
		{
			if (!additive)
				foreach (var go in s_Objects.ToArray())
					if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_Persistent) DestroyNow(go);
			// A scene name that was never registered still clears the scene here, sets the loaded
			// level index to -1, builds nothing and marks the operation done, whereas Unity logs
			// that the level is not in the build settings and loads nothing.
			Application.s_LoadedLevelName = name;
			Application.s_LoadedLevel = s_SceneOrder.IndexOf(name);
			if (s_Scenes.TryGetValue(name, out var build) && build != null) Guard(build);
			if (op != null) op.m_IsDone = true;
			int index = Application.s_LoadedLevel;
			foreach (var b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken && b.m_GameObject.activeInHierarchy && Messages.FindMethod(b.GetType(), "OnLevelWasLoaded", 1) != null)
					Messages.Call(b, "OnLevelWasLoaded", index, true);
			Guard(() => SceneLoaded?.Invoke(name));
		}

		// ----- registry and lifecycle -----
		internal static void Register(GameObject go)
		{
			if (go.m_IsAsset) return;
			s_Objects.Add(go);
			foreach (var c in go.m_Components) if (c is MonoBehaviour b) s_Behaviours.Add(b);
		}

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			var list = new List<GameObject>();
			void Add(GameObject g) { list.Add(g); foreach (var c in g.transform.m_Children) Add(c.gameObject); }
			Add(go);
			return list;
		}

		internal static void SetAsset(GameObject go, bool asset)
		{
			foreach (var g in Subtree(go))
			{
				g.m_IsAsset = asset;
				if (asset) { s_Objects.Remove(g); s_Behaviours.RemoveAll(b => b.m_GameObject == g); }
				else Register(g);
			}
		}

		internal static void ComponentAdded(Component c)
		{
			GameObject go = c.m_GameObject;
			if (go.m_IsAsset || !(c is MonoBehaviour b)) return;
			s_Behaviours.Add(b);
			if (go.activeInHierarchy) Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.m_Awoken) { b.m_Awoken = true; Messages.Call(b, "Awake"); }
			if (b.m_Enabled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy) Messages.Call(b, "OnEnable");
		}

		// Awake/OnEnable for the components of a GameObject that just became active in the scene.
		internal static void Activate(GameObject go)
		{
			if (go.m_IsAsset) return;
			foreach (var c in go.m_Components.ToArray()) if (c is MonoBehaviour b && !b.m_Destroyed) Wake(b);
		}

		static void Deactivate(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray())
				if (c is Rigidbody body) body.Rest();
				else if (c is MonoBehaviour b && b.m_Awoken && !b.m_Destroyed)
				{
					if (b.m_Enabled) Messages.Call(b, "OnDisable");
					Scheduler.StopAll(b);
				}
		}

		internal static void ActivationChanged(List<(GameObject g, bool was)> before)
		{
			foreach (var (g, was) in before)
			{
				if (g.m_IsAsset || g.m_Destroyed) continue;
				bool now = g.activeInHierarchy;
				if (now && !was) Activate(g); else if (!now && was) Deactivate(g);
			}
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (b.m_GameObject == null || b.m_GameObject.m_IsAsset || !b.m_GameObject.activeInHierarchy) return;
			if (!b.m_Awoken) return;
			Messages.Call(b, b.m_Enabled ? "OnEnable" : "OnDisable");
		}

		// ----- destruction -----
		internal static void QueueDestroy(Object obj, float t)
		{
			if (obj is null) return;
			s_DestroyQueue.Add((obj, Time.timeExact + Math.Max(t, 0)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				var all = Subtree(go).ToList();
				foreach (var g in all) if (!g.m_IsAsset && g.activeInHierarchy) Deactivate(g);
				foreach (var g in all)
					foreach (var c in g.m_Components.ToArray())
						if (c is MonoBehaviour b && b.m_Awoken && !g.m_IsAsset) Messages.Call(b, "OnDestroy");
				go.transform.m_Parent?.m_Children.Remove(go.transform);
				go.transform.m_Parent = null;
				foreach (var g in all)
				{
					g.m_Destroyed = true;
					foreach (var c in g.m_Components) { c.m_Destroyed = true; if (c is MonoBehaviour b) Scheduler.Forget(b); }
					s_Objects.Remove(g);
				}
				s_Behaviours.RemoveAll(b => b.m_Destroyed);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { Debug.LogError("Destroying the Transform component is not allowed."); return; }
				GameObject owner = c.m_GameObject;
				if (c is MonoBehaviour b && owner != null && !owner.m_IsAsset && b.m_Awoken)
				{
					if (b.m_Enabled && owner.activeInHierarchy) Messages.Call(b, "OnDisable");
					Messages.Call(b, "OnDestroy");
				}
				c.m_Destroyed = true;
				owner?.m_Components.Remove(c);
				if (c is MonoBehaviour mb) { Scheduler.Forget(mb); s_Behaviours.Remove(mb); }
			}
			else obj.m_Destroyed = true;
		}
	}
}
