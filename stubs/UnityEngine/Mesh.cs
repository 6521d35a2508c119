// Stand-in for the engine's UnityEngine.Mesh and MeshFilter (the engine does not run here): vertex, uv, colour and triangle arrays kept, with the engine's checks; nothing is drawn.
namespace UnityEngine
{
	public class Mesh : Object
	{
		private Vector3[] vertices_ = new Vector3[0];
		private int[] triangles_ = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Color[] colors = new Color[0];

		public Vector3[] vertices
		{
			get { return vertices_; }
			set { vertices_ = value ?? new Vector3[0]; }
		}

		/// <summary>
		/// Indices past the vertex count are refused with an error, as the engine does.
		/// </summary>
		public int[] triangles
		{
			get { return triangles_; }
			set
			{
				foreach (int i in value)
					if (i < 0 || i >= vertices_.Length)
					{
						Debug.LogError("Mesh.triangles: index " + i + " is out of bounds of " + vertices_.Length + " vertices.");
						return;
					}
				triangles_ = value;
			}
		}

		/// <summary>
		/// The box around the vertices.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				if (vertices_.Length == 0)
					return new Bounds(Vector3.zero, Vector3.zero);
				Vector3 min = vertices_[0];
				Vector3 max = vertices_[0];
				foreach (Vector3 v in vertices_)
				{
					min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
					max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}

		/// <summary>
		/// Reorders data for drawing in the engine; nothing is drawn here, so the data stays as it is.
		/// </summary>
		public void Optimize()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}
}
