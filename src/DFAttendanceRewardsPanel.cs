using System;
using Core;

/// <summary>
/// The overlay's attendance popup: it shows either the day reached or the reward of a day, and its
/// close goes back through the overlay.
/// </summary>
[Serializable]
public class DFAttendanceRewardsPanel : JObject
{
	private int day;
	private bool showsReward;

	/// <summary>
	/// Clears what an earlier opening showed.
	/// </summary>
	public virtual void __ne8fbc046b37b15f6f6b27470()
	{
		day = 0;
		showsReward = false;
	}

	public virtual void __n926b874b23287bf3dd1d8c10(int value)
	{
		day = value;
		showsReward = false;
	}

	public virtual void __n39683ac8c67cfb38c4500bd2(int value)
	{
		day = value;
		showsReward = true;
	}

	/// <summary>
	/// Closes as a tap on its close button does.
	/// </summary>
	public virtual void __na36cc2b5c7a3836a2e96e973()
	{
		DFOverlay.GetInstance().CloseAttendance();
	}
}
