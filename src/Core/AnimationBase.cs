using System;
using Boo.Lang;
using UnityEngine;

namespace Core
{
	[Serializable]
	public partial class AnimationBase
	{
		/// <summary>
		/// Shared state for the animation types below, each of which drives its owner JObject.
		/// </summary>
		protected JObject owner;

		private float elapsedTime;

		private bool finished;

		private ICallable completeCallback;

		private float startTime;

		private bool running;
	}
}
