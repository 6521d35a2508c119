using Core;

/// <summary>
/// A soul card: a button showing one soul, or a monster of a rarity not yet held, with its level
/// as the button's text.
/// </summary>
[System.Serializable]
public class DFMonsterSoul : DFButton2
{
	private WaveRecord soul_;
	private ItemData item_;
	private int level_;
	private int rarity_;
	private bool selected_;

	public virtual void SetSoul(WaveRecord soul)
	{
		SetSoul(soul, soul.GetLevel());
	}

	/// <summary>
	/// Shows the soul at this level, which may differ from its own (a preview of the next level).
	/// </summary>
	public virtual void SetSoul(WaveRecord soul, int level)
	{
		soul_ = soul;
		item_ = soul.GetItem();
		level_ = level;
		SetText(level.ToString());
	}

	/// <summary>
	/// Shows the soul of this item at this level, from a reward list rather than the player's own.
	/// </summary>
	public void __nbeb1cba7bb164b27c3aa07b1(ItemData item, int level)
	{
		soul_ = null;
		item_ = item;
		level_ = level;
		SetText(level.ToString());
	}

	/// <summary>
	/// Shows a monster of this rarity at this level that is not held yet, as an evolution preview.
	/// </summary>
	public virtual void SetMonster(int level, int rarity)
	{
		soul_ = null;
		item_ = null;
		level_ = level;
		rarity_ = rarity;
		SetText(level.ToString());
	}

	/// <summary>
	/// One wave of the purgatory result: the card shows the wave's score.
	/// </summary>
	public void __nbde43fbc2d4b2335b252fa92(int wave, int score)
	{
		level_ = wave;
		SetText(score.ToString());
	}

	public void __n662bb6846ad57116d123d130(bool selected)
	{
		selected_ = selected;
		SetSelected(selected);
	}
}
