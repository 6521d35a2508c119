// Stand-in for 2D Toolkit's tk2dUIMask (outside code, not available here): a rectangle in front of its depth that hides what lies outside it; the mask mesh is built from its size, nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class tk2dUIMask : MonoBehaviour
{
	public Vector2 size = new Vector2(1f, 1f);
	public float depth = 1f;

	/// <summary>
	/// Builds the mask mesh: a quad of the size, from the origin, at the mask depth.
	/// </summary>
	public void Build()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter.mesh == null)
			filter.mesh = new Mesh();
		filter.mesh.vertices = new Vector3[] { new Vector3(0f, 0f, depth), new Vector3(size.x, 0f, depth), new Vector3(size.x, size.y, depth), new Vector3(0f, size.y, depth) };
	}
}
