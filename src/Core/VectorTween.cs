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

		/// <summary>
		/// Runs for span seconds.
		/// </summary>
		public override float GetDuration()
		{
			return span;
		}

		/// <summary>
		/// Scales the owner evenly from the first value to the second; with graduation the change
		/// eases in and out, and with spin the owner turns once round meanwhile.
		/// </summary>
		protected override void Apply(float progress)
		{
			started = true;
			float p = graduation ? progress * progress * (3f - 2f * progress) : progress;
			float scale = delayTime + (length - delayTime) * p;
			owner.SetScale(new Vector3(scale, scale, 1f));
			if (spin)
				owner.transform.localRotation = Quaternion.Euler(0f, 0f, 360f * p);
		}
	}
}
