/*
 * Wraps a Unity SpriteRenderer as a JObject: Setup caches it, and visibility toggles its renderer,
 * doing nothing before Setup.
 */
using UnityEngine;
using System;

[System.Serializable]
[RequireComponent(typeof(SpriteRenderer))]
public class JSimpleSprite : JObject {
	private SpriteRenderer the_sprite;
	
	public override void Setup () {
		the_sprite = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
	}

	public virtual SpriteRenderer GetSpriteRenderer () {
		return the_sprite;
	}
	
	public override void SetVisible (bool b) {
		if (the_sprite == null) { return; }
		the_sprite.GetComponent<Renderer>().enabled = b;
	}	
}
