// Stands in for UnityEngine.Time: the player advances a fixed step of 1/30 s per frame.
namespace UnityEngine
{
	public static class Time
	{
		internal const float Step = 1f / 30f;
		static float scale = 1f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }

		/// <summary>
		/// Every frame counts exactly 1/30 s, realtimeSinceStartup too, unlike Unity's measured
		/// frame times.
		/// </summary>
		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Step;
			deltaTime = Step * scale;
			time += deltaTime;
			unscaledTime += Step;
			realtimeSinceStartup += Step;
		}

		internal static void ResetClock()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0f;
			frameCount = 0;
			scale = 1f;
		}
	}
}
