/*
 * Runs the per-frame loop of a Unity scene built from JObject layers. It sizes the root object to
 * the screen, ticks each active layer and turns mouse input into press, drag, long-press, release
 * and click calls on the topmost hit object. It also drives a full-screen fading mask with an
 * optional cursor. RegisterObject feeds hit testing and the ready check, while QueueActivate and
 * QueueDeactivate stage changes to the executed layer list that CAL_layerUpdate applies at the
 * start of each Update. Start must run first so the fade methods and Update can find the mask and
 * cursor.
 */
using UnityEngine;
using System.Collections.Generic;
using Core;

#pragma warning disable 0168
#pragma warning disable 0219

[System.Serializable]
[ExecuteInEditMode]
public class JApplication : MonoBehaviour
{
	private float app_z_;
	private float camera_z_;
	private float walk_interval_time_;
	private float pitch_;
	private float mask_fading_z_;
	/// <summary>
	/// Every registered object, used for hit testing and the ready check; it stays null until the
	/// first RegisterObject call.
	/// </summary>
	private List<JObject> layouts_;
	/// <summary>
	/// Objects whose ExecuteFrame runs each Update; it changes only through the two staging lists
	/// below, which CAL_layerUpdate applies.
	/// </summary>
	private List<JObject> layers_;
	private List<JObject> insert_layouts_;
	private List<JObject> remove_layouts_;
	public bool is_debug_mode_;
	private bool is_awake_;
	private bool is_disable_resize_;
	private Vector2 resolution_;
	private JObject japp_;
	private JRectangle mask_fading_;
	private JObject cursor_;
	private bool mask_fading_out_;
	private bool mask_fading_enabled_;
	private float mask_fading_out_time_;
	private float mask_fading_time_;
	/// <summary>
	/// Current alpha of the fading mask; Update moves it toward its target and pushes it to the
	/// mask.
	/// </summary>
	private float mask_fading_value_;
	/// <summary>
	/// Mask alpha when the current fade began, the starting point for both fade directions in
	/// Update.
	/// </summary>
	private float mask_fading_out_value_;
	private Color mask_fading_color_;
	private Color mask_fading_color_begin_;
	private Color mask_fading_color_end_;
	/// <summary>
	/// Pointer position at the start of the current press, the reference point for the long-press
	/// and click tolerance.
	/// </summary>
	private Vector3 touch_pos_;
	private float mouse_time_;
	private Vector3 mouse_pos_;
	private int fingerId_;
	private int touchCount_;
	/// <summary>
	/// Object captured by the current press; it receives drag, long-press and release calls until
	/// the button is let go.
	/// </summary>
	private JObject collied_;
	private TouchScreenKeyboard mobile_keyboard_;
	private Boo.Lang.ICallable keyboard_callable_;
	private bool BootCS_flag;
	private Transform cached_transform_;
	private float fps_time_;
	private float fps_frame_time_;
	private float fps_exec_time_;
	private int fps_frame_;
	private int layout_count_;
	private int exec_count_;
	private System.DateTime prev_time_;

	/// <summary>
	/// Reads the initial camera depth, fade timing, fade colors and frame counter from fixed
	/// AssemblyLoader offsets.
	/// </summary>
	public JApplication()
	{
		camera_z_ = AssemblyLoader.Read(1408);
		walk_interval_time_ = AssemblyLoader.Read(1412);
		pitch_ = AssemblyLoader.Read(1416);
		mask_fading_z_ = AssemblyLoader.ReadFloat(1420);
		mask_fading_out_time_ = AssemblyLoader.ReadFloat(1424);
		mask_fading_color_ = new Color(AssemblyLoader.Read(1428), AssemblyLoader.Read(1432), AssemblyLoader.Read(1436));
		mask_fading_color_begin_ = new Color(AssemblyLoader.Read(1440), AssemblyLoader.Read(1444), AssemblyLoader.Read(1448));
		mask_fading_color_end_ = new Color(AssemblyLoader.Read(1452), AssemblyLoader.Read(1456), AssemblyLoader.Read(1460));
		fps_frame_ = AssemblyLoader.Read(1464);
	}

	/// <summary>
	/// Squared-distance tolerance for treating a held or released pointer as not having moved from
	/// its press point.
	/// </summary>
	[System.NonSerialized]
	static private int dque_mouse_ = AssemblyLoader.Read(1468);
	/// <summary>
	/// Seconds the button must stay down, measured with Time.time, before a long press can be
	/// reported.
	/// </summary>
	[System.NonSerialized]
	static private float dque_touch_ = AssemblyLoader.ReadFloat(1472);

	public virtual void Awake()
	{
		is_awake_ = AssemblyLoader.Read(868) != 0;
		BootCS_flag = AssemblyLoader.Read(872) != 0;
		Application.targetFrameRate = AssemblyLoader.Read(876);
		Screen.sleepTimeout = AssemblyLoader.Read(880);
		// dque_mouse_ is static and scaled by the screen height squared, because it is compared
		// against squared distances. Each Awake scales it from the unscaled value.
		dque_mouse_ = (int)(AssemblyLoader.Read(1468) * (Screen.height / AssemblyLoader.ReadFloat(884)) * (Screen.height / AssemblyLoader.ReadFloat(888)));
	}

	/// <summary>
	/// Looks up the root JObject by its scene path, places it and the main camera in depth and,
	/// unless booting has already happened, sizes and lays it out for the current resolution. It
	/// then finds the fading mask child and the cursor beneath it; when either is absent, the fade
	/// methods and Update skip the work that needs it.
	/// </summary>
	public virtual void Start()
	{
		GameObject go;
		go = GameObject.Find("Main Camera/JApplication");
		JObject japp;
		japp = go.GetComponent<JObject>();
		// Without a JObject on that object, Start stops here, and japp_, the mask and the cursor
		// stay null.
		if (japp == null)
			Debug.LogError("JApplication " + "GameObject\u306bJObject\u30b9\u30af\u30ea\u30d7\u30c8\u304c\u30a2\u30bf\u30c3\u30c1\u3055\u308c\u3066\u3044\u307e\u305b\u3093");
		else
		{
			Vector2 resolution;
			Vector3 position;
			position = go.transform.position;
			position.z = app_z_;
			go.transform.position = position;
			japp_ = japp;
			Camera.main.transform.position = new Vector3(AssemblyLoader.Read(892), AssemblyLoader.Read(896), camera_z_);
			// Update runs the same boot sequence while BootCS_flag is false, so whichever runs
			// first does the initial layout.
			if (!BootCS_flag)
			{
				resolution = CAL_resolution();
				japp.SetScreenSize(resolution);
				japp.Relayout(resolution);
				BootCS_flag = AssemblyLoader.Read(900) != 0;
				SetResolution(resolution);
			}
			japp.SetAnchor(new Vector4(AssemblyLoader.Read(904), AssemblyLoader.Read(908), AssemblyLoader.Read(912), AssemblyLoader.Read(916)));
			japp.SetMargin(new Vector4(AssemblyLoader.Read(920), AssemblyLoader.Read(924), AssemblyLoader.Read(928), AssemblyLoader.Read(932)));

			mask_fading_ = (JRectangle)japp.FindChild(ScriptLoader.ReadString(184));
			cursor_ = mask_fading_ != null ? mask_fading_.FindChild(ScriptLoader.ReadString(199)) : null;
			if (mask_fading_ != null)
			{
				mask_fading_.SetMargin(new Vector4(AssemblyLoader.Read(936), AssemblyLoader.Read(940), AssemblyLoader.Read(944), AssemblyLoader.Read(948)));
				mask_fading_.SetAnchor(new Vector4(AssemblyLoader.Read(952), AssemblyLoader.Read(956), AssemblyLoader.Read(960), AssemblyLoader.Read(964)));
				mask_fading_.SetAlpha(mask_fading_value_);
				// The mask starts active only when its starting alpha is above the loader
				// threshold.
				mask_fading_.SetActive(mask_fading_value_ > AssemblyLoader.Read(968));
				Vector3 local_position;
				local_position = mask_fading_.gameObject.transform.localPosition;
				local_position.z = mask_fading_z_;
				mask_fading_.gameObject.transform.localPosition = local_position;
			}
		}
	}

	public virtual void OnSceneReset()
	{
	}

	#region JApplication

	public virtual bool IsDebugMode()
	{
		return is_debug_mode_;
	}

	public virtual void RegisterObject(JObject obj)
	{
		if (layouts_ == null)
			layouts_ = new List<JObject>();

		layouts_.Add(obj);
	}

	/// <summary>
	/// Stages obj for addition to layers_. A pending removal of the same object is cancelled, and a
	/// repeated activation before the next Update is ignored, so the last queued call wins.
	/// </summary>
	public virtual void QueueActivate(JObject obj)
	{
		// All three lists are created together and keyed on layers_, so the other two exist
		// whenever layers_ does.
		if (layers_ == null)
		{
			layers_ = new List<JObject>();
			remove_layouts_ = new List<JObject>();
			insert_layouts_ = new List<JObject>();
		}

		if (remove_layouts_.Contains(obj))
			remove_layouts_.Remove(obj);

		if (insert_layouts_.Contains(obj))
			return;
		insert_layouts_.Add(obj);
	}

	/// <summary>
	/// Mirror of QueueActivate: it cancels a pending addition and stages at most one removal.
	/// </summary>
	public virtual void QueueDeactivate(JObject obj)
	{
		if (layers_ == null)
		{
			layers_ = new List<JObject>();
			remove_layouts_ = new List<JObject>();
			insert_layouts_ = new List<JObject>();
		}

		if (insert_layouts_.Contains(obj))
			insert_layouts_.Remove(obj);

		if (remove_layouts_.Contains(obj))
			return;
		remove_layouts_.Add(obj);
	}

	/// <summary>
	/// Applies staged changes once per Update before any layer runs: removals first, then additions
	/// that skip objects already present, after which both staging lists are cleared. Because each
	/// queue call cancels the opposite request, an object sits in at most one staging list.
	/// Example: activate A, deactivate A, activate A within one frame leaves A only in the insert
	/// list.
	/// </summary>
	private void CAL_layerUpdate()
	{
		if (layers_ == null)
		{
			layers_ = new List<JObject>();
			remove_layouts_ = new List<JObject>();
			insert_layouts_ = new List<JObject>();
		}

		if (remove_layouts_.Count > AssemblyLoader.Read(972))
		{
			if (layers_.Count > AssemblyLoader.Read(976))
			{
				for (int i = AssemblyLoader.Read(980); i < remove_layouts_.Count; i += AssemblyLoader.Read(984))
					layers_.Remove(remove_layouts_[i]);
			}

			remove_layouts_.Clear();
		}
		if (insert_layouts_.Count > AssemblyLoader.Read(988))
		{
			for (int i = AssemblyLoader.Read(992); i < insert_layouts_.Count; i += AssemblyLoader.Read(996))
				if (!layers_.Contains(insert_layouts_[i]))
					layers_.Add(insert_layouts_[i]);

			insert_layouts_.Clear();
		}
	}

	private tk2dCamera Cam_main2d()
	{
		Camera camera2d;
		camera2d = Camera.main;
		return (camera2d == null ? null : camera2d.GetComponent<tk2dCamera>());
	}

	/// <summary>
	/// Refreshes the tk2dCamera matrix so ScaledResolution is current, then uses it unless its area
	/// equals the loader value, in which case it uses the raw screen size. Without a tk2dCamera it
	/// logs an error and falls back to a fixed pair read from the loader.
	/// </summary>
	private Vector2 CAL_resolution()
	{
		tk2dCamera camera2d;
		camera2d = Cam_main2d();
		Vector2 resolution;
		if (camera2d == null)
		{
			Debug.LogError("JApplication " + "Main Camera\u306b2D\u30d7\u30ed\u30d5\u30a1\u30a4\u30eb\u7528\u306eCamera\u30b9\u30af\u30ea\u30d7\u30c8\u304c\u30a2\u30bf\u30c3\u30c1\u3055\u308c\u3066\u3044\u307e\u305b\u3093");
			resolution = new Vector2(AssemblyLoader.Read(1000), AssemblyLoader.Read(1004));
		}
		else
		{
			camera2d.UpdateCameraMatrix();
			if ((camera2d.ScaledResolution.x * camera2d.ScaledResolution.y) != AssemblyLoader.Read(1008))
			{
				resolution = camera2d.ScaledResolution;
			}
			else
			{
				resolution = new Vector2(Screen.width, Screen.height);
			}
		}
		return resolution;
	}

	public virtual Vector2 GetReferenceResolution()
	{
		return resolution_;
	}

	/// <summary>
	/// Stores the reference resolution that GetMousePosition scales to, and sets the flag that
	/// GetMousePosition checks before logging an error.
	/// </summary>
	public virtual void SetResolution(Vector2 res)
	{
		resolution_ = res;
		is_disable_resize_ = AssemblyLoader.Read(1012) != 0;
	}

	/// <summary>
	/// Maps the screen-space mouse position into the reference resolution, one axis at a time.
	/// Example: a reference width of 640 on a 1280-wide screen gives a factor of 0.5, so x 1000
	/// becomes 500. An axis that already matches the screen is left unscaled.
	/// </summary>
	public virtual Vector2 GetMousePosition()
	{
		if (!is_disable_resize_)
			Debug.LogError("\u30aa\u30d6\u30b8\u30a7\u30af\u30c8\u306b\u5bfe\u5fdc\u3057\u3066\u3044\u306a\u3044\u89e3\u50cf\u5ea6\u3067\u30aa\u30d6\u30b8\u30a7\u30af\u30c8\u306e\u89e3\u50cf\u3092\u8981\u6c42\u3057\u307e\u3057\u305f");

		Vector2 mousePosition;
		mousePosition = Input.mousePosition;
		if (Screen.width != resolution_[0])
			mousePosition.x = mousePosition.x * (resolution_[0] / Screen.width);

		if (Screen.height != resolution_[1])
			mousePosition.y = mousePosition.y * (resolution_[1] / Screen.height);

		return mousePosition;
	}

	/// <summary>
	/// Hit-tests each registered visible object and returns the one with the smallest depth, or
	/// null when none is hit. On equal depths the earlier-registered object is kept, since only a
	/// strictly smaller depth replaces the current pick.
	/// </summary>
	private JObject CAL_colliedItem(Vector3 mouse_pos)
	{
		float col_z;
		col_z = AssemblyLoader.Read(1016);
		JObject dest;
		dest = null;
		JObject key;
		key = null;
		int i_len;
		i_len = layouts_.Count;
		int i_key;
		i_key = AssemblyLoader.Read(1020);
		while (i_key < i_len)
		{
			key = layouts_[i_key];
			if (key.IsVisible())
			{
				if (key.HitTest(mouse_pos))
				{
					if (dest == null)
					{
						col_z = key.GetDepth();
						dest = key;
					}
					else
					{
						float z;
						z = key.GetDepth();
						if (z < col_z)
						{
							col_z = z;
							dest = key;
						}
					}
				}
			}
			i_key += AssemblyLoader.Read(1024);
		}
		return dest;
	}

	public virtual void FadeOut()
	{
		FadeOut(new Color(AssemblyLoader.Read(1028), AssemblyLoader.Read(1032), AssemblyLoader.Read(1036)));
	}

	/// <summary>
	/// Sets the mask alpha, fade flags and color at once and stops any cursor animation; Update
	/// continues from these values.
	/// </summary>
	public virtual void FadeOut(Color color)
	{
		mask_fading_value_ = AssemblyLoader.ReadFloat(1040);
		mask_fading_out_ = AssemblyLoader.Read(1044) != 0;
		mask_fading_enabled_ = AssemblyLoader.Read(1048) != 0;
		if (cursor_ != null)
			cursor_.StopAnimation();
		if (mask_fading_ != null)
		{
			mask_fading_.SetAlpha(mask_fading_value_);
			mask_fading_.SetActive(AssemblyLoader.Read(1052) != 0);
			mask_fading_.SetColor(color);
		}
	}

	/// <summary>
	/// A value equal to the loader constant settles the mask immediately. Any other value becomes
	/// the duration in seconds, and the current mask alpha is recorded as the start for the fade
	/// step in Update.
	/// </summary>
	public virtual void SetFadeAlpha(float value)
	{
		if (cursor_ != null)
			cursor_.StopAnimation();
		if (value == AssemblyLoader.Read(1056))
		{
			mask_fading_value_ = AssemblyLoader.Read(1060);
			if (mask_fading_ != null) mask_fading_.SetActive(AssemblyLoader.Read(1064) != 0);
			mask_fading_out_ = AssemblyLoader.Read(1068) != 0;
			mask_fading_enabled_ = AssemblyLoader.Read(1072) != 0;
		}
		else
		{
			mask_fading_out_value_ = mask_fading_value_;
			mask_fading_out_ = AssemblyLoader.Read(1076) != 0;
			mask_fading_out_time_ = value;
			mask_fading_enabled_ = AssemblyLoader.Read(1080) != 0;
			if (mask_fading_ != null)
			{
				mask_fading_.SetAlpha(mask_fading_value_);
				mask_fading_.SetActive(AssemblyLoader.Read(1084) != 0);
			}
		}
	}

	public virtual void FadeIn(float value, Color color)
	{
		FadeIn(value, color, AssemblyLoader.Read(1088) != 0);
	}

	/// <summary>
	/// Starts a timed fade lasting value seconds from the current mask alpha and resets the elapsed
	/// time. When the mask alpha equals the loader value, all three colors jump to color; otherwise
	/// the fade blends from the mask's current color to color.
	/// </summary>
	public virtual void FadeIn(float value, Color color, bool priority)
	{
		mask_fading_out_value_ = mask_fading_value_;
		mask_fading_out_ = AssemblyLoader.Read(1092) != 0;
		mask_fading_out_time_ = value;
		mask_fading_enabled_ = AssemblyLoader.Read(1096) != 0;
		mask_fading_time_ = AssemblyLoader.Read(1100);

		if (mask_fading_value_ == AssemblyLoader.Read(1104))
		{
			mask_fading_color_begin_ = color;
			mask_fading_color_end_ = color;
			mask_fading_color_ = color;
		}
		else
		{
			mask_fading_color_begin_ = mask_fading_color_;
			mask_fading_color_end_ = color;
		}

		// For a differing color, or when priority is set, the cursor is only switched; otherwise
		// the current mask alpha decides whether the cursor fades with the mask or is reset
		// directly.
		if (color != new Color(AssemblyLoader.Read(1108), AssemblyLoader.Read(1112), AssemblyLoader.Read(1116)) || priority)
		{
			if (cursor_ != null)
				cursor_.SetActive(AssemblyLoader.Read(1120) != 0);
		}
		else if (cursor_ != null)
			if (mask_fading_value_ == AssemblyLoader.Read(1124))
			{
				cursor_.StopAnimation();
				if (!cursor_.IsVisible())
					cursor_.SetAlpha(AssemblyLoader.Read(1128));
				// The cursor alpha tweens over the same value seconds as the mask.
				cursor_.PlayAnimation(new FadeTween(cursor_.GetAlpha(), AssemblyLoader.Read(1132), value));
				cursor_.SetActive(AssemblyLoader.Read(1136) != 0);
			}
			else
			{
				cursor_.StopAnimation();
				cursor_.SetAlpha(AssemblyLoader.Read(1140));
				cursor_.SetActive(AssemblyLoader.Read(1144) != 0);
			}

		if (mask_fading_ != null)
		{
			mask_fading_.SetAlpha(mask_fading_value_);
			mask_fading_.SetActive(AssemblyLoader.Read(1148) != 0);
		}
	}

	/// <summary>
	/// Stops any cursor animation first, then fades with a fixed loader color and priority flag.
	/// </summary>
	public virtual void FadeIn(float value)
	{
		if (cursor_ != null)
			cursor_.StopAnimation();
		FadeIn(value, new Color(AssemblyLoader.Read(1152), AssemblyLoader.Read(1156), AssemblyLoader.Read(1160)), AssemblyLoader.Read(1164) != 0);
	}

	/// <summary>
	/// A time equal to the loader constant switches the cursor directly. Any other time tweens its
	/// alpha from the current value, and only while the cursor is visible.
	/// </summary>
	public virtual void TweenCursorAlpha(float time)
	{
		if (cursor_ == null)
			return;

		if (time == AssemblyLoader.Read(1168))
		{
			cursor_.SetActive(AssemblyLoader.Read(1172) != 0);
		}
		else
		{
			if (cursor_.IsVisible())
				cursor_.PlayAnimation(new FadeTween(cursor_.GetAlpha(), AssemblyLoader.Read(1176), time), AssemblyLoader.Read(1180), AssemblyLoader.Read(1184) != 0);
		}
	}

	public virtual bool ShouldUseTouchInput()
	{
		return AssemblyLoader.Read(1188) != 0;
	}

	/// <summary>
	/// Opens the on-screen keyboard with empty text and keeps the callback alongside it.
	/// </summary>
	public virtual void OpenKeyboard(Boo.Lang.ICallable del)
	{
		mobile_keyboard_ = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.Read(1192), AssemblyLoader.Read(1196) != 0);
		keyboard_callable_ = del;
	}

	#endregion

	/// <summary>
	/// Builds the hierarchy path by prepending each transform name plus a slash while walking up to
	/// the root, then trims it by a loader offset and length. Example: object B under root A gives
	/// A/B/ before the trim.
	/// </summary>
	public virtual string GetObjectPath(JObject japp)
	{
		var layer = japp.transform;
		var path = string.Empty;

		while (true)
		{
			path = layer.name + "/" + path;

			if (layer.parent == null)
				break;
			else
			{
				layer = layer.parent.transform;
				if (!(layer != null))
					break;
			}
		}

		return path.Substring(AssemblyLoader.Read(1224), path.Length - AssemblyLoader.Read(1228));
	}

	/// <summary>
	/// Each frame it does the pending boot layout, applies staged layer changes and runs each
	/// layer, checks whether every registered object has awoken, handles mouse input, updates
	/// timing counters and steps the fading mask. Timings are summed in milliseconds from
	/// DateTime.Now around each stage and reset once the frame counter reaches its limit.
	/// </summary>
	public virtual void Update()
	{
		if (fps_frame_ < AssemblyLoader.Read(1232))
			prev_time_ = System.DateTime.Now;
		fps_frame_ += AssemblyLoader.Read(1236);
		System.DateTime frame_start;
		frame_start = System.DateTime.Now;
		if (!BootCS_flag)
		{
			Vector2 res;
			res = CAL_resolution();
			japp_.SetScreenSize(res);
			japp_.Relayout(res);
			BootCS_flag = AssemblyLoader.Read(1240) != 0;
			SetResolution(res);
		}

		int iii;
		iii = AssemblyLoader.Read(1244);
		System.DateTime exec_start;
		exec_start = System.DateTime.Now;
		CAL_layerUpdate();
		JObject j;
		j = null;
		int i_layoutLen;
		int i_len;
		// If no object was ever registered, layouts_ is null and the count is taken as zero.
		i_layoutLen = layouts_ != null ? layouts_.Count : 0;
		// Queue calls made during ExecuteFrame only touch the staging lists, so layers_ keeps this
		// count for the whole loop.
		i_len = layers_.Count;
		int i_key;
		if (layouts_ != null)
			for (i_key = AssemblyLoader.Read(1248); i_key < i_len; i_key += AssemblyLoader.Read(1260))
			{
				j = layers_[i_key];
				// Layers whose time_scaler_ is at or below the loader threshold are skipped and
				// are neither timed nor counted.
				if (j.time_scaler_ <= AssemblyLoader.Read(1252))
					continue;
				System.DateTime obj_start;
				obj_start = System.DateTime.Now;
				j.ExecuteFrame();
				fps_exec_time_ = (float)(fps_exec_time_ + (System.DateTime.Now - obj_start).TotalMilliseconds);
				iii += AssemblyLoader.Read(1256);
			}

		layout_count_ += layouts_ != null ? layouts_.Count : 0;
		exec_count_ += iii;
		fps_frame_time_ = (float)(fps_frame_time_ + (System.DateTime.Now - exec_start).TotalMilliseconds);

		// The ready check uses i_layoutLen, taken before the layers ran, so objects registered
		// this frame wait for a later frame. The scan stops at the first object that has not
		// awoken; only when none is found does it refresh the camera and call OnReady on each
		// object.
		if (layouts_ != null && !is_awake_)
		{
			bool is_awoken;
			is_awoken = AssemblyLoader.Read(1264) != 0;
			for (i_key = AssemblyLoader.Read(1268); i_key < i_layoutLen; i_key += AssemblyLoader.Read(1276))
			{
				j = layouts_[i_key];
				if (!j.is_awoken_)
				{
					is_awoken = AssemblyLoader.Read(1272) != 0;
					break;
				}
			}

			if (is_awoken)
			{
				is_awake_ = AssemblyLoader.Read(1280) != 0;
				tk2dCamera camera2d;
				camera2d = Cam_main2d();
				// Cam_main2d can return null, and the refresh is then skipped. The camera matrix is
				// refreshed so objects read the current projection in OnReady.
				if (camera2d != null)
					camera2d.UpdateCameraMatrix();

				for (i_key = AssemblyLoader.Read(1284); i_key < i_layoutLen; i_key += AssemblyLoader.Read(1288))
				{
					j = layouts_[i_key];
					j.OnReady();
				}
			}
		}
		Vector3 mouse_pos;
		mouse_pos = GetMousePosition();
		Vector3 mouse_diff;
		// Movement since the previous Update, used for dragging; mouse_pos_ then keeps this
		// frame's position.
		mouse_diff = mouse_pos - mouse_pos_;
		mouse_pos_ = mouse_pos;
		if (Input.GetMouseButton(AssemblyLoader.Read(1292)))
		{
			if (collied_ != null)
			{
				// Drag fires only when the squared length of this frame's movement exceeds the
				// loader threshold.
				if (!(mouse_diff.sqrMagnitude <= AssemblyLoader.Read(1296)))
					collied_.OnDrag(mouse_diff);
				// A long press needs the button held longer than dque_touch_ and the pointer still
				// within dque_mouse_ squared distance of the press point. When OnLongPress returns
				// true the capture is dropped, so no release or click follows, and the next held
				// frame hit-tests again.
				if (!(Time.time - mouse_time_ <= dque_touch_))
					if (!((mouse_pos - touch_pos_).sqrMagnitude > dque_mouse_))
						if (collied_.OnLongPress())
						{
							collied_ = null;
							touch_pos_ = new Vector3(AssemblyLoader.Read(1300), AssemblyLoader.Read(1304), AssemblyLoader.Read(1308));
							mouse_time_ = AssemblyLoader.Read(1312);
						}
			}
			else
			{
				// A new press captures the topmost hit object, or null when nothing is hit, and
				// records where and when it began.
				JObject col;
				col = CAL_colliedItem(mouse_pos);
				if (col != null)
					col.OnPress();
				collied_ = col;
				touch_pos_ = mouse_pos;
				mouse_time_ = Time.time;
			}
		}
		else
		{
			if (collied_ != null)
			{
				JObject item;
				item = CAL_colliedItem(mouse_pos);
				// A click needs the release over the same topmost object and within dque_mouse_ of
				// the press point; if the pointer is released elsewhere, the captured object gets
				// only OnRelease.
				if (collied_ == item)
				{
					item.OnRelease();
					if (!((mouse_pos - touch_pos_).sqrMagnitude > dque_mouse_))
						item.OnClick();
				}
				else
					collied_.OnRelease();
			}

			collied_ = null;
			touch_pos_ = new Vector3(AssemblyLoader.Read(1316), AssemblyLoader.Read(1320), AssemblyLoader.Read(1324));
			mouse_time_ = AssemblyLoader.Read(1328);
		}
		fps_time_ = (float)(fps_time_ + (System.DateTime.Now - frame_start).TotalMilliseconds);
		if (fps_frame_ >= AssemblyLoader.Read(1332))
		{
			fps_frame_ = AssemblyLoader.Read(1336);
			fps_time_ = AssemblyLoader.Read(1340);
			fps_frame_time_ = AssemblyLoader.Read(1344);
			fps_exec_time_ = AssemblyLoader.Read(1348);
			layout_count_ = AssemblyLoader.Read(1352);
			exec_count_ = AssemblyLoader.Read(1356);
			prev_time_ = System.DateTime.Now;
		}

		// Unity's object truth test also treats a destroyed mask as missing.
		if (!mask_fading_)
			return;

		if (!(mask_fading_value_ > AssemblyLoader.Read(1360)) && !mask_fading_enabled_)
			return;

		// Fade-out subtracts deltaTime / out_time * out_value each frame, a linear drop from the
		// start alpha over mask_fading_out_time_ seconds. Example: a start of 0.8, a time of 2 and
		// a 0.5 s frame subtract 0.2.
		if (mask_fading_out_)
		{
			mask_fading_value_ = mask_fading_value_ - (Time.deltaTime / mask_fading_out_time_ * mask_fading_out_value_);
			if (mask_fading_value_ < AssemblyLoader.Read(1364))
			{
				mask_fading_value_ = AssemblyLoader.Read(1368);
				mask_fading_out_ = AssemblyLoader.Read(1372) != 0;
				mask_fading_.SetActive(AssemblyLoader.Read(1376) != 0);
			}

			mask_fading_.SetColor(mask_fading_color_);
		}
		else if (mask_fading_enabled_)
		{
			mask_fading_time_ += Time.deltaTime;
			float current;
			// Fraction of the fade completed, clamped by the loader limit. Example: 0.5 s into a 2
			// s fade gives 0.25, which blends alpha and color linearly from start to end.
			current = mask_fading_time_ / mask_fading_out_time_;
			if (current > AssemblyLoader.Read(1380))
				current = AssemblyLoader.Read(1384);

			mask_fading_value_ = current * (AssemblyLoader.ReadFloat(1388) - mask_fading_out_value_) + mask_fading_out_value_;
			mask_fading_color_ = mask_fading_color_begin_ * (AssemblyLoader.Read(1392) - current) + mask_fading_color_end_ * current;
			if (current >= AssemblyLoader.Read(1396))
			{
				mask_fading_value_ = AssemblyLoader.Read(1400);
				mask_fading_color_ = mask_fading_color_end_;
				mask_fading_enabled_ = AssemblyLoader.Read(1404) != 0;
			}

			mask_fading_.SetColor(mask_fading_color_);
		}

		// The alpha is pushed to the mask only when it has changed.
		if (mask_fading_.GetAlpha() != mask_fading_value_)
			mask_fading_.SetAlpha(mask_fading_value_);
	}

	public virtual void OnQuitHandler()
	{
	}
}
