// Stand-in for UnityEngine (engine not available): Time, driven by EngineHost frames (simulated, deterministic).
namespace UnityEngine
{
	public static class Time
	{
		static double s_Time, s_Unscaled;
		static float s_Delta, s_UnscaledDelta, s_TimeScale = 1;
		static int s_Frame;
		internal static bool s_InFixed;

		internal static void Reset() { s_Time = s_Unscaled = s_Delta = s_UnscaledDelta = 0; s_TimeScale = 1; s_Frame = 0; s_InFixed = false; }
		internal static void BeginFrame(float step)
		{
			s_Frame++;
			s_UnscaledDelta = step; s_Delta = step * s_TimeScale;
			s_Time += s_Delta; s_Unscaled += step;
		}

		public static float time => (float)s_Time;
		internal static double timeExact => s_Time;
		public static float deltaTime => s_InFixed ? fixedDeltaTime : s_Delta;
		internal static float fixedDeltaTime => EngineHost.FixedStep;
		public static float timeScale { get => s_TimeScale; set => s_TimeScale = value < 0 ? 0 : value; }
		public static float unscaledDeltaTime => s_UnscaledDelta;
		internal static float unscaledTime => (float)s_Unscaled;
		/// <summary>
		/// Gives the simulated unscaled frame time, not wall-clock seconds as Unity does.
		/// </summary>
		public static float realtimeSinceStartup => (float)s_Unscaled;
		public static int frameCount => s_Frame;
	}
}
