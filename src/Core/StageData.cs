namespace Core
{

/// <summary>
/// Runtime record for one stage, built from its config, its key, its index and a dictionary of raw
/// data.
/// </summary>
[System.Serializable]
public sealed class StageData
{
	private StageConfig config;

	private string title;

	private string stageKey;

	private int stageIndex;

	private int state;

	private System.Collections.Generic.List<ItemRecord[]> itemGroups;

	private System.Collections.Generic.List<bool> groupFlags;

	private System.Collections.Generic.List<int> groupValues;

	private System.Collections.Generic.List<PathSet> paths;

	private System.Collections.Generic.Dictionary<string, object> properties;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredBool isLocked;

	private bool isCompleted;

	private int score;

	private int stars;

	private int attempts;

	private bool isAvailable;

	private bool isVisited;

	private PlayerStats stats;

	private string description;

	private float timeLimit;

	private int[] thresholds;

	private int maxValue;

	private System.Collections.Generic.Dictionary<string, object> extraData;

	private int bonus;

	public StageData(StageConfig config, string stageKey, int stageIndex, string title, System.Collections.Generic.Dictionary<string, object> data)
	{
		timeLimit = AssemblyLoader.ccv(127983);
		maxValue = AssemblyLoader.ccv(127987);
		this.title = title;
		this.config = config;
		this.stageKey = stageKey;
		state = AssemblyLoader.ccv(127991);
		this.stageIndex = stageIndex;
		// The lists and the dictionary must exist before DataMarker.fox runs, because it receives
		// them as arguments to fill from the data.
		itemGroups = new System.Collections.Generic.List<ItemRecord[]>();
		properties = new System.Collections.Generic.Dictionary<string, object>();
		// Paths stay null after construction; any code that reads them must allow for null.
		paths = null;
		groupFlags = new System.Collections.Generic.List<bool>();
		groupValues = new System.Collections.Generic.List<int>();
		DataMarker.fox(this.config, this.stageIndex, this.stageKey, itemGroups, groupFlags, groupValues, properties, data);
		isAvailable = AssemblyLoader.ccv(127995) != 0;
		// The locked flag is stored as an ObscuredBool, so its value is not held as a plain bool
		// in memory.
		isLocked = (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool)(AssemblyLoader.ccv(127999) != 0);
	}
}

}
