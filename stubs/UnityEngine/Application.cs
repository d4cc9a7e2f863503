// Stand-in for UnityEngine (engine not available): Application (scene loads through EngineHost), AsyncOperation.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English }

	public static class Application
	{
		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel = -1;
		internal static void Reset() { s_LoadedLevelName = ""; s_LoadedLevel = -1; runInBackground = false; targetFrameRate = -1; }

		public static string loadedLevelName => s_LoadedLevelName;
		public static bool isLoadingLevel => EngineHost.s_PendingLoads.Count > 0;
		public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Data");
		/// <summary>
		/// Always English here, while Unity reports the language of the operating system.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		static AsyncOperation Queue(string name, bool additive)
		{
			var op = new AsyncOperation();
			EngineHost.s_PendingLoads.Add((name, additive, op));
			return op;
		}
		public static void LoadLevel(string name) => Queue(name, false);
		public static void LoadLevelAdditive(string name) => Queue(name, true);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) => Queue(name, true);
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		public bool isDone => m_IsDone;
	}
}
