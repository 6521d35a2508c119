using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a keyboard's text and whether it is done or cancelled, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class KeyboardCallbackAdapter : ICallable
	{
		private readonly Action<string, bool, bool> method_;

		public KeyboardCallbackAdapter(Action<string, bool, bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((string)args[0], Convert.ToBoolean(args[1]), Convert.ToBoolean(args[2]));
			return null;
		}
	}
}
