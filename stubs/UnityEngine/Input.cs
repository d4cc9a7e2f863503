// Stand-in for UnityEngine (engine not available): Input, key state set by the host or a test (Input.SetKey), Down/Up per frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<string> s_Down = new HashSet<string>(), s_Previous = new HashSet<string>();

		internal static void Reset() { s_Down.Clear(); s_Previous.Clear(); }
		internal static void EndFrame() { s_Previous.Clear(); s_Previous.UnionWith(s_Down); }
		static string Key(string name) => (name ?? "").Trim().ToLowerInvariant();

		/// <summary>Host/test side: presses (true) or releases (false) a key by its name ("space", "up", "right shift", "y").</summary>
		public static void SetKey(string name, bool pressed) { if (pressed) s_Down.Add(Key(name)); else s_Down.Remove(Key(name)); }

		public static bool GetKey(string name) => s_Down.Contains(Key(name));
		public static bool GetKeyDown(string name) => s_Down.Contains(Key(name)) && !s_Previous.Contains(Key(name));
		public static bool GetKeyUp(string name) => !s_Down.Contains(Key(name)) && s_Previous.Contains(Key(name));
	}
}
