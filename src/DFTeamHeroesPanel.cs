using System;

/// <summary>
/// The team heroes page of the lobby. It opens to a named section, steps aside while a hero's
/// status is shown and comes back when that closes.
/// </summary>
[Serializable]
public class DFTeamHeroesPanel : JObject
{
	public virtual void Open(string section)
	{
		SetActive(true);
		ShowSection(section);
		Refresh();
	}

	/// <summary>
	/// Brings the panel back with the named section in front, keeping what it showed.
	/// </summary>
	public virtual void Show(string section)
	{
		SetActive(true);
		ShowSection(section);
	}

	/// <summary>
	/// Hides the panel, leaving the named section in front for when it comes back.
	/// </summary>
	public virtual void Hide(string section)
	{
		ShowSection(section);
		SetActive(false);
	}

	/// <summary>
	/// Comes back after a hero's status closed, showing the team as it is now.
	/// </summary>
	public virtual void Reload()
	{
		SetActive(true);
		Refresh();
	}

	public virtual void HandleViewChange(string section)
	{
		if (section != null)
			ShowSection(section);
		SetActive(false);
	}
}
