/*
 * Serializable holder for a reminder: the LevelRecord it concerns, a message, a time, an id, and a
 * reward type and amount, all set once by the constructor.
 */
namespace Core
{

[System.Serializable]
public sealed class ReminderRecord
{
	private System.DateTime time;

	private LevelRecord level;

	private int reminderId;

	private string message;

	private int rewardType;

	private int rewardAmount;

	public ReminderRecord(LevelRecord level, string message, System.DateTime time, int reminderId, int rewardType, int rewardAmount)
	{
		this.time = time;
		this.level = level;
		this.reminderId = reminderId;
		this.message = message;
		this.rewardType = rewardType;
		this.rewardAmount = rewardAmount;
	}
}

}
