using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that acts on one hero portrait of a pool, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class PoolCallback : ICallable
	{
		private readonly Action<DFHeroPortrait> method_;

		public PoolCallback(Action<DFHeroPortrait> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((DFHeroPortrait)args[0]);
			return null;
		}
	}
}
