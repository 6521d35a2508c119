using System.Collections.Generic;
using Core;

/// <summary>
/// The guild hunt view of the special battle panel: shown with the server's guild hunt reply, or
/// with null before one has arrived.
/// </summary>
[System.Serializable]
public class DFGuildHuntPanel : JObject
{
	private DFLobbyMaster lobby_;
	private Dictionary<string, object> data_;

	public override void SetLobby(DFLobbyMaster lobby)
	{
		lobby_ = lobby;
	}

	/// <summary>
	/// Shows the panel; a section name shows that child section. Null data keeps the reply held
	/// from before.
	/// </summary>
	public virtual void ShowGuildHunt(string section, Dictionary<string, object> data)
	{
		if (data != null)
			data_ = data;
		StopAnimation();
		SetActive(true);
		if (section != null)
			PlayAnimation(new Message(section));
	}

	public virtual void OnClosed(string section)
	{
		StopAnimation();
		SetActive(false);
	}
}
