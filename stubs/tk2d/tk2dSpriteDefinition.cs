// Stand-in for 2D Toolkit's tk2dSpriteDefinition (outside code, not available here): one sprite's name and size in a collection.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name = string.Empty;
	/// <summary>
	/// Centre and size of the drawn (trimmed) part, as in 2D Toolkit.
	/// </summary>
	public Vector3[] boundsData = new Vector3[] { Vector3.zero, Vector3.zero };
	/// <summary>
	/// Centre and size of the whole sprite before trimming.
	/// </summary>
	public Vector3[] untrimmedBoundsData = new Vector3[] { Vector3.zero, Vector3.zero };

	public bool Valid
	{
		get { return !string.IsNullOrEmpty(name); }
	}

	/// <summary>
	/// A sprite of the given size, untrimmed, centred on its origin.
	/// </summary>
	public static tk2dSpriteDefinition Create(string name, Vector2 size)
	{
		tk2dSpriteDefinition d = new tk2dSpriteDefinition();
		d.name = name;
		d.boundsData = new Vector3[] { Vector3.zero, new Vector3(size.x, size.y, 0f) };
		d.untrimmedBoundsData = new Vector3[] { Vector3.zero, new Vector3(size.x, size.y, 0f) };
		return d;
	}
}
