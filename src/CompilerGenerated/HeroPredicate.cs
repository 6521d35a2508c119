using System;
using Boo.Lang;
using Core;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that tells whether a hero qualifies, so that it can be handed on as an ICallable; the call answers the verdict.
	/// </summary>
	[Serializable]
	public sealed class HeroPredicate : ICallable
	{
		private readonly Func<LevelRecord, bool> method_;

		public HeroPredicate(Func<LevelRecord, bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_((LevelRecord)args[0]);
		}
	}
}
