using System;

/// <summary>
/// The guild page of the lobby. The back key closes it through the lobby; it steps aside while the
/// guild chat is open.
/// </summary>
[Serializable]
public class DFGuildPanel : JObject
{
	DFLobbyMaster lobby;

	public override void SetLobby(DFLobbyMaster lobby)
	{
		this.lobby = lobby;
	}

	/// <summary>
	/// The back key closes the page through the lobby's handler stack.
	/// </summary>
	public virtual void HandleBack()
	{
		lobby.GoBack();
	}

	/// <summary>
	/// Comes back in front when the guild chat closes.
	/// </summary>
	public virtual void __n347c075797ba234cb75d7b8c()
	{
		SetActive(true);
	}

	/// <summary>
	/// Steps aside while the guild chat is open.
	/// </summary>
	public virtual void __n91db6b7e7991c45589b9600d()
	{
		SetActive(false);
	}
}
