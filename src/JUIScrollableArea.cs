using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
[RequireComponent(typeof(tk2dUIScrollableArea))]
[RequireComponent(typeof(tk2dUILayout))]
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(tk2dUIItem))]
public class JUIScrollableArea : JObject {
	tk2dUIItem item_;	
	tk2dUIScrollableArea sc_;
	BoxCollider box_collider_; // Colliderfläche anpassen
	public Vector4 content_area_ = Vector4.zero; // left, right, top, bottom ränder der scrollbaren area, welche dann gecliped wird. left füt content 
	public Vector4 visible_area_ = Vector4.zero; // left, right, top, bottom ränder des sichtbaren bereichs, welche dann gecliped wird
	// funktionen die ausgeführt werden, wenn gescollt wird
    private Action<tk2dUIScrollableArea> scroll_callback_;
	// wie hoch zu scolende area absolut sein soll
	// wird bei der berechnung, im fall dass es positiv ist, nicht
	// mehr mit berechnet
	private float desired_scrollable_area_ = -1;
	
	public JUIScrollableArea()
	{
		
	}
	
	public override void Initialize ()
	{
		item_ = GetComponent (typeof(tk2dUIItem)) as tk2dUIItem;
		sc_ = GetComponent (typeof(tk2dUIScrollableArea)) as tk2dUIScrollableArea;
		box_collider_ = GetComponent (typeof(BoxCollider)) as BoxCollider;
		if (scroll_callback_ != null)
			SetScrollHandler(scroll_callback_);
	}
	
	public virtual void EnableSwipeScrolling()
	{
		sc_.allowSwipeScrolling = true;
	}
	
	public void __n168ecebe5a48f35a3e7490a6()
	{
		EnableSwipeScrolling();
	}
	
	public void ResumeSwipeScrolling()
	{
		EnableSwipeScrolling();
	}

	/// <summary>
	/// Works the scroll range out again from the children now shown.
	/// </summary>
	public void FilterScrollableComponentsInRange()
	{
		UpdateLayout();
	}

	public virtual void StopSwipeScrolling()
	{
		sc_.DisableSwipe();
	}
	
	public virtual void SetFixedContentLength(float val)
	{
		desired_scrollable_area_ = val;
	}
	
	/// <summary>
	/// Works out the content length and visible length of the scroll area from the visible children
	/// along the scroll axis.
	/// </summary>
	public override void UpdateLayout ()
	{
		JUIScrollableArea asd = this;
		Vector2 size = get_max_bounds();
		
		// A zero collider size keeps a hidden area from taking touches.
		if (visible_)
			asd.set_collider_size();
		else // sollte Kollisionsabfrage verhindern
			box_collider_.size = Vector3.zero;
		
		// Scrollarea Höhe calculieren
		if (sc_.contentContainer != null)
		{
			JObject cnt_obj = sc_.contentContainer.GetComponent (typeof(JObject)) as JObject;
			
			float top = float.MaxValue;
			float bottom = 0;
			// Margin is a share of the height plus a fixed amount, e.g. y = 0.1, height 500, w =
			// 20 gives 70.
			float content_margin = content_area_.y * size.y + content_area_.w;
			// A positive fixed length from SetFixedContentLength skips measuring the children.
			if (desired_scrollable_area_ <= 0)
			{
                // This assumes the content container holds a JObject; without children the length
                // is just the margin.
                if (cnt_obj.cChildren == null)
                {
                    top = 0;
                }
                else if (sc_.scrollAxes == tk2dUIScrollableArea.Axes.YAxis)
				{
					for(int i = 0; i < cnt_obj.cChildren.Count; i++)
					{
                        // Hidden children are left out, so the list shrinks to its visible
                        // entries.
                        if (!cnt_obj.cChildren[i].visible_) continue;

                        float pos_y = cnt_obj.cChildren[i].get_position().y;
                        float h = cnt_obj.cChildren[i].get_max_bounds().y;

                        // Despite the names, on the x axis top and bottom hold the left and right
                        // edges. Bottom starts at 0, so children at negative positions do not
                        // lower it.
                        bottom = Mathf.Max(bottom, pos_y + h);
                        top = Mathf.Min(top, pos_y);
					}
				}
				else
				{
					for(int i = 0; i < cnt_obj.cChildren.Count; i++)
					{
                        if (!cnt_obj.cChildren[i].visible_) continue;

                        float pos_x = cnt_obj.cChildren[i].get_position().x;
                        float w = cnt_obj.cChildren[i].get_max_bounds().x;

                        bottom = Mathf.Max(bottom, pos_x + w);
                        top = Mathf.Min(top, pos_x);
					}
				}
				
				// If no child is visible, top is reset so the length becomes 0 plus the margin.
				if (top == float.MaxValue)
					top = 0;
				sc_.ContentLength = bottom - top + content_margin;
			}
			else 
			{
				sc_.ContentLength = desired_scrollable_area_ + content_margin;
			}
				
			// An all-zero visible_area_ means unset; the whole object size is then used, at least
			// 30.
			if (visible_area_ != Vector4.zero)
			{
				// die sichtbare area an die größe des obj mit rändern setzen
				// desweiteren an verkleinerung des parentobj anbinden
				if (sc_.scrollAxes == tk2dUIScrollableArea.Axes.YAxis)
					sc_.VisibleAreaLength = visible_area_.y * size.y + visible_area_.w;
				else
					sc_.VisibleAreaLength = visible_area_.x * size.x + visible_area_.z;
			}
			else // wenn visible area nicht definiert, dann die ganze fläche
			{
				if (sc_.scrollAxes == tk2dUIScrollableArea.Axes.YAxis)
					sc_.VisibleAreaLength = Mathf.Max (size.y, 30);
				else
					sc_.VisibleAreaLength = Mathf.Max (size.x, 30);
			}
		}
	}
	
	public virtual void SetColliderEnabled(bool val)
	{
		JUIScrollableArea asd = this;
		if (val)
			asd.set_collider_size();
		else // sollte Kollisionsabfrage verhindern
			box_collider_.size = Vector3.zero;
		
	}
	
	public virtual void SetScrollValue(float perc)
	{
		sc_.Value = perc;
	}
	
	public virtual float GetScrollValue()
	{
		return sc_.Value;
	}

    /// <summary>
    /// Before Initialize the handler is only stored, and Initialize attaches it later. Afterwards
    /// the old handler is removed first, so it never fires twice.
    /// </summary>
    public virtual void SetScrollHandler(Action<tk2dUIScrollableArea> callback)
    {
        if (sc_ == null)
        {
            scroll_callback_ = callback;
            return;
        }

        if (scroll_callback_ != null)
			sc_.OnScroll -= scroll_callback_;


        scroll_callback_ = null;

        if (callback != null)
        {
            sc_.OnScroll += callback;
            scroll_callback_ = callback;
        }
    }
	
	/// <summary>
	/// The collider is centred at half its size, so it spans from the local origin to the full
	/// bounds.
	/// </summary>
	private void set_collider_size()
	{
        Vector2 size = get_max_bounds();
        float w = size.x ;
        float h = size.y ;
        box_collider_.center = new Vector3(w / 2.0f, h / 2.0f, box_collider_.center.z);
		box_collider_.size = new Vector3(w,h, box_collider_.size.z);
	}
	
	public virtual tk2dUIScrollableArea.Axes GetScrollAxes()
	{
		return sc_.scrollAxes;
	}
}
