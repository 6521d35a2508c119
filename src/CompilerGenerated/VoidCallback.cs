using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method with no arguments so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class VoidCallback : ICallable
	{
		private readonly Action method_;

		public VoidCallback(Action method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_();
			return null;
		}
	}
}
