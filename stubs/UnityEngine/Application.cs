// Stand-in for the engine's UnityEngine.Application (the engine does not run here): settings kept as values, a data folder on disk, and scene loads that load no scene content.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool isPlaying = true;

		/// <summary>
		/// Where the game keeps its files: the folder named by the GAME_DATA_DIR setting, or a folder
		/// under the system's temporary folder.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Path.GetTempPath(), "game-client-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static string loadedLevelName { get; private set; } = string.Empty;

		/// <summary>
		/// Scene loads are recorded; no scene content exists here, so the objects stay as they are.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}

		/// <summary>
		/// A scene load in the background, recorded as LoadLevel is; it ends over ten frames.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index)
		{
			Debug.Log("LoadLevelAsync " + index);
			return new AsyncOperation(10);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}
}
