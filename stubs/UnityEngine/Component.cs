// Stand-in for the engine's UnityEngine.Component (the engine does not run here): a part attached to a game object.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject game_object_;

		public GameObject gameObject
		{
			get { return game_object_; }
		}

		public Transform transform
		{
			get { return game_object_.transform; }
		}

		public override string name
		{
			get { return game_object_.name; }
			set { game_object_.name = value; }
		}

		public string tag
		{
			get { return game_object_.tag; }
			set { game_object_.tag = value; }
		}

		public T GetComponent<T>()
		{
			return game_object_.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return game_object_.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return game_object_.GetComponent(type);
		}

		public T[] GetComponents<T>()
		{
			return game_object_.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return game_object_.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return game_object_.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return game_object_.GetComponentsInChildren<T>(includeInactive);
		}
	}

	/// <summary>
	/// A component that can be switched on and off.
	/// </summary>
	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awoken_;
		internal bool started_;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}
}
