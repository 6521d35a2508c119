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
	private JObject label_;
	private bool selected_;
	private bool highlighted_;

	/// <summary>
	/// The child that shows the button's text, or null.
	/// </summary>
	public new virtual JObject GetLabel()
	{
		return label_ != null ? label_ : FindChild("label");
	}

	/// <summary>
	/// Keeps the button's parts at hand; subclasses with more parts add theirs.
	/// </summary>
	public virtual void CacheChildSprites()
	{
		label_ = FindChild("label");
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

	public override void SetEnabled(bool value)
	{
		enabled_ = value;
	}

	public void SetInteractable(bool value)
	{
		SetEnabled(value);
	}

	public bool IsInteractable()
	{
		return IsButtonEnabled();
	}

	public void __n8aabab9ba98811ca008e8883(bool value)
	{
		SetEnabled(value);
	}

	/// <summary>
	/// Enables or disables the button; the second flag also sets whether it takes touches.
	/// </summary>
	public void __n8aabab9ba98811ca008e8883(bool value, bool touchable)
	{
		SetEnabled(value);
		SetTouchEnabled(touchable);
	}

	public virtual bool IsButtonEnabled()
	{
		return enabled_;
	}

	public override void SetClickHandler(ICallable callable)
	{
		SetOnClick(callable);
	}

	public void AddActionHandler(ICallable callable)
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

	public override void OnPress()
	{
		if (enabled_)
			base.OnPress();
	}

	public override void OnRelease()
	{
		if (enabled_)
			base.OnRelease();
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

	/// <summary>
	/// A selected button shows at full colour and an unselected one dimmed.
	/// </summary>
	public virtual void SetSelected(bool value)
	{
		selected_ = value;
		ApplyState();
	}

	/// <summary>
	/// A highlighted button shows at full colour, as a selected one does.
	/// </summary>
	public virtual void SetHighlighted(bool value)
	{
		highlighted_ = value;
		ApplyState();
	}

	public void __nf4419dbf1274a2c4edf174d1(bool value)
	{
		SetHighlighted(value);
	}

	/// <summary>
	/// Clears selection and highlight, so the button shows at full colour again.
	/// </summary>
	public override void ResetState()
	{
		base.ResetState();
		selected_ = false;
		highlighted_ = false;
		SetColor(Color.white);
	}

	public void __n1e41fa5a397c649fafed65ef()
	{
		ResetState();
	}

	public void __n25dfd29c09617dcc9852281c(float scale)
	{
		resize(scale);
	}

	private void ApplyState()
	{
		SetColor(selected_ || highlighted_ ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f));
	}
}
