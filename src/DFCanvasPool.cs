using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

/// <summary>
/// A scrolling canvas whose items stand at positions given by the caller, not on a grid. Its items
/// are its child objects, in order; each is placed, sized and handed to the binder with its index.
/// </summary>
[System.Serializable]
public class DFCanvasPool : JObject
{
	private Vector2 content_size_;
	private float scroll_position_;

	/// <summary>
	/// Places one item per position (as SetPosition takes it), sizes it by its rect (as SetSize
	/// takes it) and calls binder(index, item) for each. Positions beyond the items are left out.
	/// The content grows to hold the farthest item by its extent in sizes.
	/// </summary>
	public void __nc82ba1f932f71647adf62538(List<Vector4> positions, List<Vector4> rects, List<Vector2> sizes, ICallable binder)
	{
		content_size_ = Vector2.zero;
		int count = cChildren == null ? 0 : Mathf.Min(positions.Count, cChildren.Count);
		for (int i = 0; i < positions.Count; i++)
		{
			content_size_.x = Mathf.Max(content_size_.x, Mathf.Abs(positions[i].z) + sizes[i].x);
			content_size_.y = Mathf.Max(content_size_.y, Mathf.Abs(positions[i].w) + sizes[i].y);
		}
		for (int i = 0; i < count; i++)
		{
			JObject item = cChildren[i];
			item.SetPosition(positions[i]);
			item.SetSize(rects[i]);
			item.SetActive(true);
			binder.Call(new object[] { i, item });
		}
		ApplyScroll();
	}

	/// <summary>
	/// Scrolls to a share of the content, 0 at the start and 1 at the end.
	/// </summary>
	public void __n29c09a4c5ded301c20b8bd25(float position)
	{
		scroll_position_ = Mathf.Clamp01(position);
		ApplyScroll();
	}

	/// <summary>
	/// The size of the content from the last build.
	/// </summary>
	public Vector2 __n14f651836c8c14cc190c7894()
	{
		return content_size_;
	}

	public void __n35ca2478f67de0b2fee087ba()
	{
		SetActive(true);
	}

	public void __n168ecebe5a48f35a3e7490a6()
	{
		SetActive(false);
	}

	/// <summary>
	/// Shifts the canvas by the scrolled share of the content that exceeds its own height.
	/// </summary>
	private void ApplyScroll()
	{
		float overflow = Mathf.Max(0f, content_size_.y - GetSize().y);
		Vector3 position = transform.localPosition;
		position.y = overflow * scroll_position_;
		transform.localPosition = position;
	}
}
