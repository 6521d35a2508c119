/*
 * Drives a tk2dWrappingQuad: sets its sprite, colour, scale and UV range, and moves the UV range
 * linearly from a start rectangle to a target over a given time. The three StartAnimation forms
 * only store start, target and time and reset the clock; UpdateAnimation then advances it on each
 * call and writes the blended range to the quad. current_min_ and current_max_ hold the last range
 * sent, so RefreshUVRange can resend it and a new animation can start from it. Starting hides the
 * object; finishing or pausing shows it again. Only UpdateAnimation checks whether the quad was
 * found.
 */
using System;
using UnityEngine;
using Boo.Lang;

[RequireComponent(typeof(tk2dWrappingQuad))]
[Serializable]
public class JWrappingSprite : JObject {
	Vector2 _begin_div = new Vector2(1,1);	// Startwert eckpunkte der uvs	
	Vector2 _end_div = new Vector2(1,1);	// Endwert der eckpunkte
	public Vector2 current_min_ = new Vector2(0,0); // aktuallisierter startwert
	public Vector2 current_max_ = new Vector2(1,1); // aktuallisierter endwert
	Vector2 _given_min = new Vector2(0,0);
	Vector2 _given_max = new Vector2(1,1);
	float _overall_time = 0.0f;		// gesamtzeit der berechnung
	float _cur_time = 0.0f;			// laufende zeit 
	tk2dWrappingQuad _wq;
	bool _animating = false;
	
	public JWrappingSprite()
	{
		// ims derzeitigen Framework nicht benutzt
	}
	
	public override void Initialize ()
	{
        _wq = gameObject.GetComponent<tk2dWrappingQuad>();

        if (_wq == null)
            Debug.LogError("JWrappingSprite need tk2dWrappingQuad-Component");
	}
		
	public virtual void RefreshUVRange ()
	{
        SetUVRange(current_min_, current_max_);
	}
	
	public virtual void StartAnimation(Vector2 new_begin, Vector2 new_end, float time)
	{
		_animating = true;
		_given_min = new_begin;
		_given_max = new_end;
		_begin_div = current_min_;
		_end_div = current_max_;
		_overall_time = time;
		_cur_time = 0.0f;
		set_visible(false);
	}
	
	/// <summary>
	/// Here the start range is given too, so the quad jumps to it on the next update.
	/// </summary>
	public virtual void StartAnimation(Vector2 begin_div, Vector2 end_div, Vector2 new_begin, Vector2 new_end, float time)
	{
		_animating = true;
		_given_min = new_begin;
		_given_max = new_end;
		_begin_div = begin_div;
		_end_div = end_div;
		_overall_time = time;
		_cur_time = 0.0f;
		set_visible(false);
	}
	
	/// <summary>
	/// Both corners shift by the same vector: from (0,0)-(1,1) with (0.5,0) the target is
	/// (0.5,0)-(1.5,1).
	/// </summary>
	public virtual void StartAnimation(Vector2 translate_vector, float time)
	{
		_animating = true;
		_begin_div = current_min_;
		_end_div = current_max_;
		_given_min = current_min_ + translate_vector;
		_given_max = current_max_ + translate_vector;
		_overall_time = time;
		_cur_time = 0.0f;
		set_visible(false);
	}
	
	public virtual void SetUVRange(Vector2 min, Vector2 max)
	{
		current_min_ = min;
		current_max_ = max;
		_wq.SetUVRange(min, max);
	}

    public virtual void PauseAnimation()
    {
        _animating = false;
        set_visible(true);
    }
	
    public override void UpdateAnimation(float dt)
    {
        if (_wq == null)
        {
            return;
        }
		
		if(!_animating)
			return;
		
		_cur_time += dt;
		float pro = 0;
		
		// Progress is elapsed over total time, e.g. 0.5 s of 2 s gives 0.25; a total of zero or
		// less finishes on the first update.
		if(_overall_time > 0)
			pro = _cur_time/_overall_time;
		else
			pro = 1;
		
		// Progress is held at 1, so the range lands exactly on the target, and the animation
		// stops.
		if(pro >= 1.0f)
		{
			pro = 1.0f;
			_animating = false;
            set_visible(true);
		}
		
        // Each corner moves linearly: start (0,0), target (1,0) and progress 0.25 give (0.25,0).
        Vector2 divMinDiff = this._given_min - _begin_div;
        Vector2 divMaxDiff = this._given_max - _end_div;
		
		current_min_ = _begin_div + divMinDiff*pro;
		current_max_ = _end_div + divMaxDiff*pro;

        _wq.SetUVRange(current_min_, current_max_);
    }
	
	public virtual void SetRgb(Color c)
	{
		// Only the colour channels change; the current alpha is kept.
		c.a = _wq.color.a;
		_wq.color = c;
	}
	
	public override void SetAlpha(float alpha_channel)
	{
		Color c = _wq.color;
		c.a = alpha_channel;
		_wq.color = c;
	}
	
	public virtual void SetRendererEnabled(bool visi)
	{
		_wq.GetComponent<Renderer>().enabled = visi;
	}
	
	public virtual void SetSpriteByName(string name)
	{
		int spriteID = _wq.Collection.GetSpriteIdByName(name);	// Neue SpriteId raussuchen
			_wq.SetSprite(_wq.Collection, spriteID);					// w.o.
		_wq.ClearCache();										
	}
	
	public virtual void SetSpriteFromCollection(tk2dSpriteCollectionData collection, string name)
	{
		int spriteID = collection.GetSpriteIdByName(name);	// Neue SpriteId raussuchen
			_wq.SetSprite(collection, spriteID);					// w.o.
		_wq.ClearCache();										
	}
	
	public override void SetScale(Vector3 newScale)
	{
		_wq.scale = newScale;
	}
	
	public override Vector3 GetScale()
	{
		return _wq.scale;
	}
	
	public virtual Vector2 GetMaxExtents()
	{
		Bounds bounds = _wq.GetBounds();
		// Extents are half sizes, so doubling gives the full width and height.
		return new Vector2(bounds.extents.x * 2, bounds.extents.y * 2);	 
	}
	
	public override tk2dSpriteCollectionData GetCollection()
	{
		return _wq.Collection;
	}
	
	public override void ResetAnimation()
	{
		// Stops without moving the range or showing the object again, unlike PauseAnimation.
		_animating = false;
	}

}
