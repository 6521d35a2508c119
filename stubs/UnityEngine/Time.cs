// Stand-in for the engine's UnityEngine.Time (the engine does not run here): game time moves on by a fixed step each frame of EngineLoop.
using System.Diagnostics;

namespace UnityEngine
{
	public static class Time
	{
		private static readonly Stopwatch clock_ = Stopwatch.StartNew();
		private static float step_ = 1f / 60f;
		public static float timeScale = 1f;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }

		public static float realtimeSinceStartup
		{
			get { return (float)clock_.Elapsed.TotalSeconds; }
		}

		/// <summary>
		/// The length of one frame in seconds, set by the host or a test (one sixtieth by default).
		/// </summary>
		public static float frameStep
		{
			get { return step_; }
			set { step_ = value; }
		}

		internal static void Advance()
		{
			deltaTime = step_ * timeScale;
			time += deltaTime;
			frameCount++;
		}

		internal static void Reset()
		{
			time = 0f;
			deltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}
}
