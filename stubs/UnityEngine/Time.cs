// Stand-in for the Unity engine (UnityEngine): Time, advanced by the Engine frame loop (simulated, not wall-clock).
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;

		public static float time { get; private set; }

		public static float deltaTime { get; private set; }

		static float s_UnscaledTime;

		public static float unscaledDeltaTime { get; private set; }

		public static float smoothDeltaTime { get; private set; }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static int frameCount { get; private set; }

		/// <summary>
		/// Unlike Unity's wall-clock value, this is the sum of the dt values passed to Advance, and
		/// Reset sets it back to zero.
		/// </summary>
		public static float realtimeSinceStartup
		{
			get { return s_UnscaledTime; }
		}

		public static float timeSinceLevelLoad
		{
			get { return time - s_LevelLoadTime; }
		}

		static float s_LevelLoadTime;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			s_UnscaledTime += dt;
			deltaTime = dt * s_TimeScale;
			time += deltaTime;
			smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
		}

		internal static void LevelLoaded()
		{
			s_LevelLoadTime = time;
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			s_UnscaledTime = 0f;
			unscaledDeltaTime = 0f;
			smoothDeltaTime = 0f;
			frameCount = 0;
			s_TimeScale = 1f;
			s_LevelLoadTime = 0f;
		}
	}
}
