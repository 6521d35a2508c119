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

		private Vector4 basePosition;

		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			basePosition = owner.GetLayoutPosition();
		}

		/// <summary>
		/// Runs for limit seconds.
		/// </summary>
		public override float GetDuration()
		{
			return limit;
		}

		/// <summary>
		/// Circles the owner at the given radius round the point offset from where it was placed,
		/// turning velocity radians a second.
		/// </summary>
		protected override void Apply(float progress)
		{
			float angle = velocity * GetElapsedTime();
			owner.SetPosition(basePosition + new Vector4(0f, 0f, offsetX + radius * Mathf.Cos(angle), offsetY + radius * Mathf.Sin(angle)));
		}
	}
}
