/*
 * Shows a texture on a quad mesh that is built on demand. On its first call SetTexture creates the
 * mesh, filter, renderer and material, and on every call it rebuilds the corners, UVs, colors and
 * triangles for the given texture. SetVisible toggles only the renderer, so it has no effect
 * before the first SetTexture.
 */
using UnityEngine;
using Core;

#pragma warning disable 0168
#pragma warning disable 0219

[System.Serializable]
public class JDynamicSprite : JObject
{
	private Mesh mesh_;
	private MeshRenderer meshRenderer_;
	private MeshFilter meshFilter_;
	private Material material_;

	public JDynamicSprite()
	{
	}

	public override void SetVisible(bool visible)
	{
		if (meshRenderer_ != null) meshRenderer_.enabled = visible;
	}

	/// <summary>
	/// Later calls reuse the existing mesh and material and only replace the texture and geometry.
	/// </summary>
	public virtual void SetTexture(Texture tex, Vector2 size)
	{
		if (mesh_ == null)
		{
			Mesh mesh;
			MeshFilter mf;
			MeshRenderer mr;

			mesh = new Mesh();
			mf = gameObject.AddComponent<MeshFilter>();
			mr = gameObject.AddComponent<MeshRenderer>();
			mf.mesh = mesh;
			// The new renderer takes the current visibility, since SetVisible could not reach it
			// before it existed.
			mr.enabled = IsVisible();
			mesh_ = mesh;
			meshRenderer_ = mr;
			meshFilter_ = mf;
			material_ = new Material(Shader.Find("Uni2D/Default"));
			meshRenderer_.material = material_;
		}

		material_.SetTexture("_MainTex", tex);

		float x, y, x2, y2, scale;

		// The corner offset is the texture size divided by loader values, and x2 and y2 are the
		// full width and height.
		x = -tex.width / AssemblyLoader.ReadFloat(1476);
		y = -tex.height / AssemblyLoader.ReadFloat(1480);
		x2 = tex.width;
		y2 = tex.height;
		scale = AssemblyLoader.Read(1484);

		// When the size area exceeds the loader threshold, the quad fits inside size with its
		// aspect kept, and the scale is capped by the loader limit. Example: a 200x100 texture in
		// a 100x100 size gives min(0.5, 1) = 0.5.
		if ((size.x * size.y) > AssemblyLoader.Read(1488))
		{
			scale = Mathf.Min(size.x / tex.width, size.y / tex.height);
			if (scale > AssemblyLoader.Read(1492)) scale = AssemblyLoader.Read(1496);
		}
		x *= scale;
		y *= scale;
		x2 *= scale;
		y2 *= scale;

		Vector3[] vertices;
		Vector2[] uv;
		Color[] colors;

		vertices = new Vector3[AssemblyLoader.Read(1500)];
		uv = new Vector2[AssemblyLoader.Read(1504)];
		colors = new Color[AssemblyLoader.Read(1508)];

		uv[AssemblyLoader.Read(1512)] = new Vector2(AssemblyLoader.Read(1516), AssemblyLoader.Read(1520));
		uv[AssemblyLoader.Read(1524)] = new Vector2(AssemblyLoader.Read(1528), AssemblyLoader.Read(1532));
		uv[AssemblyLoader.Read(1536)] = new Vector2(AssemblyLoader.Read(1540), AssemblyLoader.Read(1544));
		uv[AssemblyLoader.Read(1548)] = new Vector2(AssemblyLoader.Read(1552), AssemblyLoader.Read(1556));
		colors[AssemblyLoader.Read(1560)] = new Color(AssemblyLoader.Read(1564), AssemblyLoader.Read(1568), AssemblyLoader.Read(1572), AssemblyLoader.Read(1576));
		colors[AssemblyLoader.Read(1580)] = new Color(AssemblyLoader.Read(1584), AssemblyLoader.Read(1588), AssemblyLoader.Read(1592), AssemblyLoader.Read(1596));
		colors[AssemblyLoader.Read(1600)] = new Color(AssemblyLoader.Read(1604), AssemblyLoader.Read(1608), AssemblyLoader.Read(1612), AssemblyLoader.Read(1616));
		colors[AssemblyLoader.Read(1620)] = new Color(AssemblyLoader.Read(1624), AssemblyLoader.Read(1628), AssemblyLoader.Read(1632), AssemblyLoader.Read(1636));
		vertices[AssemblyLoader.Read(1640)] = new Vector3(x, y, AssemblyLoader.Read(1644));
		vertices[AssemblyLoader.Read(1648)] = new Vector3(x + x2, y, AssemblyLoader.Read(1652));
		vertices[AssemblyLoader.Read(1656)] = new Vector3(x + x2, y + y2, AssemblyLoader.Read(1660));
		vertices[AssemblyLoader.Read(1664)] = new Vector3(x, y + y2, AssemblyLoader.Read(1668));
		mesh_.vertices = vertices;
		int[] indeces;
		indeces = new int[AssemblyLoader.Read(1672)];
		// The triangle indices come from the loader at a fixed offset rather than being computed
		// here.
		AssemblyLoader.Read(indeces, 1676);
		mesh_.triangles = indeces;
		mesh_.uv = uv;
		mesh_.Optimize();
	}
}
