using System;
using System.Collections.Generic;
using Boo.Lang;
using CompilerGenerated;

/// <summary>
/// The chat strip on a screen: it shows the latest chat messages, as many lines as it is set to,
/// and a tap opens the chat panel on its channel with the open and close callbacks it was given.
/// </summary>
[Serializable]
public class DFChattingMiniPanel : JObject
{
	private string channel;
	private ICallable openCallback;
	private ICallable closeCallback;
	private int lineCount = 1;
	private List<string> lines = new List<string>();

	/// <summary>
	/// Binds the strip to a channel and registers it with the chat panel for its messages.
	/// </summary>
	public virtual void __n0d116a395bbdbc523e3143ff(string value, ICallable onOpen, ICallable onClose)
	{
		channel = value;
		openCallback = onOpen;
		closeCallback = onClose;
		SetOnClick(new VoidCallback(OpenChat));
		if (DFChattingPanel.GetInstance() != null)
		{
			DFChattingPanel.GetInstance().RegisterMiniPanel(this);
		}
	}

	public virtual void __n4723b615355a86ae37d121b1(int count)
	{
		lineCount = count;
		ShowLines();
	}

	/// <summary>
	/// Adds a message as the newest line; the sender and kind stay with the chat panel.
	/// </summary>
	public virtual void __n14541df1f60e270f637925ab(string text, string sender, int kind)
	{
		lines.Add(text);
		ShowLines();
	}

	private void ShowLines()
	{
		while (lines.Count > lineCount && lines.Count > 0)
		{
			lines.RemoveAt(0);
		}
		JDynamicText label = GetComponentInChildren<JDynamicText>();
		if (label != null)
		{
			label.SetText(string.Join("\n", lines));
		}
	}

	internal void OpenChat()
	{
		DFChattingPanel.GetInstance().__n5cbce9f3c747dbf42c733cf4(channel, openCallback, closeCallback);
	}
}
