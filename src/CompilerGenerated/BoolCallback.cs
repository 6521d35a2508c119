using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a flag, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class BoolCallback : ICallable
	{
		private readonly Action<bool> method_;

		public BoolCallback(Action<bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToBoolean(args[0]));
			return null;
		}
	}
}
