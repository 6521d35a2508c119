/*
 * Holds the player's roster of LevelRecords, a fixed number of saved parties and the party being
 * played, plus run state, rates and boosts. SetFormationIndex copies a saved party into the played
 * list and rebuilds the slot records. Most per-slot queries read those records, building them on
 * first use, while a few look ids up in the roster directly. A run can hand over its party
 * together with per-slot health and amounts, which take precedence over computed values until
 * cleared. Rates and boosts are stored four at a time; a separate call packs the boosts and counts
 * those in use.
 */
namespace Core
{
[System.Serializable]
public sealed class PlayerStats
{
	public string Title;

	private System.Collections.Generic.List<LevelRecord> levels;

	/// <summary>
	/// Length is fixed from a preset count at construction or by SetSlots; entries may be null
	/// until the party getter creates them.
	/// </summary>
	private System.Collections.Generic.List<int>[] levelGroups;

	private System.Collections.Generic.List<int> unlockedLevels;

	private System.Collections.Generic.List<int> completedLevels;

	/// <summary>
	/// levelScores and levelTimes are a run's per-slot health and amounts, indexed like the played
	/// party; null until a run hands them over and after they are cleared.
	/// </summary>
	private System.Collections.Generic.List<float> levelScores;

	private System.Collections.Generic.List<float> levelTimes;

	/// <summary>
	/// Read by index; a null array or an index past its end reads as 0.
	/// </summary>
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[] counters;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredBool[] flags;

	/// <summary>
	/// Must be rebuilt after the played ids or the roster change; only the rebuild call refreshes
	/// it, and the getter builds it only when it is null.
	/// </summary>
	private LevelRecord[] activeLevels;

	private string[] labels;

	private float[] rates;

	private SpawnTable spawnTable;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat multiplier;

	private int currentLevel;

	private int currentWave;

	/// <summary>
	/// Per effect name, how many ApplyEffect calls with counting on have named it.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, int> keyCounts;

	private int totalScore;

	private int lives;

	private bool isPaused;

	private float elapsedTime;

	private int minIndex;

	private int maxIndex;

	private int stepIndex;

	private int stepCount;

	private bool isTutorial;

	private bool isReplay;

	private string sessionKey;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat healthRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat attackRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat defenseRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat speedRate;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt gems;

	private string playerName;

	private string playerKey;

	private int rank;

	private string region;

	private int capacity;

	private int limit;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat damageBonus;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat rangeBonus;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat cooldownBonus;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat goldBonus;

	private string activeBoost;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat boostHealth;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat boostAttack;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat boostDefense;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat boostSpeed;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt boostCount;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[] boostRates;

	private ScheduledEvent scheduledEvent;

	private int partyIndex;

	private int mode;

	private int requiredCount;

	public PlayerStats(System.Collections.Generic.List<LevelRecord> levels)
	{
		lives = AssemblyLoader.ccv(129439);
		minIndex = AssemblyLoader.ccv(129443);
		maxIndex = AssemblyLoader.ccv(129447);
		rank = AssemblyLoader.ccv(129451);
		capacity = AssemblyLoader.ccv(129455);
		limit = AssemblyLoader.ccv(129459);
		// An empty string means no boost is active.
		activeBoost = string.Empty;
		this.levels = levels;
		levelGroups = new System.Collections.Generic.List<int>[AssemblyLoader.ccv(129463)];
		keyCounts = new System.Collections.Generic.Dictionary<string, int>();
		// Starts empty, so slot records built before a party is chosen form an empty array.
		unlockedLevels = new System.Collections.Generic.List<int>();
	}
	// The roster and its parties: levelGroups holds each party's hero ids, unlockedLevels the party
	// being played, activeLevels that party's records.

	public System.Collections.Generic.List<LevelRecord> GetLevels()
	{
		return levels;
	}

	public System.Collections.Generic.List<LevelRecord> __ne7cf46a078fed4fafd0b5e3a()
	{
		return GetLevels();
	}

	/// <summary>
	/// Linear search of the roster; the first record with the id wins, null when none has it.
	/// </summary>
	public LevelRecord __n9652595f37edd08c51dfa265(int id)
	{
		foreach (LevelRecord record in levels)
			if (record.GetId() == id)
				return record;
		return null;
	}

	/// <summary>
	/// Takes a record out of the roster and out of every party.
	/// </summary>
	public void __n36a9e7f1c95b82ffb99743e0(LevelRecord record)
	{
		// List.Remove drops only the first match in each list; the slot records are not rebuilt
		// here, so call the rebuild if the record was being played.
		levels.Remove(record);
		unlockedLevels.Remove(record.GetId());
		foreach (System.Collections.Generic.List<int> party in levelGroups)
			if (party != null)
				party.Remove(record.GetId());
	}

	public bool __n60f36778672960a29dea1793(LevelRecord record)
	{
		// Checks the played party first, then each saved party, skipping parties never created.
		if (unlockedLevels.Contains(record.GetId()))
			return true;
		foreach (System.Collections.Generic.List<int> party in levelGroups)
			if (party != null && party.Contains(record.GetId()))
				return true;
		return false;
	}

	public int __n4a64a107f0cb32536e5bce6c()
	{
		// Counts party slots whether or not they were ever filled.
		return levelGroups.Length;
	}

	public System.Collections.Generic.List<int>[] __nf103e2441261d2d3dc3805f4()
	{
		return levelGroups;
	}

	public void SetSlots(System.Collections.Generic.List<int>[] parties)
	{
		// The array is kept as given; its length becomes the party count and null entries are
		// allowed.
		levelGroups = parties;
	}

	public void __n4abd8ac182e24169d006b8dc(System.Collections.Generic.List<int>[] parties)
	{
		SetSlots(parties);
	}

	/// <summary>
	/// A party's hero ids (an empty party when none was kept).
	/// </summary>
	public System.Collections.Generic.List<int> __na7c8b8d447cd4c99415c906a(int index)
	{
		// A missing party is created and stored, so later calls return the same list and edits to
		// it persist; an index outside the array throws.
		if (levelGroups[index] == null)
			levelGroups[index] = new System.Collections.Generic.List<int>();
		return levelGroups[index];
	}

	public System.Collections.Generic.List<int> __n5ea6d85d0fbe5fe428c0ac09(int index)
	{
		return __na7c8b8d447cd4c99415c906a(index);
	}

	public System.Collections.Generic.List<int> __ne77b9a9ae9e30b0dbdb6f510(int index)
	{
		return __na7c8b8d447cd4c99415c906a(index);
	}

	public void __n2200a331609a8a933b4c3205(int index, int[] ids)
	{
		// The ids are copied into a new list, so later changes to the array do not reach the
		// party.
		levelGroups[index] = new System.Collections.Generic.List<int>(ids);
	}

	public bool __n92eba72bd612cf1d4846597b(int index)
	{
		// Asking also creates an empty party when none was kept.
		return __na7c8b8d447cd4c99415c906a(index).Count > 0;
	}

	public int __n9d1e0e2d9459d06523ad13e2()
	{
		return partyIndex;
	}

	/// <summary>
	/// Plays the party with this index: its ids become the current party.
	/// </summary>
	public void SetFormationIndex(int index)
	{
		partyIndex = index;
		// The played party is a copy, so editing it leaves the saved party unchanged and the other
		// way round.
		unlockedLevels = new System.Collections.Generic.List<int>(__na7c8b8d447cd4c99415c906a(index));
		// Rebuilt at once so slot lookups match the new party.
		__n97593e9d571686f39790eeee();
	}

	public void __nb4cc09a903fa62a167ff8ad0(int index)
	{
		SetFormationIndex(index);
	}

	public System.Collections.Generic.List<int> __nbd4fc42a21f1f860a1030e6e()
	{
		return unlockedLevels;
	}

	public System.Collections.Generic.List<int> __nabaf3907d9d8ae0f0abff3e5()
	{
		return __nbd4fc42a21f1f860a1030e6e();
	}

	public void __n9883f0e5243f679c63323ba7(System.Collections.Generic.List<int> ids)
	{
		// Keeps the caller's list itself and does not rebuild the slot records; call the rebuild
		// afterwards.
		unlockedLevels = ids;
	}

	public void __n4e94a349ac855273f3075374(int[] ids)
	{
		__n9883f0e5243f679c63323ba7(new System.Collections.Generic.List<int>(ids));
	}

	/// <summary>
	/// Looks up the records of the current party (ids not in the roster leave their slot empty).
	/// </summary>
	public void __n97593e9d571686f39790eeee()
	{
		// Example: ids [7, 9, 4] with 9 not in the roster give [record 7, null, record 4], so
		// slots keep their positions.
		activeLevels = new LevelRecord[unlockedLevels.Count];
		for (int i = 0; i < activeLevels.Length; i++)
			activeLevels[i] = __n9652595f37edd08c51dfa265(unlockedLevels[i]);
	}

	public LevelRecord[] __n37421fb83261f3ac6e20752a()
	{
		if (activeLevels == null)
			__n97593e9d571686f39790eeee();
		return activeLevels;
	}

	public LevelRecord[] GetLinkedRecords()
	{
		return __n37421fb83261f3ac6e20752a();
	}

	public int GetLinkedIndex()
	{
		return stepIndex;
	}

	public int __n88a570240d07fd1ed883b7b9()
	{
		return __n37421fb83261f3ac6e20752a().Length;
	}

	public LevelRecord __n2b4c342f5433ebe591a1da77(int slot)
	{
		// Looks the id up in the roster instead of reading the slot records; a slot past the end
		// gives null, a negative one throws.
		return slot < unlockedLevels.Count ? __n9652595f37edd08c51dfa265(unlockedLevels[slot]) : null;
	}

	public LevelRecord __nc555eab45d08845ae9f10d45(int slot, int party)
	{
		System.Collections.Generic.List<int> ids = __na7c8b8d447cd4c99415c906a(party);
		// Same lookup for any saved party, which is created empty if it was never kept.
		return slot < ids.Count ? __n9652595f37edd08c51dfa265(ids[slot]) : null;
	}

	/// <summary>
	/// A record's slot in the played party (-1 when it is not in it).
	/// </summary>
	public int __n05565904fe65aa6c49626e54(LevelRecord record)
	{
		// Compares records by reference.
		return System.Array.IndexOf(__n37421fb83261f3ac6e20752a(), record);
	}

	public int __n2aebe12132ddb192f4a5160f(LevelRecord record)
	{
		// Matches by id in the played ids rather than by reference; -1 when absent.
		return unlockedLevels.IndexOf(record.GetId());
	}

	/// <summary>
	/// A slot that has no record (or an emptied one) is out.
	/// </summary>
	public bool IsMemberMissing(int slot)
	{
		LevelRecord[] records = __n37421fb83261f3ac6e20752a();
		// A slot past the end counts as missing; a negative slot throws.
		return slot >= records.Length || records[slot] == null;
	}

	public bool __n19d2caac5b173e21e7f0e6a7(int slot)
	{
		return IsMemberMissing(slot);
	}

	/// <summary>
	/// The first slot of the played party that holds a record (-1 when none does).
	/// </summary>
	public int GetLeaderIndex()
	{
		LevelRecord[] records = __n37421fb83261f3ac6e20752a();
		// Example: slots [null, record A, record B] give 1.
		for (int i = 0; i < records.Length; i++)
			if (records[i] != null)
				return i;
		return -1;
	}

	/// <summary>
	/// The animation the member in this slot is shown with.
	/// </summary>
	public string GetMemberAppearance(int slot)
	{
		// An empty slot or one past the end throws, so check IsMemberMissing first.
		return __n37421fb83261f3ac6e20752a()[slot].GetAnimationName();
	}

	/// <summary>
	/// An event's effect on the member in a slot: with counting on, each named effect counts once
	/// more in the key counts. Returns how many named effects were counted.
	/// </summary>
	public int ApplyEffect(int[] parties, System.Collections.Generic.Dictionary<string, int> effects, bool show, int slot, bool global, bool count)
	{
		// Each named effect counts once per call, whatever its value.
		if (effects == null || !count)
			return 0;
		foreach (string key in effects.Keys)
		{
			int counted;
			// TryGetValue leaves counted at 0 for a new name, so its first count stores 1.
			keyCounts.TryGetValue(key, out counted);
			keyCounts[key] = counted + 1;
		}
		return effects.Count;
	}

	/// <summary>
	/// A stat summed over the played party.
	/// </summary>
	private int Total(string key)
	{
		// Empty slots are skipped, so a party with no records totals 0.
		int total = 0;
		foreach (LevelRecord record in __n37421fb83261f3ac6e20752a())
			if (record != null)
				total += record.GetStat(key);
		return total;
	}

	public int __n873003201bf934ec46e1bb3e()
	{
		return Total(ScriptLoader.cda(19827));
	}

	public int __na7f9045547466ec8dd4ae6db()
	{
		return Total(ScriptLoader.cda(11467));
	}

	public int __nab34c342b3b99152861b162b()
	{
		return Total(ScriptLoader.cda(8362));
	}

	public int __na8d5dd63fba471ebcb1f3e8f()
	{
		return Total(ScriptLoader.cda(203843));
	}

	public int __n330f727f4b59150983aa6292()
	{
		return Total(ScriptLoader.cda(15900));
	}

	public int __n9429193a40303966886d9f1d()
	{
		return Total(ScriptLoader.cda(99614));
	}

	public int __nae73cbf5ed35a09a919057d9(string rule)
	{
		return Total(rule);
	}

	/// <summary>
	/// The bonus a party slot gives for each stat named, at a skill level: the slot record's stat
	/// times the level.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, int> __nbd3dd7a61e34584edd374ac1(int slot, string[] kinds, int level)
	{
		System.Collections.Generic.Dictionary<string, int> bonuses = new System.Collections.Generic.Dictionary<string, int>();
		LevelRecord record = __n37421fb83261f3ac6e20752a()[slot];
		// With no kinds or an empty slot the result is empty. Example: a stat of 12 at skill level
		// 3 gives 36; a repeated kind writes the same value again.
		if (kinds != null && record != null)
			foreach (string kind in kinds)
				bonuses[kind] = record.GetStat(kind) * level;
		return bonuses;
	}

	public int[] __nb0dc5c381a7c21a3fa9fdc2b(int slot, string[] kinds, int level)
	{
		System.Collections.Generic.Dictionary<string, int> bonuses = __nbd3dd7a61e34584edd374ac1(slot, kinds, level);
		// Values follow the order of kinds; TryGetValue writes 0 for a kind the dictionary lacks,
		// and no kinds gives an empty array.
		int[] values = new int[kinds != null ? kinds.Length : 0];
		for (int i = 0; i < values.Length; i++)
			bonuses.TryGetValue(kinds[i], out values[i]);
		return values;
	}

	public float __n078518fe2a4de331183b7ea3(int slot)
	{
		LevelRecord record = __n37421fb83261f3ac6e20752a()[slot];
		return record != null ? record.GetPower() : 0f;
	}

	public bool __nb7f4dfed0517abf9be1f8880(int slot)
	{
		// A null flag array or a slot past its end reads as false.
		return flags != null && slot < flags.Length && flags[slot];
	}

	/// <summary>
	/// A slot's hit points: full is the record's health times the party's health rate; what is left
	/// is kept per slot once a run reports it.
	/// </summary>
	public int __ne707bb0255363ce4af4d59c8(int slot)
	{
		LevelRecord record = __n37421fb83261f3ac6e20752a()[slot];
		// Example: health 800 with a party health rate of 1.5 gives 1200; the product is cut to an
		// int, and an empty slot gives 0.
		return record != null ? (int)(record.__n332078622e9d44ebffd2e1df() * __n3d73c0c831c942c1996ca667()) : 0;
	}

	public float __n690ba5b8a42559f61d848e99(int slot)
	{
		// Falls back to full hit points for a slot the run did not report.
		return levelScores != null && slot < levelScores.Count ? levelScores[slot] : __ne707bb0255363ce4af4d59c8(slot);
	}

	public float __nc8375c97ff4de7ffd388c9d4(int slot)
	{
		// 0 for a slot the run did not report.
		return levelTimes != null && slot < levelTimes.Count ? levelTimes[slot] : 0f;
	}

	/// <summary>
	/// Takes over a run's party: its hero ids with the health and amount each has left.
	/// </summary>
	public void __n5d9ae980408df9325fbc46da(System.Collections.Generic.List<int> ids, System.Collections.Generic.List<float> health, System.Collections.Generic.List<float> amounts)
	{
		// Order matters: the ids are stored first and the slot records rebuilt from them, so slot
		// indexes line up with the health and amount lists.
		__n9883f0e5243f679c63323ba7(ids);
		__n97593e9d571686f39790eeee();
		// The run's lists are kept by reference, not copied.
		levelScores = health;
		levelTimes = amounts;
	}

	public int __n77adfc95029e73b173f60e55(int index)
	{
		return counters != null && index < counters.Length ? (int)counters[index] : 0;
	}

	// Boosts and rates of a run.

	public void __nc1d7ee327f42fac60c033cf6(float health, float attack, float defense, float speed)
	{
		healthRate = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)health;
		attackRate = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)attack;
		defenseRate = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)defense;
		speedRate = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)speed;
	}

	public void __n6e61200f6320e9f257233a7b(float health, float attack, float defense, float speed)
	{
		boostHealth = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)health;
		boostAttack = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)attack;
		boostDefense = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)defense;
		boostSpeed = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)speed;
	}

	public void __nb66a097e998ed718a95d7da0(float damage, float range, float cooldown, float gold)
	{
		damageBonus = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)damage;
		rangeBonus = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)range;
		cooldownBonus = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)cooldown;
		goldBonus = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)gold;
	}

	/// <summary>
	/// Keeps the boosts as one list of rates and counts those in use.
	/// </summary>
	public void __n332078622e9d44ebffd2e1df()
	{
		// Packed in a fixed order: health, attack, defense, speed.
		boostRates = new CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat[] { boostHealth, boostAttack, boostDefense, boostSpeed };
		int used = 0;
		// Example: boosts of 1.2, 0, 0 and 1.5 give a count of 2.
		foreach (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat rate in boostRates)
			if (rate != 0f)
				used += 1;
		boostCount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)used;
	}

	public void __n332078622e9d44ebffd2e1df(PlayerStats other)
	{
		// Copies only the other object's four boosts and repacks them; its rates and bonuses stay
		// behind.
		__n6e61200f6320e9f257233a7b(other.boostHealth, other.boostAttack, other.boostDefense, other.boostSpeed);
		__n332078622e9d44ebffd2e1df();
	}

	public void __n5ec139605eb9fcef51721f0f()
	{
		// A snapshot of the four rates in the same fixed order; later rate changes need another
		// call.
		rates = new float[] { healthRate, attackRate, defenseRate, speedRate };
	}

	public float __n3d73c0c831c942c1996ca667()
	{
		return healthRate;
	}

	public float __nba3f41a0f9a89d07b7bfb26e()
	{
		return boostHealth;
	}

	public float GetAttackRate()
	{
		return attackRate;
	}

	public float GetDamageRate()
	{
		return damageBonus;
	}

	public float GetCriticalBonus()
	{
		return rangeBonus;
	}

	public float GetStatRate(string name)
	{
		return multiplier;
	}

	/// <summary>
	/// Element rates apply while a boost is active: the boosted element gets the gold bonus rate,
	/// the others none.
	/// </summary>
	public bool IsElementEnabled()
	{
		return !string.IsNullOrEmpty(activeBoost);
	}

	public float GetElementRate(string element)
	{
		// The boosted element gets the gold bonus; every other element gets 1, a neutral
		// multiplier.
		return element == activeBoost ? (float)goldBonus : 1f;
	}

	public string __n959922c5ae9c15211d38f141()
	{
		return activeBoost;
	}

	// The run's state.

	public void __nc3cc23dd4a7202e19f344b6a(bool paused, bool replay)
	{
		isPaused = paused;
		isReplay = replay;
	}

	public void __ndf1c7d07bd188b3007b2521e()
	{
		isTutorial = true;
	}

	public void __n2d8a2f07b3508ed650e91220()
	{
		isTutorial = false;
	}

	public bool __n2d88972e9536ba54deed37db()
	{
		return isTutorial;
	}

	public void __n0dd1a999b50e3409634e47cb(string key)
	{
		sessionKey = key;
	}

	public void SetMatchId(string id)
	{
		__n0dd1a999b50e3409634e47cb(id);
	}

	public string __nf28d714f2fcaedaf89eea0b3()
	{
		return sessionKey;
	}

	public string __n23262ad17bb267f2cdb7101d()
	{
		return playerKey;
	}

	public int GetCode()
	{
		return mode;
	}

	public string GetName()
	{
		return playerName;
	}

	public string GetNoticeMessage()
	{
		return Title;
	}

	public string __naa885d1d2fc9879a4af1d726()
	{
		return region;
	}

	public int __n4bf5122f344554c53bde2ebb()
	{
		return lives;
	}

	public int __n01ba4719c80b6fe911b091a7()
	{
		return rank;
	}

	public int __nab897fbdedfa502b2d839b6a()
	{
		return currentLevel;
	}

	public float __n0356de000a28a7798a3e9289()
	{
		return totalScore;
	}

	public float __nfe5cf5195cdb009f63dc7c78()
	{
		return elapsedTime;
	}

	public void __nc12e4186f7d657a96bedc0d0()
	{
		// Resets the run's score and elapsed time together.
		totalScore = 0;
		elapsedTime = 0f;
	}

	public void __neda563dc67296b3286dea99a()
	{
		keyCounts.Clear();
	}

	public void __nf4078feff3099697b696ac32()
	{
		// With both cleared, slot health falls back to full hit points and amounts fall back to 0.
		levelScores = null;
		levelTimes = null;
	}

	public void SetMode(int mode)
	{
		this.mode = mode;
	}

	public void __n0c5490ca2f6d61c2d410e790(int mode)
	{
		SetMode(mode);
	}

	public void SetRequiredCount(int count)
	{
		requiredCount = count;
	}

	public void __nf299791cddd3d6664f667084(int count)
	{
		SetRequiredCount(count);
	}
}

}
