/*
 * Holds one server-sent definition of a hero or costume: five fields fixed at construction, plus a
 * property dictionary that the remaining getters look up by key. The many pass-through getters
 * resolve to the id, name, description or spawn key. The rest go through Read, ReadText or
 * ReadFlag, which turn a missing key into 0, null or false rather than failing. Numbers are read
 * as floats and cast where an int is returned. Nothing changes the fields after construction.
 */
namespace Core
{
	/// <summary>
	/// The definition of a hero or costume as the server sends it: id, name, description, and the
	/// spawn key and weight that SpawnTable builds its entries from.
	/// </summary>
	[System.Serializable]
	public sealed class ItemRecord2
	{
		private int id;

		private string name;

		private string description;

		private string spawnKey;

		private float spawnWeight;

		private System.Collections.Generic.Dictionary<string, object> properties;

		/// <summary>
		/// The short constructor supplies an empty property dictionary, so every property getter
		/// returns its default (0, null or false) instead of throwing.
		/// </summary>
		public ItemRecord2(int id, string name, string description, string spawnKey, float spawnWeight)
			: this(id, name, description, spawnKey, spawnWeight, new System.Collections.Generic.Dictionary<string, object>())
		{
		}

		/// <summary>
		/// With the rest of the server record: kind, prices, costumes and the gains per level that
		/// the getters below read.
		/// </summary>
		public ItemRecord2(int id, string name, string description, string spawnKey, float spawnWeight, System.Collections.Generic.Dictionary<string, object> properties)
		{
			// The dictionary is stored by reference, not copied, so later changes by the caller
			// show through the getters; it must not be null, since every lookup calls ContainsKey
			// on it.
			this.properties = properties;
			this.id = id;
			this.name = name;
			this.description = description;
			this.spawnKey = spawnKey;
			this.spawnWeight = spawnWeight;
		}

		public int GetId()
		{
			return id;
		}

		public string GetName()
		{
			return name;
		}

		public string GetDescription()
		{
			return description;
		}

		public string __n9d1e0e2d9459d06523ad13e2()
		{
			return spawnKey;
		}

		public float __ndbc1b4c900ffe48d575b5da5()
		{
			return spawnWeight;
		}
		/// <summary>
		/// A missing key gives 0f; a present value goes through NullSettings.ToFloat.
		/// </summary>
		private float Read(string key)
		{
			return properties.ContainsKey(key) ? NullSettings.ToFloat(properties[key]) : 0f;
		}

		private string ReadText(string key)
		{
			// A value that is present but not a string also yields null, through the as cast.
			return properties.ContainsKey(key) ? properties[key] as string : null;
		}

		private bool ReadFlag(string key)
		{
			return properties.ContainsKey(key) && NullSettings.ToBool(properties[key]);
		}

		public int __nffe679bb831c95b67dc17819()
		{
			return GetId();
		}

		public int __nab897fbdedfa502b2d839b6a()
		{
			return GetId();
		}

		public int GetSkinId()
		{
			return GetId();
		}

		public string __n62c5e5f8411632eb7f39af42()
		{
			return GetDescription();
		}

		public string __n19d2caac5b173e21e7f0e6a7()
		{
			return GetName();
		}

		public string __n19d2caac5b173e21e7f0e6a7(bool withKind)
		{
			// The kind comes from the properties; when absent it is null and the concatenation
			// adds nothing, so name "Ari" with no kind gives "Ari".
			return withKind ? GetName() + __n8f11b05da785e43e713d0377() : GetName();
		}

		/// <summary>
		/// Sprites, animations and sounds of the definition are kept under its spawn key.
		/// </summary>
		public string GetSpriteName()
		{
			return spawnKey;
		}

		public string __n2f0fd1e89b8de1d57292742e()
		{
			return GetSpriteName();
		}

		public string __n2d88972e9536ba54deed37db()
		{
			return GetSpriteName();
		}

		public string GetAnimationName()
		{
			return GetSpriteName();
		}

		public string __n8655173af1ec080de2dae0c6()
		{
			return GetSpriteName();
		}

		public string __n8fbd8129c92fdd46450a45ea()
		{
			return ReadText("animation");
		}

		public string __n8f11b05da785e43e713d0377()
		{
			return ReadText("kind");
		}

		public string __nbeead77994cf573341ec17b5()
		{
			return ReadText("type");
		}

		public int GetRarity()
		{
			// The cast truncates toward zero: a stored 2.9 gives rarity 2.
			return (int)Read("rarity");
		}

		public int __ne52d9c508c502347344d8c07()
		{
			return (int)Read("level");
		}

		public int GetLevelsPerGrade()
		{
			return (int)Read("levelsPerGrade");
		}

		public int __n70c756aca20fa6fa9a13a080()
		{
			return (int)Read("price");
		}

		public string __n0ad8e0b335efc1a90ca24b03()
		{
			return ReadText("productKey");
		}

		/// <summary>
		/// The hero a costume belongs to (0 for a hero itself).
		/// </summary>
		public int __n332078622e9d44ebffd2e1df()
		{
			return (int)Read("hero");
		}

		public bool __n078518fe2a4de331183b7ea3()
		{
			// With no "hero" key, Read gives 0, so the record counts as a hero rather than a
			// costume.
			return __n332078622e9d44ebffd2e1df() != 0;
		}

		public bool __n0f6cb7d0e44b643c213ddd9c()
		{
			return ReadFlag("default");
		}

		public bool __n3d73c0c831c942c1996ca667()
		{
			return ReadFlag("hidden");
		}

		public System.Collections.Generic.List<int> __nc8375c97ff4de7ffd388c9d4()
		{
			// Each call builds a new list, so changes to it never reach the record; null rather
			// than an empty list marks a missing key.
			return properties.ContainsKey("costumes") ? new System.Collections.Generic.List<int>(NullSettings.ToIntArray(properties["costumes"])) : null;
		}

		public string[] __n56fa19135800a265e9c7a7dc()
		{
			if (!properties.ContainsKey("changes"))
				return null;
			// Each element is converted with Convert.ToString, which turns a null element into an
			// empty string.
			return System.Array.ConvertAll((object[])Boo.Lang.Runtime.RuntimeServices.Coerce(properties["changes"], typeof(object[])), System.Convert.ToString);
		}

		// The gains a level (or a grade) gives, under the keys the stat sheet shows them with.

		public float __nf038decc242e73ab95e6a7bc()
		{
			return Read(ScriptLoader.cda(206296));
		}

		public float __n0cbe2530826620a35c083d1e()
		{
			return Read(ScriptLoader.cda(206309));
		}

		public float __nc79b932e1e1da3c0e098e5ad()
		{
			return Read(ScriptLoader.cda(206322));
		}

		public float __n067dba1d4cb3765f24fcd163()
		{
			return Read(ScriptLoader.cda(206337));
		}

		public float __nf25a3ecbac0116fdbb747757()
		{
			return Read(ScriptLoader.cda(206352));
		}

		public float __nffd2b38b328fe2e10d03587f()
		{
			return Read(ScriptLoader.cda(206367));
		}

		public float __n434437dd2e551013d4d24b6c()
		{
			return Read(ScriptLoader.cda(206382));
		}

		public float __n5ef358b2b0d9ec7733f53e68()
		{
			return Read(ScriptLoader.cda(206399));
		}

		public float __n742ef2bb209e9ea73760a276()
		{
			return Read(ScriptLoader.cda(206416));
		}

		public float __ne707bb0255363ce4af4d59c8()
		{
			return Read(ScriptLoader.cda(206435));
		}

		public float __n907fc8ee5625eb4ce539e155()
		{
			return Read(ScriptLoader.cda(206454));
		}

		public float __n88a570240d07fd1ed883b7b9()
		{
			return Read(ScriptLoader.cda(206477));
		}

		public float __nba3f41a0f9a89d07b7bfb26e()
		{
			return Read(ScriptLoader.cda(206500));
		}

		public float __n690ba5b8a42559f61d848e99()
		{
			return Read(ScriptLoader.cda(206531));
		}

		public float __n14016934aaeb3931346dc771()
		{
			return Read(ScriptLoader.cda(206562));
		}

		public float __nb0dc5c381a7c21a3fa9fdc2b()
		{
			return Read(ScriptLoader.cda(206593));
		}

		/// <summary>
		/// The key is the rule followed by a fixed suffix; a rule with no matching entry yields 0.
		/// </summary>
		public float __nee9040f65c341855e070ff43(string rule)
		{
			return Read(rule + ScriptLoader.cda(206624));
		}

		public float __n6aed3d9583fd4a13463ca873(string rule)
		{
			return Read(rule + ScriptLoader.cda(206633));
		}
	}
}
