/*
 * One reward choice of an offer: title, item keys, amount, cost, reward type and a featured flag,
 * all set by the constructor and read through getters. Amount and cost are held as ObscuredInt and
 * converted back to int when read.
 */
namespace Core
{

[System.Serializable]
public sealed class RewardOption
{
	private string[] itemKeys;

	private string title;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt amount;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt cost;

	private int rewardType;

	private bool isFeatured;

	public RewardOption(string title, string[] itemKeys, int amount, int cost, int rewardType, bool isFeatured)
	{
		this.amount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)amount;
		this.cost = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)cost;
		this.title = title;
		this.itemKeys = itemKeys;
		this.rewardType = rewardType;
		this.isFeatured = isFeatured;
	}

	public string GetTitle()
	{
		return title;
	}

	public int GetAmount()
	{
		return amount;
	}

	public int GetCost()
	{
		return cost;
	}

	public int GetRewardType()
	{
		return rewardType;
	}

	public bool IsFeatured()
	{
		return isFeatured;
	}
}

}
