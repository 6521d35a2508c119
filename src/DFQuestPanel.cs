using System;

/// <summary>
/// The quest page of the lobby. It opens to a named section and leaves the same way; the lobby
/// pushes its back handlers.
/// </summary>
[Serializable]
public class DFQuestPanel : JObject
{
	/// <summary>
	/// Shows the panel with the named section in front.
	/// </summary>
	public virtual void Open(string section)
	{
		SetActive(true);
		ShowSection(section);
		Refresh();
	}

	/// <summary>
	/// Leaves the panel: the named section is brought in front and the panel is hidden; without a
	/// section it is just hidden.
	/// </summary>
	public virtual void HandleViewChange(string section)
	{
		if (section != null)
			ShowSection(section);
		SetActive(false);
	}
}
