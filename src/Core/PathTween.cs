using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class PathTween : AnimationBase
	{
		private MotionModel motion;

		private bool landed;

		public PathTween(float length, float height, float duration)
		{
			motion = new MotionModel(length, height, duration);
		}

		/// <summary>
		/// This form builds the motion with the extra true argument, then passes in the start
		/// frame.
		/// </summary>
		public PathTween(float length, float height, float duration, int frame)
		{
			motion = new MotionModel(length, height, duration, true);
			motion.__n084fed08b978af4d7d196a74(frame);
		}

		public PathTween(float length, float height)
		{
			motion = new MotionModel(length, height);
		}

		private Vector4 basePosition;

		private float lastTime;

		private bool reversed;

		private float startHeight;

		/// <summary>
		/// Runs the path backwards: the owner goes from the motion's end height back to its start.
		/// </summary>
		public void Reverse()
		{
			reversed = true;
		}

		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			basePosition = owner.GetLayoutPosition();
			lastTime = 0f;
			startHeight = motion.GetHeight();
		}

		/// <summary>
		/// Runs until the motion lands.
		/// </summary>
		public override float GetDuration()
		{
			return float.PositiveInfinity;
		}

		/// <summary>
		/// Lifts the owner from where it was placed by the motion's height; the tween ends when the
		/// motion has landed.
		/// </summary>
		protected override void Apply(float progress)
		{
			motion.Update(GetElapsedTime() - lastTime);
			lastTime = GetElapsedTime();
			float height = reversed ? startHeight + motion.GetEndHeight() - motion.GetHeight() : motion.GetHeight();
			owner.SetPosition(basePosition + new Vector4(0f, 0f, 0f, height));
			landed = motion.IsFinished();
			if (landed)
				Finish();
		}
	}
}
