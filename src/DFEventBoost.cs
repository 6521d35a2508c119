using Core;

/// <summary>
/// The event boost mark on a unit's details: shown, when asked, for a unit that has bonuses.
/// </summary>
public class DFEventBoost : JObject
{
	public virtual void ShowBoost(LevelRecord unit, bool show)
	{
		SetActive(show && unit != null && unit.GetBonusKeys() != null && unit.GetBonusKeys().Count > 0);
	}

	public void __nccbc7e295b64b8522d1a9776(LevelRecord unit, bool show)
	{
		ShowBoost(unit, show);
	}
}
