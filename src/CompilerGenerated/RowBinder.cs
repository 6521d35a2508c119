using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's text row (data index, text), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class RowBinder : ICallable
	{
		private readonly Action<int, JDynamicText> method_;

		public RowBinder(Action<int, JDynamicText> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (JDynamicText)args[1]);
			return null;
		}
	}
}
