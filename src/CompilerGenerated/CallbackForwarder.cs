using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that registers a button (index, button, callback, optional argument), so that it can be handed on as an ICallable; a missing fourth entry is passed as null.
	/// </summary>
	[Serializable]
	public sealed class CallbackForwarder : ICallable
	{
		private readonly Action<int, DFButton2, ICallable, object> method_;

		public CallbackForwarder(Action<int, DFButton2, ICallable, object> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (DFButton2)args[1], args[2] as ICallable, args.Length > 3 ? args[3] : null);
			return null;
		}
	}
}
