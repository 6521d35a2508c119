using System;
using Boo.Lang;
using Core;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that orders two scheduled events, so that it can be handed on as an ICallable; the call answers the order.
	/// </summary>
	[Serializable]
	public sealed class FriendComparer : ICallable
	{
		private readonly Func<ScheduledEvent, ScheduledEvent, int> method_;

		public FriendComparer(Func<ScheduledEvent, ScheduledEvent, int> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_((ScheduledEvent)args[0], (ScheduledEvent)args[1]);
		}
	}
}
