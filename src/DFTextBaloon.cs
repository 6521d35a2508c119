using UnityEngine;
using System.Collections.Generic;
using Boo.Lang;

/// <summary>
/// A speech balloon: lines of text, the reward keys for each line, how long it stays, and the
/// callables a click on it calls. Its width and margins (left, top, right, bottom, and the tail)
/// set its size around the text.
/// </summary>
[System.Serializable]
public class DFTextBaloon : JObject
{
	private string[] lines;
	private List<string[]> rewardKeys;
	private float duration;
	private ICallable[] callables;
	private float width;
	private float marginLeft;
	private float marginTop;
	private float marginRight;
	private float marginBottom;
	private float tail;

	public virtual void SetContent(string[] content, List<string[]> keys, float time, ICallable[] actions)
	{
		lines = content;
		rewardKeys = keys;
		duration = time;
		callables = actions;
		RefreshBalloon();
	}

	public void __ndf5d8249ff1dd79b783db456(string[] content, List<string[]> keys, float time, ICallable[] actions)
	{
		SetContent(content, keys, time, actions);
	}

	public virtual void SetWidth(float value)
	{
		width = value;
		RefreshBalloon();
	}

	public void __n40dd536c565c39e2b57b87ff(float value)
	{
		SetWidth(value);
	}

	public virtual void SetMargins(float left, float top, float right, float bottom, float tailSize)
	{
		marginLeft = left;
		marginTop = top;
		marginRight = right;
		marginBottom = bottom;
		tail = tailSize;
	}

	public void __n576c2d189c61491325e0fa9a(float left, float top, float right, float bottom, float tailSize)
	{
		SetMargins(left, top, right, bottom, tailSize);
	}

	/// <summary>
	/// Shows the lines one under the other and makes the balloon as wide as the width plus its side margins.
	/// </summary>
	public virtual void RefreshBalloon()
	{
		SetText(lines != null ? string.Join("\n", lines) : string.Empty);
		SetSize(new Vector4(0f, 0f, width + marginLeft + marginRight, rect_.w));
	}

	public void __n1ac24509c7f0494efb237365()
	{
		RefreshBalloon();
	}

	public override void OnClick()
	{
		base.OnClick();
		if (callables != null)
			for (int i = 0; i < callables.Length; i++)
				if (callables[i] != null)
					callables[i].Call(new object[0]);
	}
}
