// Stand-in for the engine's UnityEngine.Transform (the engine does not run here): the parent/child tree with local and world position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		private Transform parent_;
		internal readonly List<Transform> children_ = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return parent_; }
			set { SetParent(value); }
		}

		/// <summary>
		/// The child keeps its local values, so its world placement follows the new parent; Unity's
		/// SetParent(p) keeps the world placement instead.
		/// </summary>
		public void SetParent(Transform p)
		{
			if (parent_ != null)
				parent_.children_.Remove(this);
			parent_ = p;
			if (p != null)
			{
				p.children_.Add(this);
				if (gameObject.activeInHierarchy)
					EngineLoop.AwakeTree(gameObject);
			}
		}

		/// <summary>
		/// worldPositionStays is ignored here; in Unity a true value adjusts the local values to
		/// hold the world placement.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			SetParent(p);
		}

		public Transform root
		{
			get { return parent_ == null ? this : parent_.root; }
		}

		public int childCount
		{
			get { return children_.Count; }
		}

		public Transform GetChild(int index)
		{
			return children_[index];
		}

		/// <summary>
		/// Finds a child by name, or a descendant by a slash-separated path of names.
		/// </summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children_)
					if (child.name == part)
					{
						next = child;
						break;
					}
				if (next == null)
					return null;
				current = next;
			}
			return current;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		public IEnumerator GetEnumerator()
		{
			return children_.ToArray().GetEnumerator();
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = parent_ == null ? new Vector3(1f, 1f, 1f) : parent_.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Quaternion rotation
		{
			get { return parent_ == null ? localRotation : parent_.rotation * localRotation; }
			set { localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value; }
		}

		public Vector3 position
		{
			get { return parent_ == null ? localPosition : parent_.TransformPoint(localPosition); }
			set { localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 scaled = new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			Vector3 local = localRotation * scaled + localPosition;
			return parent_ == null ? local : parent_.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = parent_ == null ? p : parent_.InverseTransformPoint(p);
			Vector3 unrotated = Quaternion.Inverse(localRotation) * (local - localPosition);
			return new Vector3(Div(unrotated.x, localScale.x), Div(unrotated.y, localScale.y), Div(unrotated.z, localScale.z));
		}

		private static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		/// <summary>
		/// v is added unturned here; Unity's Translate(v) turns v by the object's rotation first.
		/// </summary>
		public void Translate(Vector3 v)
		{
			localPosition = localPosition + v;
		}
	}
}
