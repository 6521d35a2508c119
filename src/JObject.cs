using UnityEngine;
using System.Collections;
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
	private ICallable long_press_callable_;
	private ICallable press_callable_;
	private ICallable release_callable_;
	private Vector2 pivot_ = Vector2.zero;
	private bool touch_enabled_ = true;
	private bool updating_;
	/// <summary>
	/// With bounding_box_clickable_ set and a size (z, w) given, presses count in this box instead
	/// of the rect: x and y move it from the object's origin.
	/// </summary>
	[System.NonSerialized]
	public Vector4 bounding_box_origin_ = Vector4.zero;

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

	/// <summary>
	/// Once every object has woken: the element binds its children and controls, initializes, then
	/// readies its views and sprites and starts showing.
	/// </summary>
	public virtual void Start()
	{
		BindChildren();
		BindControls();
		Initialize();
		InitializeViews();
		InitializeSprites();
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
		if (updating_)
			Tick(dt);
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
	/// The first object with this name anywhere below this one, searched depth first; a
	/// slash-separated path of names is looked up from this object first.
	/// </summary>
	public virtual JObject FindDescendant(string name)
	{
		JObject atPath = name.IndexOf('/') < 0 ? null : FindChild(name);
		if (atPath != null)
			return atPath;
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
	/// Where the object stands in its parent: x and y of its local position.
	/// </summary>
	public Vector2 GetLocalPosition()
	{
		return new Vector2(transform.localPosition.x, transform.localPosition.y);
	}

	public Vector2 __na7c8b8d447cd4c99415c906a()
	{
		return GetLocalPosition();
	}

	/// <summary>
	/// The object's transform, kept at hand.
	/// </summary>
	private static JObject FindDescendantIn(Transform t, string name)
	{
		JObject j = t.GetComponent<JObject>();
		return j != null ? j.FindDescendant(name) : null;
	}

	public JObject FindComponent(string name)
	{
		return FindDescendant(name);
	}

	public JObject FindDFComponment(string name)
	{
		return FindDescendant(name);
	}

	public JObject GetComponentFromChildren(string name)
	{
		return FindDescendant(name);
	}

	/// <summary>
	/// The object at this dot-separated path of child names, or null.
	/// </summary>
	public JObject FindObject(string path)
	{
		return FindChild(path.Replace('.', '/'));
	}

	/// <summary>
	/// The JObject this one belongs to, or null for the root.
	/// </summary>
	public JObject GetParentObject()
	{
		return cParent;
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public Transform CachedTransform
	{
		get { return transform; }
	}

	public Transform Cache
	{
		get { return transform; }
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
		position.x = rect_.x + offset_.x - pivot_.x * rect_.z;
		position.y = rect_.y + offset_.y - pivot_.y * rect_.w;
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

	public void SetRect(Vector4 size)
	{
		SetSize(size);
	}

	public void SetBounds(Vector4 size)
	{
		SetSize(size);
	}

	public void SetClipRect(Vector4 size)
	{
		SetSize(size);
	}

	/// <summary>
	/// Gives the object this fixed width and height.
	/// </summary>
	public void Size(Vector2 size)
	{
		SetSize(new Vector4(0f, 0f, size.x, size.y));
	}

	/// <summary>
	/// The size SetSize sets: x and y the shares of the parent's size, z and w the fixed amounts
	/// added to them.
	/// </summary>
	public virtual Vector4 GetRect()
	{
		return new Vector4(anchor_.z, anchor_.w, margin_.z, margin_.w);
	}

	public Vector4 __n91f2c23bfd965fd6fbf8c7b3()
	{
		return GetRect();
	}

	public void SetArea(Vector4 position)
	{
		SetPosition(position);
	}

	public void SetPlacement(Vector4 position)
	{
		SetPosition(position);
	}

	public void SetLayout(Vector4 position)
	{
		SetPosition(position);
	}

	public void SetAnchorUI(Vector4 position)
	{
		SetPosition(position);
	}

	public void Transparency(Vector4 position)
	{
		SetPosition(position);
	}

	/// <summary>
	/// Places the object where a TintTween would move it to.
	/// </summary>
	public void SetTint(Vector4 position)
	{
		SetPosition(position);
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
	public virtual void SetOffset(Vector2 offset)
	{
		offset_ = offset;
		PlaceAtRect();
	}

	public void __n05565904fe65aa6c49626e54(Vector2 offset)
	{
		SetOffset(offset);
	}

	public void SetPointXY(Vector2 offset)
	{
		SetOffset(offset);
	}

	public void SetLocalPosition(Vector2 offset)
	{
		SetOffset(offset);
	}

	/// <summary>
	/// The offset the object is moved by from where its rect puts it.
	/// </summary>
	public Vector2 PointXY
	{
		get { return offset_; }
	}

	/// <summary>
	/// Moves the object sideways to this offset from where its rect puts it.
	/// </summary>
	public void MoveX(float x)
	{
		SetOffset(new Vector2(x, offset_.y));
	}

	/// <summary>
	/// The point of the rect, as shares of its size, that its position places: (0, 0) the corner
	/// the rect starts at, (0.5, 0.5) its middle.
	/// </summary>
	public virtual void SetPivot(Vector2 pivot)
	{
		pivot_ = pivot;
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
	/// Fits the object to its layout again after its size or content changed.
	/// </summary>
	public virtual void resetDFResizeComponment()
	{
		UpdateLayout();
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

	public void __nccbc7e295b64b8522d1a9776()
	{
		Refresh();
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

	public virtual float GetDepth()
	{
		return transform.position.z;
	}

	/// <summary>
	/// Sets the local depth: a smaller one is drawn in front and hit first.
	/// </summary>
	public virtual void SetDepth(float depth)
	{
		Vector3 position = transform.localPosition;
		position.z = depth;
		transform.localPosition = position;
	}

	/// <summary>
	/// Turns the object in the screen plane to this angle in degrees.
	/// </summary>
	public virtual void SetRotation(float angle)
	{
		transform.localRotation = Quaternion.Euler(0f, 0f, angle);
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

	/// <summary>
	/// Whether a press at this point is for this object: it and the objects above it take presses,
	/// and the point lies in its rect (or its bounding box, where one is set).
	/// </summary>
	public virtual bool HitTest(Vector3 p)
	{
		for (JObject o = this; o != null; o = o.cParent)
			if (!o.touch_enabled_)
				return false;
		if (bounding_box_clickable_ && bounding_box_origin_.z > 0f && bounding_box_origin_.w > 0f)
		{
			Vector3 origin = transform.position;
			float x = origin.x + bounding_box_origin_.x;
			float y = origin.y + bounding_box_origin_.y;
			return p.x >= x && p.x <= x + bounding_box_origin_.z && p.y >= y && p.y <= y + bounding_box_origin_.w;
		}
		return ContainsPoint(p);
	}

	/// <summary>
	/// Lets the object and the objects below it take presses, or not.
	/// </summary>
	public virtual void SetTouchEnabled(bool value)
	{
		touch_enabled_ = value;
	}

	/// <summary>
	/// A locked object takes no presses.
	/// </summary>
	public void SetLock(bool locked)
	{
		SetTouchEnabled(!locked);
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

	public void SetShown(bool active)
	{
		SetActive(active);
	}

	public void ShowObject(bool active)
	{
		SetActive(active);
	}

	public void setActive(bool active)
	{
		SetActive(active);
	}

	public virtual bool IsShown()
	{
		return IsVisible();
	}

	public bool IsDisplayed()
	{
		return IsVisible();
	}

	public virtual bool IsActive()
	{
		return IsVisible();
	}

	/// <summary>
	/// Switches the object's component on or off; IsEnabled tells which.
	/// </summary>
	public virtual void SetEnabled(bool value)
	{
		enabled = value;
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

	public float __nc3cc23dd4a7202e19f344b6a()
	{
		return GetAlpha();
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

	public void __na5d1bfc41f7c667e3904d7c6(float value)
	{
		SetAlpha(value);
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

	public void SetScale(float scale)
	{
		resize(scale);
	}

	public virtual void __nf4078feff3099697b696ac32(float scale)
	{
		resize(scale);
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

	/// <summary>
	/// Starts an animation as above; when it ends, it calls the callable.
	/// </summary>
	public virtual void PlayAnimation(AnimationBase animation, float delay, bool exclusive, ICallable onComplete)
	{
		animation.SetCallback(onComplete);
		PlayAnimation(animation, delay, exclusive);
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

	public void __ncde0a477c1bd5d1169068fae(AnimationBase animation, float delay = 0f, bool exclusive = false)
	{
		PlayAnimation(animation, delay, exclusive);
	}

	public void __ncde0a477c1bd5d1169068fae(AnimationBase animation, float delay, bool exclusive, ICallable onComplete)
	{
		PlayAnimation(animation, delay, exclusive, onComplete);
	}

	public void AddAction(AnimationBase animation, float delay = 0f, bool exclusive = false)
	{
		PlayAnimation(animation, delay, exclusive);
	}

	public void ThrowSystemAction(AnimationBase animation, float delay = 0f, bool exclusive = false)
	{
		PlayAnimation(animation, delay, exclusive);
	}

	public void PlayTween(AnimationBase animation, float delay = 0f, bool exclusive = false)
	{
		PlayAnimation(animation, delay, exclusive);
	}

	public void RunAnimation(AnimationBase animation, float delay = 0f, bool exclusive = false)
	{
		PlayAnimation(animation, delay, exclusive);
	}

	public void RunTween(AnimationBase animation, float delay = 0f, bool exclusive = false)
	{
		PlayAnimation(animation, delay, exclusive);
	}

	public void __n7f5465b4bea12e7c94f8ff2e()
	{
		StopAnimation();
	}

	public virtual void ResetAnimation()
	{
		StopAnimation();
	}

	public void StopTweens()
	{
		StopAnimation();
	}

	public void RemoveAllActions()
	{
		StopAnimation();
	}

	public void CancelAreaCommand()
	{
		StopAnimation();
	}

	public void ClearTweens()
	{
		StopAnimation();
	}

	public void StopAnimations()
	{
		StopAnimation();
	}

	public void ClearAnimations()
	{
		StopAnimation();
	}

	public void __n65d0cdc55364cc2d9439ebcf()
	{
		StopAnimation();
	}

	/// <summary>
	/// A coroutine body that waits this many seconds, then calls the callable.
	/// </summary>
	public IEnumerator DelayedCall(float seconds, ICallable callable)
	{
		yield return new WaitForSeconds(seconds);
		callable.Call(new object[0]);
	}

	public IEnumerator __n6e61200f6320e9f257233a7b(float seconds, ICallable callable)
	{
		return DelayedCall(seconds, callable);
	}

	public Coroutine RunCoroutine(IEnumerator routine)
	{
		return StartCoroutine(routine);
	}

	public Coroutine __nbfce63de1d968e6fe96eeff1(IEnumerator routine)
	{
		return RunCoroutine(routine);
	}

	/// <summary>
	/// While updating, the object's Tick runs each frame with the frame time.
	/// </summary>
	public void SetUpdating(bool value)
	{
		updating_ = value;
	}

	public void SetTicking(bool value)
	{
		SetUpdating(value);
	}

	public void __nee9040f65c341855e070ff43(bool value)
	{
		SetUpdating(value);
	}

	#endregion

	#region Pointer

	/// <summary>
	/// Calls the press callable, if one was set.
	/// </summary>
	public virtual void OnPress()
	{
		if (press_callable_ != null)
			press_callable_.Call(new object[0]);
	}

	public virtual void SetPressHandler(ICallable callable)
	{
		press_callable_ = callable;
	}

	public virtual void SetReleaseHandler(ICallable callable)
	{
		release_callable_ = callable;
	}

	public virtual void OnDrag(Vector3 delta)
	{
	}

	/// <summary>
	/// A true return takes the press away, so no release or click follows.
	/// </summary>
	public virtual bool OnLongPress()
	{
		if (long_press_callable_ == null)
			return false;
		long_press_callable_.Call(new object[0]);
		return true;
	}

	/// <summary>
	/// Sets the callable that a long press calls; the press then ends there.
	/// </summary>
	public virtual void SetLongPressHandler(ICallable callable)
	{
		long_press_callable_ = callable;
	}

	public void __nab34c342b3b99152861b162b(ICallable callable)
	{
		SetLongPressHandler(callable);
	}

	/// <summary>
	/// Calls the release callable, if one was set.
	/// </summary>
	public virtual void OnRelease()
	{
		if (release_callable_ != null)
			release_callable_.Call(new object[0]);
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

	public virtual void SetClickHandler(ICallable callable)
	{
		SetOnClick(callable);
	}

	public void __na7f9045547466ec8dd4ae6db()
	{
		OnClick();
	}

	/// <summary>
	/// Drops the callables set for clicks and long presses.
	/// </summary>
	public void ClearHandlers()
	{
		click_callable_ = null;
		long_press_callable_ = null;
	}

	public void __n17fe3a39eabb7d60ae4c9e76()
	{
		ClearHandlers();
	}

	/// <summary>
	/// Stops the animations and drops the handlers of every object below this one.
	/// </summary>
	public void ReleaseChildren()
	{
		if (cChildren == null)
			return;
		foreach (JObject child in cChildren)
		{
			child.ClearAnimations();
			child.ClearHandlers();
			child.ReleaseChildren();
		}
	}

	public void __nf0f639189843668f480629df()
	{
		ReleaseChildren();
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

	public Vector4 __n37421fb83261f3ac6e20752a()
	{
		return GetLayoutPosition();
	}

	public Vector4 GetPlacement()
	{
		return GetLayoutPosition();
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

	#region Hooks

	/// <summary>
	/// Binds the element's children; panels that have some override it.
	/// </summary>
	public virtual void BindChildren()
	{
	}

	/// <summary>
	/// Binds the element's buttons and lists; panels that have some override it. Runs once at Start,
	/// before Initialize.
	/// </summary>
	public virtual void BindControls()
	{
	}

	/// <summary>
	/// Readies the sprites the element draws; runs once after Initialize; elements that have some override it.
	/// </summary>
	public virtual void InitializeSprites()
	{
	}

	/// <summary>
	/// Readies the element's views; panels that have some override it.
	/// </summary>
	public virtual void InitializeViews()
	{
	}

	/// <summary>
	/// Builds the element's layout; a plain element lays itself out again.
	/// </summary>
	public virtual void BuildLayout()
	{
		UpdateLayout();
	}

	public virtual void ApplyLayout()
	{
		UpdateLayout();
	}

	/// <summary>
	/// Fills the element from a record; elements that show one override it.
	/// </summary>
	public virtual void Populate(Dictionary<string, object> data)
	{
	}

	/// <summary>
	/// Brings the element up to date for a mode; a plain element only refits what it draws.
	/// </summary>
	public virtual void Refresh(string mode)
	{
		Refresh();
	}

	/// <summary>
	/// Handles a command given to the element; panels that take some override it.
	/// </summary>
	public virtual void HandleAction(string action)
	{
	}

	public virtual void Show()
	{
		SetActive(true);
	}

	public virtual void Close()
	{
		SetActive(false);
	}

	/// <summary>
	/// A lobby page's close-at-once callback: the page closes with no exit section, whatever code
	/// it was left with and whatever lists a load brought.
	/// </summary>
	public void __n5ef358b2b0d9ec7733f53e68(string section = null)
	{
		Close();
	}

	public void __n90f8f3799c4afcc3418d9c26()
	{
		Close();
	}

	public void __n90f8f3799c4afcc3418d9c26(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	public virtual bool IsOpen()
	{
		return IsVisible();
	}

	/// <summary>
	/// The element's label: for a plain element, its text.
	/// </summary>
	public virtual string GetLabel()
	{
		return GetText();
	}

	/// <summary>
	/// Puts the element back to its state before use: no animation, full alpha, no offset and
	/// the scale it was given; elements with more state add theirs.
	/// </summary>
	public virtual void ResetState()
	{
		StopAnimation();
		SetAlpha(1f);
		SetOffset(Vector2.zero);
		RestoreScale();
	}

	public virtual void ResetAll()
	{
	}

	/// <summary>
	/// Lets go of what the element loaded; elements that load something override it.
	/// </summary>
	public virtual void ReleaseResources()
	{
	}

	/// <summary>
	/// Shows the element as locked or not; elements with a lock mark override it.
	/// </summary>
	public virtual void SetLocked(bool locked)
	{
	}

	/// <summary>
	/// Shows or hides an overlay on the element; elements with one override it.
	/// </summary>
	public virtual void SetOverlayVisible(bool visible)
	{
	}

	/// <summary>
	/// The element's work for one step; elements with one override it.
	/// </summary>
	public virtual void Tick()
	{
	}

	/// <summary>
	/// Runs each frame with the frame time while the element is updating (SetUpdating).
	/// </summary>
	public virtual void Tick(float deltaTime)
	{
	}

	/// <summary>
	/// Hands the battle's board master to an element of the battle; those that use it override it.
	/// </summary>
	public virtual void SetBoardMaster(DFBoardMaster master)
	{
	}

	public virtual void __nfaed07d98482fa52db5fdef1(DFBoardMaster master)
	{
		SetBoardMaster(master);
	}

	/// <summary>
	/// Hands the lobby to one of its panels; those that use it override it.
	/// </summary>
	public virtual void SetLobby(DFLobbyMaster lobby)
	{
	}

	public virtual void SetLobbyMaster(DFLobbyMaster master)
	{
	}

	public virtual void __n845865ec5b63c2631b312794(DFLobbyMaster master)
	{
		SetLobbyMaster(master);
	}

	/// <summary>
	/// Hands the game to a screen; screens that use it override it.
	/// </summary>
	public virtual void SetGame(DFGame game)
	{
	}

	/// <summary>
	/// The game the element belongs to: the one its parent belongs to.
	/// </summary>
	public virtual DFGame GetGame()
	{
		return cParent != null ? cParent.GetGame() : null;
	}

	/// <summary>
	/// The battle's cut scenes: those its parent reaches.
	/// </summary>
	public virtual DFCutScenes GetCutScenes()
	{
		return cParent != null ? cParent.GetCutScenes() : null;
	}

	#endregion
}
