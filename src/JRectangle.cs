/*
 * Makes a tk2d sprite fill the JObject's rectangle and lets it be hit-tested as that rectangle.
 * Setup must run first: it caches the sprite, hides the renderer of a disabled object, applies the
 * combined alpha and records the parent transform as `context`. Refresh and ResizeToBounds rescale
 * the sprite from its pixel-perfect bounds so that it covers GetRectDimensions. ContainsPoint
 * checks a point against the rectangle, offset by the parent's position.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(tk2dBaseSprite))]
public class JRectangle : JObject {
	private tk2dBaseSprite sprite;
	private Transform context;
	
	public override void Setup () {
		sprite = GetComponent(typeof(tk2dBaseSprite)) as tk2dBaseSprite;
		
		if (sprite == null) {
			Debug.LogError("JRectangle "+gameObject.name+" has no sprite to use and its parent "+gameObject.transform.parent.name+" has no Container class.");
			return;
		}
		
		if (sprite.Collection == null) { return; }
		
		// rarely, a sprite's renderer might come alive after it is destroyed.
		// this should stop the rendererer from ever rendering
		if (!IsEnabled()) sprite.GetComponent<Renderer>().enabled = false;
		
		// The shown alpha is the product of both alpha fields, e.g. 0.5 * 0.8 = 0.4.
		float a = alpha * alpha_;
		Color c = sprite.color;
		c.a = a;
		sprite.color = c;
		if (gameObject.transform.parent != null) { context = gameObject.transform.parent; }
	}
	
	public override void Refresh () 	{
		Vector2 dims = GetRectDimensions();
		// A product of zero or less means a zero-area or single-negative rectangle, so resizing is
		// skipped.
		if (dims.x * dims.y <= 0f) { return; }
		
		ResizeToBounds();
	}
	
	public override void SetColor (Color c) {
		c.a = sprite.color.a;
		sprite.color = c;
	}
	
	public virtual void ResizeToBounds() {
		Vector2 dims = GetRectDimensions();
		if (dims.x * dims.y <= 0f) { return; }
		
		if (sprite == null) { return; }
		
		if (sprite.Collection == null) { return; }
		// The scale is reset to pixel-perfect first, so the ratios below start from native size
		// rather than from any earlier resize.
		sprite.MakePixelPerfect();
		Bounds b = sprite.GetBounds();
		float dx = 1f;
		float dy = 1f;
		// A zero-size bound keeps factor 1 to avoid dividing by zero; e.g. rect 200x50 over bounds
		// 100x25 gives dx = dy = 2.
		if (b.size.x > 0f) { dx = dims.x / b.size.x; }
		if (b.size.y > 0f) { dy = dims.y / b.size.y; }

		// A tiled sprite grows by extending its tiled height (25 * 2 = 50), while any other sprite
		// has its y scale multiplied.
		if (GetComponent<tk2dTiledSprite>() != null) {
			float sy = b.size.y * dy;
			Vector2 dimensions = GetComponent<tk2dTiledSprite>().dimensions;
			dimensions.y = sy;
			GetComponent<tk2dTiledSprite>().dimensions = dimensions;
		} else {
			float sy = sprite.scale.y * dy;
			Vector3 scale = sprite.scale;
			scale.y = sy;
			sprite.scale = scale;
		}		
		
		float sx = sprite.scale.x * dx;
		Vector3 s = sprite.scale;
		s.x = sx;
		sprite.scale = s;
	}
	
	public override void setAlpha (float a) {
		if (sprite == null) { return; }
		float alphaValue = a;
		Color c = sprite.color;
		c.a = alphaValue;
		sprite.color = c;
	}

	public override void SetVisible (bool b) {
		if (sprite == null) { return; }
		sprite.GetComponent<Renderer>().enabled = b;
	}
	
	public override bool ContainsPoint (Vector3 p) {
		Vector2 our_xy = GetPosition();
		// The position counts as the lower-left corner, moved into the parent's space when Setup
		// recorded a parent.
		if (context != null) { our_xy.x = our_xy.x + context.position.x;
							   our_xy.y = our_xy.y + context.position.y; }
		Vector2 dimensions = GetRectDimensions();
		// The edges are inclusive and z is ignored.
		bool match = ( (p.x >= our_xy.x)				&&
					   (p.x <= our_xy.x + dimensions.x) && 
					   (p.y >= our_xy.y)				&&
					   (p.y <= our_xy.y + dimensions.y)	);
		
		return match;		
	}
}
