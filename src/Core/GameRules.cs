using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// The rule values the server sets for the game, one shared instance: costs, limits, rates and
	/// tables by name. A rule the server has not set reads as 0 (false, empty); the party size, the
	/// board size and the stat names are fixed.
	/// </summary>
	[System.Serializable]
	public sealed class GameRules
	{
		[System.NonSerialized]
		private static GameRules instance;

		/// <summary>
		/// Members of a party.
		/// </summary>
		public static int PartySize = 5;

		/// <summary>
		/// Tiles on each side of the battle board.
		/// </summary>
		public static int BoardSize = 7;

		/// <summary>
		/// The stat names a party and its bonuses are counted in.
		/// </summary>
		public static string[] StatNames = { "hp", "attack", "defense", "recovery" };

		/// <summary>
		/// The rule values by name.
		/// </summary>
		private Dictionary<string, object> rules = new Dictionary<string, object>();
		/// <summary>
		/// The most of one item type that one stack may hold; a type without a rule has no limit.
		/// </summary>
		private Dictionary<string, int> stackLimits = new Dictionary<string, int>();

		public static GameRules GetInstance()
		{
			if (instance == null)
				instance = new GameRules();
			return instance;
		}

		public static GameRules Instance()
		{
			return GetInstance();
		}

		private object Rule(string name)
		{
			object value;
			rules.TryGetValue(name, out value);
			return value;
		}

		private int Int(string name)
		{
			object value = Rule(name);
			return value == null ? 0 : NullSettings.ToInt(value);
		}

		private float Float(string name)
		{
			object value = Rule(name);
			return value == null ? 0f : NullSettings.ToFloat(value);
		}

		private bool Bool(string name)
		{
			object value = Rule(name);
			return value != null && NullSettings.ToBool(value);
		}

		/// <summary>
		/// A rule that is a list, as ints (empty without the rule).
		/// </summary>
		private int[] Ints(string name)
		{
			object value = Rule(name);
			return value == null ? new int[0] : NullSettings.ToIntArray(value);
		}

		/// <summary>
		/// The rule's entry for an index in its list (0 past its end).
		/// </summary>
		private int IntAt(string name, int index)
		{
			int[] values = Ints(name);
			return index >= 0 && index < values.Length ? values[index] : 0;
		}

		private float FloatAt(string name, int index)
		{
			return IntAt(name, index) / 100f;
		}

		private Dictionary<string, object>[] Tables(string name)
		{
			object value = Rule(name);
			if (value is Dictionary<string, object>[])
				return (Dictionary<string, object>[])value;
			List<Dictionary<string, object>> tables = new List<Dictionary<string, object>>();
			if (value is System.Collections.IEnumerable)
				foreach (object table in (System.Collections.IEnumerable)value)
					if (table is Dictionary<string, object>)
						tables.Add((Dictionary<string, object>)table);
			return tables.ToArray();
		}

		public Dictionary<string, object> GetTable(string name)
		{
			return Rule(name) as Dictionary<string, object>;
		}

		/// <summary>
		/// Prices of the lab's packs and exchanges.
		/// </summary>
		public int GetPackACost()
		{
			return Int("pack_a_cost");
		}

		public int GetPackCCost()
		{
			return Int("pack_c_cost");
		}

		public int GetPackECost()
		{
			return Int("pack_e_cost");
		}

		public int GetPackFCost()
		{
			return Int("pack_f_cost");
		}

		public int GetExchangeACost()
		{
			return Int("exchange_a_cost");
		}

		public int GetExchangeBCost()
		{
			return Int("exchange_b_cost");
		}

		public int GetRequiredPower()
		{
			return Int("required_power");
		}

		public int GetRequiredProgress()
		{
			return Int("required_progress");
		}

		public bool IsUpgradeAvailable()
		{
			return Bool("upgrade");
		}

		public bool IsDailyLimitEnabled()
		{
			return Bool("daily_limit");
		}

		public bool IsHiveEnabled()
		{
			return Bool("hive");
		}

		public bool CanReset()
		{
			return Bool("reset");
		}

		public float GetComboRate()
		{
			return Float("combo_rate");
		}

		public float GetDifficultyRate()
		{
			return Float("difficulty_rate");
		}

		/// <summary>
		/// The rate of an element, kept in hundredths.
		/// </summary>
		public float GetMagicElementRate(string element)
		{
			return Float("element_rate_" + element);
		}

		public float GetLeagueDiscount(int league)
		{
			return FloatAt("league_discount", league);
		}

		public Dictionary<string, object>[] GetHeroInfos()
		{
			return Tables("heroes");
		}

		public Dictionary<string, object>[] GetPartyMembers()
		{
			return Tables("party_members");
		}

		public Dictionary<string, object>[] GetRewardTiers()
		{
			return Tables("reward_tiers");
		}

		public Dictionary<string, object>[] __ne707bb0255363ce4af4d59c8()
		{
			return GetRewardTiers();
		}

		/// <summary>
		/// Soul rules, per rarity.
		/// </summary>
		public int GetMaxRarity()
		{
			return Int("max_rarity");
		}

		public int GetMaxLevel(int rarity)
		{
			return IntAt("max_level", rarity);
		}

		public int GetEvolveCost(int rarity)
		{
			return IntAt("evolve_cost", rarity);
		}

		public int GetEvolvedPower(int rarity)
		{
			return IntAt("evolved_power", rarity);
		}

		public int GetSacrificeCost(int rarity)
		{
			return IntAt("sacrifice_cost", rarity);
		}

		public int[] GetLevelPowers(int rarity)
		{
			return Ints("level_power_" + rarity);
		}

		public int[] GetLevelUpCosts(int rarity)
		{
			return Ints("level_up_cost_" + rarity);
		}

		public int GetLevelUpCost(int rarity, int level)
		{
			return IntAt("level_up_cost_" + rarity, level);
		}

		/// <summary>
		/// The entry level of a special dungeon run type, as shown.
		/// </summary>
		public string __n0356de000a28a7798a3e9289(string runType)
		{
			return "" + Int("entry_level_" + runType);
		}

		public int __n04d66e3f47fcaa662e219a5d()
		{
			return Int("decrease_time");
		}

		public int __ndee797400aead4c2408f98cb()
		{
			return Int("miss_rate");
		}

		public int[] __n05565904fe65aa6c49626e54()
		{
			return Ints("party_costs");
		}

		/// <summary>
		/// The bonus a boost adds to a stat.
		/// </summary>
		public float __n067ed4c6df693296a14bf61f(string stat)
		{
			return Float("bonus_" + stat);
		}

		public float __n88a570240d07fd1ed883b7b9(string stat)
		{
			return Float("event_bonus_" + stat);
		}

		public float __n0ce3940bebf2b22a5d2108ec()
		{
			return Float("perfect_rate");
		}

		public int __n2d37035d29adb13da1bc43a5()
		{
			return Int("fusion_reward");
		}

		public string[] __n2d88972e9536ba54deed37db()
		{
			object value = Rule("vip_products");
			return value is string[] ? (string[])value : new string[0];
		}

		/// <summary>
		/// Perk values per perk level.
		/// </summary>
		public int __n330f727f4b59150983aa6292(int perkLevel)
		{
			return IntAt("perk_amount", perkLevel);
		}

		public float __n6d2bae4fd9f6892ec95bdbc8(int perkLevel)
		{
			return FloatAt("perk_ratio_a", perkLevel);
		}

		public float __na7c8b8d447cd4c99415c906a(int perkLevel)
		{
			return FloatAt("perk_ratio_b", perkLevel);
		}

		public float __na7f9045547466ec8dd4ae6db(int perkLevel)
		{
			return FloatAt("perk_ratio_c", perkLevel);
		}

		public float __na8d5dd63fba471ebcb1f3e8f(int perkLevel)
		{
			return FloatAt("perk_ratio_d", perkLevel);
		}

		public float __nab34c342b3b99152861b162b(int perkLevel)
		{
			return FloatAt("perk_ratio_e", perkLevel);
		}

		public float __n9429193a40303966886d9f1d(int perkLevel)
		{
			return FloatAt("perk_percent", perkLevel);
		}

		public float __nae73cbf5ed35a09a919057d9(int perkLevel)
		{
			return FloatAt("perk_first_percent", perkLevel);
		}

		public float __n9c85ae29c8bdc4831e0bebe9(int perkLevel)
		{
			return FloatAt("perk_second_percent", perkLevel);
		}

		public int __n92eba72bd612cf1d4846597b()
		{
			return Int("perk_max_level");
		}

		public Dictionary<string, object> __n36a9e7f1c95b82ffb99743e0(string name)
		{
			return GetTable(name ?? "save");
		}

		public int __n3d73c0c831c942c1996ca667(int amount)
		{
			return IntAt("debt", amount);
		}

		public int __n3ff9292ba5f21031dff50cc2(int wave)
		{
			return IntAt("wave_score", wave);
		}

		/// <summary>
		/// Fusion costs and times by hero level.
		/// </summary>
		public int __n452ba1ddef80246c48be7690(int level)
		{
			return IntAt("fusion_cost", level);
		}

		public int __n67586e98fad27da0b9968bc0(int level)
		{
			return IntAt("evolve_cost", level);
		}

		public int __nc8375c97ff4de7ffd388c9d4()
		{
			return Int("fusion_cost_max");
		}

		public int __nca358758f6d27e6cf4527293(int level, int rank)
		{
			return IntAt("upgrade_cost_" + rank, level);
		}

		public float __n58f7b0780592032e4d8602a3(int level, int tributeLevel)
		{
			return FloatAt("fusion_time_" + tributeLevel, level);
		}

		public int __nab897fbdedfa502b2d839b6a(int rank)
		{
			return IntAt("rank_level", rank);
		}

		public int __nffe679bb831c95b67dc17819()
		{
			return Int("fusion_min_level");
		}

		public string __n4e94a349ac855273f3075374()
		{
			return "" + Int("unit_capacity_step");
		}

		public int __nf103e2441261d2d3dc3805f4()
		{
			return Int("unit_capacity_max");
		}

		public int __n873003201bf934ec46e1bb3e(int vipLevel)
		{
			return IntAt("vip_exp", vipLevel);
		}

		public int __ne52a17ac92fe77c8d553d5a4()
		{
			return Ints("vip_exp").Length;
		}

		public bool __nad9ae260ecf269e84d4fa79c()
		{
			return Bool("auto_play");
		}

		public bool __nb8c9e440ead3ddaccf7cc7e8()
		{
			return Bool("world_event");
		}

		public bool __n9eefa461c6e7babd740914c9()
		{
			return Bool("story");
		}

		public bool __nbfce63de1d968e6fe96eeff1()
		{
			return Bool("guild");
		}

		public object __ne03a8233d0128c8a4c6cb905()
		{
			return Rule("quest");
		}

		public bool __nb66a097e998ed718a95d7da0(int reward)
		{
			return System.Array.IndexOf(Ints("free_rewards"), reward) >= 0;
		}

		/// <summary>
		/// Turns auto play on or off for the battles that follow.
		/// </summary>
		public void __nb0dc5c381a7c21a3fa9fdc2b(bool value)
		{
			rules["auto_play"] = value;
		}

		public int __nc79b932e1e1da3c0e098e5ad()
		{
			return Int("cost_rate");
		}

		public int __nf5ced90fd1be73a76a863237()
		{
			return Int("miss_rate_max");
		}

		public int __nc555eab45d08845ae9f10d45(string itemType)
		{
			int limit;
			return itemType != null && stackLimits.TryGetValue(itemType, out limit) ? limit : int.MaxValue;
		}
	}
}
