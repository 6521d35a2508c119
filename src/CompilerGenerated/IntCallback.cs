using System;
using System.Collections;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that answers an enumerator, so that it can be handed on as an ICallable; the call answers the enumerator for the caller to run.
	/// </summary>
	[Serializable]
	public sealed class IntCallback : ICallable
	{
		private readonly Func<IEnumerator> method_;

		public IntCallback(Func<IEnumerator> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_();
		}
	}
}
