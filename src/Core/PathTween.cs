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
	}
}
