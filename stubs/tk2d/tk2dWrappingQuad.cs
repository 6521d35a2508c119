// Stand-in for the wrapping quad of the game's 2D Toolkit set (outside code, not available here): a sprite whose texture coordinates cover a range that may wrap past the sprite; nothing is drawn.
using UnityEngine;

public class tk2dWrappingQuad : tk2dBaseSprite
{
	/// <summary>
	/// The range of the sprite shown, in sprite widths and heights from its corner; (0,0)-(1,1) is
	/// the sprite once.
	/// </summary>
	public Vector2 uvMin = new Vector2(0f, 0f);
	public Vector2 uvMax = new Vector2(1f, 1f);

	public void SetUVRange(Vector2 min, Vector2 max)
	{
		uvMin = min;
		uvMax = max;
	}

	/// <summary>
	/// Drops the range worked out for the old sprite, so the new one shows once until a range is
	/// set again.
	/// </summary>
	public void ClearCache()
	{
		uvMin = new Vector2(0f, 0f);
		uvMax = new Vector2(1f, 1f);
	}
}
