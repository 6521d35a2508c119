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
	}
}
