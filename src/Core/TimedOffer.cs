namespace Core
{

[System.Serializable]
public sealed partial class TimedOffer
{
	private string offerKey;

	private System.DateTime expiresAt;

	private ScoreLayout layout;

	private int offerId;

	private System.Collections.Generic.List<RewardOption> options;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt price;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt originalPrice;

	private ItemRecord featuredItem;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt discount;

	private int purchaseCount;

	private int purchaseLimit;

	private System.DateTime startDate;

	private System.DateTime endDate;

	/// <summary>
	/// Builds an offer from its reward data, with a countdown in seconds and optional start and end
	/// dates given as text.
	/// </summary>
	public TimedOffer(ScoreLayout layout, int offerId, System.Collections.Generic.Dictionary<string, object>[] rewardData, int secondsLeft, string startText, string endText)
	{
		this.layout = layout;
		this.offerId = offerId;
		Initialize(rewardData);
		// Expiry counts from the local clock at construction, so an offer built later ends later
		// even with the same secondsLeft.
		expiresAt = System.DateTime.Now.AddSeconds((double)secondsLeft);
		// A date that cannot be parsed is logged and not rethrown; that date keeps its default
		// DateTime value. A null text also passes the empty check, so Parse throws and the error
		// is caught here.
		try
		{
			if (startText != string.Empty)
			{
				startDate = System.DateTime.Parse(startText);
			}
			if (endText != string.Empty)
				endDate = System.DateTime.Parse(endText);
		}
		catch (System.Exception e)
		{
			UnityEngine.Debug.LogError((object)e);
		}
	}

	/// <summary>
	/// One reward option for each entry of the reward data, in order.
	/// </summary>
	private void Initialize(System.Collections.Generic.Dictionary<string, object>[] rewardData)
	{
		options = new System.Collections.Generic.List<RewardOption>();
		if (rewardData == null)
			return;
		foreach (System.Collections.Generic.Dictionary<string, object> entry in rewardData)
		{
			string[] itemKeys = entry.ContainsKey("items") ? System.Array.ConvertAll((object[])Boo.Lang.Runtime.RuntimeServices.Coerce(entry["items"], typeof(object[])), System.Convert.ToString) : new string[0];
			options.Add(new RewardOption(entry["title"] as string, itemKeys, NullSettings.ToInt(entry["amount"]), NullSettings.ToInt(entry["cost"]), entry.ContainsKey("type") ? NullSettings.ToInt(entry["type"]) : 0, entry.ContainsKey("featured") && NullSettings.ToBool(entry["featured"])));
		}
	}

	/// <summary>
	/// The option on sale: the featured one, else the first (null for an offer without options).
	/// </summary>
	private RewardOption CurrentOption()
	{
		foreach (RewardOption option in options)
			if (option.IsFeatured())
				return option;
		return options.Count > 0 ? options[0] : null;
	}

	public int __n084fed08b978af4d7d196a74()
	{
		return offerId;
	}

	public int GetProductId()
	{
		return offerId;
	}

	public string __n2f0fd1e89b8de1d57292742e()
	{
		return layout != null ? layout.GetName() : null;
	}

	public string __nbeead77994cf573341ec17b5()
	{
		return CurrentOption() != null ? CurrentOption().GetTitle() : null;
	}

	public int GetCost()
	{
		return CurrentOption() != null ? CurrentOption().GetCost() : 0;
	}

	public int GetItemType()
	{
		return CurrentOption() != null ? CurrentOption().GetRewardType() : 0;
	}

	public int GetIconIndex()
	{
		return GetItemType();
	}

	/// <summary>
	/// The store's price of the offer's product.
	/// </summary>
	public float GetPrice()
	{
		return ScriptState.GetInstance().__ne52d9c508c502347344d8c07(offerId);
	}

	public System.DateTime GetEndTime()
	{
		return expiresAt;
	}

	public bool IsExpired()
	{
		return System.DateTime.Now >= expiresAt;
	}

	public bool IsActive()
	{
		return !IsExpired() && startDate <= System.DateTime.Now;
	}

	/// <summary>
	/// The points the offer holds: the amounts of all its options; each purchase spends its cost.
	/// </summary>
	public int GetMaxPoints()
	{
		int total = 0;
		foreach (RewardOption option in options)
			total += option.GetAmount();
		return total;
	}

	public int GetPoints()
	{
		return GetMaxPoints() - GetExperience();
	}

	/// <summary>
	/// The points spent so far.
	/// </summary>
	public int GetExperience()
	{
		return purchaseCount;
	}

	/// <summary>
	/// The level reached with this many points spent: how many options, in order, they pay for.
	/// </summary>
	public int GetLevelFor(int spent)
	{
		int level = 0;
		foreach (RewardOption option in options)
		{
			if (spent < option.GetCost())
				break;
			spent -= option.GetCost();
			level += 1;
		}
		return level;
	}

	public int GetLevel()
	{
		return GetLevelFor(GetExperience());
	}

	/// <summary>
	/// Books a purchase whose heroes the server sent: its cost counts as spent.
	/// </summary>
	public void ApplyHeroes(System.Collections.Generic.Dictionary<string, object>[] heroes)
	{
		if (heroes != null)
			purchaseCount += GetCost();
	}
}

}
