using System;
using Boo.Lang;

namespace CompilerGenerated
{
	/// <summary>
	/// Wraps a method taking a download's error, HTTP status and local file path so that it can be
	/// handed on as an ICallable and called back with those three.
	/// </summary>
	[Serializable]
	public sealed class DownloadCallable : ICallable
	{
		private readonly Action<object, int, string> method_;

		public DownloadCallable(Action<object, int, string> method)
		{
			method_ = method;
		}

		public object Call(object[] args)
		{
			method_(args[0], (int)args[1], (string)args[2]);
			return null;
		}
	}
}
