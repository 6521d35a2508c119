// Stand-in for the game's hidden-string runtime (its data is not part of this source): every hidden string is the
// placeholder "hidden:<key>". Nothing is decoded here; the results that rest on these strings are placeholders.
namespace Core
{
	public static class ScriptLoader
	{
		private static string Placeholder(int key)
		{
			return "hidden:" + key;
		}

		public static string ReadString(int key)
		{
			return Placeholder(key);
		}

		public static string GetString(int key)
		{
			return Placeholder(key);
		}

		public static string cda(int key)
		{
			return Placeholder(key);
		}
	}
}
