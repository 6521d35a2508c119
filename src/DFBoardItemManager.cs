/// <summary>
/// Board item drops: items that monsters drop fly to the dungeon's top panel, which it is given.
/// </summary>
[System.Serializable]
public class DFBoardItemManager : JObject
{
	private DFTop topPanel;

	public virtual void SetTopPanel(DFTop top)
	{
		topPanel = top;
	}

	public void __n445e0909b6677030f4ba1cdb(DFTop top)
	{
		SetTopPanel(top);
	}

	public virtual DFTop GetTopPanel()
	{
		return topPanel;
	}
}
