using UnityEngine;
using Boo.Lang;

/// <summary>
/// The game's button: a JObject with a "label" child for its text, an enabled state, and callables
/// for press, release and click. A disabled button takes no clicks.
/// </summary>
[System.Serializable]
public class DFButton2 : JObject
{
	private bool enabled_ = true;
	private ICallable press_callable_;
	private ICallable release_callable_;

	/// <summary>
	/// The child that shows the button's text, or null.
	/// </summary>
	public virtual JObject GetLabel()
	{
		return FindChild("label");
	}

	public JObject __n6f8e3f8a2ed1bae0b2916b0d()
	{
		return GetLabel();
	}

	public override void SetText(string text)
	{
		base.SetText(text);
		if (GetLabel() != null)
			GetLabel().SetText(text);
	}

	public virtual void SetEnabled(bool value)
	{
		enabled_ = value;
	}

	public void __n8aabab9ba98811ca008e8883(bool value)
	{
		SetEnabled(value);
	}

	public virtual bool IsButtonEnabled()
	{
		return enabled_;
	}

	public virtual void SetClickHandler(ICallable callable)
	{
		SetOnClick(callable);
	}

	public virtual void SetClickCallback(ICallable callable)
	{
		SetOnClick(callable);
	}

	public virtual void SetEventHandler(ICallable callable)
	{
		SetOnClick(callable);
	}

	public virtual void OnClick(ICallable callable)
	{
		SetOnClick(callable);
	}

	public virtual void SetPressHandler(ICallable callable)
	{
		press_callable_ = callable;
	}

	public virtual void SetReleaseHandler(ICallable callable)
	{
		release_callable_ = callable;
	}

	public override void OnPress()
	{
		if (enabled_ && press_callable_ != null)
			press_callable_.Call(new object[0]);
	}

	public override void OnRelease()
	{
		if (enabled_ && release_callable_ != null)
			release_callable_.Call(new object[0]);
	}

	public override void OnClick()
	{
		if (enabled_)
			base.OnClick();
	}

	/// <summary>
	/// Acts as a tap on the button: press, release and click.
	/// </summary>
	public virtual void Press()
	{
		OnPress();
		OnRelease();
		OnClick();
	}

	public virtual void SimulateClick()
	{
		OnClick();
	}
}
