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
}

}
