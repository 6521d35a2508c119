using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's costume item (data index, item), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class IndexedCostumeItemCallback : ICallable
	{
		private readonly Action<int, DFCostumeItem> method_;

		public IndexedCostumeItemCallback(Action<int, DFCostumeItem> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (DFCostumeItem)args[1]);
			return null;
		}
	}
}
