using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class ScaleTween : AnimationBase
	{
		private float frameStart;

		private float frameEnd;

		/// <summary>
		/// Stores the start and end frame values as given.
		/// </summary>
		public ScaleTween(float frameStart, float frameEnd)
		{
			this.frameStart = frameStart;
			this.frameEnd = frameEnd;
		}

		/// <summary>
		/// The owner shows the start scale from the start (through any delay) and the end scale once
		/// the tween runs.
		/// </summary>
		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			owner.SetScale(new Vector3(frameStart, frameStart, 1f));
		}

		/// <summary>
		/// It has no length: it applies and ends in the frame it starts.
		/// </summary>
		public override float GetDuration()
		{
			return 0f;
		}

		protected override void Apply(float progress)
		{
			owner.SetScale(new Vector3(frameEnd, frameEnd, 1f));
		}
	}
}
