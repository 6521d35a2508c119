using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class SpriteTween : AnimationBase
	{
		private float life;

		private float everyFrame;

		private float delay;

		private JSprite sprite;

		/// <summary>
		/// Only stores the life, per-frame and delay values.
		/// </summary>
		public SpriteTween(float life, float everyFrame, float delay)
		{
			this.life = life;
			this.everyFrame = everyFrame;
			this.delay = delay;
		}
	}
}
