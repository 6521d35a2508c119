using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method that starts a running skill's effect (target cells, bonus types, delay, pitch)
	/// and returns its routine, so that it can be handed on as an ICallable and called back.
	/// </summary>
	[Serializable]
	public sealed class SkillStartCallback : ICallable
	{
		private readonly Func<Vector2[], string[], float, float, IEnumerator> method_;

		public SkillStartCallback(Func<Vector2[], string[], float, float, IEnumerator> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			return method_((Vector2[])args[0], (string[])args[1], Convert.ToSingle(args[2]), Convert.ToSingle(args[3]));
		}
	}
}
