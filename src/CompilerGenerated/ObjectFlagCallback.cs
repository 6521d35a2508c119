using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that a timer reports to (what it reports, whether it has finished), so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ObjectFlagCallback : ICallable
	{
		private readonly Action<object, bool> method_;

		public ObjectFlagCallback(Action<object, bool> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(args[0], Convert.ToBoolean(args[1]));
			return null;
		}
	}
}
