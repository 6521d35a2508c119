using UnityEngine;
using System.Collections.Generic;
using Boo.Lang;
using Core;

/// <summary>
/// Base of every UI element. An object registers with the JApplication above it when it wakes, takes
/// part in hit testing from then on, and runs ExecuteFrame each frame while it is active. Its layout
/// rect (x, y, width, height) is worked out from its parent's size: each component is a share of the
/// parent's size (anchor) plus a fixed amount (margin), and its x and y become the local position.
/// Alpha is inherited: an object shows alpha * alpha_, where alpha comes from its parent.
/// </summary>
[System.Serializable]
public class JObject : MonoBehaviour
{
	public float time_scaler_ = 1f;
	[System.NonSerialized]
	public bool is_awoken_;
	public bool visible_ = true;
	[System.NonSerialized]
	public List<JObject> cChildren;
	[System.NonSerialized]
	public JObject cParent;
	protected float alpha = 1f;
	protected float alpha_ = 1f;
	protected Vector4 anchor_ = new Vector4(0f, 0f, 1f, 1f);
	protected Vector4 margin_ = Vector4.zero;
	protected Vector4 rect_ = Vector4.zero;
	protected Vector2 screen_size_ = Vector2.zero;
	protected Color color_ = new Color(1f, 1f, 1f, 1f);
	private JApplication application_;
	private readonly List<AnimationBase> animations_ = new List<AnimationBase>();
	private ICallable click_callable_;

	public virtual void Awake()
	{
		for (Transform t = transform.parent; t != null && cParent == null; t = t.parent)
			cParent = t.GetComponent<JObject>();
		if (cParent != null)
		{
			if (cParent.cChildren == null)
				cParent.cChildren = new List<JObject>();
			cParent.cChildren.Add(this);
			alpha = cParent.alpha * cParent.alpha_;
		}
		application_ = GetApplication();
		if (application_ != null)
			application_.RegisterObject(this);
		Setup();
	}

	public virtual void Start()
	{
		Initialize();
		is_awoken_ = true;
		if (application_ != null && gameObject.activeInHierarchy)
			application_.QueueActivate(this);
	}

	/// <summary>
	/// The JApplication on this object or the nearest one above it.
	/// </summary>
	public virtual JApplication GetApplication()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			JApplication app = t.GetComponent<JApplication>();
			if (app != null)
				return app;
		}
		return null;
	}

	/// <summary>
	/// Binds the components this element draws with; runs when it wakes.
	/// </summary>
	public virtual void Setup()
	{
	}

	/// <summary>
	/// Binds children and state; runs once before the first frame.
	/// </summary>
	public virtual void Initialize()
	{
	}

	/// <summary>
	/// Sent once every registered object has started.
	/// </summary>
	public virtual void OnReady()
	{
	}

	/// <summary>
	/// Runs each frame while the object is active: its animations move on by the frame time scaled
	/// by time_scaler_, and those that end are dropped.
	/// </summary>
	public virtual void ExecuteFrame()
	{
		float dt = Time.deltaTime * time_scaler_;
		foreach (AnimationBase animation in animations_.ToArray())
			if (animation.Advance(dt))
				animations_.Remove(animation);
	}

	#region Tree

	/// <summary>
	/// The child with this name (or slash-separated path of names), or null.
	/// </summary>
	public virtual JObject FindChild(string name)
	{
		Transform t = transform.Find(name);
		return t == null ? null : t.GetComponent<JObject>();
	}

	/// <summary>
	/// The first object with this name anywhere below this one, searched depth first.
	/// </summary>
	public virtual JObject FindDescendant(string name)
	{
		foreach (Transform child in transform)
		{
			if (child.name == name)
			{
				JObject found = child.GetComponent<JObject>();
				if (found != null)
					return found;
			}
			JObject deeper = FindDescendantIn(child, name);
			if (deeper != null)
				return deeper;
		}
		return null;
	}

	private static JObject FindDescendantIn(Transform t, string name)
	{
		JObject j = t.GetComponent<JObject>();
		return j != null ? j.FindDescendant(name) : null;
	}

	#endregion

	#region Layout

	public virtual void SetScreenSize(Vector2 size)
	{
		screen_size_ = size;
	}

	public virtual Vector2 GetScreenSize()
	{
		return screen_size_;
	}

	public virtual void SetAnchor(Vector4 anchor)
	{
		anchor_ = anchor;
		UpdateRect();
	}

	public virtual void SetMargin(Vector4 margin)
	{
		margin_ = margin;
		UpdateRect();
	}

	/// <summary>
	/// Lays this object out in a parent of the given size, then its children in its own size.
	/// </summary>
	public virtual void Relayout(Vector2 parent_size)
	{
		rect_ = new Vector4(anchor_.x * parent_size.x + margin_.x, anchor_.y * parent_size.y + margin_.y,
			anchor_.z * parent_size.x + margin_.z, anchor_.w * parent_size.y + margin_.w);
		Vector3 position = transform.localPosition;
		position.x = rect_.x;
		position.y = rect_.y;
		transform.localPosition = position;
		if (cChildren != null)
			foreach (JObject child in cChildren.ToArray())
				child.Relayout(GetRectDimensions());
		Refresh();
	}

	/// <summary>
	/// Lays the object out again in its parent's current size (the screen size for the root).
	/// </summary>
	protected void UpdateRect()
	{
		Relayout(cParent != null ? cParent.GetRectDimensions() : screen_size_);
	}

	/// <summary>
	/// Fits what the element draws to its rect; runs after each layout.
	/// </summary>
	public virtual void Refresh()
	{
	}

	/// <summary>
	/// The rect relative to the parent: x, y, width and height.
	/// </summary>
	public virtual Vector4 GetPosition()
	{
		return rect_;
	}

	public virtual Vector2 GetRectDimensions()
	{
		return new Vector2(rect_.z, rect_.w);
	}

	public virtual float GetDepth()
	{
		return transform.position.z;
	}

	/// <summary>
	/// Whether a point in screen space lies in the rect, edges included.
	/// </summary>
	public virtual bool ContainsPoint(Vector3 p)
	{
		Vector3 origin = transform.position;
		return p.x >= origin.x && p.x <= origin.x + rect_.z && p.y >= origin.y && p.y <= origin.y + rect_.w;
	}

	public virtual bool HitTest(Vector3 p)
	{
		return ContainsPoint(p);
	}

	#endregion

	#region Appearance

	public virtual bool IsVisible()
	{
		return visible_ && gameObject.activeInHierarchy;
	}

	public virtual bool IsEnabled()
	{
		return enabled && gameObject.activeInHierarchy;
	}

	/// <summary>
	/// Shows or hides the object and its children; an active object runs ExecuteFrame each frame.
	/// </summary>
	public virtual void SetActive(bool active)
	{
		visible_ = active;
		gameObject.SetActive(active);
		SetVisible(active);
		if (application_ == null)
			return;
		if (active)
			application_.QueueActivate(this);
		else
			application_.QueueDeactivate(this);
	}

	/// <summary>
	/// Switches what the element draws on or off.
	/// </summary>
	public virtual void SetVisible(bool visible)
	{
	}

	public virtual float GetAlpha()
	{
		return alpha_;
	}

	/// <summary>
	/// Sets the object's own alpha; it and its children show it multiplied by what they inherit.
	/// </summary>
	public virtual void SetAlpha(float value)
	{
		alpha_ = value;
		ApplyAlpha();
	}

	protected void ApplyAlpha()
	{
		setAlpha(alpha * alpha_);
		if (cChildren != null)
			foreach (JObject child in cChildren)
			{
				child.alpha = alpha * alpha_;
				child.ApplyAlpha();
			}
	}

	/// <summary>
	/// Applies the shown alpha to what the element draws.
	/// </summary>
	public virtual void setAlpha(float a)
	{
	}

	public virtual void SetColor(Color c)
	{
		color_ = c;
	}

	public virtual Color GetColor()
	{
		return color_;
	}

	#endregion

	#region Animation

	public virtual void PlayAnimation(AnimationBase animation)
	{
		PlayAnimation(animation, 0f, false);
	}

	/// <summary>
	/// Starts an animation on this object after a delay; with exclusive set, the running ones stop first.
	/// </summary>
	public virtual void PlayAnimation(AnimationBase animation, float delay, bool exclusive)
	{
		if (exclusive)
			StopAnimation();
		animations_.Add(animation);
		animation.Begin(this, delay);
	}

	public virtual void StopAnimation()
	{
		foreach (AnimationBase animation in animations_)
			animation.Stop();
		animations_.Clear();
	}

	public virtual bool IsAnimating()
	{
		return animations_.Count > 0;
	}

	#endregion

	#region Pointer

	public virtual void OnPress()
	{
	}

	public virtual void OnDrag(Vector3 delta)
	{
	}

	/// <summary>
	/// A true return takes the press away, so no release or click follows.
	/// </summary>
	public virtual bool OnLongPress()
	{
		return false;
	}

	public virtual void OnRelease()
	{
	}

	/// <summary>
	/// Calls the click callable, if one was set.
	/// </summary>
	public virtual void OnClick()
	{
		if (click_callable_ != null)
			click_callable_.Call(new object[0]);
	}

	public virtual void SetOnClick(ICallable callable)
	{
		click_callable_ = callable;
	}

	#endregion
}
