using System;
using System.Collections.Generic;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that takes the sprite collections and animations a load brought, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ListCallback : ICallable
	{
		private readonly Action<List<tk2dSpriteCollectionData>, List<tk2dSpriteAnimation>> method_;

		public ListCallback(Action<List<tk2dSpriteCollectionData>, List<tk2dSpriteAnimation>> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(args[0] as List<tk2dSpriteCollectionData>, args[1] as List<tk2dSpriteAnimation>);
			return null;
		}
	}
}
