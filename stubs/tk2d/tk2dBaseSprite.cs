// Stand-in for 2D Toolkit's tk2dBaseSprite (outside code, not available here): a sprite from a collection, with colour and scale kept; nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public abstract class tk2dBaseSprite : MonoBehaviour
{
	private tk2dSpriteCollectionData collection_;
	private int sprite_id_;
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);

	public tk2dSpriteCollectionData Collection
	{
		get { return collection_; }
		set { collection_ = value; }
	}

	public int spriteId
	{
		get { return sprite_id_; }
		set { sprite_id_ = value; }
	}

	/// <summary>
	/// The definition shown now, or null when there is no collection or the id is not in it.
	/// </summary>
	public tk2dSpriteDefinition CurrentSprite
	{
		get { return collection_ != null && collection_.IsValidSpriteId(sprite_id_) ? collection_.spriteDefinitions[sprite_id_] : null; }
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		return CurrentSprite;
	}

	public void SetSprite(int id)
	{
		sprite_id_ = id;
	}

	/// <summary>
	/// Shows the sprite with this name from the current collection; a name it lacks changes nothing.
	/// </summary>
	public bool SetSprite(string name)
	{
		return SetSprite(collection_, name);
	}

	public bool SetSprite(tk2dSpriteCollectionData collection, string name)
	{
		if (collection == null)
			return false;
		int id = collection.GetSpriteIdByName(name);
		if (id < 0)
			return false;
		collection_ = collection;
		sprite_id_ = id;
		return true;
	}

	public void SetSprite(tk2dSpriteCollectionData collection, int id)
	{
		collection_ = collection;
		sprite_id_ = id;
	}

	/// <summary>
	/// Sprites are made at one unit a pixel, so pixel-perfect is a scale of one.
	/// </summary>
	public void MakePixelPerfect()
	{
		scale = new Vector3(1f, 1f, 1f);
	}

	/// <summary>
	/// The drawn bounds: the definition's size times the scale.
	/// </summary>
	public virtual Bounds GetBounds()
	{
		return ScaledBounds(CurrentSprite == null ? null : CurrentSprite.boundsData);
	}

	public virtual Bounds GetUntrimmedBounds()
	{
		return ScaledBounds(CurrentSprite == null ? null : CurrentSprite.untrimmedBoundsData);
	}

	protected Bounds ScaledBounds(Vector3[] data)
	{
		if (data == null)
			return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds(new Vector3(data[0].x * scale.x, data[0].y * scale.y, data[0].z * scale.z),
			new Vector3(data[1].x * Mathf.Abs(scale.x), data[1].y * Mathf.Abs(scale.y), data[1].z * Mathf.Abs(scale.z)));
	}
}

/// <summary>
/// The plain sprite.
/// </summary>
public class tk2dSprite : tk2dBaseSprite
{
}

/// <summary>
/// A sprite tiled over a size of its own.
/// </summary>
public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(1f, 1f);
}
