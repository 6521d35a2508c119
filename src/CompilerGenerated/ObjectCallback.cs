using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that acts on one item of a pool, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class ObjectCallback : ICallable
	{
		private readonly Action<JObject> method_;

		public ObjectCallback(Action<JObject> method)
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
