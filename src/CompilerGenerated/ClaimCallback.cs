using System;
using System.Collections.Generic;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a request's result (error, status, reply), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ClaimCallback : ICallable
	{
		private readonly Action<object, object, Dictionary<string, object>> method_;

		public ClaimCallback(Action<object, object, Dictionary<string, object>> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(args[0], args[1], args[2] as Dictionary<string, object>);
			return null;
		}
	}
}
