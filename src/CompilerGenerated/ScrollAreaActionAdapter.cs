using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Turns a callable with no arguments into the handler a scrollable area calls with itself.
	/// </summary>
	public static class ScrollAreaActionAdapter
	{
		public static Action<tk2dUIScrollableArea> Adapt(ICallable callable)
		{
			return delegate(tk2dUIScrollableArea area) { callable.Call(new object[0]); };
		}
	}
}
