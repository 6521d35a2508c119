using System;
using UnityEngine;

/// <summary>
/// A character standing in the lobby's scroll area. The lobby places it, gives it the name of the
/// character it shows, the time its offer is ready and its scale, and shows or hides it.
/// </summary>
[Serializable]
public class DFNPC : JObject
{
	protected DFLobbyMaster lobby;
	protected string characterName;
	protected DateTime readyTime;

	public override void SetLobby(DFLobbyMaster lobby)
	{
		this.lobby = lobby;
	}

	/// <summary>
	/// Takes the character name, the time its offer is ready and the lobby's scales; the character
	/// is drawn at npcScale, and its label shows the name.
	/// </summary>
	public virtual void __n681952bf0a0f7ca811b5e07c(string name, DateTime readyTime, float npcScale, float scale)
	{
		characterName = name;
		this.readyTime = readyTime;
		SetScale(new Vector3(npcScale, npcScale, scale));
		SetText(name);
	}
}
