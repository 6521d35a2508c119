using UnityEngine;
using System.Collections.Generic;
using Boo.Lang;
using Core;

/// <summary>
/// Base of every UI element. An object registers with the JApplication above it when it wakes, takes
/// part in hit testing from then on, and runs ExecuteFrame each frame while it is active. Its layout
/// rect (x, y, width, height) is worked out from its parent's size: each component is a share of the
/// parent's size (anchor) plus a fixed amount (margin), and its x and y become the local position.
/// The position setter takes (share of width, share of height, x, y) and the size setter (share of
/// width, share of height, width, height): the first two go to the anchor, the last two to the
/// margin. An offset set apart from the layout moves the object from where the rect puts it.
/// Alpha is inherited: an object shows alpha * alpha_, where alpha comes from its parent.
/// Widgets draw through their components: Setup binds them when the object wakes, InitializeText then
/// readies text, and StartDisplay shows the first content once Initialize has run.
/// </summary>
[System.Serializable]
public partial class JObject : MonoBehaviour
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
	/// <summary>
	/// Cap on the alpha that text takes when it is readied.
	/// </summary>
	protected float max_alpha_ = 1f;
	/// <summary>
	/// Whether presses anywhere in the rect count for this object (masks and list backgrounds set it).
	/// </summary>
	[System.NonSerialized]
	public bool bounding_box_clickable_;
	private Vector2 offset_ = Vector2.zero;
	private Vector2 tap_size_ = Vector2.zero;
	private Vector3 saved_scale_ = new Vector3(1f, 1f, 1f);
	private string text_ = string.Empty;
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
		saved_scale_ = transform.localScale;
		Setup();
		InitializeText();
	}

	public virtual void Start()
	{
		Initialize();
		StartDisplay();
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
	/// Readies the text an element shows; runs when it wakes, after Setup.
	/// </summary>
	public virtual void InitializeText()
	{
	}

	/// <summary>
	/// Shows the element's first content; runs once after Initialize.
	/// </summary>
	public virtual void StartDisplay()
	{
	}

	/// <summary>
	/// Puts the element back to how it was set up.
	/// </summary>
	public virtual void Reset()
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
	/// by time_scaler_, and those that end are dropped; then the element's own animation moves on,
	/// and a shown countdown is brought up to date.
	/// </summary>
	public virtual void ExecuteFrame()
	{
		float dt = Time.deltaTime * time_scaler_;
		foreach (AnimationBase animation in animations_.ToArray())
			if (animation.Advance(dt))
				animations_.Remove(animation);
		UpdateAnimation(dt);
		if (visible_)
			UpdateCountdown(dt);
	}

	/// <summary>
	/// Moves the element's own animation (texture scrolling, for one) on by dt seconds.
	/// </summary>
	public virtual void UpdateAnimation(float dt)
	{
	}

	/// <summary>
	/// Shows the time left on a countdown; runs each frame while the element is visible.
	/// </summary>
	public virtual void UpdateCountdown(float dt)
	{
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

	public JObject __nf2b7ac36c085b4414e994c3a(string name)
	{
		return FindChild(name);
	}

	public JObject __n25537ca1b3e6d7e7066c7690(string name)
	{
		return FindDescendant(name);
	}

	/// <summary>
	/// The object's transform, kept at hand.
	/// </summary>
	public Transform cjs
	{
		get { return transform; }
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
		PlaceAtRect();
		if (cChildren != null)
			foreach (JObject child in cChildren.ToArray())
				child.Relayout(GetRectDimensions());
		Refresh();
	}

	private void PlaceAtRect()
	{
		Vector3 position = transform.localPosition;
		position.x = rect_.x + offset_.x;
		position.y = rect_.y + offset_.y;
		transform.localPosition = position;
	}

	/// <summary>
	/// Places the object: x and y are shares of the parent's width and height, z and w fixed
	/// amounts added to them.
	/// </summary>
	public virtual void SetPosition(Vector4 position)
	{
		anchor_.x = position.x;
		anchor_.y = position.y;
		margin_.x = position.z;
		margin_.y = position.w;
		UpdateRect();
	}

	public void __n9883f0e5243f679c63323ba7(Vector4 position)
	{
		SetPosition(position);
	}

	/// <summary>
	/// Sizes the object: x and y are shares of the parent's width and height, z and w fixed amounts
	/// added to them.
	/// </summary>
	public virtual void SetSize(Vector4 size)
	{
		anchor_.z = size.x;
		anchor_.w = size.y;
		margin_.z = size.z;
		margin_.w = size.w;
		UpdateRect();
	}

	public void __n0ce3940bebf2b22a5d2108ec(Vector4 size)
	{
		SetSize(size);
	}

	/// <summary>
	/// Gives the object the fixed size (z, w), moved by (x, y) from where it stands.
	/// </summary>
	public virtual void setSizeFromTopLeft(Vector4 rect)
	{
		anchor_.z = 0f;
		anchor_.w = 0f;
		margin_.x += rect.x;
		margin_.y += rect.y;
		margin_.z = rect.z;
		margin_.w = rect.w;
		UpdateRect();
	}

	/// <summary>
	/// The least size that takes presses, as an invisible button around a small element would.
	/// </summary>
	public virtual void setSizeFromTransparentButton(Vector2 size)
	{
		tap_size_ = size;
	}

	/// <summary>
	/// Moves the object by this offset from where its rect puts it; a new offset replaces the old.
	/// </summary>
	public void __n05565904fe65aa6c49626e54(Vector2 offset)
	{
		offset_ = offset;
		PlaceAtRect();
	}

	/// <summary>
	/// Lays the object out again where its parent now is.
	/// </summary>
	public virtual void UpdateLayout()
	{
		UpdateRect();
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

	public Vector2 __nabaf3907d9d8ae0f0abff3e5()
	{
		return GetRectDimensions();
	}

	public Vector2 size()
	{
		return GetRectDimensions();
	}

	public Vector2 get_max_bounds()
	{
		return GetRectDimensions();
	}

	public Vector4 get_position()
	{
		return GetPosition();
	}

	/// <summary>
	/// The size of what the element draws; for a plain element, its rect.
	/// </summary>
	public virtual Vector2 GetSize()
	{
		return GetRectDimensions();
	}

	/// <summary>
	/// The size including any part trimmed off what is drawn.
	/// </summary>
	public virtual Vector2 GetUntrimmedSize()
	{
		return GetSize();
	}

	public virtual float GetDepth()
	{
		return transform.position.z;
	}

	/// <summary>
	/// Whether a point in screen space lies in the rect, edges included; a rect smaller than the
	/// least tap size is tested at that size.
	/// </summary>
	public virtual bool ContainsPoint(Vector3 p)
	{
		Vector3 origin = transform.position;
		float w = Mathf.Max(rect_.z, tap_size_.x);
		float h = Mathf.Max(rect_.w, tap_size_.y);
		return p.x >= origin.x && p.x <= origin.x + w && p.y >= origin.y && p.y <= origin.y + h;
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

	public bool __n421dd6c30feb9149b349ae67()
	{
		return IsVisible();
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

	public void __naa885d1d2fc9879a4af1d726(bool active)
	{
		SetActive(active);
	}

	/// <summary>
	/// Shows or hides what the element draws while it stays active.
	/// </summary>
	public void set_visible(bool visible)
	{
		visible_ = visible;
		SetVisible(visible);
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
	/// The alpha shown: the object's own times what it inherits.
	/// </summary>
	public float GetEffectiveAlpha()
	{
		return alpha * alpha_;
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

	public virtual void SetScale(Vector3 scale)
	{
		transform.localScale = scale;
	}

	public virtual Vector3 GetScale()
	{
		return transform.localScale;
	}

	/// <summary>
	/// Keeps the current scale for RestoreScale; the scale at waking is kept until then.
	/// </summary>
	public virtual void SaveScale()
	{
		saved_scale_ = GetScale();
	}

	public virtual void RestoreScale()
	{
		SetScale(saved_scale_);
	}

	/// <summary>
	/// Scales the whole object evenly.
	/// </summary>
	public void resize(float scale)
	{
		transform.localScale = new Vector3(scale, scale, 1f);
	}

	#endregion

	#region Sprite

	/// <summary>
	/// Shows the sprite of this name; an element without a sprite, or a name its collection lacks,
	/// changes nothing and answers false.
	/// </summary>
	public virtual bool TrySetSprite(string sprite_name)
	{
		return false;
	}

	public virtual bool TrySetSprite(tk2dSpriteCollectionData collection, string sprite_name)
	{
		return false;
	}

	public virtual bool TrySetSprite(tk2dSpriteCollectionData[] collections, string sprite_name)
	{
		return false;
	}

	public virtual bool HasSpriteNamed(string sprite)
	{
		return false;
	}

	/// <summary>
	/// The sprite shown now, or null for an element without one.
	/// </summary>
	public virtual tk2dSpriteDefinition GetCurrentSprite()
	{
		return null;
	}

	public virtual tk2dSpriteCollectionData GetCollection()
	{
		return null;
	}

	public virtual string GetCollectionName()
	{
		return null;
	}

	#endregion

	#region Text

	/// <summary>
	/// Sets the text the element shows; a plain element keeps it for GetText.
	/// </summary>
	public virtual void SetText(string text)
	{
		text_ = text;
	}

	public virtual string GetText()
	{
		return text_;
	}

	/// <summary>
	/// Whether text breaks into lines at the rect's width; a plain element has no text to break.
	/// </summary>
	public virtual void SetWordWrap(bool wrap)
	{
	}

	/// <summary>
	/// Sets the callable that the element reports to; a plain element calls it when clicked.
	/// </summary>
	public virtual void SetCallback(ICallable callable)
	{
		SetOnClick(callable);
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

	public void __n92eba72bd612cf1d4846597b(ICallable callable)
	{
		SetOnClick(callable);
	}

	#endregion

	#region Tween targets

	/// <summary>
	/// The placement SetPosition sets: x and y the shares of the parent's size, z and w the fixed
	/// amounts added to them.
	/// </summary>
	public virtual Vector4 GetLayoutPosition()
	{
		return new Vector4(anchor_.x, anchor_.y, margin_.x, margin_.y);
	}

	/// <summary>
	/// Shows the child with this name and hides the other children; a Message plays it.
	/// </summary>
	public virtual void ShowSection(string section)
	{
		if (cChildren != null)
			foreach (JObject child in cChildren)
				child.SetActive(child.name == section);
	}

	#endregion
}
