/// <summary>
/// The battle field behind the board, bound to the board master. A boss fight removes it so the
/// boss backgrounds show instead.
/// </summary>
[System.Serializable]
public class DFField : JObject
{
	private DFBoardMaster boardMaster;

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	public virtual void removeBackGroundForBoss()
	{
		SetActive(false);
	}
}
