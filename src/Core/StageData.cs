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

	private bool tutorial;

	public StageData(StageConfig config, string stageKey, int stageIndex, string title, System.Collections.Generic.Dictionary<string, object> data)
	{
		timeLimit = AssemblyLoader.ccv(127983);
		maxValue = AssemblyLoader.ccv(127987);
		this.title = title;
		this.config = config;
		this.stageKey = stageKey;
		state = AssemblyLoader.ccv(127991);
		this.stageIndex = stageIndex;
		// The lists and the dictionary must exist before DataMarker.ReadStage runs, because it receives
		// them as arguments to fill from the data.
		itemGroups = new System.Collections.Generic.List<ItemRecord[]>();
		properties = new System.Collections.Generic.Dictionary<string, object>();
		// Paths stay null after construction; any code that reads them must allow for null.
		paths = null;
		groupFlags = new System.Collections.Generic.List<bool>();
		groupValues = new System.Collections.Generic.List<int>();
		DataMarker.ReadStage(this.config, this.stageIndex, this.stageKey, itemGroups, groupFlags, groupValues, properties, data);
		isAvailable = AssemblyLoader.ccv(127995) != 0;
		// The locked flag is stored as an ObscuredBool, so its value is not held as a plain bool
		// in memory.
		isLocked = (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool)(AssemblyLoader.ccv(127999) != 0);
	}
	public StageConfig __n1f18d650d205d71d934c3646()
	{
		return config;
	}

	/// <summary>
	/// The mode the stage is played in (a key of the config's slots).
	/// </summary>
	public string __n36a9e7f1c95b82ffb99743e0()
	{
		return stageKey;
	}

	public string __n2f0fd1e89b8de1d57292742e()
	{
		return __n36a9e7f1c95b82ffb99743e0();
	}

	public string GetPhase()
	{
		return __n36a9e7f1c95b82ffb99743e0();
	}

	public string effect_type()
	{
		return __n36a9e7f1c95b82ffb99743e0();
	}

	/// <summary>
	/// The room (slot) of the mode the stage is in.
	/// </summary>
	public int __n9652595f37edd08c51dfa265()
	{
		return stageIndex;
	}

	public int __nc555eab45d08845ae9f10d45()
	{
		return __n9652595f37edd08c51dfa265();
	}

	public int GetStep()
	{
		return __n9652595f37edd08c51dfa265();
	}

	public int GetStepIndex()
	{
		return __n9652595f37edd08c51dfa265();
	}

	public int identifier()
	{
		return __n9652595f37edd08c51dfa265();
	}

	/// <summary>
	/// How many rooms the mode has.
	/// </summary>
	public int __ndc0e9c3658a1a3ed1ec94274()
	{
		return config.__nca358758f6d27e6cf4527293(stageKey);
	}

	/// <summary>
	/// Whether the stage is one of the tutorial's, made ready on the client (DataMarker).
	/// </summary>
	public bool IsTutorial()
	{
		return tutorial;
	}

	public void SetTutorial(bool value)
	{
		tutorial = value;
	}

	public int __n4bf5122f344554c53bde2ebb()
	{
		return config.GetStageId(stageIndex, stageKey);
	}

	public string GetEventType()
	{
		return config.__n2f0fd1e89b8de1d57292742e();
	}

	public string __n01ba4719c80b6fe911b091a7()
	{
		return GetEventType();
	}

	public string type()
	{
		return GetEventType();
	}

	public int GetId()
	{
		return config.__nef6cbd2161eaea7943ce8693();
	}

	public int event_id()
	{
		return GetId();
	}

	public string __nbd4fc42a21f1f860a1030e6e()
	{
		return config.GetId();
	}

	public string GetAnimationName()
	{
		return config.GetId();
	}

	public string resource_name()
	{
		return GetAnimationName();
	}

	/// <summary>
	/// The scene the stage is played in.
	/// </summary>
	public string __nffe679bb831c95b67dc17819()
	{
		return title;
	}

	public string __nca358758f6d27e6cf4527293()
	{
		return __nffe679bb831c95b67dc17819();
	}

	/// <summary>
	/// Whether the stage is played with the raised cost; the next room keeps it.
	/// </summary>
	public bool __ne7cf46a078fed4fafd0b5e3a()
	{
		return isVisited;
	}

	/// <summary>
	/// The server's reply the stage was built from.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, object> __nf038decc242e73ab95e6a7bc()
	{
		return properties;
	}

	public System.Collections.Generic.Dictionary<string, object> __n3d73c0c831c942c1996ca667()
	{
		return __nf038decc242e73ab95e6a7bc();
	}

	public string[] __nc8375c97ff4de7ffd388c9d4()
	{
		string[] ids = new string[itemGroups.Count];
		for (int i = 0; i < ids.Length; i++)
			ids[i] = i.ToString();
		return ids;
	}

	public int __n742ef2bb209e9ea73760a276()
	{
		return itemGroups.Count;
	}

	public int __n907fc8ee5625eb4ce539e155()
	{
		return groupValues.Count;
	}

	/// <summary>
	/// Whether any item group of the stage is flagged.
	/// </summary>
	public bool __n62c5e5f8411632eb7f39af42()
	{
		return groupFlags.Contains(true);
	}

	public bool __ne52d9c508c502347344d8c07()
	{
		return isCompleted;
	}

	public void __n68aa2e2ee5dff96e3355e6c7(bool raised)
	{
		isVisited = raised;
	}

	public bool __ndbc1b4c900ffe48d575b5da5()
	{
		return isLocked;
	}

	public bool __n4a64a107f0cb32536e5bce6c()
	{
		return isAvailable;
	}

	public bool __n4d7b3ef7300acf70c892d832()
	{
		return isAvailable && !isLocked;
	}

	public bool __ne707bb0255363ce4af4d59c8()
	{
		return state != 0;
	}

	public int __n434437dd2e551013d4d24b6c()
	{
		return stars;
	}

	/// <summary>
	/// The party the stage is entered with, as __nee9040f65c341855e070ff43.
	/// </summary>
	public PlayerStats __nab897fbdedfa502b2d839b6a()
	{
		return __nee9040f65c341855e070ff43();
	}

	public float __n83891d7fe85c33e52c8b4e58()
	{
		return timeLimit;
	}

	public PlayerStats __nee9040f65c341855e070ff43()
	{
		return stats;
	}

	/// <summary>
	/// The entries left for the request.
	/// </summary>
	public void __nffd2b38b328fe2e10d03587f(int left)
	{
		attempts = left;
	}

	public void __nc79b932e1e1da3c0e098e5ad(int quantity, System.Collections.Generic.Dictionary<string, object> items)
	{
		bonus = quantity;
		extraData = items;
	}

	/// <summary>
	/// The items the request carries.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, object> __nf299791cddd3d6664f667084()
	{
		return extraData;
	}

	public System.Collections.Generic.Dictionary<string, object> __nf5ced90fd1be73a76a863237()
	{
		return __nf299791cddd3d6664f667084();
	}

	public void __ne77b9a9ae9e30b0dbdb6f510(string text)
	{
		description = text;
	}
}

}
