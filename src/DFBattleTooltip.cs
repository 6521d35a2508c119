/// <summary>
/// The tooltip of a battle: refreshing shows it, a click (or the back key) closes it.
/// </summary>
[System.Serializable]
public class DFBattleTooltip : JObject
{
	public virtual void RefreshTooltip()
	{
		Refresh();
		SetActive(true);
	}

	public new void __nccbc7e295b64b8522d1a9776()
	{
		RefreshTooltip();
	}

	public override void OnClick()
	{
		base.OnClick();
		SetActive(false);
	}
}
