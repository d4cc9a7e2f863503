// Stand-in for UnityEngine (engine not available): Application (scene loads through EngineHost), AsyncOperation.
using System;
using System.IO;

namespace UnityEngine
{
	public enum SystemLanguage { English, French, German, Italian, Spanish, Swedish, Unknown }

	public static class Application
	{
		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel = -1;
		internal static void Reset() { s_LoadedLevelName = ""; s_LoadedLevel = -1; runInBackground = false; targetFrameRate = -1; }

		public static string loadedLevelName => s_LoadedLevelName;
		public static int loadedLevel => s_LoadedLevel;
		public static bool isLoadingLevel => EngineHost.s_PendingLoads.Count > 0;
		public static string dataPath => Path.Combine(AppContext.BaseDirectory, "Data");
		public static SystemLanguage systemLanguage => SystemLanguage.English;
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		static AsyncOperation Queue(string name, bool additive)
		{
			var op = new AsyncOperation();
			EngineHost.s_PendingLoads.Add((name, additive, op));
			return op;
		}
		static string NameOf(int index) => index >= 0 && index < EngineHost.s_SceneOrder.Count ? EngineHost.s_SceneOrder[index] : index.ToString();
		public static void LoadLevel(string name) => Queue(name, false);
		public static void LoadLevel(int index) => Queue(NameOf(index), false);
		public static void LoadLevelAdditive(string name) => Queue(name, true);
		public static AsyncOperation LoadLevelAsync(string name) => Queue(name, false);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) => Queue(name, true);
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone; internal float m_Progress;
		public bool isDone => m_IsDone;
		public float progress => m_Progress;
		public bool allowSceneActivation { get; set; } = true;
	}
}
