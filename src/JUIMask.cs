/*
 * Sizes a tk2dUIMask to the object's largest bounds while the object is visible, or when
 * SetMaskEnabled is given true, and to zero otherwise, rebuilding the mask after each change;
 * Initialize must run first to find the mask.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
[RequireComponent(typeof(tk2dUIMask))]
public class JUIMask : JObject {
	tk2dUIMask mask_;

	public JUIMask()
	{
		// Im derzeitigen Framework nicht benutzt
	}

	public override void Initialize ()
	{
		mask_ = GetComponent (typeof(tk2dUIMask)) as tk2dUIMask;
		bounding_box_clickable_ = true;
	}
	
	public override float GetDepth ()
	{
		return transform.position.z-mask_.depth;
	}
	
	public virtual void UpdateMaskSize()
	{
		mask_.size = visible_ ? get_max_bounds() : Vector2.zero;
		mask_.Build();
	}
	
	public virtual void SetMaskEnabled(bool val)
	{
		mask_.size = val ? get_max_bounds() : Vector2.zero;
		mask_.Build();
	}
}
