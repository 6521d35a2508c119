using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class FadeTween : AnimationBase
	{
		private float start;

		private float end;

		private float discardOffset;

		private bool fadeOut;

		/// <summary>
		/// fadeOut is false unless the four-argument form is used.
		/// </summary>
		public FadeTween(float start, float end, float discardOffset)
		{
			this.start = start;
			this.end = end;
			this.discardOffset = discardOffset;
		}

		public FadeTween(float start, float end, float discardOffset, bool fadeOut)
		{
			this.start = start;
			this.end = end;
			this.discardOffset = discardOffset;
			this.fadeOut = fadeOut;
		}

		/// <summary>
		/// The third argument is the length of the fade in seconds.
		/// </summary>
		public override float GetDuration()
		{
			return discardOffset;
		}

		/// <summary>
		/// Sets the owner's alpha along the way from start to end; a fade-out hides the owner at the end.
		/// </summary>
		protected override void Apply(float progress)
		{
			owner.SetAlpha(start + (end - start) * progress);
			if (fadeOut && progress >= 1f)
				owner.SetActive(false);
		}
	}
}
