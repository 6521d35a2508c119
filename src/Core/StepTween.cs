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
	}
}
