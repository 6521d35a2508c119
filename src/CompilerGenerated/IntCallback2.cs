using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a number (an amount chosen, a step's value), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class IntCallback2 : ICallable
	{
		private readonly Action<int> method_;

		public IntCallback2(Action<int> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]));
			return null;
		}
	}
}
