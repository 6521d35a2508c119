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

		/// <summary>
		/// Wraps a method that takes none of what the countdown reports.
		/// </summary>
		public CountdownCallback(Action method)
		{
			method_ = delegate(float time, bool finished) { method(); };
		}

		public object Call(object[] args)
		{
			method_(Convert.ToSingle(args[0]), Convert.ToBoolean(args[1]));
			return null;
		}
	}
}
