// Stand-in for the engine's UnityEngine.Random (the engine does not run here): random numbers from System.Random.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random random_ = new System.Random();

		/// <summary>
		/// A random number from 0 to 1, both included.
		/// </summary>
		public static float value
		{
			get { return (float)random_.Next(0, 1000001) / 1000000f; }
		}
	}
}
