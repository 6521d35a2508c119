using System;
using Boo.Lang;
using UnityEngine;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a text and starts a coroutine, so that it can be handed on as an ICallable; the call answers the coroutine.
	/// </summary>
	[Serializable]
	public sealed class OverlayCallback : ICallable
	{
		private readonly Func<string, Coroutine> method_;

		public OverlayCallback(Func<string, Coroutine> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_((string)args[0]);
		}
	}
}
