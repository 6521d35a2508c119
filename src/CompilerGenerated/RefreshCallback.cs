using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a typed text and whether typing is done, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class RefreshCallback : ICallable
	{
		private readonly Action<string, bool> method_;

		public RefreshCallback(Action<string, bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((string)args[0], Convert.ToBoolean(args[1]));
			return null;
		}
	}
}
