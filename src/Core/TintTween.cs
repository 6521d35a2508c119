/*
 * Moves the owner's layout placement in a straight line to a target over a fixed duration, driven
 * by the Advance loop of the base class. Begin records the start, so each run goes from wherever
 * the owner is at that moment.
 */
using System;
using Boo.Lang;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class TintTween : AnimationBase
	{
		private Vector4 fromColor;

		private Vector4 toColor;

		private float duration;

		private bool tinting;

		private bool keepTint;

		private float tintTime;

		private Vector4 currentColor;

		private float rate = AssemblyLoader.uiy(500);

		public TintTween(Vector4 color, float duration)
		{
			toColor = color;
			this.duration = duration;
		}

		public TintTween(Vector4 color, float duration, ICallable onComplete)
		{
			toColor = color;
			this.duration = duration;
			// The base Finish runs this callable once, when progress reaches 1.
			__nef6cbd2161eaea7943ce8693(onComplete);
		}

		public TintTween(Vector4 color, float duration, bool keepTint)
		{
			this.keepTint = keepTint;
			toColor = color;
			this.duration = duration;
		}

		public TintTween(Vector4 color, float duration, float rate)
		{
			toColor = color;
			this.rate = rate;
			this.duration = duration;
		}

		/// <summary>
		/// Starts from where the owner is placed now.
		/// </summary>
		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			fromColor = owner.GetLayoutPosition();
		}

		public override float GetDuration()
		{
			return duration;
		}

		/// <summary>
		/// Moves the owner's placement (see JObject.SetPosition) from where it was to the target.
		/// </summary>
		protected override void Apply(float progress)
		{
			// Going from (0,0,0,0) to (0,0,10,20), a progress of 0.5 gives (0,0,5,10); a zero
			// duration gives progress 1 at once.
			currentColor = fromColor + (toColor - fromColor) * progress;
			owner.SetPosition(currentColor);
		}
	}
}
