using UnityEngine;

/// <summary>
/// A support effect placed on the board: its name and where it sits.
/// </summary>
public class DFSupportInstance
{
	public string name;
	public Vector2 offset;

	public DFSupportInstance(string name, Vector2 offset)
	{
		this.name = name;
		this.offset = offset;
	}
}
