/*
 * Puts the JObject interface over a tk2dAnimatedSprite on the same GameObject. Initialize binds
 * the component, and the overrides read and write its color, alpha, renderer, bounds and scale.
 * The PlayClip overloads start clips by name, some of them after swapping the animation library.
 * Every member besides Initialize uses the bound component, so Initialize must run first.
 */
using System;
using UnityEngine;
[Serializable]
[RequireComponent(typeof(tk2dAnimatedSprite))]
public class JAnimatedSprite : JObject
{
	protected tk2dAnimatedSprite sprite;

	public JAnimatedSprite()
	{
	}

	public override void Initialize()
	{
		sprite = ((Component)this).gameObject.GetComponent<tk2dAnimatedSprite>();
		// A missing component only logs an error, and execution goes on to the renderer access
		// below.
		if ((UnityEngine.Object)sprite == (UnityEngine.Object)null)
		{
			Debug.LogError(Core.ScriptLoader.cda(10));
		}
		if (!__n421dd6c30feb9149b349ae67())
		{
			((Component)sprite).GetComponent<Renderer>().enabled = true;
		}
	}

	public override void SetColor(Color col)
	{
		// The current alpha is carried over, so a color change leaves any fade set by SetAlpha in
		// place.
		col.a = ((tk2dBaseSprite)sprite).color.a;
		((tk2dBaseSprite)sprite).color = col;
	}

	public override Color GetColor()
	{
		return ((tk2dBaseSprite)sprite).color;
	}

	public virtual void SetTimeScale(float multiple)
	{
		sprite.SetTimeScaler(multiple);
	}

	public override void SetAlpha(float alpha)
	{
		float value = alpha;
		// Color is a struct, so alpha is changed on a copy and the copy is written back to the
		// sprite.
		Color color2 = ((tk2dBaseSprite)sprite).color;
		float num;
		color2.a = num = value;
		Color color;
		((tk2dBaseSprite)sprite).color = color = color2;
	}

	public override void SetVisible(bool enable)
	{
		((Component)sprite).GetComponent<Renderer>().enabled = enable;
	}

	public override Vector2 GetSize()
	{
		Bounds bounds = ((tk2dBaseSprite)sprite).GetBounds();
		// Extents are half sizes, so extents of 0.5 by 0.25 give a size of 1 by 0.5.
		return new Vector2(bounds.extents.x * 2f, bounds.extents.y * 2f);
	}

	public override void SetScale(Vector3 scale)
	{
		((tk2dBaseSprite)sprite).scale = scale;
	}

	public override Vector3 GetScale()
	{
		return ((tk2dBaseSprite)sprite).scale;
	}

	public virtual void PlayClip(string animaNm)
	{
		PlayClip(animaNm, false);
	}

	public virtual void PlayClip(string animaNm, bool queue)
	{
		int clipIdByName = sprite.GetClipIdByName(animaNm);
		// An unknown clip name returns without touching the current animation.
		if (clipIdByName < 0)
		{
			return;
		}
		if (queue)
		{
			sprite.Play(animaNm);
		}
		else
		{
			sprite.Play(animaNm);
		}
	}

	public virtual void PlayClip(string animaNm, tk2dSpriteAnimation lib, bool queue)
	{
		// The library is swapped before the name lookup, so the clip id comes from the new
		// library.
		if (sprite.Library != lib)
		{
			sprite.Library = lib;
			queue = false;
		}
		int clipIdByName = sprite.GetClipIdByName(animaNm);
		if (clipIdByName < 0)
		{
			return;
		}
		if (queue)
		{
			sprite.Play(animaNm);
		}
		else
		{
			sprite.Play(animaNm);
		}
	}

	public virtual void PlayClip(string animaNm, tk2dSpriteAnimation lib, bool queue, int startFrame)
	{
		if (sprite.Library != lib)
		{
			sprite.Library = lib;
			queue = false;
		}
		int clipIdByName = sprite.GetClipIdByName(animaNm);
		if (clipIdByName < 0)
		{
			return;
		}
		if (queue)
		{
			sprite.PlayFromFrame(animaNm, startFrame);
		}
		else
		{
			sprite.PlayFromFrame(animaNm, startFrame);
		}
	}

	/// <summary>
	/// Binds the sprite component again, as when the object started.
	/// </summary>
	public void InstantiateObjects()
	{
		Initialize();
	}

	public void Sprite(string animaNm, tk2dSpriteAnimation lib, bool queue)
	{
		PlayClip(animaNm, lib, queue);
	}

	public virtual void Play()
	{
		sprite.Play();
	}

	public virtual void PlayFromFrame(int frameNo)
	{
		sprite.PlayFromFrame(frameNo);
	}

	public virtual void Stop()
	{
		sprite.Stop();
	}

	public virtual void SetClipFps(float newFps)
	{
		sprite.ClipFps = newFps;
	}

	public virtual float GetClipFps()
	{
		return sprite.ClipFps;
	}

	public virtual tk2dSpriteAnimation GetLibrary()
	{
		return sprite.Library;
	}

	public virtual void SetCompletedHandler(Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> function)
	{
		// Assignment replaces any earlier completion handler rather than adding to it.
		sprite.Animator.AnimationCompleted = function;
	}

	public virtual int GetCurrentFrame()
	{
		return sprite.Animator.CurrentFrame;
	}

	public virtual int GetSpriteFrameIndex()
	{
		string text = sprite.Animator.Sprite.GetCurrentSpriteDef().name;
		int result = default(int);
		// The frame number comes from the end of the current sprite name: for "fx_012" the last
		// character is a digit, so the last three characters give 12.
		if (!int.TryParse(text.Substring(text.Length - 1, 1), out result))
		{
			return int.Parse(text.Substring(text.Length - 2, 2));
		}
		return int.Parse(text.Substring(text.Length - 3, 3));
	}
}
