// Stand-in for 2D Toolkit's tk2dSpriteAnimator (outside code, not available here): plays a clip on the sprite beside it each frame, showing the clip's sprites in turn; nothing is drawn.
using System;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	private tk2dSpriteAnimationClip clip_;
	private float clip_fps_;
	private float clip_time_;
	private bool playing_;
	private int current_frame_;

	/// <summary>
	/// Speed factor on the clip's frame rate.
	/// </summary>
	public float ClipTimeScale = 1f;

	public tk2dBaseSprite Sprite
	{
		get { return GetComponent<tk2dBaseSprite>(); }
	}

	public tk2dSpriteAnimationClip CurrentClip
	{
		get { return clip_; }
	}

	public bool Playing
	{
		get { return playing_; }
	}

	public int CurrentFrame
	{
		get { return current_frame_; }
	}

	/// <summary>
	/// The frame rate of the clip playing now; setting it changes this playback only.
	/// </summary>
	public float ClipFps
	{
		get { return clip_fps_; }
		set { clip_fps_ = value; }
	}

	public void Play()
	{
		if (clip_ != null)
			PlayClip(clip_, 0);
	}

	public void Play(string name)
	{
		PlayFromFrame(name, 0);
	}

	public void PlayFromFrame(int frame)
	{
		if (clip_ != null)
			PlayClip(clip_, frame);
	}

	/// <summary>
	/// A name the library lacks is logged and nothing changes.
	/// </summary>
	public void PlayFromFrame(string name, int frame)
	{
		tk2dSpriteAnimationClip clip = Library == null ? null : Library.GetClipByName(name);
		if (clip == null)
		{
			Debug.LogError("Unable to find clip named '" + name + "' in library");
			return;
		}
		PlayClip(clip, frame);
	}

	private void PlayClip(tk2dSpriteAnimationClip clip, int frame)
	{
		clip_ = clip;
		clip_fps_ = clip.fps;
		clip_time_ = frame;
		playing_ = clip.frames.Length > 0;
		ShowFrame(Mathf.Clamp(frame, 0, Mathf.Max(0, clip.frames.Length - 1)));
	}

	public void Stop()
	{
		playing_ = false;
	}

	/// <summary>
	/// Moves on by the frame time at the clip's rate: a looping clip starts over, a clip played once
	/// stays on its last frame, stops and reports that it completed.
	/// </summary>
	public virtual void Update()
	{
		if (!playing_)
			return;
		clip_time_ += Time.deltaTime * clip_fps_ * ClipTimeScale;
		int frame = (int)clip_time_;
		int count = clip_.frames.Length;
		if (clip_.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop)
		{
			ShowFrame(frame % count);
			return;
		}
		if (frame < count)
		{
			ShowFrame(frame);
			return;
		}
		ShowFrame(count - 1);
		playing_ = false;
		if (AnimationCompleted != null)
			AnimationCompleted(this, clip_);
	}

	private void ShowFrame(int frame)
	{
		current_frame_ = frame;
		if (clip_.frames.Length == 0 || Sprite == null)
			return;
		tk2dSpriteAnimationFrame f = clip_.frames[frame];
		Sprite.SetSprite(f.spriteCollection, f.spriteId);
	}
}
