using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that acts on a button, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ActionCallable : ICallable
	{
		private readonly Action<DFButton2> method_;

		public ActionCallable(Action<DFButton2> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((DFButton2)args[0]);
			return null;
		}
	}
}
