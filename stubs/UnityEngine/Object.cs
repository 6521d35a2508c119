// Stand-in for the engine's UnityEngine.Object (the engine does not run here): a named object that compares equal to null once destroyed.
namespace UnityEngine
{
	public class Object
	{
		private string name_ = string.Empty;
		internal bool destroyed_;

		public virtual string name
		{
			get { return name_; }
			set { name_ = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool a_null = ReferenceEquals(a, null) || a.destroyed_;
			bool b_null = ReferenceEquals(b, null) || b.destroyed_;
			if (a_null || b_null)
				return a_null && b_null;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : (other == null && this == null);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>
		/// Destroys a game object with its children and components, or removes one component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null)
				return;
			if (obj is GameObject go)
				go.DestroyTree();
			else if (obj is Component c)
				c.gameObject.RemoveComponent(c);
			else
				obj.destroyed_ = true;
		}

		public static void Destroy(Object obj, float delay)
		{
			Destroy(obj);
		}

		/// <summary>
		/// The first live component of this type on an active object, or null.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject go in EngineLoop.objects_.ToArray())
				if (go != null && go.activeInHierarchy)
					foreach (Component c in go.Components)
						if (c is T t && c != null)
							return t;
			return null;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
		}
	}
}
