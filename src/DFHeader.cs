/// <summary>
/// The header bar of the dungeon. Reset clears its text and tweens; Refresh shows it again.
/// </summary>
[System.Serializable]
public class DFHeader : JObject
{
	public virtual void ResetHeader()
	{
		StopAnimation();
		SetText(string.Empty);
	}

	public void __ne8fbc046b37b15f6f6b27470()
	{
		ResetHeader();
	}

	public virtual void ShowHeader()
	{
		SetAlpha(1f);
		SetVisible(true);
	}

	public void __nc1d6126f82e0c9693fa673c4()
	{
		ShowHeader();
	}
}
