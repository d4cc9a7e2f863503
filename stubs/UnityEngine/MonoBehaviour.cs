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

		public void Invoke(string methodName, float time) => Scheduler.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Scheduler.AddInvoke(this, methodName, time, Math.Max(repeatRate, 0));
		public void CancelInvoke() => Scheduler.s_Invokes.RemoveAll(i => i.Owner == this);
		public void CancelInvoke(string methodName) => Scheduler.s_Invokes.RemoveAll(i => i.Owner == this && i.Method == methodName);
		public bool IsInvoking() => Scheduler.s_Invokes.Any(i => i.Owner == this);
		public bool IsInvoking(string methodName) => Scheduler.s_Invokes.Any(i => i.Owner == this && i.Method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => Scheduler.Start(this, routine, null);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? Messages.FindMethod(GetType(), methodName, value == null ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return Scheduler.Start(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { foreach (var c in Scheduler.s_Coroutines) if (c.Owner == this && c.MethodName == methodName) c.Done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (var c in Scheduler.s_Coroutines) if (c.Owner == this && c.Routine == routine) c.Done = true; }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Done = true; }
		public void StopAllCoroutines() => Scheduler.StopAll(this);
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour Owner; internal IEnumerator Routine; internal string MethodName;
		internal bool Done;
		internal int Frame; internal double ResumeAt = double.NegativeInfinity; internal bool WaitFixed, WaitEnd;
		internal Coroutine WaitFor; internal AsyncOperation WaitOp;
	}

	static class Scheduler
	{
		internal class InvokeEntry { public MonoBehaviour Owner; public string Method; public double At; public float Rate; }
		internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();

		internal static void Reset() { s_Invokes.Clear(); s_Coroutines.Clear(); }
		internal static void AddInvoke(MonoBehaviour o, string method, float time, float rate) =>
			s_Invokes.Add(new InvokeEntry { Owner = o, Method = method, At = Time.timeExact + time, Rate = rate });
		internal static void StopAll(MonoBehaviour o) { foreach (var c in s_Coroutines) if (c.Owner == o) c.Done = true; }
		internal static void Forget(MonoBehaviour o) { StopAll(o); s_Invokes.RemoveAll(i => i.Owner == o); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			var c = new Coroutine { Owner = owner, Routine = routine, MethodName = name };
			if (owner.m_GameObject != null && !owner.m_GameObject.activeInHierarchy && !owner.m_GameObject.m_IsAsset)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return c;
			}
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.Frame = Time.frameCount; c.WaitFixed = c.WaitEnd = false; c.WaitFor = null; c.WaitOp = null; c.ResumeAt = double.NegativeInfinity;
			bool more;
			try { more = c.Routine.MoveNext(); }
			catch (Exception e) { EngineHost.Report(e); more = false; }
			if (!more || c.Done)
			{
				c.Done = true;
				foreach (var w in s_Coroutines.ToArray()) if (w.WaitFor == c && !w.Done && !Dead(w) && w.Frame < Time.frameCount) Step(w);
				return;
			}
			switch (c.Routine.Current)
			{
				case WaitForSeconds w: c.ResumeAt = Time.timeExact + w.m_Seconds; break;
				case WaitForFixedUpdate _: c.WaitFixed = true; break;
				case WaitForEndOfFrame _: c.WaitEnd = true; break;
				case Coroutine co: c.WaitFor = co; break;
				case IEnumerator ie: c.WaitFor = Start(c.Owner, ie, null); break;
				case AsyncOperation op: c.WaitOp = op; break;
			}
		}

		static bool Dead(Coroutine c)
		{
			if (!c.Done && (c.Owner.m_Destroyed || c.Owner.m_GameObject == null || !c.Owner.m_GameObject.activeInHierarchy)) c.Done = true;
			return c.Done;
		}

		// phase: 0 = after Update, 1 = fixed step, 2 = end of frame
		internal static void Run(int phase)
		{
			if (phase == 0)
				foreach (var i in s_Invokes.ToArray())
				{
					if (i.Owner.m_Destroyed) { s_Invokes.Remove(i); continue; }
					if (Time.timeExact < i.At - 1e-5 || !s_Invokes.Contains(i)) continue;
					if (i.Rate < 0) s_Invokes.Remove(i); else i.At += i.Rate > 0 ? i.Rate : Time.deltaTime;
					Messages.Call(i.Owner, i.Method, null, false);
				}
			foreach (var c in s_Coroutines.ToArray())
			{
				if (Dead(c)) continue;
				bool ready = phase == 1 ? c.WaitFixed : phase == 2 ? c.WaitEnd
					: !c.WaitFixed && !c.WaitEnd && Time.frameCount > c.Frame && Time.timeExact >= c.ResumeAt - 1e-5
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

		// Calls the method on one behaviour; returns false when it has no such method.
		internal static bool Call(MonoBehaviour b, string name, object value, bool hasValue)
		{
			Type t = b.GetType();
			MethodInfo m1 = FindMethod(t, name, 1), m0 = FindMethod(t, name, 0);
			MethodInfo m = hasValue && m1 != null && Accepts(m1, value) ? m1 : m0 ?? m1;
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				args = new[] { hasValue && Accepts(m, value) ? value : pt.IsValueType ? Activator.CreateInstance(pt) : null };
			}
			object r = Invoke(b, m, args);
			if (r is IEnumerator ie) b.StartCoroutine(ie);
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

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool any = false;
			if (!go.m_IsAsset && !go.activeInHierarchy) return;
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour b && !b.m_Destroyed) any |= Call(b, name, value, hasValue);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
		internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			foreach (var g in EngineHost.Subtree(go).ToArray())
				if (g == go || g.activeInHierarchy) Send(g, name, value, hasValue, SendMessageOptions.DontRequireReceiver);
		}
		internal static void Upwards(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			for (Transform t = go.transform; t != null; t = t.m_Parent) Send(t.gameObject, name, value, hasValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}
