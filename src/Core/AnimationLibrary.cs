/*
 * A single shared cache of the game's assets and a pool of spawned objects. Load<T> files each
 * asset under its type name plus "/" plus its name, Get<T> only reads that cache, and
 * LoadAndGet<T> does both for the fixed sets. Most public methods forward to these three or to one
 * another. Spawn and Despawn keep their own two dictionaries, apart from the asset cache, so
 * clearing assets leaves pooled and spawned objects as they are.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
	/// <summary>
	/// The game's assets by name: sprite collections, sprite animations, sound clips and prefabs are
	/// loaded once through Resources (a name that is not shipped stays unloaded and reads as null),
	/// and effect objects are spawned from a pool per name and handed back to it.
	/// </summary>
	[Serializable]
	public sealed class AnimationLibrary
	{
		/// <summary>
		/// Created by the first GetInstance call; every caller after that shares the same caches
		/// and pools.
		/// </summary>
		[NonSerialized]
		static AnimationLibrary instance;

		/// <summary>
		/// Loaded assets, keyed by kind and name.
		/// </summary>
		Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();

		/// <summary>
		/// Spawned objects waiting for reuse, by name, and the name of each object out of the pool.
		/// </summary>
		Dictionary<string, Stack<GameObject>> pool = new Dictionary<string, Stack<GameObject>>();
		/// <summary>
		/// Maps each object currently out of the pool to the pool name it came from; Despawn uses
		/// it both to find the right stack and to ignore objects Spawn did not hand out.
		/// </summary>
		Dictionary<GameObject, string> spawned = new Dictionary<GameObject, string>();

		/// <summary>
		/// The fixed sets every screen uses.
		/// </summary>
		const string COMMON_ANIMATION = "common_animation";
		const string EFFECT_ANIMATION = "effect_animation";
		const string DEFAULT_COLLECTION = "default_collection";
		const string CARD_COLLECTION = "card_collection";
		const string ICON_COLLECTION = "icon_collection";
		const string CHARACTER_COLLECTION = "character_collection";

		public static AnimationLibrary GetInstance()
		{
			// Created lazily, so nothing is loaded until some caller asks for an asset.
			if (instance == null)
				instance = new AnimationLibrary();
			return instance;
		}

		public static AnimationLibrary Instance()
		{
			return GetInstance();
		}

		/// <summary>
		/// Loads the named asset of a kind unless it is loaded already.
		/// </summary>
		void Load<T>(string name) where T : UnityEngine.Object
		{
			// The type name is part of the key, so Load<AudioClip>("title") and
			// Load<GameObject>("title") make two separate entries, "AudioClip/title" and
			// "GameObject/title".
			string key = typeof(T).Name + "/" + name;
			// A null name stops before Resources.Load, and an already cached key means each asset
			// is read from Resources once.
			if (name == null || assets.ContainsKey(key))
				return;
			// The as-cast gives null both when nothing is shipped under the name and when the
			// resource there is of another type.
			T asset = Resources.Load(name, typeof(T)) as T;
			// Only a found asset is cached, so a missing name is looked up in Resources again on
			// every later Load.
			if (asset != null)
				assets[key] = asset;
		}

		T Get<T>(string name) where T : UnityEngine.Object
		{
			UnityEngine.Object asset;
			// Never loads: a null name, or an asset whose Load has not run or found nothing, gives
			// null.
			return name != null && assets.TryGetValue(typeof(T).Name + "/" + name, out asset) ? asset as T : null;
		}

		T LoadAndGet<T>(string name) where T : UnityEngine.Object
		{
			// Load must come first; Get alone would return null for anything not yet loaded.
			Load<T>(name);
			return Get<T>(name);
		}

		// ---- sprite animations ----

		public void LoadAnimation(string name)
		{
			Load<tk2dSpriteAnimation>(name);
		}

		public tk2dSpriteAnimation GetAnimation(string name)
		{
			return Get<tk2dSpriteAnimation>(name);
		}

		public void LoadAnimationSet(string name)
		{
			LoadAnimation(name);
		}

		public tk2dSpriteAnimation GetAnimationSet(string name)
		{
			return GetAnimation(name);
		}

		public void LoadSpriteAnimation(string name)
		{
			LoadAnimation(name);
		}

		public tk2dSpriteAnimation GetSpriteAnimation(string name)
		{
			return GetAnimation(name);
		}

		public void LoadCharacterAnimation(string id)
		{
			LoadAnimation(id);
		}

		public tk2dSpriteAnimation GetCharacterAnimation(string id)
		{
			return GetAnimation(id);
		}

		public void __n2f0fd1e89b8de1d57292742e(string name)
		{
			LoadAnimation(name);
		}

		public tk2dSpriteAnimation __n8f11b05da785e43e713d0377(string name)
		{
			return GetAnimation(name);
		}

		public void __ndbc1b4c900ffe48d575b5da5(string name)
		{
			LoadAnimation(name);
		}

		public tk2dSpriteAnimation __n3ff9292ba5f21031dff50cc2(string name)
		{
			return GetAnimation(name);
		}

		public void __n2b4c342f5433ebe591a1da77(string name)
		{
			LoadAnimation(name);
		}

		public tk2dSpriteAnimation __n4a64a107f0cb32536e5bce6c(string name)
		{
			return GetAnimation(name);
		}

		public void __n67586e98fad27da0b9968bc0(string name)
		{
			LoadAnimation(name);
		}

		public tk2dSpriteAnimation __n452ba1ddef80246c48be7690(string name)
		{
			return GetAnimation(name);
		}

		public void LoadCommonAnimation()
		{
			LoadAnimation(COMMON_ANIMATION);
		}

		public tk2dSpriteAnimation GetCommonAnimation()
		{
			return GetAnimation(COMMON_ANIMATION);
		}

		public void __ne77b9a9ae9e30b0dbdb6f510()
		{
			LoadCommonAnimation();
		}

		public tk2dSpriteAnimation __nbd4fc42a21f1f860a1030e6e()
		{
			return GetCommonAnimation();
		}

		public tk2dSpriteAnimation GetEffectAnimation()
		{
			// Unlike GetCommonAnimation, which needs LoadCommonAnimation first, this loads the
			// effect set on its first request.
			return LoadAndGet<tk2dSpriteAnimation>(EFFECT_ANIMATION);
		}

		public tk2dSpriteAnimation getSpriteAry()
		{
			return GetEffectAnimation();
		}

		// ---- sprite collections ----

		public void LoadCollection(string name)
		{
			Load<tk2dSpriteCollectionData>(name);
		}

		public tk2dSpriteCollectionData GetCollection(string name)
		{
			return Get<tk2dSpriteCollectionData>(name);
		}

		public void LoadAtlas(string name)
		{
			LoadCollection(name);
		}

		public tk2dSpriteCollectionData GetAtlas(string name)
		{
			return GetCollection(name);
		}

		public void LoadSpriteCollection(string name)
		{
			LoadCollection(name);
		}

		public tk2dSpriteCollectionData GetSpriteCollection(string name)
		{
			return GetCollection(name);
		}

		public void __nca358758f6d27e6cf4527293(string name)
		{
			LoadCollection(name);
		}

		public tk2dSpriteCollectionData __n7cb7c4547cf2653590d7a9ac(string name)
		{
			return GetCollection(name);
		}

		/// <summary>
		/// Unlike the collection getters around it, this one loads before reading, so it can be
		/// called without a prior Load.
		/// </summary>
		public tk2dSpriteCollectionData __n8655173af1ec080de2dae0c6(string name)
		{
			return LoadAndGet<tk2dSpriteCollectionData>(name);
		}

		public void __n68aa2e2ee5dff96e3355e6c7(string name)
		{
			LoadCollection(name);
		}

		public tk2dSpriteCollectionData __ne7cf46a078fed4fafd0b5e3a(string name)
		{
			return GetCollection(name);
		}

		public void __ndc0e9c3658a1a3ed1ec94274(string name)
		{
			LoadCollection(name);
		}

		public tk2dSpriteCollectionData __n36a9e7f1c95b82ffb99743e0(string name)
		{
			return GetCollection(name);
		}

		public tk2dSpriteCollectionData GetDefaultCollection()
		{
			return LoadAndGet<tk2dSpriteCollectionData>(DEFAULT_COLLECTION);
		}

		public tk2dSpriteCollectionData GetSpriteCollection()
		{
			return GetDefaultCollection();
		}

		public tk2dSpriteCollectionData GetCollection()
		{
			return GetDefaultCollection();
		}

		public tk2dSpriteCollectionData getSprite()
		{
			return GetDefaultCollection();
		}

		public tk2dSpriteCollectionData __n9d1e0e2d9459d06523ad13e2()
		{
			return GetDefaultCollection();
		}

		public tk2dSpriteCollectionData GetCardCollection()
		{
			return LoadAndGet<tk2dSpriteCollectionData>(CARD_COLLECTION);
		}

		public tk2dSpriteCollectionData GetIconCollection()
		{
			return LoadAndGet<tk2dSpriteCollectionData>(ICON_COLLECTION);
		}

		public tk2dSpriteCollectionData __nab897fbdedfa502b2d839b6a()
		{
			return GetIconCollection();
		}

		/// <summary>
		/// Every sprite collection loaded so far.
		/// </summary>
		public tk2dSpriteCollectionData[] GetCollections()
		{
			List<tk2dSpriteCollectionData> collections = new List<tk2dSpriteCollectionData>();
			// Scans every cached asset and keeps the sprite collections, including the character
			// sheet and the fixed sets once they are loaded; the order follows the dictionary's
			// enumeration.
			foreach (UnityEngine.Object asset in assets.Values)
				if (asset is tk2dSpriteCollectionData)
					collections.Add((tk2dSpriteCollectionData)asset);
			return collections.ToArray();
		}

		/// <summary>
		/// Loads the character sheet; with reload a loaded one is dropped and loaded again.
		/// </summary>
		public void LoadCharacterCollections(bool reload)
		{
			if (reload)
				assets.Remove(typeof(tk2dSpriteCollectionData).Name + "/" + CHARACTER_COLLECTION);
			LoadCollection(CHARACTER_COLLECTION);
		}

		public tk2dSpriteCollectionData[] GetCharacterCollections()
		{
			tk2dSpriteCollectionData collection = GetCollection(CHARACTER_COLLECTION);
			// Returns an empty array rather than null when the sheet is not loaded, so callers can
			// loop over the result without a null check.
			return collection == null ? new tk2dSpriteCollectionData[0] : new tk2dSpriteCollectionData[] { collection };
		}

		public tk2dSpriteCollectionData[] __n873003201bf934ec46e1bb3e()
		{
			// Passes false, so an already loaded sheet is kept and Resources is not read again.
			LoadCharacterCollections(false);
			return GetCharacterCollections();
		}

		// ---- sounds ----

		public void LoadSound(string name)
		{
			Load<AudioClip>(name);
		}

		public AudioClip GetSound(string name)
		{
			return Get<AudioClip>(name);
		}

		public void LoadVoice(string name)
		{
			LoadSound(name);
		}

		public AudioClip GetVoice(string name)
		{
			return GetSound(name);
		}

		public void LoadMusic(string name)
		{
			LoadSound(name);
		}

		public AudioClip GetMusic(string name)
		{
			return GetSound(name);
		}

		public void LoadAudioClip(string name)
		{
			LoadSound(name);
		}

		public AudioClip GetAudioClip(string name)
		{
			return GetSound(name);
		}

		public void LoadSoundEffect(string name)
		{
			LoadSound(name);
		}

		public AudioClip GetSoundEffect(string name)
		{
			return GetSound(name);
		}

		public void __n88a570240d07fd1ed883b7b9(string name)
		{
			LoadSound(name);
		}

		public AudioClip __nb0dc5c381a7c21a3fa9fdc2b(string name)
		{
			return GetSound(name);
		}

		public void __ne707bb0255363ce4af4d59c8(string name)
		{
			LoadSound(name);
		}

		public AudioClip __n690ba5b8a42559f61d848e99(string name)
		{
			return GetSound(name);
		}

		public void __nc8375c97ff4de7ffd388c9d4(string name)
		{
			LoadSound(name);
		}

		/// <summary>
		/// Loads a sound and, when there is one, its variant ("name_variant").
		/// </summary>
		public void __nee9040f65c341855e070ff43(string name, object variant)
		{
			LoadSound(name);
			// The variant is joined through its string form: name "hit" with variant 2 also loads
			// "hit_2".
			if (variant != null)
				LoadSound(name + "_" + variant);
		}

		/// <summary>
		/// Drops the given clips from the loaded sounds.
		/// </summary>
		public void __nbd3dd7a61e34584edd374ac1(List<AudioClip> clips)
		{
			// Keys are collected first and removed in a second loop, because removing from a
			// Dictionary while enumerating it throws.
			List<string> keys = new List<string>();
			foreach (KeyValuePair<string, UnityEngine.Object> entry in assets)
				if (entry.Value is AudioClip && clips.Contains((AudioClip)entry.Value))
					keys.Add(entry.Key);
			foreach (string key in keys)
				assets.Remove(key);
		}

		/// <summary>
		/// Drops every loaded asset when asked to (between stages); spawned objects stay.
		/// </summary>
		public void __ne52a17ac92fe77c8d553d5a4(bool unload)
		{
			// With false nothing happens; with true only the asset cache is emptied, while the
			// pool and spawned maps stay as they are, and later Get calls return null until the
			// assets are loaded again.
			if (unload)
				assets.Clear();
		}

		// ---- prefabs and spawned objects ----

		public void LoadPrefab(string name)
		{
			Load<GameObject>(name);
		}

		public void Preload(string name)
		{
			LoadPrefab(name);
		}

		/// <summary>
		/// Readies a character: its prefab by name and its animation by id.
		/// </summary>
		public void Preload(string name, string animationId)
		{
			// The prefab and the animation are filed under different type names, so the same
			// string could be passed as both without a clash.
			Preload(name);
			LoadCharacterAnimation(animationId);
		}

		public void __n742ef2bb209e9ea73760a276(string name)
		{
			LoadPrefab(name);
		}

		public void __nf5ced90fd1be73a76a863237(string name)
		{
			LoadPrefab(name);
		}

		public void __n6aed3d9583fd4a13463ca873(string name, string path)
		{
			// A path is joined in front of the name: path "fx" and name "spark" load "fx/spark",
			// cached as "GameObject/fx/spark"; with a null path the bare name is used.
			LoadPrefab(path != null ? path + "/" + name : name);
		}

		public void __n556fc67dccaa745d4770d698()
		{
			// Loaded as a GameObject, so this is a different cache entry from the
			// tk2dSpriteAnimation that LoadCommonAnimation loads under the same name.
			LoadPrefab(COMMON_ANIMATION);
		}

		public void __nc79b932e1e1da3c0e098e5ad()
		{
			LoadPrefab(EFFECT_ANIMATION);
		}

		/// <summary>
		/// An object of the name under the parent: one handed back before, or a new one.
		/// </summary>
		public GameObject Spawn(string name, Transform parent)
		{
			Stack<GameObject> free;
			// Reuses the most recently returned object of that name, since the pool is a stack;
			// with none free it makes a new empty GameObject named after it, without using any
			// cached prefab.
			GameObject obj = pool.TryGetValue(name, out free) && free.Count > 0 ? free.Pop() : new GameObject(name);
			// Recording the name here is what lets Despawn route the object back to the right
			// stack later.
			spawned[obj] = name;
			obj.transform.SetParent(parent);
			// Undoes the SetActive(false) that Despawn applied when the object was pooled.
			obj.SetActive(true);
			return obj;
		}

		/// <summary>
		/// Hands a spawned object back to its pool, hidden; other objects are left alone.
		/// </summary>
		public void Despawn(GameObject obj, Transform parent)
		{
			string name;
			// A null object, one Spawn never made, or one already returned finds no entry here, so
			// a second Despawn of the same object does nothing.
			if (obj == null || !spawned.TryGetValue(obj, out name))
				return;
			// Removing the entry before pushing keeps each object in at most one of the two maps,
			// either out of the pool or waiting in it.
			spawned.Remove(obj);
			obj.SetActive(false);
			// The stack for a name is created on its first return, so a name that was spawned but
			// never given back has no stack.
			if (!pool.ContainsKey(name))
				pool[name] = new Stack<GameObject>();
			pool[name].Push(obj);
		}

		public GameObject __nba3f41a0f9a89d07b7bfb26e(string name, Transform parent)
		{
			return Spawn(name, parent);
		}

		public void __n907fc8ee5625eb4ce539e155(GameObject obj, Transform parent)
		{
			Despawn(obj, parent);
		}

		public GameObject CreateObject(string name, Transform parent)
		{
			return Spawn(name, parent);
		}

		public void ReleaseObject(GameObject obj, Transform parent)
		{
			Despawn(obj, parent);
		}

		public void Release(GameObject obj, Transform parent)
		{
			Despawn(obj, parent);
		}

		public GameObject InstantiatePrefab(string name, Transform parent)
		{
			return Spawn(name, parent);
		}

		public GameObject addPrefab(string name, Transform parent)
		{
			return Spawn(name, parent);
		}

		public void removePrefab(GameObject obj, Transform parent)
		{
			Despawn(obj, parent);
		}
	}
}
