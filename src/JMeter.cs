using UnityEngine;

/// <summary>
/// A gauge: a value out of a maximum, drawn as a fill whose width is that share of the rect. A new
/// value is reached over the given time.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(tk2dSlicedSprite))]
public class JMeter : JObject
{
	private tk2dSlicedSprite fill_;
	private float max_value_ = 1f;
	private float value_;
	private float shown_;
	private float step_;

	public override void Setup()
	{
		fill_ = GetComponent<tk2dSlicedSprite>();
	}

	/// <summary>
	/// A maximum of zero or less shows an empty gauge.
	/// </summary>
	public virtual void SetMaxValue(float max)
	{
		max_value_ = max;
		Refresh();
	}

	public void __n907fc8ee5625eb4ce539e155(float max)
	{
		SetMaxValue(max);
	}

	/// <summary>
	/// Moves the fill to the value over duration seconds, at once for zero.
	/// </summary>
	public virtual void SetValue(float value, float duration)
	{
		value_ = value;
		step_ = duration > 0f ? Mathf.Abs(value - shown_) / duration : 0f;
		if (duration <= 0f)
			shown_ = value;
		Refresh();
	}

	public void SetValue(float value)
	{
		SetValue(value, 0f);
	}

	public void __ne707bb0255363ce4af4d59c8(float value, float duration)
	{
		SetValue(value, duration);
	}

	public virtual float GetValue()
	{
		return value_;
	}

	public override void ExecuteFrame()
	{
		base.ExecuteFrame();
		if (shown_ == value_)
			return;
		float d = step_ * Time.deltaTime * time_scaler_;
		shown_ = shown_ < value_ ? Mathf.Min(value_, shown_ + d) : Mathf.Max(value_, shown_ - d);
		Refresh();
	}

	/// <summary>
	/// The fill covers the shown share of the rect's width, within 0 and 1.
	/// </summary>
	public override void Refresh()
	{
		if (fill_ == null)
			return;
		float share = max_value_ > 0f ? Mathf.Clamp01(shown_ / max_value_) : 0f;
		Vector2 d = GetRectDimensions();
		fill_.dimensions = new Vector2(d.x * share, d.y);
	}

	public override void setAlpha(float a)
	{
		if (fill_ == null)
			return;
		Color c = fill_.color;
		c.a = a;
		fill_.color = c;
	}

	public override void SetVisible(bool b)
	{
		if (fill_ != null)
			fill_.GetComponent<Renderer>().enabled = b;
	}
}
