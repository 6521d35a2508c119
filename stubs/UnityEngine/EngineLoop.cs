// Stand-in for the engine's player loop (the engine does not run here): wakes behaviours and calls their Start, Update and LateUpdate by name each frame, then resumes their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal static readonly List<GameObject> objects_ = new List<GameObject>();
		private static readonly List<Behaviour> behaviours_ = new List<Behaviour>();
		private static readonly Dictionary<string, MethodInfo> messages_ = new Dictionary<string, MethodInfo>();

		public static int frameCount
		{
			get; private set;
		}

		/// <summary>
		/// Finds a message method (Awake, Update...) by name, public or not, taking no arguments.
		/// </summary>
		internal static MethodInfo FindMessage(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!messages_.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages_[key] = m;
			}
			return m;
		}

		/// <summary>
		/// Calls a message by name; an exception is logged and the loop goes on, as in the engine.
		/// </summary>
		internal static object Send(Behaviour b, string name)
		{
			MethodInfo m = FindMessage(b.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return null;
		}

		internal static void Wake(Behaviour b)
		{
			if (b.awoken_)
				return;
			b.awoken_ = true;
			behaviours_.Add(b);
			Send(b, "Awake");
			if (b.enabled)
				Send(b, "OnEnable");
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.Components.ToArray())
				if (c is Behaviour b)
					Wake(b);
			foreach (Transform child in go.transform.children_.ToArray())
				AwakeTree(child.gameObject);
		}

		/// <summary>
		/// One frame: time moves on by Time.deltaTime, then Start (once), Update, the coroutines and
		/// LateUpdate run on every active and enabled behaviour, in the order they were woken.
		/// </summary>
		public static void RunFrame()
		{
			Time.Advance();
			behaviours_.RemoveAll(b => b == null);
			Behaviour[] live = behaviours_.ToArray();
			foreach (Behaviour b in live)
				if (b != null && b.isActiveAndEnabled && !b.started_)
				{
					b.started_ = true;
					object r = Send(b, "Start");
					if (r is IEnumerator routine && b is MonoBehaviour mb)
						mb.StartCoroutine(routine);
				}
			foreach (Behaviour b in live)
				if (b != null && b.started_ && b.isActiveAndEnabled)
					Send(b, "Update");
			foreach (Behaviour b in live)
				if (b is MonoBehaviour mb && mb != null && mb.isActiveAndEnabled)
					foreach (Coroutine c in mb.coroutines_.ToArray())
						c.Step();
			foreach (Behaviour b in live)
				if (b != null && b.started_ && b.isActiveAndEnabled)
					Send(b, "LateUpdate");
			Input.EndFrame();
			frameCount++;
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				RunFrame();
		}

		/// <summary>
		/// Drops every object, as loading an empty scene does; used between tests.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects_.ToArray())
				if (go != null && go.transform.parent == null)
					go.DestroyTree();
			objects_.Clear();
			behaviours_.Clear();
			Time.Reset();
			Input.Reset();
		}
	}
}
