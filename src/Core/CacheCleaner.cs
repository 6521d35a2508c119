using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Boo.Lang;

namespace Core
{
	/// <summary>
	/// Downloads kept on disk: each address has one file in the cache folder, named after a hash of
	/// the address, which later downloads bring up to date.
	/// </summary>
	public sealed partial class CacheCleaner
	{
		/// <summary>
		/// The cache file for an address; with create_dir the cache folder is made when missing.
		/// </summary>
		public static string GetCachePath(string url, bool create_dir)
		{
			string dir = Path.Combine(Application.persistentDataPath, "cache");
			if (create_dir)
				Directory.CreateDirectory(dir);
			byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(url));
			return Path.Combine(dir, Convert.ToHexString(hash).ToLowerInvariant());
		}

		public static CacheCleaner GetInstance()
		{
			if (_instance == null)
				_instance = new CacheCleaner();
			return _instance;
		}

		/// <summary>
		/// A value saved on the device under the key (a file of that name in the data folder), or null.
		/// </summary>
		public string ReadValue(string key)
		{
			string path = Path.Combine(Application.persistentDataPath, key);
			return File.Exists(path) ? File.ReadAllText(path) : null;
		}

		/// <summary>
		/// Downloads the address into its cache file, then calls back with (error, HTTP status, file
		/// path). With use_cache and a file already there, the server is asked only for a newer copy,
		/// and a 304 answer keeps the file. A timeout above zero gives up after that many seconds.
		/// </summary>
		public static IEnumerator Get(string url, bool use_cache, float timeout, ICallable callback)
		{
			string path = GetCachePath(url, true);
			Dictionary<string, string> headers = new Dictionary<string, string>();
			if (use_cache && File.Exists(path))
				headers["If-Modified-Since"] = File.GetLastWriteTimeUtc(path).ToString("R");
			WWW www = new WWW(url, null, headers);
			float waited = 0f;
			while (!www.isDone)
			{
				if (timeout > 0f && waited >= timeout)
				{
					callback.Call(new object[] { "timeout", 0, path });
					yield break;
				}
				waited += Time.deltaTime;
				yield return null;
			}
			int status = 0;
			string line;
			if (www.responseHeaders.TryGetValue("STATUS", out line))
				int.TryParse(line.Split(' ')[1], out status);
			object error = status == 304 ? null : www.error;
			if (error == null && status != 304)
				File.WriteAllBytes(path, www.bytes);
			callback.Call(new object[] { error, status, path });
		}
	}
}
