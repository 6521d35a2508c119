using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's hero portrait (data index, portrait), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class IntCallback3 : ICallable
	{
		private readonly Action<int, DFHeroPortrait> method_;

		public IntCallback3(Action<int, DFHeroPortrait> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (DFHeroPortrait)args[1]);
			return null;
		}
	}
}
