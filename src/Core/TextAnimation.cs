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

		public override void Begin(JObject owner, float delay)
		{
			base.Begin(owner, delay + offsetTime);
			label = owner as JDynamicText;
			frame = restartFrame;
			timer = 0f;
		}

		/// <summary>
		/// Each of the characters after the first restartFrame takes interval frames; a looping
		/// text runs until stopped.
		/// </summary>
		public override float GetDuration()
		{
			return loop ? float.PositiveInfinity : Mathf.Max(0, text.Length - restartFrame) * interval * Time.frameStep;
		}

		/// <summary>
		/// Types the text out on the owner one character after another, starting with restartFrame
		/// of them shown; a looping text starts again from there once it is all shown.
		/// </summary>
		protected override void Apply(float progress)
		{
			timer = GetElapsedTime();
			float step = interval * Time.frameStep;
			int typed = step > 0f ? (int)(timer / step) : text.Length;
			int span = text.Length - restartFrame + 1;
			frame = loop && span > 0 ? restartFrame + typed % span : restartFrame + typed;
			owner.SetText(text.Substring(0, Mathf.Clamp(frame, 0, text.Length)));
		}
	}
}
