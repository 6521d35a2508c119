using System;
using Boo.Lang;
using UnityEngine;

namespace Core
{
	[Serializable]
	public partial class AnimationBase
	{
		/// <summary>
		/// Shared state for the animation types below, each of which drives its owner JObject.
		/// </summary>
		protected JObject owner;

		private float elapsedTime;

		private bool finished;

		private ICallable completeCallback;

		private float startTime;

		private bool running;

		/// <summary>
		/// Starts on its owner after a delay; the elapsed time starts again from zero.
		/// </summary>
		public virtual void Begin(JObject owner, float delay)
		{
			this.owner = owner;
			startTime = delay;
			elapsedTime = 0f;
			finished = false;
			running = true;
		}

		public virtual void SetCallback(ICallable callback)
		{
			completeCallback = callback;
		}

		/// <summary>
		/// Moves on by dt seconds (the delay first) and applies the value for the progress reached;
		/// at the end it finishes and calls its completion callable once. Returns whether it ended.
		/// </summary>
		public virtual bool Advance(float dt)
		{
			if (!running)
				return true;
			if (startTime > 0f)
			{
				startTime -= dt;
				if (startTime > 0f)
					return false;
				dt = -startTime;
				startTime = 0f;
			}
			elapsedTime += dt;
			float duration = GetDuration();
			float progress = duration > 0f ? Mathf.Min(1f, elapsedTime / duration) : 1f;
			Animate(elapsedTime, duration);
			Apply(progress);
			if (progress >= 1f)
				Finish();
			return finished;
		}

		/// <summary>
		/// The length in seconds; an animation with no length of its own runs until it is stopped.
		/// </summary>
		public virtual float GetDuration()
		{
			return float.PositiveInfinity;
		}

		/// <summary>
		/// Moves the owner for the time since the start; for animators that run until stopped.
		/// </summary>
		public virtual void Animate(float time, float duration)
		{
		}

		/// <summary>
		/// Applies the value for a progress from 0 to 1 to the owner.
		/// </summary>
		protected virtual void Apply(float progress)
		{
		}

		public virtual void Finish()
		{
			finished = true;
			running = false;
			if (completeCallback != null)
				completeCallback.Call(new object[0]);
		}

		public virtual void Stop()
		{
			running = false;
		}

		public virtual bool IsFinished()
		{
			return finished;
		}

		public virtual float GetElapsedTime()
		{
			return elapsedTime;
		}

		public void __nef6cbd2161eaea7943ce8693(ICallable callback)
		{
			SetCallback(callback);
		}
	}
}
