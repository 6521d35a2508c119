// Stand-in for the Boo language runtime's Boo.Lang.GenericGeneratorEnumerator (not served by NuGet): the state of one run of a generator; a subclass without a MoveNext of its own yields nothing.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	[System.Serializable]
	public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
	{
		protected T _current;

		protected int _state;

		public T Current
		{
			get { return _current; }
		}

		object IEnumerator.Current
		{
			get { return _current; }
		}

		public virtual bool MoveNext()
		{
			return false;
		}

		/// <summary>
		/// Hands out a value and moves to the given state; MoveNext returns what this returns.
		/// </summary>
		protected bool Yield(int state, T value)
		{
			_state = state;
			_current = value;
			return true;
		}

		public virtual void Reset()
		{
			throw new System.NotSupportedException();
		}

		public virtual void Dispose()
		{
		}
	}
}
