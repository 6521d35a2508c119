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
	}
}
