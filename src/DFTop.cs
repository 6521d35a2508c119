using Core;

/// <summary>
/// The top panel of a battle, bound to the dungeon master. It shows the run it is given (a stage,
/// a timed offer or a challenge) and holds the button that the back key presses.
/// </summary>
[System.Serializable]
public class DFTop : JObject
{
	private DFDungeonMaster dungeonMaster;
	private StageData stage;
	private TimedOffer offer;
	private PlayerStats challenge;

	public virtual void SetDungeonMaster(DFDungeonMaster master)
	{
		dungeonMaster = master;
	}

	public void __n31bf9e1978b6a90511a0b7c3(DFDungeonMaster master)
	{
		SetDungeonMaster(master);
	}

	public virtual void ShowRun(StageData data)
	{
		stage = data;
		offer = null;
		challenge = null;
		SetActive(true);
	}

	public void __nccbc7e295b64b8522d1a9776(StageData data)
	{
		ShowRun(data);
	}

	public virtual void ShowRun(TimedOffer data)
	{
		stage = null;
		offer = data;
		challenge = null;
		SetActive(true);
	}

	public void __nccbc7e295b64b8522d1a9776(TimedOffer data)
	{
		ShowRun(data);
	}

	public virtual void ShowRun(PlayerStats data)
	{
		stage = null;
		offer = null;
		challenge = data;
		SetActive(true);
	}

	public void __nccbc7e295b64b8522d1a9776(PlayerStats data)
	{
		ShowRun(data);
	}

	/// <summary>
	/// The panel's first button (the one the back key presses), or null.
	/// </summary>
	public virtual DFButton2 GetMenuButton()
	{
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
				if (cChildren[i] is DFButton2)
					return (DFButton2)cChildren[i];
		return null;
	}

	public DFButton2 __nb713ee8f3620ad00c243f69f()
	{
		return GetMenuButton();
	}
}
