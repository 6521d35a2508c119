/*
 * Drives a tk2d sliced sprite from JObject calls. Setup caches the sprite, matches its renderer to
 * IsEnabled and applies the effective alpha. After that, Refresh stretches the sliced sprite to
 * GetRectDimensions by setting its dimensions rather than its scale. The TrySetSprite overloads
 * change the displayed image only when the named definition exists. Color, alpha and scale calls
 * write straight to the cached sprite.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(tk2dSlicedSprite))]
public class JSlicedSprite : JObject {
	private tk2dSlicedSprite the_sprite;
	
	public override void Setup () {
		the_sprite = GetComponent(typeof(tk2dSlicedSprite)) as tk2dSlicedSprite;
		
		if (the_sprite == null) { Debug.LogError("JSlicedSprite has no sliced sprite to use."); }
		
		// rarely, a sprite's renderer might come alive after it is destroyed.
		// this should stop the rendererer from ever rendering
		the_sprite.GetComponent<Renderer>().enabled = IsEnabled();
		
		float a = GetEffectiveAlpha();
		Color c = the_sprite.color;
		c.a = a;
		the_sprite.color = c;
	}
	
	public override void Reset () {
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
	
	public override void Refresh () {
		if (the_sprite == null) { return; }
		Vector2 dimensions = GetRectDimensions();
		the_sprite.dimensions = dimensions;
	}
	
	public override void SetColor (Color c) {
		// Only RGB changes here. The current alpha is kept, so fades set through setAlpha survive.
		c.a = the_sprite.color.a;
		the_sprite.color = c;
	}
	
	public override Color GetColor () {
		return the_sprite.color;
	}
	
	public override tk2dSpriteDefinition GetCurrentSprite () {
		return the_sprite.CurrentSprite;
	}
	
	public override bool TrySetSprite (string sprite_name) {
		// The definition is looked up first, so an unknown name returns false and leaves the
		// current sprite unchanged.
		if (the_sprite.Collection.GetSpriteDefinition(sprite_name) == null) { return false; }
		int index = the_sprite.Collection.GetSpriteIdByName(sprite_name);
		the_sprite.SetSprite(the_sprite.Collection, index);
		return true;
	}
	
	/// <summary>
	/// This works like the single-argument overload, but the sprite is taken from the given
	/// collection, which also becomes the sprite's collection.
	/// </summary>
	public override bool TrySetSprite (tk2dSpriteCollectionData collection, string sprite_name) {
		if (collection == null) { return false; }
		if (collection.GetSpriteDefinition(sprite_name) == null) { return false; }
		int index = collection.GetSpriteIdByName(sprite_name);
		the_sprite.SetSprite(collection, index);
		
		return true;
	}
	
	public override void SetScale (Vector3 s) {
		if (the_sprite == null) { return; }
		the_sprite.scale = s;
	}
	
	public override Vector3 GetScale () {
		// Without a sprite, unit scale is reported.
		if (the_sprite == null) { return new Vector3(1f, 1f, 1f); }
		
		return the_sprite.scale;
	}
	
	public virtual void SetBorder (Vector4 thickness) {
		// The four components are passed in x, y, z, w order to tk2d's SetBorder.
		the_sprite.SetBorder(thickness.x, thickness.y, thickness.z, thickness.w);
	}

	public virtual void SetDimensions(Vector2 d) {
		the_sprite.dimensions = d;
	}
}
