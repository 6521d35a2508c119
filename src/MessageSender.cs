using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's link to the reward-offer service: it reports the player's progress (levels reached,
/// stages cleared) and opens the service's offer page from the lobby's reward button. The service
/// does not run here, so each message is kept in Sent and logged.
/// </summary>
public class MessageSender
{
	private static MessageSender instance_;

	/// <summary>
	/// Every message sent, in order.
	/// </summary>
	public readonly List<string> Sent = new List<string>();

	public static MessageSender GetInstance()
	{
		if (instance_ == null)
			instance_ = new MessageSender();
		return instance_;
	}

	private void Record(string message)
	{
		Sent.Add(message);
		Debug.Log("MessageSender " + message);
	}

	/// <summary>
	/// Reports the level the player reached.
	/// </summary>
	public void SendLevel(int level)
	{
		Record("level " + level);
	}

	public void __ne52d9c508c502347344d8c07(int level)
	{
		SendLevel(level);
	}

	/// <summary>
	/// Reports a cleared stage with the values it carries.
	/// </summary>
	public void SendStageClear(Dictionary<string, object> values)
	{
		Record("stage " + (values == null ? 0 : values.Count));
	}

	public void __n2f0fd1e89b8de1d57292742e(Dictionary<string, object> values)
	{
		SendStageClear(values);
	}

	/// <summary>
	/// Opens the service's offer page.
	/// </summary>
	public void Show()
	{
		Record("show");
	}
}
