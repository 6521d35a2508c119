using Core;

/// <summary>
/// The raid view of the special battle panel. It holds the raid it was last shown with, which the
/// special battle panel reads back to decide whether the raid is ready.
/// </summary>
[System.Serializable]
public class DFRaidPanel : JObject
{
	private DFLobbyMaster lobby_;
	private TimedOffer raid_;

	public override void SetLobby(DFLobbyMaster lobby)
	{
		lobby_ = lobby;
	}

	/// <summary>
	/// Shows the panel for this raid. A section name shows that child section; null keeps the
	/// sections as they are.
	/// </summary>
	public virtual void ShowRaid(string section, TimedOffer raid)
	{
		raid_ = raid;
		StopAnimation();
		SetActive(true);
		if (section != null)
			PlayAnimation(new Message(section));
	}

	/// <summary>
	/// The raid last shown, or null before any.
	/// </summary>
	public virtual TimedOffer GetRaidState()
	{
		return raid_;
	}

	/// <summary>
	/// Leaves the raid view: the panel is hidden; the raid stays held for GetRaidState.
	/// </summary>
	public virtual void OnClosed(string section)
	{
		StopAnimation();
		SetActive(false);
	}
}
