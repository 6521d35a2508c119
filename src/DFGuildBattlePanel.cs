using System;

/// <summary>
/// The guild battle page of the lobby. The back key closes it through the lobby; it steps aside
/// while a hero's status is shown and comes back when that closes.
/// </summary>
[Serializable]
public class DFGuildBattlePanel : JObject
{
	DFLobbyMaster lobby;

	public override void SetLobby(DFLobbyMaster lobby)
	{
		this.lobby = lobby;
	}

	public virtual void HandleBack()
	{
		lobby.GoBack();
	}

	public virtual void Hide()
	{
		SetActive(false);
	}

	/// <summary>
	/// Comes back showing the battle as it is now.
	/// </summary>
	public virtual void Reload()
	{
		SetActive(true);
		Refresh();
	}

	/// <summary>
	/// Closes the page at once, as the lobby's close list asks.
	/// </summary>
	public virtual void __na5ce23e033ca0f42f51b3cc7()
	{
		Hide();
	}
}
