namespace Core
{
[System.Serializable]
public sealed partial class LevelRecord : BaseRecord
{
	private ItemRecord2 template;

	private int levelId;

	private int worldId;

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

	private int waveCount;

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

	private System.Collections.Generic.List<string> bonusKeys;

	private System.Collections.Generic.List<float> bonusValues;

	private int version;

	private UnityEngine.Vector2 mapOffset;

	private bool isSetup;

	/// <summary>
	/// Short form: the stage, bonus and extra values come from fixed defaults.
	/// </summary>
	public LevelRecord(int id, int world, int count)
	{
		// Version and isSetup are set once per instance; every constructor repeats this guard
		// before calling Configure.
		if (isSetup)
		{
		}
		else
		{
			version = AssemblyLoader.ccv(129831);
			isSetup = AssemblyLoader.ccv(129835) != 0;
		}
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

	/// <summary>
	/// Builds a level from parsed data. Most keys are optional and fall back to a default.
	/// </summary>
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
		int id = AssemblyLoader.ccv(129867);
		if (data.ContainsKey(ScriptLoader.cda(164376)))
			id = NullSettings.cqo(data[ScriptLoader.cda(164376)]);
		// This key is read without a ContainsKey check, so data that lacks it throws
		// KeyNotFoundException; a second, optional key can then override the world read here.
		int world = NullSettings.cqo(data[ScriptLoader.cda(22611)]);
		if (data.ContainsKey(ScriptLoader.cda(99880)))
			world = NullSettings.cqo(data[ScriptLoader.cda(99880)]);
		int stage = AssemblyLoader.ccv(129871);
		if (data.ContainsKey(ScriptLoader.cda(106429)))
			stage = NullSettings.cqo(data[ScriptLoader.cda(106429)]);
		int bonus = AssemblyLoader.ccv(129875);
		if (data.ContainsKey(ScriptLoader.cda(164383)))
			bonus = NullSettings.cqo(data[ScriptLoader.cda(164383)]);
		int count = AssemblyLoader.ccv(129879);
		if (data.ContainsKey(ScriptLoader.cda(162756)))
			count = NullSettings.cqo(data[ScriptLoader.cda(162756)]);
		Configure(id, world, stage, count, bonus, AssemblyLoader.ccv(129883));
		float scale = AssemblyLoader.ccv(129887);
		if (data.ContainsKey(ScriptLoader.cda(164408)))
			scale = NullSettings.uje(data[ScriptLoader.cda(164408)]);
		SetScale(scale);
		System.Collections.Generic.Dictionary<string, object>[] waveData;
		int index;
		// Every wave entry must contain all three keys, or the indexer throws. An array that fails
		// the cast is skipped without an error.
		if (data.ContainsKey(ScriptLoader.cda(164433)))
		{
			waveData = data[ScriptLoader.cda(164433)] as System.Collections.Generic.Dictionary<string, object>[];
			if (waveData != null)
			{
				for (index = AssemblyLoader.ccv(129891); index < waveData.Length; index += AssemblyLoader.ccv(129899))
				{
					System.Collections.Generic.Dictionary<string, object> entry = waveData[index];
					int itemId = NullSettings.cqo(entry[ScriptLoader.cda(22495)]);
					int amount = NullSettings.cqo(entry[ScriptLoader.cda(162756)]);
					int priority = NullSettings.cqo(entry[ScriptLoader.cda(164462)]);
					// Waves built from this data get no modifiers and a fixed delay; only the
					// item, amount and priority come from the entry.
					AddWave(new WaveRecord(GameDataCache.fou().__ne77b9a9ae9e30b0dbdb6f510(itemId), amount, (System.Collections.Generic.Dictionary<string, int>)null, (float)AssemblyLoader.ccv(129895), priority));
				}
			}
		}
		if (data.ContainsKey(ScriptLoader.cda(164495)))
		{
			System.Collections.Generic.Dictionary<string, object> requirementData = data[ScriptLoader.cda(164495)] as System.Collections.Generic.Dictionary<string, object>;
			if (requirementData != null)
			{
				// The keys are copied to a list first so the dictionary can be walked by index.
				// Each key string is converted to an int, and a repeated int key overwrites the
				// earlier one.
				System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>(requirementData.Keys);
				requirements = new System.Collections.Generic.Dictionary<int, int>();
				for (index = AssemblyLoader.ccv(129903); index < keys.Count; index += AssemblyLoader.ccv(129907))
					requirements[NullSettings.cqo((object)keys[index])] = NullSettings.cqo(requirementData[keys[index]]);
			}
			// Runs whenever the key is present, even when the value is not a dictionary and
			// requirements were never built.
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
		template = GameDataCache.fou().__ndbc1b4c900ffe48d575b5da5(world);
		stars = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)stage;
		waveCount = count;
		goldReward = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)bonus;
		gemReward = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)extra;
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
		bonusKeys = null;
		bonusValues = null;
		if (requirements == null)
			return;
		bonusKeys = new System.Collections.Generic.List<string>();
		bonusValues = new System.Collections.Generic.List<float>();
		foreach (System.Collections.Generic.KeyValuePair<int, int> requirement in requirements)
		{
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
}

}
