using System;

/// <summary>
/// The settings page of the lobby. The lobby opens it and pushes its back handlers; closing only hides it.
/// </summary>
[Serializable]
public class DFSettingsPanel : JObject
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
