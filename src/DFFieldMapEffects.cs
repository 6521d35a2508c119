/// <summary>
/// The layer of map effects over the field, bound to the board master; released at the end of a
/// battle.
/// </summary>
[System.Serializable]
public class DFFieldMapEffects : JObject
{
	private DFBoardMaster boardMaster;

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	/// <summary>
	/// Stops the effects playing on the layer and its children.
	/// </summary>
	public virtual void ReleaseObjects()
	{
		StopAnimation();
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
				cChildren[i].StopAnimation();
	}

	public void __n4674d5929bf80d90d5d455d3()
	{
		ReleaseObjects();
	}
}
