using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class StepTween : AnimationBase
	{
		private int distance;

		private float duration;

		/// <summary>
		/// Distance is a whole number of units.
		/// </summary>
		public StepTween(int dist, float dur)
		{
			distance = dist;
			duration = dur;
		}

		private Vector4 basePosition;

		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			basePosition = owner.GetLayoutPosition();
		}

		public override float GetDuration()
		{
			return duration;
		}

		/// <summary>
		/// Lifts the owner by the distance in whole steps of one unit.
		/// </summary>
		protected override void Apply(float progress)
		{
			owner.SetPosition(basePosition + new Vector4(0f, 0f, 0f, Mathf.Floor(distance * progress)));
		}
	}
}
