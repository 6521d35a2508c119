using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class ShakeEffect : AnimationBase
	{
		private bool active;

		private Vector4 basePosition;

		private float timer;

		private float relativeX;

		private float delayTime;

		private float friction;

		private float velocity;

		private float randomness;

		private bool stopped;

		private bool reverse;

		/// <summary>
		/// velocity and friction start at zero. A negative or NaN delay is clamped to zero, since
		/// the check is written as !(delay &gt;= 0).
		/// </summary>
		public ShakeEffect(float delayTime, float relx)
		{
			this.delayTime = delayTime;
			relativeX = relx;
			velocity = (friction = 0f);
			if (!(this.delayTime >= 0f))
			{
				this.delayTime = 0f;
			}
		}

		public ShakeEffect(float delayTime, float relx, float velocity, float frictionforce)
		{
			this.delayTime = delayTime;
			relativeX = relx;
			this.velocity = velocity;
			friction = frictionforce;
			if (!(this.delayTime >= 0f))
			{
				this.delayTime = 0f;
			}
		}

		/// <summary>
		/// Same clamping as the other forms, plus a reverse flag; randomness stays zero.
		/// </summary>
		public ShakeEffect(float delayTime, float relx, float velocity, float frictionforce, bool reverseon)
		{
			this.delayTime = delayTime;
			relativeX = relx;
			this.velocity = velocity;
			friction = frictionforce;
			if (!(this.delayTime >= 0f))
			{
				this.delayTime = 0f;
			}
			reverse = reverseon;
		}

		public ShakeEffect(float delayTime, float relx, float velocity, float frictionforce, float random)
		{
			this.delayTime = delayTime;
			relativeX = relx;
			this.velocity = velocity;
			friction = frictionforce;
			if (!(this.delayTime >= 0f))
			{
				this.delayTime = 0f;
			}
			randomness = random;
		}

		/// <summary>
		/// Sets reverse and randomness together; the two five-argument forms each set only one of
		/// them.
		/// </summary>
		public ShakeEffect(float delayTime, float relx, float velocity, float frictionforce, bool reverseon, float random)
		{
			this.delayTime = delayTime;
			relativeX = relx;
			this.velocity = velocity;
			friction = frictionforce;
			if (!(this.delayTime >= 0f))
			{
				this.delayTime = 0f;
			}
			reverse = reverseon;
			randomness = random;
		}
	}
}
