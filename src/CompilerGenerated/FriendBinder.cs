using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's friend item (data index, item), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class FriendBinder : ICallable
	{
		private readonly Action<int, DFSelectFriendItem> method_;

		public FriendBinder(Action<int, DFSelectFriendItem> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (DFSelectFriendItem)args[1]);
			return null;
		}
	}
}
