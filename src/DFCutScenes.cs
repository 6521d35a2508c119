/// <summary>
/// The cut-scene layer of the dungeon; reset hides it and stops what it plays.
/// </summary>
[System.Serializable]
public class DFCutScenes : JObject
{
	public virtual void ResetScenes()
	{
		StopAnimation();
		SetActive(false);
	}

	public void __ne8fbc046b37b15f6f6b27470()
	{
		ResetScenes();
	}
}
