using System;
using Core;
using CompilerGenerated;

/// <summary>
/// The quest page of the lobby. It opens to a named section and leaves the same way; the lobby
/// pushes its back handlers.
/// </summary>
[Serializable]
public class DFQuestPanel : JObject
{
	/// <summary>
	/// Shows the panel. Opened with the lobby's in-code it plays its intro section; any other code,
	/// null included, shows it at once (as DFFusionPanel.Refresh reads the same codes).
	/// </summary>
	public virtual void Open(string section)
	{
		StopAnimation();
		SetActive(true);
		if (section == ScriptLoader.cda(115941))
			PlayAnimation(new Message(ScriptLoader.cda(5326)));
	}

	/// <summary>
	/// Leaves the panel. With the lobby's out-code it plays its exit section and hides when that
	/// ends; any other code, null included, hides it at once.
	/// </summary>
	public virtual void HandleViewChange(string section)
	{
		StopAnimation();
		if (section == ScriptLoader.cda(20955))
			__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5309)), 0f, true, new VoidCallback(HideSelf));
		else
			SetActive(false);
	}

	internal void HideSelf()
	{
		SetActive(false);
	}
}
