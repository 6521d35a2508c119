using System;
using Core;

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

	public virtual void Open(string section)
	{
		SetActive(true);
		ShowSection(section);
		Refresh();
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
		SetActive(true);
		ShowSection(section);
	}

	public virtual void Hide(string section)
	{
		ShowSection(section);
		SetActive(false);
	}

	/// <summary>
	/// Comes back after the soul shown over it closed.
	/// </summary>
	public virtual void Restore()
	{
		SetActive(true);
		UpdateLayout();
	}

	public virtual void HandleViewChange(string section)
	{
		if (section != null)
			ShowSection(section);
		SetActive(false);
	}
}
