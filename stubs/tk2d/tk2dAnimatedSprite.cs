// Stand-in for 2D Toolkit's tk2dAnimatedSprite (outside code, not available here): a sprite that plays clips through the tk2dSpriteAnimator beside it; nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(tk2dSpriteAnimator))]
public class tk2dAnimatedSprite : tk2dSprite
{
	public tk2dSpriteAnimator Animator
	{
		get { return GetComponent<tk2dSpriteAnimator>(); }
	}

	public tk2dSpriteAnimation Library
	{
		get { return Animator.Library; }
		set { Animator.Library = value; }
	}

	public float ClipFps
	{
		get { return Animator.ClipFps; }
		set { Animator.ClipFps = value; }
	}

	public int GetClipIdByName(string name)
	{
		return Library == null ? -1 : Library.GetClipIdByName(name);
	}

	/// <summary>
	/// Speed factor on every clip this sprite plays.
	/// </summary>
	public void SetTimeScaler(float scale)
	{
		Animator.ClipTimeScale = scale;
	}

	public void Play()
	{
		Animator.Play();
	}

	public void Play(string name)
	{
		Animator.Play(name);
	}

	public void PlayFromFrame(int frame)
	{
		Animator.PlayFromFrame(frame);
	}

	public void PlayFromFrame(string name, int frame)
	{
		Animator.PlayFromFrame(name, frame);
	}

	public void Stop()
	{
		Animator.Stop();
	}
}
