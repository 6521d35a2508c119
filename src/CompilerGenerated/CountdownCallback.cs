using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that a countdown reports to (time shown, whether it has finished), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class CountdownCallback : ICallable
	{
		private readonly Action<float, bool> method_;

		public CountdownCallback(Action<float, bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToSingle(args[0]), Convert.ToBoolean(args[1]));
			return null;
		}
	}
}
