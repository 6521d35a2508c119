using System;
using Core;
using CompilerGenerated;

/// <summary>
/// The team heroes page of the lobby. It opens to a named section, steps aside while a hero's
/// status is shown and comes back when that closes.
/// </summary>
[Serializable]
public class DFTeamHeroesPanel : JObject
{
	/// <summary>
	/// Shows the panel. Opened with the lobby's in-code it plays its intro section; any other code,
	/// null included, shows it at once (as DFFusionPanel.Refresh reads the same codes).
	/// </summary>
	public virtual void Open(string section)
	{
		StopAnimation();
		SetActive(true);
		if (section == ScriptLoader.cda(115941))
			PlayAnimation(new Message(ScriptLoader.cda(5326)));
	}

	public virtual void Show(string section)
	{
		Open(section);
	}

	public virtual void Hide(string section)
	{
		HandleViewChange(section);
	}

	/// <summary>
	/// Comes back after a hero's status closed, showing the team as it is now.
	/// </summary>
	public virtual void Reload()
	{
		SetActive(true);
		Refresh();
	}

	/// <summary>
	/// Leaves the panel. With the lobby's out-code it plays its exit section and hides when that
	/// ends; any other code, null included, hides it at once.
	/// </summary>
	public virtual void HandleViewChange(string section)
	{
		StopAnimation();
		if (section == ScriptLoader.cda(20955))
			__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5309)), 0f, true, new VoidCallback(HideSelf));
		else
			SetActive(false);
	}

	internal void HideSelf()
	{
		SetActive(false);
	}
}
