using System;

/// <summary>
/// The store page of the lobby. It is bound to the lobby and opened and closed through the lobby's handler stack.
/// </summary>
[Serializable]
public class DFStorePanel : JObject
{
	/// <summary>
	/// The lobby opens the store as a page and pushes its back handlers; closing only hides it.
	/// </summary>
	public virtual void Open()
	{
		SetActive(true);
		Refresh();
	}

	public override void Close()
	{
		SetActive(false);
	}
}
