// Stand-in for 2D Toolkit's tk2dSlicedSprite (outside code, not available here): a sprite stretched to a size of its own with fixed borders; nothing is drawn.
using UnityEngine;

public class tk2dSlicedSprite : tk2dBaseSprite
{
	/// <summary>
	/// The size in pixels; the borders keep their size and the centre stretches.
	/// </summary>
	public Vector2 dimensions = new Vector2(50f, 50f);
	public float borderLeft = 0.2f;
	public float borderBottom = 0.2f;
	public float borderRight = 0.2f;
	public float borderTop = 0.2f;

	public void SetBorder(float left, float bottom, float right, float top)
	{
		borderLeft = left;
		borderBottom = bottom;
		borderRight = right;
		borderTop = top;
	}

	/// <summary>
	/// The bounds come from the dimensions times the scale, not from the definition's size.
	/// </summary>
	public override Bounds GetBounds()
	{
		return new Bounds(new Vector3(dimensions.x * scale.x * 0.5f, dimensions.y * scale.y * 0.5f, 0f),
			new Vector3(dimensions.x * Mathf.Abs(scale.x), dimensions.y * Mathf.Abs(scale.y), 0f));
	}

	public override Bounds GetUntrimmedBounds()
	{
		return GetBounds();
	}
}
