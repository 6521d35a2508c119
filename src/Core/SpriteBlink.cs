using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class SpriteBlink : AnimationBase
	{
		private float intenseDelay;

		private float stopTime;

		private float stopDuration;

		private bool started = false;

		private bool isConstant = false;

		private bool limit;

		private JSprite sprite;

		/// <summary>
		/// isConstant and limit stay false unless the longer forms are used.
		/// </summary>
		public SpriteBlink(float intenseDelay, float stopTime, float stopDur)
		{
			this.intenseDelay = intenseDelay;
			this.stopTime = stopTime;
			stopDuration = stopDur;
		}

		public SpriteBlink(float intenseDelay, float stopTime, float stopDur, bool isConstant)
		{
			this.intenseDelay = intenseDelay;
			this.stopTime = stopTime;
			stopDuration = stopDur;
			this.isConstant = isConstant;
		}

		public SpriteBlink(float intenseDelay, float stopTime, float stopDur, bool isConstant, bool _limit)
		{
			this.intenseDelay = intenseDelay;
			this.stopTime = stopTime;
			stopDuration = stopDur;
			this.isConstant = isConstant;
			limit = _limit;
		}

		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			sprite = owner as JSprite;
		}

		/// <summary>
		/// With limit it ends once it has blinked and rested; otherwise it blinks until stopped.
		/// </summary>
		public override float GetDuration()
		{
			return limit ? stopTime + stopDuration : float.PositiveInfinity;
		}

		/// <summary>
		/// Blinks the owner (shown, hidden, each intenseDelay long) for stopTime, then rests shown for
		/// stopDuration and starts again; unless constant, the blinks come faster as the blinking
		/// goes on. The owner is shown at the end.
		/// </summary>
		protected override void Apply(float progress)
		{
			started = true;
			float cycle = stopTime + stopDuration;
			float t = cycle > 0f ? GetElapsedTime() % cycle : 0f;
			bool shown = true;
			if (t < stopTime && progress < 1f)
			{
				float period = isConstant ? intenseDelay : intenseDelay * (1f - 0.5f * t / stopTime);
				shown = period <= 0f || ((int)(t / period)) % 2 == 1;
			}
			owner.SetVisible(shown);
		}
	}
}
