using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that acts on one costume item of a pool, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class CostumeItemCallback : ICallable
	{
		private readonly Action<DFCostumeItem> method_;

		public CostumeItemCallback(Action<DFCostumeItem> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((DFCostumeItem)args[0]);
			return null;
		}
	}
}
