// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (outside code, not available here): sprite definitions looked up by name and id.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public string spriteCollectionName = string.Empty;
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public tk2dSpriteCollectionData inst
	{
		get { return this; }
	}

	public int Count
	{
		get { return spriteDefinitions.Length; }
	}

	/// <summary>
	/// The id of the sprite with this name, or -1.
	/// </summary>
	public int GetSpriteIdByName(string name)
	{
		return GetSpriteIdByName(name, -1);
	}

	public int GetSpriteIdByName(string name, int defaultValue)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
				return i;
		return defaultValue;
	}

	/// <summary>
	/// The definition of the sprite with this name, or null.
	/// </summary>
	public tk2dSpriteDefinition GetSpriteDefinition(string name)
	{
		int id = GetSpriteIdByName(name);
		return id < 0 ? null : spriteDefinitions[id];
	}

	public bool IsValidSpriteId(int id)
	{
		return id >= 0 && id < spriteDefinitions.Length && spriteDefinitions[id] != null && spriteDefinitions[id].Valid;
	}
}
