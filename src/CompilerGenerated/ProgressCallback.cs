using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes a progress value so that it can be handed on as an ICallable and
	/// called back.
	/// </summary>
	[Serializable]
	public sealed class ProgressCallback : ICallable
	{
		private readonly Action<float> method_;

		public ProgressCallback(Action<float> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToSingle(args[0]));
			return null;
		}
	}
}
