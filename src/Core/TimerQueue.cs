using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
	[Serializable]
	public sealed class TimerQueue
	{
		[NonSerialized]
		private static TimerQueue instance;

		[NonSerialized]
		private static List<TimerEntry> entries;

		/// <summary>
		/// Pairs a delay in seconds with a string tag. The entry list is static, so it is shared
		/// across every use.
		/// </summary>
		[Serializable]
		private sealed class TimerEntry
		{
			public string tag;

			public float seconds;

			public TimerEntry(float seconds, string tag)
			{
				this.seconds = seconds;
				this.tag = tag;
			}
		}
	}
}
