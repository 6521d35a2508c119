using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes the board character a skill hit so that it can be handed on as an
	/// ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class HitCallback : ICallable
	{
		private readonly Action<DFBoardCharacter> method_;

		public HitCallback(Action<DFBoardCharacter> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(args[0] as DFBoardCharacter);
			return null;
		}
	}
}
