using System.Collections;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// The tutorial's state: the step under way (null when none) and the message shown. Messages are
/// shown one after the other, each until the player taps or, without waiting for taps, for a
/// while; then the callable given is called.
/// </summary>
public class DFUITutorial
{
	private static DFUITutorial instance_;

	private string step_;

	private string message_;

	/// <summary>
	/// Seconds a message stays when the tutorial does not wait for a tap.
	/// </summary>
	private const float MESSAGE_TIME = 2f;

	public static DFUITutorial GetInstance()
	{
		if (instance_ == null)
			instance_ = new DFUITutorial();
		return instance_;
	}

	public string GetActiveStep()
	{
		return step_;
	}

	public string GetCurrentStep()
	{
		return GetActiveStep();
	}

	public string GetCurrentStepId()
	{
		return GetActiveStep();
	}

	public string __n45c04f355207740cd6f585ae()
	{
		return GetActiveStep();
	}

	/// <summary>
	/// The message shown now, or null.
	/// </summary>
	public string GetCurrentDialog()
	{
		return message_;
	}

	public IEnumerator ShowMessages(string[] messages, ICallable callback, Vector2 position, bool waitForTap)
	{
		foreach (string message in messages)
		{
			message_ = message;
			Debug.Log("Tutorial at " + position + ": " + message);
			if (waitForTap)
			{
				yield return null;
				while (!Input.GetMouseButtonDown(0))
					yield return null;
			}
			else
				yield return new WaitForSeconds(MESSAGE_TIME);
		}
		message_ = null;
		if (callback != null)
			callback.Call(new object[0]);
	}
}
