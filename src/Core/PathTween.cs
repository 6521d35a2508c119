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

		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			basePosition = owner.GetLayoutPosition();
			lastTime = 0f;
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
			owner.SetPosition(basePosition + new Vector4(0f, 0f, 0f, motion.GetHeight()));
			landed = motion.IsFinished();
			if (landed)
				Finish();
		}
	}
}
