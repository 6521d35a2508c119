// Stand-in for the engine's UnityEngine.GameObject (the engine does not run here): a named node that holds components and a transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		private readonly List<Component> components_ = new List<Component>();
		private bool active_self_ = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			EngineLoop.objects_.Add(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform
		{
			get { return (Transform)components_[0]; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active_self_; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return active_self_ && !destroyed_ && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		/// <summary>
		/// Behaviours that become active for the first time are woken, as the engine does.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active_self_ == value)
				return;
			active_self_ = value;
			// Unlike the engine, switching the object off sends no OnDisable, and switching it on
			// again sends no OnEnable: AwakeTree wakes only behaviours not yet woken, so each
			// behaviour gets Awake and OnEnable once.
			if (activeInHierarchy)
				EngineLoop.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Adds the components named by RequireComponent first, then the component, and wakes it when
		/// the object is active.
		/// </summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
					if (needed != null && !needed.IsAbstract && GetComponent(needed) == null)
						AddComponent(needed);
			// A second Transform is created here too, whereas the engine refuses it with an error
			// and returns null.
			Component c = (Component)Activator.CreateInstance(type);
			c.game_object_ = this;
			components_.Add(c);
			if (c is Behaviour b && activeInHierarchy)
				EngineLoop.Wake(b);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			components_.Remove(c);
			c.destroyed_ = true;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components_)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components_)
				if (c.GetType().Name == type)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components_)
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		/// <summary>
		/// This object's components and its descendants' in depth-first order; inactive ones only when asked.
		/// </summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			CollectComponents(found, includeInactive);
			return found.ToArray();
		}

		private void CollectComponents<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components_)
				if (c is T t)
					found.Add(t);
			foreach (Transform child in transform.children_)
				child.gameObject.CollectComponents(found, includeInactive);
		}

		internal List<Component> Components
		{
			get { return components_; }
		}

		/// <summary>
		/// Finds an active object by name, or by a slash-separated path from a root object.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject root in EngineLoop.objects_.ToArray())
			{
				if (root == null || root.transform.parent != null)
					continue;
				if (parts.Length == 1)
				{
					GameObject found = FindByName(root, name);
					if (found != null)
						return found;
				}
				else if (root.name == parts[0] && root.activeInHierarchy)
				{
					Transform t = root.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
					if (t != null && t.gameObject.activeInHierarchy)
						return t.gameObject;
				}
			}
			return null;
		}

		private static GameObject FindByName(GameObject go, string name)
		{
			if (!go.activeInHierarchy)
				return null;
			if (go.name == name)
				return go;
			foreach (Transform child in go.transform.children_)
			{
				GameObject found = FindByName(child.gameObject, name);
				if (found != null)
					return found;
			}
			return null;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children_.ToArray())
				child.gameObject.DestroyTree();
			transform.SetParent(null);
			foreach (Component c in components_)
				c.destroyed_ = true;
			destroyed_ = true;
			EngineLoop.objects_.Remove(this);
		}
	}
}
