/*
 * Adapts a plain tk2d sprite to JObject. Setup caches the sprite, records its scale for
 * RestoreScale, hides the renderer when disabled and installs `override_material_` if one is set.
 * The TrySetSprite overloads swap the displayed image by name and put the override material back
 * after every successful swap. The size, color and scale getters return defaults while no sprite
 * is cached. Other calls need Setup to have run first.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(tk2dSprite))]
public class JSprite : JObject {
	private tk2dSprite the_sprite;
	/// <summary>
	/// This is the scale captured at Setup or by SaveScale, and RestoreScale puts it back.
	/// </summary>
	private Vector3 initial_scale;
	/// <summary>
	/// When it is non-null, this material replaces the renderer's shared material at Setup and
	/// after each sprite change.
	/// </summary>
	public Material override_material_ = null;
	
	public override void Setup () {
		the_sprite = GetComponent(typeof(tk2dSprite)) as tk2dSprite;
		if (the_sprite == null) { Debug.LogError("JSprite has no tk2d sprite to use"); }
		initial_scale = the_sprite.scale;
		if (!IsEnabled()) the_sprite.GetComponent<Renderer>().enabled = false;		
		if (override_material_ != null) the_sprite.GetComponent<Renderer>().sharedMaterial = override_material_;		
	}

	public override void Reset () {
	}
	
	public override tk2dSpriteDefinition GetCurrentSprite () {
		if (the_sprite == null) { return null; }
		
		return the_sprite.CurrentSprite;
	}
	
	public override bool TrySetSprite (string sprite_name) {
		if (the_sprite.Collection.GetSpriteDefinition(sprite_name) == null) { return false; }
		int index = the_sprite.Collection.GetSpriteIdByName(sprite_name);
		the_sprite.SetSprite(the_sprite.Collection, index);
		// The override is applied again after SetSprite, so it stays in place when the sprite
		// changes.
		if (override_material_ != null) the_sprite.GetComponent<Renderer>().sharedMaterial = override_material_;		
		return true;
	}
	
	public override bool TrySetSprite (tk2dSpriteCollectionData collection, string sprite_name) {
		if (collection == null) { return false; }
		if (collection.GetSpriteDefinition(sprite_name) == null) { return false; }
		int index = collection.GetSpriteIdByName(sprite_name);
		the_sprite.SetSprite(collection, index);
		if (override_material_ != null) the_sprite.GetComponent<Renderer>().sharedMaterial = override_material_;
		return true;
	}
	
	/// <summary>
	/// Collections are searched in array order and the first one that defines the name wins. Null
	/// entries are skipped. A null array or no match returns false without changing the sprite.
	/// </summary>
	public override bool TrySetSprite (tk2dSpriteCollectionData[] collections, string sprite_name) {
		if (collections != null) { 
			for (int i=0; i<collections.Length; i++) {
				if (collections[i] == null) { continue; }
				if (collections[i].GetSpriteDefinition(sprite_name) == null) { continue; }
				int index = collections[i].GetSpriteIdByName(sprite_name);
				the_sprite.SetSprite(collections[i], index);
				if (override_material_ != null) the_sprite.GetComponent<Renderer>().sharedMaterial = override_material_;				
				return true;
			}
		}
		return false;
	}
	
	public override void setAlpha (float a) {
		if (the_sprite == null) { return; }
		float alphaValue = a;
		Color c = the_sprite.color;
		c.a = alphaValue;
		the_sprite.color = c;
	}

	public override void SetVisible (bool b) {
		if (the_sprite == null) { return; }
		the_sprite.GetComponent<Renderer>().enabled = b;
	}	
	
	public override void SetScale (Vector3 s) {
		if (the_sprite == null) { return; }
		the_sprite.scale = s;
	}
	
	public override Vector3 GetScale () {
		if (the_sprite == null) { return new Vector3(1f, 1f, 1f); }
		
		return the_sprite.scale;
	}	
	
	public override void SaveScale () {
		if (the_sprite == null) { return; }
		initial_scale = the_sprite.scale;
	}
	
	public override void RestoreScale () {
		if (the_sprite == null) { return; }
		the_sprite.scale = initial_scale;
	}

	public override Vector2 GetSize() {
		// Full size is twice the bounds' extents, with z dropped by the cast; e.g. extents (16, 8,
		// 0) give (32, 16).
		return (the_sprite == null) ? new Vector2 (0f, 0f) : (Vector2)(the_sprite.GetBounds ().extents * 2f);
	}

	public Vector2 __nbeead77994cf573341ec17b5() {
		return GetSize ();
	}

	public virtual Vector2 GetUntrimmedSize() {
		// This is the same as GetSize, but uses the untrimmed bounds, which include any area
		// removed by trimming.
		return (the_sprite == null) ? new Vector2 (0f, 0f) : (Vector2)(the_sprite.GetUntrimmedBounds ().extents * 2f);
	}

	public override void SetColor (Color c) {
		if (the_sprite == null) { return; }
		c.a = the_sprite.color.a;
		the_sprite.color = c;
	}

	public override Color GetColor () {
		// Without a sprite this returns opaque black, since the three-argument Color has alpha 1.
		return (the_sprite == null) ? new Color(0, 0, 0) : the_sprite.color;
	}

	public override bool HasSpriteNamed (string sprite) {
		if (the_sprite == null) { return false; }
		
		// This is a linear, case-sensitive scan of the current collection's definitions by exact
		// name.
		foreach(tk2dSpriteDefinition sp in the_sprite.Collection.spriteDefinitions) {
			if (sp.name == sprite) { return true; }
		}
		return false;
	}

	public override tk2dSpriteCollectionData GetCollection () {
		return the_sprite.Collection;
	}

	public virtual string GetCollectionName () {
		return the_sprite.Collection.spriteCollectionName;
	}
}
