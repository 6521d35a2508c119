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

		[NonSerialized]
		private static readonly System.Random jitter = new System.Random();

		/// <summary>
		/// The shake starts from where the owner is placed now.
		/// </summary>
		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay);
			basePosition = owner.GetLayoutPosition();
			active = true;
			stopped = false;
		}

		/// <summary>
		/// The first argument is the length of the shake in seconds.
		/// </summary>
		public override float GetDuration()
		{
			return delayTime;
		}

		/// <summary>
		/// Sways the owner sideways by relx of its width, velocity times a second, dying out by the
		/// friction (reverse starts to the other side, randomness adds jitter of that share); without
		/// a velocity it is pushed once and comes back. At the end it is back where it was.
		/// </summary>
		protected override void Apply(float progress)
		{
			timer = GetElapsedTime();
			float sway = velocity > 0f ? Mathf.Sin(2f * (float)Math.PI * velocity * timer) : 1f - progress;
			float offset = relativeX * owner.GetRectDimensions().x * sway * (float)Math.Exp(-friction * timer);
			if (reverse)
				offset = -offset;
			if (randomness > 0f)
				offset += relativeX * owner.GetRectDimensions().x * randomness * ((float)jitter.NextDouble() * 2f - 1f);
			if (progress >= 1f)
			{
				offset = 0f;
				active = false;
				stopped = true;
			}
			owner.SetPosition(basePosition + new Vector4(0f, 0f, offset, 0f));
		}
	}
}
