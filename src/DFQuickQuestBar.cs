using System;

/// <summary>
/// The quick quest bar of the lobby; the lobby refreshes it after each layout.
/// </summary>
[Serializable]
public class DFQuickQuestBar : JObject
{
	/// <summary>
	/// Lays the bar out again so its texts show the session's current quests.
	/// </summary>
	public virtual void RefreshUI()
	{
		UpdateLayout();
		Refresh();
	}
}
