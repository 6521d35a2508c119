/*
 * Holds two string-keyed tables, one of textures and one of callable lists, both created empty by
 * the constructor.
 */
using System;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class AssetCache
	{
		[NonSerialized]
		private static AssetCache instance;

		private Dictionary<string, Texture2D> textures;

		private Dictionary<string, System.Collections.Generic.List<ICallable>> listeners;

		public AssetCache()
		{
			textures = new Dictionary<string, Texture2D>();
			listeners = new Dictionary<string, System.Collections.Generic.List<ICallable>>();
		}
	}
}
