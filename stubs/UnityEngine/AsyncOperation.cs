// Stand-in for the engine's UnityEngine.AsyncOperation (the engine does not run here): a scene load in the background; scenes here have no content to load, so a load is complete as soon as it starts.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public float progress
		{
			get { return 1f; }
		}
	}
}
