using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that fills a pool's item (data index, item), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ItemBinder : ICallable
	{
		private readonly Action<int, JObject> method_;

		public ItemBinder(Action<int, JObject> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(Convert.ToInt32(args[0]), (JObject)args[1]);
			return null;
		}
	}
}
