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
}

}
