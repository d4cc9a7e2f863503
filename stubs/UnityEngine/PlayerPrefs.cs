// Stand-in for UnityEngine (engine not available): PlayerPrefs kept in a file under $ENGINE_PREFS_DIR (default <temp>/engine-prefs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;

		internal static void Reset() => s_Values = null;
		static string FilePath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("ENGINE_PREFS_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "engine-prefs");
				return Path.Combine(dir, "playerprefs.txt");
			}
		}
		static string B64(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
		static string UnB64(string s) => Encoding.UTF8.GetString(Convert.FromBase64String(s));

		// Loaded on first use; one entry a line: base64 key, TAB, base64 value.
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var p in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(p => p.Length == 2))
						s_Values[UnB64(p[0])] = UnB64(p[1]);
				return s_Values;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			string tmp = FilePath + ".tmp";
			File.WriteAllLines(tmp, Values.Select(kv => B64(kv.Key) + "\t" + B64(kv.Value)));
			File.Move(tmp, FilePath, true);
		}

		public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
		// Written at once (the engine would write on quit, which a test process may never reach).
		public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}
}
