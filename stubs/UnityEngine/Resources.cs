// Stand-in for the engine's UnityEngine.Resources (the engine does not run here): assets shipped with the game, read from the Resources folder beside the program; only text assets exist here.
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// The folder the shipped assets are read from.
		/// </summary>
		public static string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// The text asset at this path (a .txt or .bytes file, or one with no extension), or null
		/// when there is none or another kind of asset is asked for.
		/// </summary>
		public static Object Load(string path, System.Type type)
		{
			if (type != typeof(TextAsset))
				return null;
			foreach (string extension in new string[] { ".txt", ".bytes", string.Empty })
			{
				string file = Path.Combine(folder, path + extension);
				if (File.Exists(file))
					return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) };
			}
			return null;
		}
	}
}
