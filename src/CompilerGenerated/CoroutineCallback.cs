using System;
using Boo.Lang;
using UnityEngine;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that starts a coroutine, so that it can be handed on as an ICallable; the call answers the coroutine.
	/// </summary>
	[Serializable]
	public sealed class CoroutineCallback : ICallable
	{
		private readonly Func<Coroutine> method_;

		public CoroutineCallback(Func<Coroutine> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_();
		}
	}
}
