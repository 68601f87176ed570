// Stands in for UnityEngine.ParticleSystem: remembers whether it plays; no particles are drawn.
using UnityEngine;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public struct MainModule
		{
			internal ParticleSystem system;

			// Length of one cycle of the system in seconds (Unity's default is 5).
			public float duration
			{
				get { return system.m_Duration; }
			}
		}

		private float m_Duration = 5f;

		public bool isPlaying { get; private set; }

		public MainModule main
		{
			get { return new MainModule { system = this }; }
		}

		// As in Unity, withChildren also plays the particle systems of the children.
		public void Play(bool withChildren = true)
		{
			foreach (ParticleSystem system in Systems(withChildren))
				system.isPlaying = true;
		}

		public void Stop(bool withChildren = true)
		{
			foreach (ParticleSystem system in Systems(withChildren))
				system.isPlaying = false;
		}

		private ParticleSystem[] Systems(bool withChildren)
		{
			return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new ParticleSystem[] { this };
		}
	}
}
