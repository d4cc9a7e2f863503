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
		public float volume = 1;
		public bool loop;
		float m_Start = float.NaN, m_PausedAt = float.NaN;

		// Playback follows the unscaled frame time; a clip that is not looping stops when its length has passed.
		public bool isPlaying
		{
			get
			{
				if (float.IsNaN(m_Start) || !float.IsNaN(m_PausedAt) || clip == null) return false;
				if (!loop && Time.unscaledTime - m_Start >= clip.length) { m_Start = float.NaN; return false; }
				return true;
			}
		}
		public void Play() { m_Start = Time.unscaledTime; m_PausedAt = float.NaN; }
		public void Stop() { m_Start = float.NaN; m_PausedAt = float.NaN; }
		public void Pause() { if (!float.IsNaN(m_Start) && float.IsNaN(m_PausedAt)) m_PausedAt = Time.unscaledTime; }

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
}
