using System;
using Boo.Lang;
using Core;

namespace CompilerGenerated
{
	/// <summary>
	/// Turns a callable that orders two scheduled events into the comparison a list sorts with.
	/// </summary>
	public static class AhxComparisonAdapter
	{
		public static Comparison<ScheduledEvent> Adapt(ICallable callable)
		{
			return delegate(ScheduledEvent x, ScheduledEvent y) { return Convert.ToInt32(callable.Call(new object[] { x, y })); };
		}
	}
}
