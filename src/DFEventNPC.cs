using System;

/// <summary>
/// The lobby character of the running event: it shows the event's name until the event ends.
/// </summary>
[Serializable]
public class DFEventNPC : DFNPC
{
	/// <summary>
	/// Takes the event name and its end time; the lobby's scales do not apply to it.
	/// </summary>
	public virtual void __n681952bf0a0f7ca811b5e07c(string eventName, DateTime endTime)
	{
		characterName = eventName;
		readyTime = endTime;
		SetText(eventName);
	}

	/// <summary>
	/// The event character leaves the lobby once its event has ended.
	/// </summary>
	public override void UpdateCountdown(float dt)
	{
		if (readyTime != DateTime.MinValue && readyTime <= DateTime.Now)
			SetActive(false);
	}
}
