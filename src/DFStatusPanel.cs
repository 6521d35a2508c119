using System;
using Core;
using CompilerGenerated;

/// <summary>
/// The hero status page of the lobby: it shows the record it is given, opens to a named section
/// (the summary or the details), steps aside while a soul is shown and comes back after.
/// </summary>
[Serializable]
public class DFStatusPanel : JObject
{
	LevelRecord record;

	public virtual void SetRecord(LevelRecord record)
	{
		this.record = record;
	}

	/// <summary>
	/// Takes the record and shows it.
	/// </summary>
	public virtual void RefreshUI(LevelRecord record)
	{
		SetRecord(record);
		Refresh();
	}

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

	/// <summary>
	/// Opens on the details of the record.
	/// </summary>
	public virtual void OpenDetails(string section)
	{
		Open(section);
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
	/// Comes back after the soul shown over it closed.
	/// </summary>
	public virtual void Restore()
	{
		SetActive(true);
		UpdateLayout();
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
