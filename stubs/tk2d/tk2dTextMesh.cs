// Stand-in for 2D Toolkit's tk2dTextMesh and tk2dFontData (outside code, not available here): text measured through its font and committed to a mesh of its size; nothing is drawn.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = new Color(1f, 1f, 1f, 1f);
	public Vector3 scale = new Vector3(1f, 1f, 1f);
	public tk2dFontData font = new tk2dFontData();

	/// <summary>
	/// The size the string takes at the current scale: the width of its longest line and, as in
	/// 2D Toolkit, a negative height (lines go down from the origin).
	/// </summary>
	public Vector2 GetMeshDimensionsForString(string str)
	{
		if (string.IsNullOrEmpty(str))
			return Vector2.zero;
		string[] lines = str.Split('\n');
		int longest = 0;
		foreach (string l in lines)
			longest = Mathf.Max(longest, l.Length);
		return new Vector2(longest * font.advance * scale.x, -lines.Length * font.lineHeight * scale.y);
	}

	/// <summary>
	/// Builds the mesh for the current text and scale: one quad covering it.
	/// </summary>
	public void Commit()
	{
		Vector2 d = GetMeshDimensionsForString(text);
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter.mesh == null)
			filter.mesh = new Mesh();
		filter.mesh.vertices = new Vector3[] { Vector3.zero, new Vector3(d.x, 0f, 0f), new Vector3(d.x, d.y, 0f), new Vector3(0f, d.y, 0f) };
	}
}

/// <summary>
/// A bitmap font: every character the same advance, and a line height.
/// </summary>
public class tk2dFontData
{
	public float advance = 10f;
	public float lineHeight = 20f;
}
