using UnityEngine;

/// <summary>
/// The gauge the game shows for hit points and progress.
/// </summary>
[System.Serializable]
public class DFPartyHPMeter : JMeter
{
	public virtual void SetMax(float max)
	{
		SetMaxValue(max);
	}

	/// <summary>
	/// Moves the gauge to the value over duration seconds.
	/// </summary>
	public virtual void AnimateTo(float value, float duration)
	{
		SetValue(value, duration);
	}
}
