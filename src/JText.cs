/*
 * Lays out a tk2d text mesh inside the JObject's rectangle in one of three modes. In scale-to-fit,
 * the text is scaled so its width matches the rectangle's width, optionally capped by
 * `max_scale_`. In word wrap, a line break is inserted wherever the next character would overflow
 * the width. Otherwise the text is used as given. `original_string` keeps the text last requested,
 * and `applied_string` keeps what was actually written, inserted breaks included, so
 * RefreshIfChanged can detect outside edits. The displayed color is the base color times a tint.
 * Animated and reveal requests bump `word_timer_counter` and pass the new value to their
 * coroutines.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;

[System.Serializable]
[RequireComponent(typeof(tk2dTextMesh))]
public class JText : JObject {
	private tk2dTextMesh the_label;
	/// <summary>
	/// This is incremented for each animated or reveal request, and its new value is passed to that
	/// request's coroutine as its id.
	/// </summary>
	private int word_timer_counter = 0;
	public bool animate_on_start_ = false;
	/// <summary>
	/// This is the unwrapped, unscaled text last requested. Relayouts start from it.
	/// </summary>
	private string original_string = string.Empty;
	/// <summary>
	/// This is the exact string last written to the label, including any inserted line breaks.
	/// </summary>
	private string applied_string = string.Empty;
	public float animate_duration_ = 1.0f;
	private Color original_label_color;
	/// <summary>
	/// This multiplies the base color, and white leaves it unchanged.
	/// </summary>
	private Color tint_color;
	public bool word_wrap_ = false;
	public bool scale_ = false;
	/// <summary>
	/// A value of zero or less means there is no cap on scale-to-fit.
	/// </summary>
	public float max_scale_ = 0.0f;
	private Vector3 original_scale;
	
	public override void Setup () {
		the_label = GetComponent(typeof(tk2dTextMesh)) as tk2dTextMesh;
		// rarely, the renderer might stay on after unloading... take it manually OFF
		the_label.GetComponent<Renderer>().enabled = IsEnabled();
		
		float a = alpha * alpha_;
		Color c = the_label.color;
		c.a = a;
		the_label.color = c;
		the_label.Commit();

		// The base color is recorded after the Setup alpha is applied, so it includes that alpha.
		original_label_color = the_label.color;
		tint_color = Color.white;
		original_string = the_label.text;
		applied_string = the_label.text;
		original_scale = the_label.scale;
	}
	
	public override void StartDisplay () {
		// The animation runs only on the first display because the flag is cleared afterwards.
		if (animate_on_start_) { SetText(original_string, animate_duration_);
								 animate_on_start_ = false; }
		else { SetText(original_string); }
	}
	
	public virtual void RefreshIfChanged () {
		// The label's text differs from `applied_string` only if it was changed outside SetText,
		// and then it is laid out again.
		if (the_label != null) { if (the_label.text != applied_string) { SetText(the_label.text); } }
	}

	public override void SetWordWrap (bool m) {
		word_wrap_ = m;
		// Wrapping and scaling exclude each other: turning one on turns the other off, and the
		// text is laid out again.
		if (m == true) { scale_ = false; }
		if (the_label != null) { SetText(original_string); }		
	}

	public virtual void SetScaleToFit (bool m) {
		scale_ = m;
		if (scale_ == true) { word_wrap_ = false; }
		
		if (the_label != null) { SetText(original_string); }		
	}

	public virtual Vector2 GetDimensions() {
		return MeasureText(the_label.text);
	}
	
	/// <summary>
	/// This returns the size `s` would take under the current mode, as absolute values, without
	/// changing the label.
	/// </summary>
	public virtual Vector2 MeasureText(string s) {
		Vector2 dimensions = GetRectDimensions();
		Vector2 dims = new Vector2();
		Vector2 return_value;
		
		if (scale_ == true) {
			// In scale mode the size comes from `original_string`, scaled to the rectangle's
			// width. For example, a rect width of 200 over a text width of 50 gives factor 4. With
			// `max_scale_` 120 (below 200) the factor becomes 120 / 50 = 2.4, giving a width of
			// 120.
			Vector2 text_dims = the_label.GetMeshDimensionsForString(original_string);
			text_dims.x = Mathf.Abs(text_dims.x);
			text_dims.y = Mathf.Abs(text_dims.y);
			float local_scale_factor = dimensions.x / text_dims.x;
			float temp_scale = 0.0f;
			if ((max_scale_ > 0.0f) && (max_scale_ < text_dims.x * local_scale_factor)) {
				temp_scale = max_scale_ / text_dims.x;				
				return_value = text_dims * temp_scale;
			} else { return_value = text_dims * local_scale_factor; }
		} else {		
			if (word_wrap_ == true) {
				string tempString = string.Empty;
				string finalString = null;
				// Wrapping is greedy and per character. When adding a letter would exceed the
				// width, the line ends before that letter, e.g. "abcde" with room for three
				// letters becomes "abc\nde".
				for(int i = 0; i < s.Length; i++) {
					string letter = s.Substring(i, 1);
					if (the_label.GetMeshDimensionsForString(tempString+letter).x > dimensions.x) {
						finalString += tempString + "\n";
						tempString = string.Empty;
					}
					tempString += letter;
				}
				if (tempString.Length > 0) finalString += tempString;
				
				
				dims = the_label.GetMeshDimensionsForString(finalString);
			} else {
				dims = the_label.GetMeshDimensionsForString(s);
			}
			
			dims.x = Mathf.Abs(dims.x);
			dims.y = Mathf.Abs(dims.y);
			return_value = dims;
		}
		return return_value;
	}
	
	public override void SetText (string s) {
		original_string = s;
		
		Vector2 dimensions = GetRectDimensions();		
		Vector2 dims = new Vector2();
		float local_scale_factor;
		// scale to fit?
		if (scale_ == true && s != null && s.Length > 0 && dimensions.x > 0) {
			dims = the_label.GetMeshDimensionsForString(original_string);
			// This factor multiplies the current scale. If the resulting x would pass
			// `max_scale_`, a uniform `max_scale_` is used instead; e.g. factor 3 from scale 1
			// with a cap of 2 gives (2, 2, 2).
			local_scale_factor = dimensions.x / dims.x;
			if ((max_scale_ > 0.0f) && (max_scale_ < (the_label.scale.x * local_scale_factor))) {
				the_label.scale = new Vector3(max_scale_, max_scale_, max_scale_);
			} else { the_label.scale = the_label.scale * local_scale_factor; }
			the_label.text = s;
			applied_string = s;
			the_label.Commit();
			return;
		}
		
		// do we need to word wrap
		if (word_wrap_ == true && s != null) {
			if (s.Length > 0 && dimensions.x > 0) {
				string tempString = string.Empty;
				string finalString = null;
				for(int i = 0; i < s.Length; i++) {
					string letter = s.Substring(i, 1);
					dims = the_label.GetMeshDimensionsForString(tempString+letter);
					if (dims.x > dimensions.x) {
						finalString += tempString + "\n";
						tempString = string.Empty;
					}
					tempString += letter;
				}
				if (tempString.Length > 0) finalString += tempString;
				
				the_label.text = finalString;
				applied_string = finalString;
				the_label.Commit();
				return;
			}
		}
		
		// default text assignment
		the_label.text = s;
		applied_string = s;
		the_label.Commit();
	}
	
	public virtual void SetText (string s, float duration) {
		// A zero duration applies the text at once.
		if (duration == 0.0f) { SetText(s); return;	}
		
		word_timer_counter = word_timer_counter + 1;
		int local_word_timer_counter = word_timer_counter;
		
		// A null string falls back to the last requested text.
		if (s == null) { s = original_string; }		
		
		StartCoroutine( AnimateTextRoutine(s, duration, local_word_timer_counter, null) );
	}
	
	public virtual void SetText (string s, float duration, ICallable cb) {
		if (duration == 0.0f) {
			SetText(s);
			if (cb != null) {
				// With no animation, the callback is invoked right away with an empty argument
				// array.
				cb.Call(new object[0]);
			}
			return;
		}
		
		word_timer_counter = word_timer_counter + 1;
		int local_word_timer_counter = word_timer_counter;
		
		if (s == null) { s = original_string; }		
		
		StartCoroutine( AnimateTextRoutine(s, duration, local_word_timer_counter, cb) );
	}
	
	public virtual IEnumerator AnimateTextRoutine (string text, float duration, int id, ICallable callback) {
		// The text is applied only at the end of the current frame.
		yield return new WaitForEndOfFrame();

		SetText(text);
	}
	
	public virtual void RevealText (string text, int startIndex, int charCount, float delay, ICallable callback) {
		word_timer_counter = word_timer_counter + 1;
		int local_word_timer_counter = word_timer_counter;
		
		StartCoroutine( RevealTextRoutine(text, startIndex, charCount, delay, local_word_timer_counter, callback) );
	}
	
	public virtual IEnumerator RevealTextRoutine (string text, int startIndex, int charCount, float delay, int id, ICallable callback) {
		the_label.Commit();		
		
		yield break;
	}
	
	public override Vector3 GetScale () {
		return the_label.scale;
	}
	
	public override void SetScale (Vector3 s) {
		the_label.scale = s;
		the_label.Commit();
	}
	
	public override void SaveScale () {
		original_scale = the_label.scale;
	}	
	
	public override void RestoreScale () {
		the_label.scale = original_scale;
	}
	
	public override void SetColor (Color c) {
		c.a = the_label.color.a;
		original_label_color = c;
		// The new color becomes the base, keeping the current alpha, and is shown multiplied by
		// the tint.
		the_label.color = original_label_color * tint_color;
		the_label.Commit();
	}
	
	public override Color GetColor () {
		// This returns the base color, without the tint.
		return original_label_color;
	}	
	
	public virtual void SetTextColor (Color c) {
		float alpha = the_label.color.a;
		
		tint_color = c;
		
		the_label.color = original_label_color * tint_color;
		
		Color s1 = the_label.color;
		// The earlier alpha is restored, so the tint's alpha never fades the text.
		s1.a = alpha;
		the_label.color = s1;
		
		the_label.Commit();
	}
	
	public override void setAlpha (float a) {
		float alphaValue = a;
		
		Color c = the_label.color;
		c.a = alphaValue;
		the_label.color = c;
		
		the_label.Commit();
	}

	public override void SetVisible (bool b) {
		the_label.GetComponent<Renderer>().enabled = b;
		the_label.Commit();
	}	

	public override void Refresh () {
		// Only wrapped or scaled text depends on the rectangle's size, so only those modes are
		// laid out again.
		if (word_wrap_ || scale_) { SetText(original_string); }
	}
}
