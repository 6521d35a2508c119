using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that acts on one item of a pool, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class bzm : ICallable
	{
		private readonly Action<JObject> method_;

		public bzm(Action<JObject> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_((JObject)args[0]);
			return null;
		}
	}
}
