// Stands in for UnityEngine's audio: AudioClip, AudioSource (remembers what it plays) and AudioListener. No sound is made.
using UnityEngine;

namespace UnityEngine
{
	// Clips here are blank placeholders: silent and of no length.
	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		private bool m_Playing;
		private int m_PlayFrame = -1;
		private int m_OneShotFrame = -1;
		private float m_Volume = 1f;

		public AudioClip clip { get; set; }

		public bool mute { get; set; }

		public bool loop { get; set; }

		public float pitch { get; set; } = 1f;

		// Unity clamps the volume to 0..1.
		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		// A looping clip plays until stopped. A blank clip ends as soon as it starts, so otherwise the
		// source reports playing only in the frame it was started.
		public bool isPlaying
		{
			get
			{
				int frame = Time.frameCount;
				return (m_Playing && (loop || m_PlayFrame == frame)) || m_OneShotFrame == frame;
			}
		}

		// As in Unity, a disabled source or one without a clip does not play.
		public void Play()
		{
			if (clip == null || !isActiveAndEnabled)
				return;
			m_Playing = true;
			m_PlayFrame = Time.frameCount;
		}

		public void Stop()
		{
			m_Playing = false;
		}

		// Plays the clip once without changing clip.
		public void PlayOneShot(AudioClip clip)
		{
			if (clip == null || !isActiveAndEnabled)
				return;
			m_OneShotFrame = Time.frameCount;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		// Pauses the whole audio system.
		public static bool pause { get; set; }
	}
}
