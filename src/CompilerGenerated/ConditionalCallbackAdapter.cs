using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method with no arguments that answers a value, so that it can be handed on as an ICallable; the call answers the value.
	/// </summary>
	[Serializable]
	public sealed class ConditionalCallbackAdapter : ICallable
	{
		private readonly Func<object> method_;

		public ConditionalCallbackAdapter(Func<object> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_();
		}
	}
}
