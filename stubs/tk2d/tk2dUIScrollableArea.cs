// Stand-in for 2D Toolkit's tk2dUIScrollableArea, tk2dUIItem and tk2dUILayout (outside code, not available here): a scroll value from 0 to 1 that moves the content container over the part of it that overhangs the visible area; nothing is drawn.
using System;
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	/// <summary>
	/// The game's lists treat value 0 as scrolling along y.
	/// </summary>
	public enum Axes
	{
		YAxis,
		XAxis
	}

	public Axes scrollAxes = Axes.YAxis;
	public GameObject contentContainer;
	public bool allowSwipeScrolling = true;
	public event Action<tk2dUIScrollableArea> OnScroll;
	private float percent_;
	private float content_length_;
	private float visible_area_length_ = 1f;

	/// <summary>
	/// The scroll position, clamped to 0..1; a change moves the content and calls OnScroll.
	/// </summary>
	public float Value
	{
		get { return percent_; }
		set
		{
			value = Mathf.Clamp01(value);
			if (value != percent_)
			{
				percent_ = value;
				if (OnScroll != null)
					OnScroll(this);
			}
			SetContentPosition();
		}
	}

	/// <summary>
	/// A new length keeps the content where it was, as far as the new overhang allows.
	/// </summary>
	public float ContentLength
	{
		get { return content_length_; }
		set { ChangeLengths(value, visible_area_length_); }
	}

	public float VisibleAreaLength
	{
		get { return visible_area_length_; }
		set { ChangeLengths(content_length_, value); }
	}

	/// <summary>
	/// Stops a swipe under way and takes no more until swipe scrolling is allowed again.
	/// </summary>
	public void DisableSwipe()
	{
		allowSwipeScrolling = false;
	}

	private void ChangeLengths(float content, float visible)
	{
		float offset = percent_ * Mathf.Max(0f, content_length_ - visible_area_length_);
		content_length_ = content;
		visible_area_length_ = visible;
		float range = Mathf.Max(0f, content - visible);
		Value = range > 0f ? offset / range : 0f;
	}

	/// <summary>
	/// The content moves up (y) or left (x) by the share of its overhang.
	/// </summary>
	private void SetContentPosition()
	{
		if (contentContainer == null)
			return;
		float offset = percent_ * Mathf.Max(0f, content_length_ - visible_area_length_);
		Vector3 p = contentContainer.transform.localPosition;
		if (scrollAxes == Axes.YAxis)
			p.y = offset;
		else
			p.x = -offset;
		contentContainer.transform.localPosition = p;
	}
}

/// <summary>
/// A part of the UI that takes presses through its collider.
/// </summary>
public class tk2dUIItem : MonoBehaviour
{
}

/// <summary>
/// The box that 2D Toolkit lays UI parts out in.
/// </summary>
public class tk2dUILayout : MonoBehaviour
{
}
