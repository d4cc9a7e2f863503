// Stand-in for UnityEngine (engine not available): MonoBehaviour, coroutines, Invoke and SendMessage by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;

		public static void print(object message) => Debug.Log(message);

		/// <summary>
		/// A method name that doesn't exist is silently skipped when this Invoke falls due, whereas
		/// Unity logs an error that the method couldn't be called.
		/// </summary>
		public void Invoke(string methodName, float time) => Scheduler.s_Invokes.Add((this, methodName, Time.timeExact + time));

		public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName, 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)Messages.Invoke(this, m, null));
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner; internal IEnumerator Routine;
		internal bool Done, WaitFixed;
		internal int Frame; internal double ResumeAt;
		internal Coroutine WaitFor; internal AsyncOperation WaitOp;
	}

	static class Scheduler
	{
		internal static readonly List<(MonoBehaviour owner, string method, double at)> s_Invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

		internal static void Reset() { s_Invokes.Clear(); s_Coroutines.Clear(); }
		internal static void StopAll(MonoBehaviour o) { foreach (var c in s_Coroutines) if (c.Owner == o) c.Done = true; }
		internal static void Forget(MonoBehaviour o) { StopAll(o); s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, o)); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			var c = new Coroutine { Owner = owner, Routine = routine };
			if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.Done = true;
				return c;
			}
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		// Runs the coroutine to its next yield and records what it waits for.
		static void Step(Coroutine c)
		{
			c.Frame = Time.frameCount; c.WaitFixed = false; c.WaitFor = null; c.WaitOp = null; c.ResumeAt = double.NegativeInfinity;
			bool more;
			try { more = c.Routine.MoveNext(); }
			catch (Exception e) { EngineHost.Report(e); more = false; }
			if (!more || c.Done)
			{
				c.Done = true;
				foreach (var w in s_Coroutines.ToArray()) if (w.WaitFor == c && !Dead(w) && w.Frame < Time.frameCount) Step(w);
				return;
			}
			switch (c.Routine.Current)
			{
				case WaitForSeconds w: c.ResumeAt = Time.timeExact + w.m_Seconds; break;
				case WaitForFixedUpdate _: c.WaitFixed = true; break;
				case Coroutine co: c.WaitFor = co; break;
				case IEnumerator ie: c.WaitFor = Start(c.Owner, ie); break;
				case AsyncOperation op: c.WaitOp = op; break;
			}
		}

		static bool Dead(Coroutine c)
		{
			if (!c.Done && (c.Owner.m_Destroyed || c.Owner.m_GameObject == null || !c.Owner.m_GameObject.activeInHierarchy)) c.Done = true;
			return c.Done;
		}

		// fixedStep: resume WaitForFixedUpdate; otherwise (after Update) run due Invokes and resume the other coroutines.
		internal static void Run(bool fixedStep)
		{
			if (!fixedStep)
				foreach (var i in s_Invokes.ToArray())
				{
					if (Time.timeExact < i.at - 1e-5 || !s_Invokes.Remove(i)) continue;
					if (!i.owner.m_Destroyed) Messages.Call(i.owner, i.method);
				}
			foreach (var c in s_Coroutines.ToArray())
			{
				if (Dead(c)) continue;
				bool ready = fixedStep ? c.WaitFixed
					: !c.WaitFixed && Time.frameCount > c.Frame && Time.timeExact >= c.ResumeAt - 1e-5
						&& (c.WaitFor == null || c.WaitFor.Done) && (c.WaitOp == null || c.WaitOp.isDone);
				if (ready) Step(c);
			}
			s_Coroutines.RemoveAll(c => c.Done);
		}
	}

	// SendMessage, lifecycle calls and Invoke: methods found by name, public or private, overload by argument count.
	static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			if (s_Cache.TryGetValue((t, name, args), out var m)) return m;
			for (Type x = t; x != null && x != typeof(MonoBehaviour) && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args && !mi.IsGenericMethodDefinition);
			return s_Cache[(t, name, args)] = m;
		}

		// Lifecycle messages and Invoke: only a method without parameters; an IEnumerator result runs as a coroutine.
		internal static void Call(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name, 0);
			if (m != null && Invoke(b, m, null) is IEnumerator ie) b.StartCoroutine(ie);
		}

		// Calls the method on one behaviour (a value sent to a method without parameter is dropped);
		// an IEnumerator result runs as a coroutine. Returns false when there is no such method.
		internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
		{
			Type t = b.GetType();
			MethodInfo m1 = FindMethod(t, name, 1), m0 = FindMethod(t, name, 0);
			MethodInfo m = hasValue && m1 != null && Accepts(m1, value) ? m1 : m0 ?? m1;
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				ParameterInfo p = m.GetParameters()[0];
				args = new[] { hasValue && Accepts(m, value) ? value : p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null };
			}
			if (Invoke(b, m, args) is IEnumerator ie) b.StartCoroutine(ie);
			return true;
		}

		static bool Accepts(MethodInfo m, object v)
		{
			Type pt = m.GetParameters()[0].ParameterType;
			return v == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(v);
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { EngineHost.Report(e.InnerException ?? e); return null; }
		}

		// SendMessage: every behaviour of an active (or prefab) object; an error when nobody has the method.
		internal static void Send(GameObject go, string name, object value, bool hasValue)
		{
			if (!go.m_IsAsset && !go.activeInHierarchy) return;
			bool any = false;
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour b && !b.m_Destroyed) any |= Call(b, name, value, hasValue);
			if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
