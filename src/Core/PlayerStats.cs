namespace Core
{
/// <summary>
/// Per-player progress, bonuses and boosts; many of the values are held in obscured types.
/// </summary>
[System.Serializable]
public sealed class PlayerStats
{
	public string Title;

	private System.Collections.Generic.List<LevelRecord> levels;

	private System.Collections.Generic.List<int>[] levelGroups;

	private System.Collections.Generic.List<int> unlockedLevels;

	private System.Collections.Generic.List<int> completedLevels;

	private System.Collections.Generic.List<float> levelScores;

	private System.Collections.Generic.List<float> levelTimes;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[] counters;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredBool[] flags;

	private LevelRecord[] activeLevels;

	private string[] labels;

	private float[] rates;

	private SpawnTable spawnTable;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat multiplier;

	private int currentLevel;

	private int currentWave;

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

	public PlayerStats(System.Collections.Generic.List<LevelRecord> levels)
	{
		lives = AssemblyLoader.ccv(129439);
		minIndex = AssemblyLoader.ccv(129443);
		maxIndex = AssemblyLoader.ccv(129447);
		rank = AssemblyLoader.ccv(129451);
		capacity = AssemblyLoader.ccv(129455);
		limit = AssemblyLoader.ccv(129459);
		// Starts as empty rather than null, so string comparisons against it do not need a null
		// check.
		activeBoost = string.Empty;
		this.levels = levels;
		// The array has a fixed number of slots, and each slot stays null until a list is assigned
		// to it.
		levelGroups = new System.Collections.Generic.List<int>[AssemblyLoader.ccv(129463)];
		// Only keyCounts and unlockedLevels are created here; the other lists and arrays stay null
		// until set elsewhere.
		keyCounts = new System.Collections.Generic.Dictionary<string, int>();
		unlockedLevels = new System.Collections.Generic.List<int>();
	}
}

}
