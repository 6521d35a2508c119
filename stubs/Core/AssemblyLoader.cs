// Stand-in for the game's hidden-value runtime (its data is not part of this source): every hidden integer is 1
// and every hidden float 1f, so that loops stepping by a hidden number still end. Nothing is decoded here; the
// results that rest on these values are placeholders.
namespace Core
{
	public static class AssemblyLoader
	{
		public static int Read(int key)
		{
			return 1;
		}

		public static float ReadFloat(int key)
		{
			return 1f;
		}

		public static int GetInt(int key)
		{
			return 1;
		}

		public static float GetFloat(int key)
		{
			return 1f;
		}

		public static int ccv(int key)
		{
			return 1;
		}

		public static float uiy(int key)
		{
			return 1f;
		}

		/// <summary>
		/// The array fillers (FillArray, and Read and ccv with an array) leave the array as it is.
		/// </summary>
		public static void FillArray(int[] values, int key)
		{
		}

		public static void Read(int[] values, int key)
		{
		}

		public static void ccv(float[] values, int key)
		{
		}
	}
}
