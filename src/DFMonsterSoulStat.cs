using Core;

/// <summary>
/// The stat block of a soul card: the soul's stats at a level, or its boost stats.
/// </summary>
[System.Serializable]
public class DFMonsterSoulStat : JObject
{
	private WaveRecord soul_;
	private int level_;
	private bool boost_;
	private bool compare_;

	public virtual void SetSoulStat(WaveRecord soul, int level)
	{
		SetSoulStat(soul, level, false);
	}

	/// <summary>
	/// Shows the soul's stats at this level; compare shows them beside the soul's current ones.
	/// </summary>
	public virtual void SetSoulStat(WaveRecord soul, int level, bool compare)
	{
		soul_ = soul;
		level_ = level;
		boost_ = false;
		compare_ = compare;
		SetText(level.ToString());
	}

	public virtual void SetBoostStat(WaveRecord soul)
	{
		SetBoostStat(soul, false);
	}

	public virtual void SetBoostStat(WaveRecord soul, bool compare)
	{
		soul_ = soul;
		level_ = soul.GetLevel();
		boost_ = true;
		compare_ = compare;
		SetText(level_.ToString());
	}
}
