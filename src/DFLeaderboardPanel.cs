using System.Collections.Generic;
using Core;

/// <summary>
/// The leaderboard page. It keeps the last ranking reply it was given and is shown and hidden by the
/// lobby and the PvP screen.
/// </summary>
[System.Serializable]
public class DFLeaderboardPanel : JObject
{
	private Dictionary<string, object> data_;

	/// <summary>
	/// Takes a ranking reply; the page shows it on its next refresh.
	/// </summary>
	public virtual void Load(Dictionary<string, object> data)
	{
		data_ = data;
	}

	public virtual void LoadRanking(Dictionary<string, object> data)
	{
		Load(data);
	}

	public void __n23a16713e7018f848ca11f4d(Dictionary<string, object> data)
	{
		Load(data);
	}

	/// <summary>
	/// Shows the page again with the reply it holds.
	/// </summary>
	public virtual void RefreshLeaderboardInfo()
	{
		SetActive(true);
	}

	public new void __n90f8f3799c4afcc3418d9c26()
	{
		RefreshLeaderboardInfo();
	}

	/// <summary>
	/// Shows the page and plays the section of this name.
	/// </summary>
	public virtual void Show(string section)
	{
		StopAnimation();
		SetActive(true);
		if (section != null)
			PlayAnimation(new Message(section));
	}

	/// <summary>
	/// A message from the page's owner: the page closes.
	/// </summary>
	public override void HandleAction(string section)
	{
		StopAnimation();
		SetActive(false);
	}
}
