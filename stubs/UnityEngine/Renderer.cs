// Stand-in for the engine's UnityEngine.Renderer (the engine does not run here): keeps whether it is enabled and its materials, and reports bounds; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		/// <summary>
		/// The engine hands out a copy of the shared material here; one material per renderer is kept.
		/// </summary>
		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		/// <summary>
		/// World-space bounds of what the object shows: the size its text or mesh gives, times the
		/// object's scale, centred on its position.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.zero;
				TextMesh text = GetComponent<TextMesh>();
				MeshFilter filter = GetComponent<MeshFilter>();
				if (text != null)
					size = text.MeasureSize();
				else if (filter != null && filter.mesh != null)
					size = filter.mesh.bounds.size;
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y), size.z * Mathf.Abs(s.z)));
			}
		}
	}
}

namespace UnityEngine
{
	/// <summary>
	/// The renderer that sprites and text meshes draw through; here it draws nothing.
	/// </summary>
	public class MeshRenderer : Renderer
	{
	}
}
