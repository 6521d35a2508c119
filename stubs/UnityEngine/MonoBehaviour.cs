// Stand-in for the engine's UnityEngine.MonoBehaviour (the engine does not run here): a script component with coroutines, run by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines_ = new List<Coroutine>();

		/// <summary>
		/// Runs the routine up to its first yield now; EngineLoop resumes it each frame after Update.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine, this);
			coroutines_.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			System.Reflection.MethodInfo m = EngineLoop.FindMessage(GetType(), methodName);
			return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			StartCoroutine(InvokeLater(methodName, time));
		}

		private IEnumerator InvokeLater(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			System.Reflection.MethodInfo m = EngineLoop.FindMessage(GetType(), methodName);
			if (m != null)
				m.Invoke(this, null);
		}
	}

	public class YieldInstruction
	{
		internal virtual bool KeepWaiting
		{
			get { return false; }
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		private readonly float until_;

		public WaitForSeconds(float seconds)
		{
			until_ = Time.time + seconds;
		}

		internal override bool KeepWaiting
		{
			get { return Time.time < until_; }
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>
	/// A running routine: what it yielded is waited for (a WaitForSeconds, another coroutine, a
	/// download or a nested routine) before it is resumed. An exception ends it and is logged.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator routine_;
		private readonly MonoBehaviour owner_;
		private object waiting_for_;
		private bool done_;

		internal Coroutine(IEnumerator routine, MonoBehaviour owner)
		{
			routine_ = routine;
			owner_ = owner;
		}

		internal override bool KeepWaiting
		{
			get { return !done_; }
		}

		internal bool IsDone
		{
			get { return done_; }
		}

		internal void Stop()
		{
			done_ = true;
			owner_.coroutines_.Remove(this);
		}

		internal void Step()
		{
			if (done_)
				return;
			if (waiting_for_ is YieldInstruction y && y.KeepWaiting)
				return;
			if (waiting_for_ is WWW w && !w.isDone)
				return;
			waiting_for_ = null;
			bool more;
			try
			{
				more = routine_.MoveNext();
			}
			catch (System.Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Stop();
				return;
			}
			object current = routine_.Current;
			if (current is IEnumerator nested)
				current = owner_.StartCoroutine(nested);
			waiting_for_ = current;
		}
	}
}
