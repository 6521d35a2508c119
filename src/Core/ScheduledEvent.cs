namespace Core
{

/// <summary>
/// A timed event tied to one level, with a spawn table built from that level alone.
/// </summary>
[System.Serializable]
public sealed class ScheduledEvent
{
	private LevelRecord level;

	private System.DateTime startTime;

	private System.DateTime endTime;

	private System.TimeSpan duration;

	private int eventId;

	private string title;

	private bool isActive;

	private int rewardAmount;

	private System.Collections.Generic.Dictionary<string, object> data;

	private int rewardType;

	private SpawnTable spawnTable;

	public ScheduledEvent(LevelRecord level, string title, bool isActive, System.DateTime startTime, System.DateTime endTime, int eventId, System.TimeSpan duration, int rewardAmount, int rewardType)
	{
		this.level = level;
		this.startTime = startTime;
		this.endTime = endTime;
		this.eventId = eventId;
		this.title = title;
		this.isActive = isActive;
		this.duration = duration;
		this.rewardAmount = rewardAmount;
		this.rewardType = rewardType;
		// The level is wrapped in a one-element array for SpawnTable. A null level would be
		// dereferenced there, so the level must not be null.
		LevelRecord[] levels = new LevelRecord[AssemblyLoader.ccv(130395)];
		levels[AssemblyLoader.ccv(130399)] = this.level;
		spawnTable = new SpawnTable(levels, (System.Collections.Generic.Dictionary<string, int>)null, (float)AssemblyLoader.ccv(130403));
	}

	public int __nffe679bb831c95b67dc17819()
	{
		return eventId;
	}

	public string GetNickname()
	{
		return title;
	}

	public string __n2f0fd1e89b8de1d57292742e()
	{
		return GetNickname();
	}

	public bool IsActive()
	{
		return isActive;
	}

	public bool __nbeead77994cf573341ec17b5()
	{
		return IsActive();
	}

	public LevelRecord __ne52d9c508c502347344d8c07()
	{
		return level;
	}

	public int __n68aa2e2ee5dff96e3355e6c7()
	{
		return level.GetLevel();
	}

	/// <summary>
	/// The leader's sign: the name its animations are kept under.
	/// </summary>
	public string GetLeaderId()
	{
		return level.GetAnimationName();
	}

	public int __n7cb7c4547cf2653590d7a9ac()
	{
		return rewardAmount;
	}

	/// <summary>
	/// The rank reached in a tower: the reward amount, for the event's own reward type only.
	/// </summary>
	public int GetTowerRank(string type)
	{
		return type == rewardType.ToString() ? rewardAmount : 0;
	}

	/// <summary>
	/// Marks the event used at this time; it can be used again once its duration has passed.
	/// </summary>
	public void __n8f11b05da785e43e713d0377(System.DateTime now)
	{
		startTime = now;
		endTime = now + duration;
	}

	public bool __n58f7b0780592032e4d8602a3()
	{
		return System.DateTime.Now >= endTime;
	}
}

}
