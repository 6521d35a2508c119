// Stand-in for the engine's UnityEngine.AsyncOperation (the engine does not run here): a load in the background that a coroutine can wait for; loads here end at once.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public float progress = 1f;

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
