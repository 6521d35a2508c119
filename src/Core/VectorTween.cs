using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class VectorTween : AnimationBase
	{
		private float delayTime;

		private float length;

		private float span;

		private bool started = false;

		private bool graduation = false;

		private bool spin;

		/// <summary>
		/// graduation and spin default to false when not passed.
		/// </summary>
		public VectorTween(float delayTime, float length, float span)
		{
			this.delayTime = delayTime;
			this.length = length;
			this.span = span;
		}

		public VectorTween(float delayTime, float length, float span, bool _graduation)
		{
			this.delayTime = delayTime;
			this.length = length;
			this.span = span;
			graduation = _graduation;
		}

		public VectorTween(float delayTime, float length, float span, bool _graduation, bool _spin)
		{
			this.delayTime = delayTime;
			this.length = length;
			this.span = span;
			graduation = _graduation;
			spin = _spin;
		}
	}
}
