// Stand-in for the engine's UnityEngine.AsyncOperation (the engine does not run here): a load in the background that a coroutine can wait for; its progress moves on evenly over a number of frames of EngineLoop.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		private readonly int start_ = EngineLoop.frameCount;
		private readonly int frames_;

		internal AsyncOperation(int frames)
		{
			frames_ = frames;
		}

		public float progress
		{
			get { return Mathf.Min(1f, (EngineLoop.frameCount - start_) / (float)frames_); }
		}

		public bool isDone
		{
			get { return progress >= 1f; }
		}

		internal override bool KeepWaiting
		{
			get { return !isDone; }
		}
	}
}
