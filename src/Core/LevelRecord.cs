/*
 * One record in the roster, built either from ids and counts or from a server dictionary whose
 * values the stat getters read directly. All three constructors go through Configure, which
 * fetches the template from GameDataCache by world id and starts an empty wave list. The
 * dictionary constructor then reads optional keys, the difficulty scale, wave entries and a
 * requirements map. AddWave and the requirements step both call UpdateCache, which keeps the wave
 * count and the string-keyed bonus lists that SpawnTable reads in step. Experience drives the
 * level through the requirements table.
 */
namespace Core
{
[System.Serializable]
public sealed partial class LevelRecord : BaseRecord
{
	/// <summary>
	/// Looked up in Configure from GameDataCache by the world id; the name, description, element
	/// and tag getters return null when it is missing.
	/// </summary>
	private ItemRecord2 template;

	private int levelId;

	private int worldId;

	/// <summary>
	/// Holds the stage argument; GetGrade and its aliases all return it, and the level cap and
	/// carry cost scale with it.
	/// </summary>
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt stars;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt bestScore;

	private System.Collections.Generic.List<WaveRecord> waves;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt goldReward;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gemReward;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt experienceReward;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat difficulty;

	private bool isUnlocked;

	private bool isCompleted;

	private string title;

	private CurveData curve;

	/// <summary>
	/// Starts as the count argument and is replaced by the real number of waves each time
	/// UpdateCache runs.
	/// </summary>
	private int waveCount;

	/// <summary>
	/// Maps a level number to the experience it needs; null unless the server record has a
	/// requirements map.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, int> requirements;

	private int attempts;

	private float bestTime;

	private int startGold;

	private int startLives;

	private float spawnInterval;

	private float waveInterval;

	private int minEnemies;

	private int maxEnemies;

	private int bossCount;

	private int bossLevel;

	private int mapIndex;

	private int musicIndex;

	private int backgroundIndex;

	/// <summary>
	/// bonusKeys and bonusValues are parallel lists rebuilt by UpdateCache, one entry per
	/// requirement at the same index, and null while there are no requirements.
	/// </summary>
	private System.Collections.Generic.List<string> bonusKeys;

	private System.Collections.Generic.List<float> bonusValues;

	private int version;

	private UnityEngine.Vector2 mapOffset;

	/// <summary>
	/// A new object starts with false here, so every constructor's else branch runs and loads the
	/// preset version and flag.
	/// </summary>
	private bool isSetup;

	/// <summary>
	/// Records built from ids keep this empty dictionary, so every stat getter returns 0 for them.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, object> data = new System.Collections.Generic.Dictionary<string, object>();

	/// <summary>
	/// Set to the count argument by Configure and afterwards by SetExperience; StatAt measures
	/// level differences from it.
	/// </summary>
	private int level;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt experience;

	private int evolution;

	private float evolveTime;

	private int costumeId;

	public LevelRecord(int id, int world, int count)
	{
		if (isSetup)
		{
		}
		else
		{
			version = AssemblyLoader.ccv(129831);
			isSetup = AssemblyLoader.ccv(129835) != 0;
		}
		// Only id, world and count come from the caller; stage, bonus and extra are preset values.
		Configure(id, world, AssemblyLoader.ccv(129839), count, AssemblyLoader.ccv(129843), AssemblyLoader.ccv(129847));
	}

	public LevelRecord(int id, int world, int stage, int count, int bonus, int extra)
	{
		if (isSetup)
		{
		}
		else
		{
			version = AssemblyLoader.ccv(129851);
			isSetup = AssemblyLoader.ccv(129855) != 0;
		}
		Configure(id, world, stage, count, bonus, extra);
	}

	public LevelRecord(System.Collections.Generic.Dictionary<string, object> data)
	{
		if (isSetup)
		{
		}
		else
		{
			version = AssemblyLoader.ccv(129859);
			isSetup = AssemblyLoader.ccv(129863) != 0;
		}
		// The caller's dictionary itself is kept, so later changes to it show up in the stat
		// getters.
		this.data = data;
		int id = AssemblyLoader.ccv(129867);
		if (data.ContainsKey(ScriptLoader.cda(164376)))
			id = NullSettings.ToInt(data[ScriptLoader.cda(164376)]);
		// The world id is read without a ContainsKey check, so a record lacking this key throws; a
		// second key, when present, overrides it.
		int world = NullSettings.ToInt(data[ScriptLoader.cda(22611)]);
		if (data.ContainsKey(ScriptLoader.cda(99880)))
			world = NullSettings.ToInt(data[ScriptLoader.cda(99880)]);
		int stage = AssemblyLoader.ccv(129871);
		if (data.ContainsKey(ScriptLoader.cda(106429)))
			stage = NullSettings.ToInt(data[ScriptLoader.cda(106429)]);
		int bonus = AssemblyLoader.ccv(129875);
		if (data.ContainsKey(ScriptLoader.cda(164383)))
			bonus = NullSettings.ToInt(data[ScriptLoader.cda(164383)]);
		int count = AssemblyLoader.ccv(129879);
		if (data.ContainsKey(ScriptLoader.cda(162756)))
			count = NullSettings.ToInt(data[ScriptLoader.cda(162756)]);
		// Configure must run before any wave is added, because it creates the empty list AddWave
		// appends to.
		Configure(id, world, stage, count, bonus, AssemblyLoader.ccv(129883));
		float scale = AssemblyLoader.ccv(129887);
		if (data.ContainsKey(ScriptLoader.cda(164408)))
			scale = NullSettings.ToFloat(data[ScriptLoader.cda(164408)]);
		SetScale(scale);
		System.Collections.Generic.Dictionary<string, object>[] waveData;
		int index;
		if (data.ContainsKey(ScriptLoader.cda(164433)))
		{
			// The as-cast yields null for any other stored type, and then no waves are added.
			waveData = data[ScriptLoader.cda(164433)] as System.Collections.Generic.Dictionary<string, object>[];
			if (waveData != null)
			{
				for (index = AssemblyLoader.ccv(129891); index < waveData.Length; index += AssemblyLoader.ccv(129899))
				{
					System.Collections.Generic.Dictionary<string, object> entry = waveData[index];
					// Item id, count and priority have no ContainsKey check, so every wave entry
					// must hold all three keys.
					int itemId = NullSettings.ToInt(entry[ScriptLoader.cda(22495)]);
					int amount = NullSettings.ToInt(entry[ScriptLoader.cda(162756)]);
					int priority = NullSettings.ToInt(entry[ScriptLoader.cda(164462)]);
					// Each entry becomes a WaveRecord with its item from GameDataCache, no
					// modifiers and a preset delay; AddWave refreshes the cache once per entry.
					AddWave(new WaveRecord(GameDataCache.GetInstance().__ne77b9a9ae9e30b0dbdb6f510(itemId), amount, (System.Collections.Generic.Dictionary<string, int>)null, (float)AssemblyLoader.ccv(129895), priority));
				}
			}
		}
		if (data.ContainsKey(ScriptLoader.cda(164495)))
		{
			// A value of another type leaves requirements null, yet UpdateCache below still runs.
			System.Collections.Generic.Dictionary<string, object> requirementData = data[ScriptLoader.cda(164495)] as System.Collections.Generic.Dictionary<string, object>;
			if (requirementData != null)
			{
				// Keys are copied to a list so they can be read by index; each string key is
				// converted to an int level.
				System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>(requirementData.Keys);
				requirements = new System.Collections.Generic.Dictionary<int, int>();
				for (index = AssemblyLoader.ccv(129903); index < keys.Count; index += AssemblyLoader.ccv(129907))
					requirements[NullSettings.ToInt((object)keys[index])] = NullSettings.ToInt(requirementData[keys[index]]);
			}
			// Needed because the waves added above refreshed the cache while requirements was
			// still null, leaving the bonus lists empty.
			UpdateCache();
		}
	}

	/// <summary>
	/// Keeps the level's values; the template is the hero definition with the world id.
	/// </summary>
	private void Configure(int id, int world, int stage, int count, int bonus, int extra)
	{
		levelId = id;
		worldId = world;
		// The template is found by world id, so worldId also serves as the id the definition-id
		// getter returns.
		template = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(world);
		stars = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)stage;
		waveCount = count;
		// The level starts equal to the count, the same value waveCount gets, until SetExperience
		// changes it.
		level = count;
		goldReward = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)bonus;
		gemReward = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)extra;
		// A fresh list each call, so the wave list is always empty when Configure returns.
		waves = new System.Collections.Generic.List<WaveRecord>();
	}

	public void SetScale(float scale)
	{
		difficulty = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)scale;
	}

	public void AddWave(WaveRecord wave)
	{
		waves.Add(wave);
		UpdateCache();
	}

	/// <summary>
	/// Brings the values worked out from the waves and requirements up to date: the wave count, and
	/// the requirements as bonus keys and values for SpawnTable (none without requirements).
	/// </summary>
	private void UpdateCache()
	{
		waveCount = waves.Count;
		// Both lists are cleared first so a record without requirements reports null rather than
		// stale entries.
		bonusKeys = null;
		bonusValues = null;
		if (requirements == null)
			return;
		bonusKeys = new System.Collections.Generic.List<string>();
		bonusValues = new System.Collections.Generic.List<float>();
		foreach (System.Collections.Generic.KeyValuePair<int, int> requirement in requirements)
		{
			// Example: level 3 needing 120 experience becomes key "3" with value 120f; SpawnTable
			// matches these strings against template keys.
			bonusKeys.Add(requirement.Key.ToString());
			bonusValues.Add(requirement.Value);
		}
	}

	public ItemRecord2 GetTemplate()
	{
		return template;
	}

	public System.Collections.Generic.List<string> GetBonusKeys()
	{
		return bonusKeys;
	}

	public System.Collections.Generic.List<float> GetBonusValues()
	{
		return bonusValues;
	}
	/// <summary>
	/// A stat as the server record gives it (0 when the record has none).
	/// </summary>
	public int GetStat(string key)
	{
		if (data.ContainsKey(key))
			return NullSettings.ToInt(data[key]);
		return 0;
	}

	private float GetStatRate(string key)
	{
		if (data.ContainsKey(key))
			return NullSettings.ToFloat(data[key]);
		return 0f;
	}

	private string GetText(string key)
	{
		if (data.ContainsKey(key))
			return data[key] as string;
		return null;
	}

	/// <summary>
	/// A stat at another level: the current value plus the template's gain per level for each level
	/// above (or below) the current one.
	/// </summary>
	private float StatAt(string key, float gainPerLevel, int atLevel)
	{
		// Example: stat 50, gain 4, current level 10; at level 12 this gives 50 + 4 * 2 = 58, and
		// at level 8 it gives 42.
		return GetStat(key) + gainPerLevel * (atLevel - level);
	}

	public int GetId()
	{
		return levelId;
	}

	public int GetUid()
	{
		return GetId();
	}

	public int __nbeead77994cf573341ec17b5()
	{
		return GetId();
	}

	/// <summary>
	/// The id of the definition (template) this record is an instance of.
	/// </summary>
	public int __ndbc1b4c900ffe48d575b5da5()
	{
		return worldId;
	}

	public ItemRecord2 __n70c756aca20fa6fa9a13a080()
	{
		return GetTemplate();
	}

	public ItemRecord2 GetOwner()
	{
		return GetTemplate();
	}

	public string GetName()
	{
		return template != null ? template.GetName() : null;
	}

	public string __n77adfc95029e73b173f60e55()
	{
		return GetName();
	}

	public string __n77adfc95029e73b173f60e55(bool withLevel)
	{
		// The level is appended with no separator: a name "Archer" at level 5 gives "Archer5".
		return withLevel ? GetName() + level : GetName();
	}

	public string __n83891d7fe85c33e52c8b4e58()
	{
		return template != null ? template.GetDescription() : null;
	}

	public int GetLevel()
	{
		return level;
	}

	public int __ne77b9a9ae9e30b0dbdb6f510()
	{
		return GetLevel();
	}

	public int GetGrade()
	{
		return stars;
	}

	public int __n8f11b05da785e43e713d0377()
	{
		return GetGrade();
	}

	public int __nca358758f6d27e6cf4527293()
	{
		return GetGrade();
	}

	public int GetRank()
	{
		return GetGrade();
	}

	public int __n556fc67dccaa745d4770d698()
	{
		return GetGrade();
	}

	/// <summary>
	/// How many times the record has evolved; Evolve adds one.
	/// </summary>
	public int __nba3f41a0f9a89d07b7bfb26e()
	{
		return evolution;
	}

	public void __n2b4c342f5433ebe591a1da77()
	{
		evolution += 1;
	}

	public float __nbd4fc42a21f1f860a1030e6e()
	{
		return evolveTime;
	}

	public void __n9d1e0e2d9459d06523ad13e2(float time)
	{
		evolveTime = time;
	}

	public int __ne707bb0255363ce4af4d59c8()
	{
		return experience;
	}

	public float GetExperience()
	{
		return experience;
	}

	public void SetExperience(float value)
	{
		// The int cast drops any fraction toward zero, so 99.9 is stored as 99.
		experience = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)(int)value;
		// The level is derived again on every set; without requirements the lookup returns the
		// current level, so it stays unchanged.
		level = __n690ba5b8a42559f61d848e99(experience);
	}

	public void __nae592fea7a46588094901044(int gained)
	{
		SetExperience(experience + gained);
	}

	public void ResetProgress()
	{
		// With requirements, zero experience sets the level to the highest level needing 0 or
		// less, or to 0 when none does.
		SetExperience(0);
	}

	/// <summary>
	/// The level reached with this much experience: the requirements give the experience each level
	/// needs, and the level is the highest one whose need is met (the record's level without them).
	/// </summary>
	public int __n690ba5b8a42559f61d848e99(int exp)
	{
		if (requirements == null || requirements.Count == 0)
			return level;
		// Example: {1:0, 2:100, 3:250} with 180 experience: levels 1 and 2 are met, so 2 is
		// returned; entry order does not matter, since the highest qualifying key wins.
		int reached = 0;
		foreach (System.Collections.Generic.KeyValuePair<int, int> requirement in requirements)
			if (requirement.Value <= exp && requirement.Key > reached)
				reached = requirement.Key;
		// Experience below every need gives 0.
		return reached;
	}

	/// <summary>
	/// The share of the way from the level reached with this experience to the next one (0 to 1).
	/// </summary>
	public float __n907fc8ee5625eb4ce539e155(int exp)
	{
		int reached = __n690ba5b8a42559f61d848e99(exp);
		int from;
		int to;
		// Returns 0 when the reached level or the next one has no entry, such as at the top level,
		// or when the next need is not above the current one, which also rules out a division by
		// zero.
		if (requirements == null || !requirements.TryGetValue(reached, out from) || !requirements.TryGetValue(reached + 1, out to) || to <= from)
			return 0f;
		// Example: needs of 100 at level 2 and 250 at level 3 with 180 experience give (180 - 100)
		// / 150 = 0.53.
		return (float)(exp - from) / (to - from);
	}

	/// <summary>
	/// The highest level the record can reach at its grade, or at another grade (each grade adds the
	/// template's levels per grade).
	/// </summary>
	public int __n2d37035d29adb13da1bc43a5()
	{
		// The cap at the current grade is a plain server stat; 0 when the record lacks it.
		return GetStat(ScriptLoader.cda(137104));
	}

	public int __n2d37035d29adb13da1bc43a5(int grade)
	{
		// Example: cap 30 at grade 2, a template adding 10 levels per grade, asked for grade 4: 30
		// + 10 * 2 = 50; a lower grade lowers it, and without a template the current cap is
		// returned.
		return __n2d37035d29adb13da1bc43a5() + (template != null ? template.GetLevelsPerGrade() : 0) * (grade - GetGrade());
	}

	public float __nf038decc242e73ab95e6a7bc()
	{
		return GetStat(ScriptLoader.cda(19827));
	}

	public float __nf038decc242e73ab95e6a7bc(int atLevel)
	{
		// This overload reads the template's gain directly, so it needs a template, unlike the
		// current-level getter.
		return StatAt(ScriptLoader.cda(19827), template.__nf038decc242e73ab95e6a7bc(), atLevel);
	}

	public float __nc8375c97ff4de7ffd388c9d4()
	{
		return GetStat(ScriptLoader.cda(11467));
	}

	public float __nc8375c97ff4de7ffd388c9d4(int atLevel)
	{
		return StatAt(ScriptLoader.cda(11467), template.__nc79b932e1e1da3c0e098e5ad(), atLevel);
	}

	public float __nc79b932e1e1da3c0e098e5ad()
	{
		return GetStat(ScriptLoader.cda(8362));
	}

	public float __nc79b932e1e1da3c0e098e5ad(int atLevel)
	{
		return StatAt(ScriptLoader.cda(8362), template.__n434437dd2e551013d4d24b6c(), atLevel);
	}

	public float __nf25a3ecbac0116fdbb747757()
	{
		return GetStat(ScriptLoader.cda(164160));
	}

	public float __nf25a3ecbac0116fdbb747757(int atLevel)
	{
		return StatAt(ScriptLoader.cda(164160), template.__nf25a3ecbac0116fdbb747757(), atLevel);
	}

	public float __n0cbe2530826620a35c083d1e()
	{
		return GetStat(ScriptLoader.cda(15900));
	}

	public float __n0cbe2530826620a35c083d1e(int atLevel)
	{
		return StatAt(ScriptLoader.cda(15900), template.__n14016934aaeb3931346dc771(), atLevel);
	}

	public float __n5ef358b2b0d9ec7733f53e68(string rule)
	{
		return GetStat(rule);
	}

	public float __n5ef358b2b0d9ec7733f53e68(string rule, int atLevel)
	{
		// A caller-named stat pairs with the template's gain for the same name.
		return StatAt(rule, template.__nee9040f65c341855e070ff43(rule), atLevel);
	}

	public int __n067dba1d4cb3765f24fcd163()
	{
		return GetStat(ScriptLoader.cda(203843));
	}

	public int __n3d73c0c831c942c1996ca667()
	{
		return GetStat(ScriptLoader.cda(99614));
	}

	public int __n434437dd2e551013d4d24b6c()
	{
		return GetStat(ScriptLoader.cda(101101));
	}

	/// <summary>
	/// Read through GetStatRate, so a fractional rate keeps its fraction, unlike the int-based
	/// GetStat readers.
	/// </summary>
	public float __n19d2caac5b173e21e7f0e6a7()
	{
		return GetStatRate(ScriptLoader.cda(206263));
	}

	public int GetAttack()
	{
		return (int)__nf038decc242e73ab95e6a7bc();
	}

	public int GetMagicAttack()
	{
		return (int)__nc8375c97ff4de7ffd388c9d4();
	}

	/// <summary>
	/// Hit points: the record's health stat.
	/// </summary>
	public int __n332078622e9d44ebffd2e1df()
	{
		return (int)__nc79b932e1e1da3c0e098e5ad();
	}

	public float GetCriticalRate()
	{
		return __n19d2caac5b173e21e7f0e6a7();
	}

	public float GetComboPower()
	{
		return __n0cbe2530826620a35c083d1e();
	}

	/// <summary>
	/// The record's power: the sum of its main stats.
	/// </summary>
	public float GetPower()
	{
		// Example: 40, 25, 300 and 15 give 380; a stat missing from the record adds 0.
		return __nf038decc242e73ab95e6a7bc() + __nc8375c97ff4de7ffd388c9d4() + __nc79b932e1e1da3c0e098e5ad() + __nf25a3ecbac0116fdbb747757();
	}

	public float __n62c5e5f8411632eb7f39af42()
	{
		return __nc79b932e1e1da3c0e098e5ad();
	}

	public CurveData GetSkillData()
	{
		return curve;
	}

	public CurveData __n8655173af1ec080de2dae0c6()
	{
		return GetSkillData();
	}

	public CurveData GetReward()
	{
		return curve;
	}

	public CurveData __nb7f4dfed0517abf9be1f8880()
	{
		return GetSkillData();
	}

	public int GetSkillLevel()
	{
		return GetGrade();
	}

	public string GetElement()
	{
		return template != null ? template.__n8f11b05da785e43e713d0377() : null;
	}

	public string __n68aa2e2ee5dff96e3355e6c7()
	{
		return template != null ? template.__nbeead77994cf573341ec17b5() : null;
	}

	public string __n7cb7c4547cf2653590d7a9ac()
	{
		return __n68aa2e2ee5dff96e3355e6c7();
	}

	public string GetTag()
	{
		return template != null ? template.__n9d1e0e2d9459d06523ad13e2() : null;
	}

	/// <summary>
	/// The name the record's animations and sounds are kept under: its template's spawn key.
	/// </summary>
	public string GetAnimationName()
	{
		return GetTag();
	}

	public string __n1f18d650d205d71d934c3646()
	{
		return GetAnimationName();
	}

	public string __n58f7b0780592032e4d8602a3()
	{
		return GetAnimationName();
	}

	public string GetAnimationId()
	{
		return GetAnimationName();
	}

	public string GetCharacterId()
	{
		return GetAnimationName();
	}

	public string GetVoiceName()
	{
		return GetAnimationName();
	}

	public string __nf5ced90fd1be73a76a863237()
	{
		return GetVoiceName();
	}

	public string __n01ba4719c80b6fe911b091a7()
	{
		return GetText(ScriptLoader.cda(8288));
	}

	public string __n4d7b3ef7300acf70c892d832()
	{
		// Gives the animation name only when the record holds a text under this key; the text
		// itself is not returned.
		return __n01ba4719c80b6fe911b091a7() != null ? GetAnimationName() : null;
	}

	public string __ne7cf46a078fed4fafd0b5e3a()
	{
		return GetName();
	}

	public string GetPortrait()
	{
		return GetAnimationName();
	}

	/// <summary>
	/// The costume the record wears (0 for none).
	/// </summary>
	public int __n6f8e3f8a2ed1bae0b2916b0d()
	{
		return costumeId;
	}

	public int __ne6ee04203ed8830f5f46564c()
	{
		return costumeId;
	}

	public void __nffe679bb831c95b67dc17819(int costume)
	{
		costumeId = costume;
	}

	public void __n2f0fd1e89b8de1d57292742e()
	{
		costumeId = 0;
	}

	public bool __n05646391b345038aa5330b36()
	{
		return costumeId != 0;
	}

	/// <summary>
	/// The cost of taking the record along: its grade times its level.
	/// </summary>
	public int __n67586e98fad27da0b9968bc0()
	{
		// Example: grade 3 at level 12 gives 36; a grade or level of 0 gives 0.
		return GetGrade() * level;
	}

	/// <summary>
	/// A record owned by the player has the id the server gave it; a preview record has none.
	/// </summary>
	public bool __n36a9e7f1c95b82ffb99743e0()
	{
		return levelId > 0;
	}

	public System.Collections.Generic.List<WaveRecord> GetSouls()
	{
		// Returns the record's own list, not a copy; adding through AddWave keeps the wave count
		// and bonus lists in step.
		return waves;
	}

	public System.Collections.Generic.List<WaveRecord> __n0ad8e0b335efc1a90ca24b03()
	{
		return GetSouls();
	}

	/// <summary>
	/// The names of the record's equipment that is loaded (GameDataCache.GetItem finds them by name).
	/// </summary>
	public System.Collections.Generic.List<string> GetEquipment()
	{
		System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
		// Ids without a loaded record are skipped, so the result can be shorter than the id list.
		foreach (int id in __n25537ca1b3e6d7e7066c7690())
			if (GameDataCache.GetInstance().GetRecord(id) != null)
				names.Add(GameDataCache.GetInstance().GetRecord(id).GetName());
		return names;
	}

	/// <summary>
	/// The ids of the items the record carries (its waves' items).
	/// </summary>
	public System.Collections.Generic.List<int> __n25537ca1b3e6d7e7066c7690()
	{
		System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
		// Waves without an item add nothing, and an item in several waves is listed once per wave.
		foreach (WaveRecord wave in waves)
			if (wave.GetItem() != null)
				ids.Add(wave.GetItem().GetId());
		return ids;
	}
}

}
