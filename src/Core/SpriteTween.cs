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

		private string baseName;

		private int digits;

		private int firstFrame;

		/// <summary>
		/// The frames are the owner's sprites named like the one it shows now with the number at its
		/// end counted up ("fx_01", "fx_02"...).
		/// </summary>
		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay + this.delay);
			sprite = owner as JSprite;
			string name = owner.GetCurrentSprite() != null ? owner.GetCurrentSprite().name : string.Empty;
			baseName = name.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
			digits = name.Length - baseName.Length;
			firstFrame = digits > 0 ? int.Parse(name.Substring(baseName.Length)) : 0;
		}

		/// <summary>
		/// Lives for life seconds, then the owner is hidden.
		/// </summary>
		public override float GetDuration()
		{
			return life;
		}

		/// <summary>
		/// Shows the next frame every everyFrame seconds.
		/// </summary>
		protected override void Apply(float progress)
		{
			int frame = firstFrame + (everyFrame > 0f ? (int)(GetElapsedTime() / everyFrame) : 0);
			owner.TrySetSprite(baseName + frame.ToString(new string('0', Mathf.Max(1, digits))));
			if (progress >= 1f)
				owner.SetVisible(false);
		}
	}
}
