using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that answers a flag, so that it can be handed on as an ICallable; the call answers the flag.
	/// </summary>
	[Serializable]
	public sealed class BoolResultCallback : ICallable
	{
		private readonly Func<bool> method_;

		public BoolResultCallback(Func<bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_();
		}
	}
}
