using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's button (data index, button), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ItemBinder2 : ICallable
	{
		private readonly Action<int, DFButton2> method_;

		public ItemBinder2(Action<int, DFButton2> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (DFButton2)args[1]);
			return null;
		}
	}
}
