using UnityEngine;
using Boo.Lang;

/// <summary>
/// The turn countdown of a battle: a timer started with a number of seconds, and either a callable
/// that hears each tick and the end, or a colour for its text.
/// </summary>
[System.Serializable]
public class DFTimer : JTimer
{
	public virtual void Start(int seconds, ICallable callback)
	{
		SetCallback(callback);
		SetTargetTime(System.DateTime.Now.AddSeconds(seconds));
	}

	public void __n2da7af2ef881e536629ef341(int seconds, ICallable callback)
	{
		Start(seconds, callback);
	}

	public virtual void Start(int seconds, Color color)
	{
		SetCallback(null);
		SetColor(color);
		SetTargetTime(System.DateTime.Now.AddSeconds(seconds));
	}

	public void __nfff838c445d97f6936a40919(int seconds, Color color)
	{
		Start(seconds, color);
	}

	/// <summary>
	/// Shows the time left now, without waiting for the next frame.
	/// </summary>
	public virtual void UpdateNow()
	{
		UpdateCountdown(0f);
	}

	public void __n952d1301c1d3a2d2d12395ac()
	{
		UpdateNow();
	}
}
