using System;
using System.Collections.Generic;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a request's result (error, status, reply) so that it can be handed
	/// on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ResultCallback : ICallable
	{
		private readonly Action<object, int, Dictionary<string, object>> method_;

		public ResultCallback(Action<object, int, Dictionary<string, object>> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(args[0], Convert.ToInt32(args[1]), args[2] as Dictionary<string, object>);
			return null;
		}
	}
}
