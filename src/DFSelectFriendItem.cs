using Boo.Lang;

/// <summary>
/// One friend row of the helper picker: its description, the friend's record values, and whether
/// the friend can be chosen. Only a selectable row calls its select handler when clicked.
/// </summary>
[System.Serializable]
public class DFSelectFriendItem : JObject
{
	private object portrait_;
	private string label_;
	private string detail_;
	private object value_;
	private bool selectable_;
	private bool dimmed_;

	/// <summary>
	/// The row's description line.
	/// </summary>
	public void __n85c86101e6397fdc6ebb39cc(string description)
	{
		SetText(description);
	}

	/// <summary>
	/// The friend's portrait value from the friend record.
	/// </summary>
	public void __n7eb3666dad6a4825161cdcbb(object portrait)
	{
		portrait_ = portrait;
	}

	/// <summary>
	/// The label, detail and value shown at the row's side.
	/// </summary>
	public void __n4a64a107f0cb32536e5bce6c(string label, string detail, object value)
	{
		label_ = label;
		detail_ = detail;
		value_ = value;
	}

	public void __nbed52485ac5a4352bc4838d2(bool selectable)
	{
		selectable_ = selectable;
	}

	public void __nc69d2be8450f575be0316e2d(bool dimmed)
	{
		dimmed_ = dimmed;
	}

	/// <summary>
	/// The handler run when the row is chosen.
	/// </summary>
	public void __n8d7f7d4d96368539325e532f(ICallable handler)
	{
		SetOnClick(handler);
	}

	public override void OnClick()
	{
		if (selectable_)
			base.OnClick();
	}
}
