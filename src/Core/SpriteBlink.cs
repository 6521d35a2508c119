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
	}
}
