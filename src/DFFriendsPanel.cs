using System;

/// <summary>
/// The friends list of the lobby. The lobby opens it and pushes its back handlers; closing only hides it.
/// </summary>
[Serializable]
public class DFFriendsPanel : JObject
{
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
