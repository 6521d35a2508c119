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

		public static TimerQueue GetInstance()
		{
			if (instance == null)
			{
				instance = new TimerQueue();
				entries = new List<TimerEntry>();
			}
			return instance;
		}

		/// <summary>
		/// Queues a tag to come due after this many seconds; a unique one first drops any queued
		/// entry with the same tag.
		/// </summary>
		public void Schedule(float seconds, string tag, bool unique)
		{
			if (unique)
				entries.RemoveAll(entry => entry.tag == tag);
			entries.Add(new TimerEntry(seconds, tag));
		}

		public void __nef6cbd2161eaea7943ce8693(float seconds, string tag, bool unique)
		{
			Schedule(seconds, tag, unique);
		}

		/// <summary>
		/// Drops every queued entry.
		/// </summary>
		public void Clear()
		{
			entries.Clear();
		}

		public void __nab897fbdedfa502b2d839b6a()
		{
			Clear();
		}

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
