/*
 * Shows a long list in a scroll area by reusing a fixed set of child slots. GetChildItems finds
 * the slots under ScrollPanel by name and caches them. RefreshLayout, reached through Initialize,
 * works out how many slots fit across the scroll axis and along it. Populate records the item
 * count and callback, sizes the content, and calls UpdateItems. UpdateItems also runs on every
 * scroll through RelayoutItems: it finds the first visible row, places each slot, and passes the
 * slot's list index and the slot to the callback. While _suspend_update is set, UpdateItems does
 * nothing.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using UnityEngine;
using ICallable = Boo.Lang.ICallable;

[Serializable]
public class DFObjectPool : JObject
{
	/// <summary>
	/// Slots are looked up as prefix_0, prefix_1 and so on, and the search stops at the first
	/// missing name.
	/// </summary>
	public string item_prefix_;

	public Vector2 margin_ = new Vector2(0f, 0f);

	/// <summary>
	/// The product of both components must be positive, or RefreshLayout logs an error and stops.
	/// </summary>
	public Vector2 item_size_ = new Vector2(200f, 200f);

	private JUIScrollableArea _scrollable_area;

	private JObject _scroll_panel;

	private JObject _pool_item;

	private JObject[] _child_items;

	/// <summary>
	/// Slots per row across the scroll axis; _num_item_v counts rows along it. UpdateItems will not
	/// lay out while their product is 0 or less.
	/// </summary>
	private int _num_item_h;

	private int _num_item_v;

	private Vector2 _final_item_size = new Vector2(0f, 0f);

	private bool _always_show_initialized;

	private int _item_count;

	private ICallable _new_item_deleg;

	private int _total_items;

	/// <summary>
	/// First row shown by the last layout. A value of -1 forces the next UpdateItems to lay out
	/// again, and CallOnItem does nothing while it is negative.
	/// </summary>
	private float _num_item_current = -1f;

	/// <summary>
	/// Clip size at the last layout. A change here forces a new layout even when the first row is
	/// the same.
	/// </summary>
	private Vector2 _updated_clipping = new Vector2(0f, 0f);

	private bool _suspend_update;

	/// <summary>
	/// Row indices that take _special_height of extra length along the scroll axis.
	/// </summary>
	private List<int> _special_indices;

	private float _special_height;

	/// <summary>
	/// Per-row extra lengths. UpdateItems reads them only when _index_list_active is set.
	/// </summary>
	private List<int> _index_list;

	private List<int> _index_list_heights;

	private bool _index_list_active;

	private int _line_space;

	public DFObjectPool()
	{
	}

	public override void BindControls()
	{
		_scrollable_area = (JUIScrollableArea)__nf2b7ac36c085b4414e994c3a("ScrollArea");
		_scroll_panel = _scrollable_area.__nf2b7ac36c085b4414e994c3a("ScrollPanel");
		_pool_item = _scroll_panel.__nf2b7ac36c085b4414e994c3a("Item");
		_scrollable_area.SetScrollHandler(ScrollAreaActionAdapter.Adapt(new VoidCallback(RelayoutItems)));
		_child_items = GetChildItems();
	}

	/// <summary>
	/// When it starts, after its scroll area, the pool binds its parts and lays out its slots.
	/// </summary>
	public override void Initialize()
	{
		BindControls();
		RefreshLayout();
	}

	public virtual void RefreshLayout()
	{
		_always_show_initialized = true;
		if (GetChildItems().Length == 0)
		{
			Debug.LogError("Pool item was LE 0");
			return;
		}
		Vector2 vector = item_size_;
		if (!(vector.x * vector.y > 0f))
		{
			Debug.LogError("Item size was LE 0");
			return;
		}
		Vector2 vector2 = __nabaf3907d9d8ae0f0abff3e5();
		// Axis value 0 means rows run across x and scroll along y; any other value swaps the axes.
		// For example, a 430-wide clip with margin 15 and item width 200 gives Floor(400 / 200) =
		// 2 per row. A 500-high clip with item height 200 gives Ceil(2.5) + 2 = 5 rows.
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			_num_item_h = (int)Mathf.Floor((vector2.x - margin_.x * 2f) / vector.x);
			_num_item_v = (int)(Mathf.Ceil(vector2.y / vector.y) + 2f);
		}
		else
		{
			_num_item_h = (int)Mathf.Floor((vector2.y - margin_.y * 2f) / vector.y);
			_num_item_v = (int)(Mathf.Ceil(vector2.x / vector.x) + 2f);
		}
		// With too few slots, the row count drops to what the slots can fill: 9 slots at 2 per row
		// gives 4 rows.
		if (_num_item_h * _num_item_v > GetChildItems().Length)
		{
			_num_item_v = (int)Mathf.Floor(GetChildItems().Length / _num_item_h);
		}
		if (_num_item_h * _num_item_v <= 0)
		{
			Debug.LogError("num_item_h or num_item_v was LE 0");
			return;
		}
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			// The cell width is stretched to fill the clip between the margins, while the length
			// along the axis stays item_size_.
			_final_item_size = new Vector2((vector2.x - margin_.x * 2f) / (float)_num_item_h, item_size_.y);
		}
		else
		{
			_final_item_size = new Vector2((vector2.y - margin_.y * 2f) / (float)_num_item_h, item_size_.x);
		}
		UpdateItems();
	}

	public virtual void Populate(int count, ICallable callback)
	{
		Populate(count, callback, (List<int>)null, 0f);
	}

	/// <summary>
	/// Fixed-size mode clears any index list. The content length is the margins plus item length
	/// times the rounded-up row count plus the special rows. For example, 10 items at 3 per row,
	/// length 200 and margin 15 give 30 + 800 = 830.
	/// </summary>
	public virtual void Populate(int count, ICallable callback, List<int> specialIndices, float specialHeight)
	{
		// Updates are held while the slots are hidden and the size is worked out, then let go
		// for the first layout of the new list.
		_suspend_update = true;
		_index_list = null;
		_index_list_heights = null;
		_special_indices = specialIndices;
		_special_height = specialHeight;
		_total_items = count;
		_new_item_deleg = callback;
		float num = _total_items;
		_num_item_current = -1f;
		for (int i = 0; i < GetChildItems().Length; i++)
		{
			GetChildItems()[i].__naa885d1d2fc9879a4af1d726(false);
		}
		Vector2 vector = __nabaf3907d9d8ae0f0abff3e5();
		// This recomputes the slots per row from the clip, but _num_item_v is set only in
		// RefreshLayout, so RefreshLayout must have run first.
		_num_item_h = (((int)_scrollable_area.GetScrollAxes() != 0) ? ((int)Mathf.Floor((vector.y - margin_.y * 2f) / item_size_.y)) : ((int)Mathf.Floor((vector.x - margin_.x * 2f) / item_size_.x)));
		// Integer division counts the full rows, so 10 items at 3 per row give 3. Only special
		// rows before that row are counted.
		int num2 = count / _num_item_h;
		int num3 = CountSpecialBefore(num2);
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			_pool_item.__n0ce3940bebf2b22a5d2108ec(new Vector4(0, 0, 0, margin_.y * 2f + item_size_.y * Mathf.Ceil(num / _num_item_h) + num3 * _special_height));
		}
		else
		{
			_pool_item.__n0ce3940bebf2b22a5d2108ec(new Vector4(0, 0, margin_.x * 2f + item_size_.x * Mathf.Ceil(num / _num_item_h) + num3 * _special_height, 0));
		}
		_suspend_update = false;
		UpdateItems();
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			_scrollable_area.SetFixedContentLength(margin_.y * 2f + item_size_.y * Mathf.Ceil(num / _num_item_h) + num3 * _special_height);
		}
		else
		{
			_scrollable_area.SetFixedContentLength(margin_.x * 2f + item_size_.x * Mathf.Ceil(num / _num_item_h) + num3 * _special_height);
		}
		_scrollable_area.UpdateLayout();
	}

	public virtual void Populate(int count, ICallable callback, List<int> indexList)
	{
		Populate(count, callback, indexList, (List<int>)null);
	}

	/// <summary>
	/// Variable-size mode. Each indexList entry adds its value plus _line_space on top of the
	/// leading margin: margin 10, entries 5 and 20, and spacing 4 give 43. indexList must be
	/// non-null because its Count is read.
	/// </summary>
	public virtual void Populate(int count, ICallable callback, List<int> indexList, List<int> indexHeights)
	{
		_suspend_update = true;
		_index_list = indexList;
		_index_list_heights = indexHeights;
		_special_indices = null;
		_total_items = count;
		_new_item_deleg = callback;
		float num = _total_items;
		Vector2 vector = __nabaf3907d9d8ae0f0abff3e5();
		int num2;
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			num2 = (int)margin_.y;
			_num_item_h = (int)Mathf.Floor((vector.x - margin_.x * 2f) / item_size_.x);
		}
		else
		{
			num2 = (int)margin_.x;
			_num_item_h = (int)Mathf.Floor((vector.y - margin_.y * 2f) / item_size_.y);
		}
		_num_item_current = -1f;
		for (int i2 = 0; i2 < GetChildItems().Length; i2++)
		{
			GetChildItems()[i2].__naa885d1d2fc9879a4af1d726(false);
		}
		for (int i = 0; i < _index_list.Count; i++)
		{
			num2 += _index_list[i] + _line_space;
		}
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			_pool_item.__n0ce3940bebf2b22a5d2108ec(new Vector4(0, 0, 0, margin_.y * 2f + item_size_.y * Mathf.Ceil(num / _num_item_h) + num2));
		}
		else
		{
			_pool_item.__n0ce3940bebf2b22a5d2108ec(new Vector4(0, 0, margin_.x * 2f + item_size_.x * Mathf.Ceil(num / _num_item_h) + num2, 0));
		}
		_suspend_update = false;
		UpdateItems();
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			_scrollable_area.SetFixedContentLength(margin_.y * 2f + item_size_.y * Mathf.Ceil(num / _num_item_h) + num2);
		}
		else
		{
			_scrollable_area.SetFixedContentLength(margin_.x * 2f + item_size_.x * Mathf.Ceil(num / _num_item_h) + num2);
		}
		_scrollable_area.UpdateLayout();
	}

	public virtual void CallOnItem(int index, ICallable action)
	{
		if (RuntimeServices.EqualityOperator(action, null))
		{
			return;
		}
		if (!(_num_item_current >= 0f))
		{
			return;
		}
		// A list index maps to a slot by subtracting the first shown row times the slots per row.
		// Index 14 with first row 4 and 3 per row gives slot 2. Results outside the slot array are
		// ignored.
		int num = (int)(index - _num_item_current * _num_item_h);
		if (num >= 0 && num < GetChildItems().Length)
		{
			action.Call(new object[] { GetChildItems()[num] });
		}
	}

	public virtual void ForEachItem(ICallable action)
	{
		for (int i = 0; i < GetChildItems().Length; i++)
		{
			action.Call(new object[] { GetChildItems()[i] });
		}
	}

	public void __n96a3248e333f607d15a6dfef(ICallable action)
	{
		ForEachItem(action);
	}

	public virtual void ResetScroll()
	{
		_num_item_current = -1f;
		UpdateItems();
	}

	public virtual void SetScrollPosition(float position)
	{
		_scrollable_area.SetScrollValue(position);
		UpdateItems();
	}

	public virtual float GetScrollPosition()
	{
		return _scrollable_area.GetScrollValue();
	}

	public virtual void StepBackward()
	{
		_scrollable_area.StopSwipeScrolling();
	}

	public virtual void StepForward()
	{
		_scrollable_area.__n168ecebe5a48f35a3e7490a6();
	}

	public void __n168ecebe5a48f35a3e7490a6()
	{
		StepForward();
	}

	/// <summary>
	/// Always returns true. While suspended, UpdateItems returns at once, including the calls made
	/// on scroll.
	/// </summary>
	public virtual bool SetSuspended(bool suspended)
	{
		_suspend_update = suspended;
		return true;
	}

	/// <summary>
	/// Counts the listed special rows among rows 0 to count - 1, and returns 0 when there is no
	/// list.
	/// </summary>
	private int CountSpecialBefore(int count)
	{
		int num = 0;
		for (int i = 0; i < count; i++)
		{
			if (_special_indices != null && _special_indices.Contains(i))
			{
				num++;
			}
		}
		return num;
	}

	private void UpdateItems()
	{
		if (_suspend_update)
		{
			return;
		}
		if (_num_item_h * _num_item_v <= 0)
		{
			Debug.LogError("Please call Set() beforehand. " + base.gameObject.name);
			return;
		}
		int num = -1;
		float num2;
		int num3;
		float itemExtent;
		float crossMargin;
		// num3 walks from the leading margin, one row at a time along the axis, until it passes
		// the panel offset num2; num ends as the first row shown.
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			num2 = _scroll_panel.transform.localPosition.y;
			num3 = (int)margin_.y;
			itemExtent = item_size_.y;
			crossMargin = margin_.x;
		}
		else
		{
			num2 = _scroll_panel.transform.localPosition.x;
			num3 = (int)margin_.x;
			itemExtent = item_size_.x;
			crossMargin = margin_.y;
		}
		// With margin 10, length 200 and offset 450, num3 goes 10 to 210, 210 to 410, then 410 to
		// 610 and stops, so the first row is 2.
		while (num3 <= num2)
		{
			num++;
			if (_index_list_active)
			{
				// In variable mode, running out of list entries returns with no layout at all. A
				// row whose listed height reaches past the offset ends the walk at that row.
				if (_index_list.Count <= num)
				{
					return;
				}
				num3 = (int)(num3 + (itemExtent + _index_list[num] + _line_space));
				if (_index_list_heights != null && _index_list_heights.Count > num && !(num3 + _index_list_heights[num] <= num2))
				{
					break;
				}
			}
			else
			{
				num3 = (int)(num3 + itemExtent);
			}
			if (_special_indices != null)
			{
				if (_special_indices.Contains(num))
				{
					num3 = (int)(num3 + _special_height);
				}
			}
		}
		if (num < 0)
		{
			num = 0;
		}
		Vector2 vector = __nabaf3907d9d8ae0f0abff3e5();
		// If the first row and the clip size both match the last layout, nothing is placed again,
		// so scrolling within a row costs only the walk.
		if (_num_item_current == num && _updated_clipping == vector)
		{
			return;
		}
		_num_item_current = num;
		_updated_clipping = vector;
		float num5;
		float num6;
		if ((int)_scrollable_area.GetScrollAxes() == 0)
		{
			// num5 is the far edge minus the margin, from which vertical positions count down.
			// num6 is the cell width across the axis.
			num5 = vector.y - margin_.y;
			num6 = (vector.x - margin_.x * 2f) / (float)_num_item_h;
		}
		else
		{
			num5 = vector.x - margin_.x;
			num6 = (vector.y - margin_.y * 2f) / (float)_num_item_h;
		}
		float num7 = 0f;
		for (int i = 0; i < _num_item_v; i++)
		{
			for (int j = 0; j < _num_item_h; j++)
			{
				// The slot index is the row in the pool times slots per row plus the column, and
				// the list index adds the first row. Slots past the end of the list are hidden.
				if ((num + i) * _num_item_h + j >= _total_items)
				{
					GetChildItems()[i * _num_item_h + j].__naa885d1d2fc9879a4af1d726(false);
					continue;
				}
				int specialCount = CountSpecialBefore(num + i);
				// Centre of column j across the axis: margin 15, cell width 200 and j = 1 give 15
				// + 300 = 315.
				float num8 = crossMargin + num6 * ((float)j + 0.5f);
				float num9;
				if (_index_list_active)
				{
					// The row offset is rebuilt for each slot by summing, for every earlier row,
					// its length, its list value and the spacing.
					num7 = 0f;
					for (int k = 0; k < num + i; k++)
					{
						num7 += itemExtent + _index_list[k] + _line_space;
					}
					if ((int)_scrollable_area.GetScrollAxes() == 0)
					{
						num9 = num5 - num7;
						GetChildItems()[i * _num_item_h + j].__n9883f0e5243f679c63323ba7(new Vector4(0, 0, crossMargin, num9));
						GetChildItems()[i * _num_item_h + j].__n0ce3940bebf2b22a5d2108ec(new Vector4(0, 0, 0, itemExtent + _index_list[(num + i) * _num_item_h + j]));
					}
					else
					{
						num9 = num7;
						GetChildItems()[i * _num_item_h + j].__n9883f0e5243f679c63323ba7(new Vector4(0, 0, num9, crossMargin));
						GetChildItems()[i * _num_item_h + j].__n0ce3940bebf2b22a5d2108ec(new Vector4(0, 0, itemExtent + _index_list[(num + i) * _num_item_h + j], 0));
					}
				}
				else if ((int)_scrollable_area.GetScrollAxes() == 0)
				{
					// Row r = num + i sits at num5 minus (r + 1) lengths minus its special rows.
					// num5 490, length 200, r 1 and no specials give 90.
					num9 = num5 - itemExtent * (float)(num + i + 1) - specialCount * _special_height;
					GetChildItems()[i * _num_item_h + j].__n9883f0e5243f679c63323ba7(new Vector4(0, 0, num8, num9));
				}
				else
				{
					// In horizontal mode the position counts up from 0 instead.
					num9 = itemExtent * (float)(num + i + 1) + specialCount * _special_height;
					GetChildItems()[i * _num_item_h + j].__n9883f0e5243f679c63323ba7(new Vector4(0, 0, num9, num8));
				}
				GetChildItems()[i * _num_item_h + j].__naa885d1d2fc9879a4af1d726(true);
				// The callback gets the list index and the slot, so it can fill that slot for that
				// item.
				if (_new_item_deleg != null)
				{
					ICallable callable = _new_item_deleg;
					object[] obj = new object[2]
					{
						(num + i) * _num_item_h + j,
						GetChildItems()[i * _num_item_h + j]
					};
					callable.Call(obj);
				}
			}
		}
		// Slots beyond the rows in use stay hidden.
		for (int l = _num_item_v * _num_item_h; l < GetChildItems().Length; l++)
		{
			GetChildItems()[l].__naa885d1d2fc9879a4af1d726(false);
		}
	}

	/// <summary>
	/// The result is cached on the first call, and BindControls also fills the cache. If no slot is
	/// found, an empty array is cached and later calls do not search again.
	/// </summary>
	private JObject[] GetChildItems()
	{
		JObject[] result;
		if (!RuntimeServices.EqualityOperator(_child_items, null))
		{
			result = _child_items;
		}
		else
		{
			JObject jObject = _scrollable_area.__nf2b7ac36c085b4414e994c3a("ScrollPanel");
			List<JObject> list = new List<JObject>();
			int num = 0;
			for (JObject jObject2 = jObject.__nf2b7ac36c085b4414e994c3a(item_prefix_ + "_" + num); jObject2 != null; jObject2 = jObject.__nf2b7ac36c085b4414e994c3a(item_prefix_ + "_" + num))
			{
				list.Add(jObject2);
				num += 1;
			}
			_child_items = list.ToArray();
			result = _child_items;
		}
		return result;
	}

	public virtual void SetSpacing(int spacing)
	{
		_line_space = spacing;
	}

	/// <summary>
	/// Only this flag switches UpdateItems to the index-list walk; the list-based Populate does not
	/// set it.
	/// </summary>
	public virtual void SetVariableSizes(bool active)
	{
		_index_list_active = active;
	}

	public virtual Vector2 GetItemSize()
	{
		return item_size_;
	}

	/// <summary>
	/// This is the scroll handler that BindControls registers, so every scroll runs UpdateItems.
	/// </summary>
	internal void RelayoutItems()
	{
		UpdateItems();
	}
}
