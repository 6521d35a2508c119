using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's soul slot (data index, slot) and answers a callable, so that it can be handed on as an ICallable.
	/// </summary>
	[Serializable]
	public sealed class SlotCallbackAdapter : ICallable
	{
		private readonly Func<int, DFMonsterSoul, ICallable> method_;

		public SlotCallbackAdapter(Func<int, DFMonsterSoul, ICallable> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_(Convert.ToInt32(args[0]), (DFMonsterSoul)args[1]);
		}
	}
}
