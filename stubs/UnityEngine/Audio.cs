// Stand-in for UnityEngine (engine not available): audio clips and sources keep their state; playback time follows the frames.
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		/// <summary>Host/test side: a silent clip of the given length in seconds.</summary>
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		float m_Start = float.NaN, m_PausedAt = float.NaN, m_OneShotEnd = float.NegativeInfinity;

		float Now => Time.unscaledTime;
		public bool isPlaying
		{
			get
			{
				if (float.IsNaN(m_PausedAt) && Now < m_OneShotEnd) return true;
				if (float.IsNaN(m_Start) || !float.IsNaN(m_PausedAt) || clip == null) return false;
				if (!loop && (Now - m_Start) * Math.Abs(pitch) >= clip.length) { m_Start = float.NaN; return false; }
				return true;
			}
		}
		public float time
		{
			get
			{
				if (clip == null || float.IsNaN(m_Start)) return 0;
				float t = ((float.IsNaN(m_PausedAt) ? Now : m_PausedAt) - m_Start) * Math.Abs(pitch);
				return loop && clip.length > 0 ? t % clip.length : Math.Min(t, clip.length);
			}
			set { if (!float.IsNaN(m_Start)) m_Start = (float.IsNaN(m_PausedAt) ? Now : m_PausedAt) - value / Math.Max(Math.Abs(pitch), 1e-6f); }
		}
		public void Play() { m_Start = Now; m_PausedAt = float.NaN; }
		public void PlayDelayed(float delay) { m_Start = Now + delay; m_PausedAt = float.NaN; }
		public void Stop() { m_Start = float.NaN; m_PausedAt = float.NaN; m_OneShotEnd = float.NegativeInfinity; }
		public void Pause() { if (!float.IsNaN(m_Start) && float.IsNaN(m_PausedAt)) m_PausedAt = Now; }
		public void UnPause() { if (!float.IsNaN(m_PausedAt)) { m_Start += Now - m_PausedAt; m_PausedAt = float.NaN; } }
		public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
		public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) m_OneShotEnd = Math.Max(m_OneShotEnd, Now + clip.length / Math.Max(Math.Abs(pitch), 1e-6f)); }

		/// <summary>Plays a clip at a point through a temporary object that removes itself when the clip ends.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayClipAtPoint(clip, position, 1);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) return;
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			var s = go.AddComponent<AudioSource>();
			s.clip = clip; s.volume = volume; s.Play();
			Object.Destroy(go, clip.length * Math.Max(Time.timeScale, 0.01f));
		}
	}

	public class AudioListener : Behaviour
	{
		internal static void Reset() { volume = 1; pause = false; }
		public static float volume { get; set; } = 1;
		public static bool pause { get; set; }
	}
}
