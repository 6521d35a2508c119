/*
 * Fetches images by URL, turns each into a Sprite and keeps them in memory keyed by URL until
 * ClearCache destroys them all. LoadImages starts, for each URL, a fetch through CacheCleaner.Get,
 * which reports a local path, and, when a cached file already exists, a load from that file at the
 * same time; each finished load calls load_func. Awake registers the latest instance as the one
 * GetInstance returns.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Core;
using ICallable = Boo.Lang.ICallable;

/* Hält heruntergeladene Sprites in einem Cache von unbegrenzter Größe,
 * der komplett gelöscht werden kann.
*/
[Serializable]
public class OnlineImageManager : MonoBehaviour {
	
	[NonSerialized]
	static OnlineImageManager _instance;	// Singelton
	
	// Hält die Texturen
	Dictionary<string, Sprite> _cached_images;

    public OnlineImageManager()
	{
		_cached_images = new Dictionary<string, Sprite>();
	}

    public virtual void Awake()
    {
        _instance = this;
    }
    	
	public static OnlineImageManager GetInstance()
	{
		return _instance;
	}
	
	// Image laden
	public virtual void LoadImages(List<string> url, ICallable load_func)
	{
		Coroutine c = StartCoroutine(load_internal(url, load_func));
	}
	
	private IEnumerator load_internal(List<string> url,ICallable load_func)
	{
		// All loads are started within this one step; the coroutine does not wait for any of them.
		for(int i = 0; i < url.Count;i++)
		{
			load_single(url, i, load_func);
		}
		yield break;
	}

	private void load_single(List<string> url, int index, ICallable load_func)
	{
		string file_path = CacheCleaner.GetCachePath(url[index], true);
		bool loaded_from_local = false;
		// falls bereits lokal gespeichert
		if(File.Exists(file_path))
		{
			// With a cached file the sprite is loaded from it right away, and the fetch's file is
			// not loaded again afterwards.
			loaded_from_local = true;
			StartCoroutine(get_from_local(url[index], file_path, new CompilerGenerated.VoidCallback(delegate
			{
				if(load_func != null)
					load_func.Call(new object[0]);
			}) as ICallable));
		}
		// online laden; falls nicht lokal vorhanden, danach aus der gespeicherten datei laden
		StartCoroutine(CacheCleaner.Get(url[index], true, 0.0f, new CompilerGenerated.DownloadCallable(delegate(object error, int status, string local_path)
		{
			// Errors and statuses other than 200 or 304 are only logged; the reported file is
			// still loaded afterwards.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(error))
				Debug.LogError("Loading image " + index + " from " + url[index] + " failed: " + error);
			else if (status != 200 && status != 304)
				Debug.LogWarning("Loading image " + index + " from " + url[index] + " returned status " + status);
			
			if (!loaded_from_local)
			{
				StartCoroutine(get_from_local(url[index], local_path, new CompilerGenerated.VoidCallback(delegate
				{
					if(load_func != null)
						load_func.Call(new object[0]);
				}) as ICallable));
			}
		}) as ICallable));
	}

	private IEnumerator get_from_local(string url, string local_path, ICallable load_func)
	{
		// image aus dem schon gespeicherten datenstrom machen
		WWW www = new WWW(local_path.StartsWith("file://") ? local_path : new Uri(Path.GetFullPath(local_path)).AbsoluteUri);
		yield return www;
		
		Texture2D texture = www.texture;
		// The pivot is the centre, at 100 pixels per unit.
		Sprite sprite = Sprite.Create(texture, new Rect(0,0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
			
		// Removing before adding lets a reload of the same URL replace its sprite instead of
		// throwing.
		_cached_images.Remove(url);
		_cached_images.Add(url, sprite);
		if(load_func != null)
				load_func.Call(new object[0]);
	}
	
	// von außen
	public virtual Sprite GetSprite(string image_url)
	{
		// Null until the load for that URL has finished.
		if (!_cached_images.ContainsKey(image_url))
			return null;
		return _cached_images[image_url];
	}
	
	// löscht den gesamten cache
	public virtual void ClearCache()
	{
		// Each sprite's texture is destroyed as well, so sprites already handed out by GetSprite
		// lose their texture.
		List<string> keys = new List<string>(_cached_images.Keys);
		
	    for(int i = 0; i < keys.Count; i++)
		{
			Destroy(_cached_images[keys[i]].texture);
			Destroy(_cached_images[keys[i]]);
		}
		_cached_images.Clear();
	}
}
