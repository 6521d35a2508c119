using System;

/// <summary>
/// The account bar at the top of the lobby and the tower: the player's currencies. Its texts are
/// children from the scene that fit themselves on Refresh.
/// </summary>
[Serializable]
public class DFAccountBar : JObject
{
	/// <summary>
	/// Shows the bar and lays it out again with the session's current values.
	/// </summary>
	public virtual void UpdateView()
	{
		SetActive(true);
		UpdateLayout();
		Refresh();
	}
}
