using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class RotationTween : AnimationBase
	{
		private float offsetX;

		private float offsetY;

		private float radius;

		private float velocity;

		private float limit;

		/// <summary>
		/// Stores the x and y offset, radius, velocity and limit as given.
		/// </summary>
		public RotationTween(float x, float y, float r, float v, float limit)
		{
			offsetX = x;
			offsetY = y;
			radius = r;
			velocity = v;
			this.limit = limit;
		}
	}
}
