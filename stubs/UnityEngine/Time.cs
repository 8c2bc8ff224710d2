// Stand-in for UnityEngine.Time: a simulated clock advanced by PlayerLoop.Tick (unscaledTime follows
// the ticks too, so runs are repeatable).
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			// This stub scales any tick length as given, unlike Unity, which caps deltaTime at
			// Time.maximumDeltaTime.
			deltaTime = dt * timeScale;
			time += deltaTime;
			smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime * 0.8f + deltaTime * 0.2f;
		}

		internal static void Reset()
		{
			time = deltaTime = smoothDeltaTime = unscaledTime = unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}
}
