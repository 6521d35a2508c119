using System;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class TextAnimation : AnimationBase
	{
		private string text;

		private int frame;

		private int restartFrame;

		private int interval;

		private float offsetTime;

		private float timer;

		private JDynamicText label;

		private bool loop;

		/// <summary>
		/// Counting starts at restartFrame; timer starts at zero.
		/// </summary>
		public TextAnimation(string text, int restartFrame, int interval, float offsetTime)
		{
			frame = restartFrame;
			this.restartFrame = restartFrame;
			this.interval = interval;
			this.offsetTime = offsetTime;
			timer = 0f;
			this.text = text;
		}

		/// <summary>
		/// Same as the four-argument form, plus a loop flag, which is otherwise false.
		/// </summary>
		public TextAnimation(string text, int restartFrame, int interval, float offsetTime, bool loop)
		{
			frame = restartFrame;
			this.restartFrame = restartFrame;
			this.interval = interval;
			this.offsetTime = offsetTime;
			timer = 0f;
			this.text = text;
			this.loop = loop;
		}
	}
}
