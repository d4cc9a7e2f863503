// Stand-in for UnityEngine (engine not available): PlayerPrefs kept in a file under $ENGINE_PREFS_DIR (default <temp>/engine-prefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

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

		// One entry a line: kind (i, f, s) TAB base64 key TAB value (base64 for strings).
		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = UnB64(p[1]);
						if (p[0] == "i") s_Values[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[0] == "f") s_Values[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else s_Values[key] = UnB64(p[2]);
					}
				return s_Values;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			var lines = Values.Select(kv => kv.Value is int i ? "i\t" + B64(kv.Key) + "\t" + i.ToString(CultureInfo.InvariantCulture)
				: kv.Value is float f ? "f\t" + B64(kv.Key) + "\t" + f.ToString("R", CultureInfo.InvariantCulture)
				: "s\t" + B64(kv.Key) + "\t" + B64((string)kv.Value));
			string tmp = FilePath + ".tmp";
			File.WriteAllLines(tmp, lines);
			File.Move(tmp, FilePath, true);
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value ?? "";
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) => Values.Remove(key);
		public static void DeleteAll() => Values.Clear();
	}
}
