using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps any one method so that it can be handed on as an ICallable; the call passes on as many
	/// of its arguments as the method takes and answers what the method answers.
	/// </summary>
	[Serializable]
	public sealed class MethodCallable : ICallable
	{
		private readonly Delegate method_;

		public MethodCallable(Delegate method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			object[] taken = new object[method_.Method.GetParameters().Length];
			Array.Copy(args, taken, Math.Min(args.Length, taken.Length));
			return method_.DynamicInvoke(taken);
		}
	}
}
