// Stand-in for the engine's UnityEngine.PlayerPrefs (the engine does not run here): settings kept in PlayerPrefs.json in Application.persistentDataPath, read on first use and written by Save.
using System.Collections.Generic;
using System.IO;
using JsonFx.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values_;

		private static string Path
		{
			get { return System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values_ == null)
					values_ = File.Exists(Path) ? JsonReader.Deserialize(File.ReadAllText(Path)) as Dictionary<string, object> : null;
				if (values_ == null)
					values_ = new Dictionary<string, object>();
				return values_;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		/// <summary>
		/// Values reach the file only through Save here; Unity also writes them to disk when the
		/// application quits, which this stub does not.
		/// </summary>
		public static void Save()
		{
			File.WriteAllText(Path, JsonWriter.Serialize(Values));
		}
	}
}
