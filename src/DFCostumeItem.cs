/// <summary>
/// One costume tile of the preview panel's pool: the costume it stands for, and its selected and
/// marked states, which the panel clears on every tile before setting them on one.
/// </summary>
[System.Serializable]
public class DFCostumeItem : JObject
{
	private int costume_id_;
	private bool selected_;
	private bool marked_;
	private bool locked_;

	/// <summary>
	/// Resets the selected state when the tile is bound.
	/// </summary>
	public void __n064b59039fc2d97b04d82933(bool selected)
	{
		__n662bb6846ad57116d123d130(selected);
	}

	/// <summary>
	/// Resets the marked state when the tile is bound.
	/// </summary>
	public void __n43f49fdc2a29a7892a8ecf82(bool marked)
	{
		__naf6e7a8f6997348343d9e0e7(marked);
	}

	public void __n48986d85f8c0a0601ef7c44a(int costumeId)
	{
		costume_id_ = costumeId;
	}

	/// <summary>
	/// Locked: the costume is for sale and not held.
	/// </summary>
	public void __nc3aefc14ee1131201d705d4d(bool locked)
	{
		locked_ = locked;
		SetLocked(locked);
	}

	public void __n662bb6846ad57116d123d130(bool selected)
	{
		selected_ = selected;
	}

	public void __naf6e7a8f6997348343d9e0e7(bool marked)
	{
		marked_ = marked;
	}
}
