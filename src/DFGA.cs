using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's analytics: screens shown and events (category, action, label, value). The service
/// behind it does not run here, so each entry is kept in Events and logged.
/// </summary>
public class DFGA
{
	private static DFGA instance_;

	/// <summary>
	/// Every entry recorded, in order.
	/// </summary>
	public readonly List<string> Events = new List<string>();

	private string screen_;

	public static DFGA GetInstance()
	{
		if (instance_ == null)
			instance_ = new DFGA();
		return instance_;
	}

	public static DFGA Instance()
	{
		return GetInstance();
	}

	private void Record(string entry)
	{
		Events.Add(entry);
		Debug.Log("GA " + entry);
	}

	public void TrackScreen(string screen)
	{
		screen_ = screen;
		Record("screen " + screen);
	}

	public void __ne52d9c508c502347344d8c07(string screen)
	{
		TrackScreen(screen);
	}

	public void Send(string screen)
	{
		TrackScreen(screen);
	}

	/// <summary>
	/// Ends the screen being shown (the one last tracked).
	/// </summary>
	public void EndScreen()
	{
		if (screen_ != null)
			Record("end " + screen_);
		screen_ = null;
	}

	public void __n2f0fd1e89b8de1d57292742e()
	{
		EndScreen();
	}

	public void Play()
	{
		EndScreen();
	}

	/// <summary>
	/// Records the start of a timed category (its events follow).
	/// </summary>
	public void __nffe679bb831c95b67dc17819(string category)
	{
		Record("timing " + category);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Record("event " + category + "/" + action + "/" + label + "/" + value);
	}

	public void TrackEvent(string category, string action, string label, long value)
	{
		LogEvent(category, action, label, value);
	}

	public void __n1f18d650d205d71d934c3646(string category, string action, string label, long value)
	{
		LogEvent(category, action, label, value);
	}
}
