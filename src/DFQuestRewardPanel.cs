using System;
using System.Collections.Generic;
using Boo.Lang;
using Core;

/// <summary>
/// The overlay's quest reward popup: it shows the reward of a task type, or a given reward, and
/// on close calls back what it was handed; without a callback it closes through the overlay.
/// </summary>
[Serializable]
public class DFQuestRewardPanel : JObject
{
	private string taskType;
	private RewardDescriptor descriptor;
	private Dictionary<string, object> reward;
	private ICallable callback;

	public virtual void __n11bb866713dd3c1654ae9b13(string type, ICallable onClose)
	{
		taskType = type;
		descriptor = null;
		reward = null;
		callback = onClose;
	}

	public virtual void __n11bb866713dd3c1654ae9b13(RewardDescriptor value, Dictionary<string, object> data, ICallable onClose)
	{
		taskType = null;
		descriptor = value;
		reward = data;
		callback = onClose;
	}

	/// <summary>
	/// Closes as a tap on its close button does. The callback is dropped before it runs, so it
	/// runs once.
	/// </summary>
	public virtual void __nffe4924832effc9c8529331f()
	{
		ICallable onClose = callback;
		callback = null;
		if (onClose != null)
		{
			onClose.Call(new object[0]);
		}
		else
		{
			DFOverlay.GetInstance().CloseQuestReward();
		}
	}
}
