using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a text, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class RegisterWrapper : ICallable
	{
		private readonly Action<string> method_;

		public RegisterWrapper(Action<string> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((string)args[0]);
			return null;
		}
	}
}
