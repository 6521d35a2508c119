/// <summary>
/// The game-over panel, bound to the dungeon master. Prepare readies it for a run that can end in
/// defeat; reset hides it and stops its tweens.
/// </summary>
[System.Serializable]
public class DFGameOver : JObject
{
	private DFDungeonMaster dungeonMaster;
	private bool prepared;

	public virtual void SetDungeonMaster(DFDungeonMaster master)
	{
		dungeonMaster = master;
	}

	public void __n31bf9e1978b6a90511a0b7c3(DFDungeonMaster master)
	{
		SetDungeonMaster(master);
	}

	public virtual void Prepare()
	{
		prepared = true;
		SetAlpha(0f);
	}

	public void __n912611417c08af462ff7cc01()
	{
		Prepare();
	}

	public virtual void ResetPanel()
	{
		prepared = false;
		StopAnimation();
		SetActive(false);
	}

	public void __ne8fbc046b37b15f6f6b27470()
	{
		ResetPanel();
	}
}
