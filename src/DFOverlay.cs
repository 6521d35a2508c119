/*
 * Drives one overlay layer of modal UI in a Unity scene: yes/no dialogs, a tooltip panel with an
 * optional reward item, an id list panel, a keypad prompt fed by TouchScreenKeyboard, two text
 * balloons, attendance and quest panels and a result screen. Initialize looks up the child panels
 * by name code and registers the instance that GetInstance returns. Each Show path raises a shared
 * depth count through ApplyDepthLayout, and each close path lowers it through PopDepth; both set
 * up the overlay_black_BG_obj background from that count and two offset counters. Keyboard prompts
 * store a handler in inputFieldCallback, which Tick feeds through PollKeyboard each frame. When
 * ApplyLayout sets _show_none_gui_view, most show and close methods return at once.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Core;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
[Serializable]
public class DFOverlay : JObject
{
	/// <summary>
	/// Holds the instance whose Initialize ran most recently. It stays null until some instance has
	/// run Initialize, so GetInstance returns null before then.
	/// </summary>
	[NonSerialized]
	private static DFOverlay overlay;
	/// <summary>
	/// Three values read once in the constructor from AssemblyLoader. animationInitialSize is also
	/// the reset value of tooltipWordWrap2MaxWidth, and the two z values are the local z positions
	/// that ApplyDepthLayout and PopDepth choose between for the background.
	/// </summary>
	private float animationInitialSize;
	private float animationInitialPosZ;
	private float animationDestPosZ;
	/// <summary>
	/// Shared backdrop for every panel. ApplyDepthLayout and PopDepth set its flag, value, tween
	/// and z from the depth counters, and Initialize installs RefreshBaloons as its handler.
	/// </summary>
	private JObject overlay_black_BG_obj;
	private JObject normal_panel_obj;
	/// <summary>
	/// Depth bookkeeping. panel_stack_show_count is raised by ApplyDepthLayout and lowered by
	/// PopDepth. panel_stack_count is changed by IncreaseCountdown, TickCountdown and PopDepth. The
	/// two anim counts are offsets set by the Row and Column methods, and they are compared with
	/// the show count to choose the background's look. ResetState puts all four back to
	/// AssemblyLoader values, and PopDepth's floor case resets the first two.
	/// </summary>
	private int panel_stack_count;
	private int panel_stack_show_count;
	private int panel_anim_count;
	private int panel_loading_anim_count;
	/// <summary>
	/// Panel shared by the confirm, two-button, count and linked dialogs. Its yes and no buttons,
	/// count badge, content label and reward children are resolved beneath it in Initialize.
	/// </summary>
	private JObject normal_loading_obj;
	private DFButton2 yesno_normal_yes_btn;
	private JDynamicText yesno_normal_yes_btn_lable;
	private JObject yesno_normal_count_obj;
	private JDynamicText yesno_normal_count_lable;
	private DFButton2 yesno_normal_no_btn;
	private JDynamicText yesno_normal_content_lable;
	private DFRewardItem _yesno_normal_content_reward1;
	private JAnimatedSprite _yesno_normal_reward_anim;
	/// <summary>
	/// Panel shared by the info, wrapped, list, status, input-result and plain messages.
	/// HideMessagePanels is the common close for this panel and its two masks.
	/// </summary>
	private JObject tooltips_normal_obj;
	private DFButton2 tooltips_normal_close_btn;
	private JDynamicText yesno_tooltips_content_lable;
	private DFRewardItem _yesno_tooltips_content_reward;
	private JAnimatedSprite _yesno_tooltips_reward_anim;
	private JUIScrollableArea yesno_tooltips_scrollArea;
	private JUIMask yesno_tooltips_mask;
	private JUIMask yesno_tooltips_mask_bg;
	/// <summary>
	/// Panel that lists the ids handled by ShowLoadingMask. overlay_close_btn is its close button,
	/// and stage_reward_periodic_item is the pool that draws the rows.
	/// </summary>
	private JObject overlay_mail_obj;
	private DFButton2 overlay_close_btn;
	private DFObjectPool stage_reward_periodic_item;
	private JDynamicText stage_reward_periodic_label;
	/// <summary>
	/// Ids copied out of the data's id-list entry, rebuilt on each ShowLoadingMask.
	/// RefreshLoadingList passes its Count to the pool, and BindLoadingItem reads it at the slot
	/// index it is given.
	/// </summary>
	private List<int> stage_reward_periodic_mer_id_list;
	/// <summary>
	/// Keypad panel used by the name, value, amount, code and number prompts. find_mer_keypad_objs
	/// and find_mer_drag_split_digit_ls are built from it in Initialize, with one label taken from
	/// each keypad object.
	/// </summary>
	private JObject overlay_find_mer_obj;
	private JDynamicText overlay_find_mer_title_lable;
	private JObject[] find_mer_keypad_objs;
	private JDynamicText[] find_mer_drag_split_digit_ls;
	/// <summary>
	/// The open keyboard, if any. PollKeyboard feeds its state to inputFieldCallback on every tick
	/// while it is non-null. Either a prompt handler or CloseKeyboard sets it back to null.
	/// </summary>
	private TouchScreenKeyboard _inputField;
	/// <summary>
	/// The last text passed on by PollKeyboard. It is reset to empty when a keyboard opens or
	/// closes; ShowPrefilledKeyboard instead starts it at the prefilled text.
	/// </summary>
	private string inputField_lastStr;
	/// <summary>
	/// Handler for the open keyboard. PollKeyboard calls it with a three-element array of text,
	/// done and wasCanceled, so it must be set whenever _inputField is non-null.
	/// </summary>
	private ICallable inputFieldCallback;
	private DFAttendanceRewardsPanel daliyPanel;
	private DFQuestRewardPanel questPanel;
	private JObject purgatory_result;
	private JDynamicText purgatory_score_lable;
	/// <summary>
	/// Result slots filled in Initialize, where each slot's name is a code followed by its index as
	/// text. ShowStatusResult passes each slot its index and the score at that index.
	/// </summary>
	private DFMonsterSoul[] purgatory_mers;
	private DFButton2 purgatory_result_btn_stage;
	private DFButton2 purgatory_result_btn_pragtory;
	private DFButton2 purgatory_result_btn_qpg_timeover;
	private JDynamicText purgatory_result_header_lable;
	private JObject purgatory_result_score_obj;
	private JDynamicText purgatory_result_score_lable;
	private JObject yesno_common_overlay_modal;
	private JDynamicText yesno_common_overlay_modal_lable;
	/// <summary>
	/// Reward slots of the common modal, named in Initialize from a code plus the index.
	/// ShowRewardList fills them in order and gives any slot without a reward a separate flag.
	/// </summary>
	private DFRewardItem[] yesno_common_overlay_reward_items;
	private DFButton2 yesno_common_overlay_close_btn;
	private DFLobbyMaster lobby;
	private DFTextBaloon textBaloon1;
	private DFTextBaloon textBaloon2;
	/// <summary>
	/// The object moved in z by BeginDrag. Its z before the move is kept in
	/// focusedObjectOriginalPosZ so that EndDrag and ResetState can put it back.
	/// </summary>
	private JObject focusedObject;
	private float focusedObjectOriginalPosZ;
	private JAnimatedSprite focusEffect;
	/// <summary>
	/// The value the background is set or tweened to in ApplyDepthLayout and PopDepth.
	/// SetCurrentPosition changes it; ResetCurrentPosition and ResetState restore
	/// animationInitialSize.
	/// </summary>
	private float tooltipWordWrap2MaxWidth;
	/// <summary>
	/// Set by ApplyLayout from an AssemblyLoader flag. When true, most Show, close and countdown
	/// methods return immediately. ApplyDepthLayout, PopDepth and the drag, offset and balloon
	/// methods run regardless of it.
	/// </summary>
	private bool _show_none_gui_view;
	/// <summary>
	/// Reads the three layout values, using uiy for the first and third and ccv for the second. It
	/// also starts tooltipWordWrap2MaxWidth at animationInitialSize, the same value that
	/// ResetCurrentPosition restores.
	/// </summary>
	public DFOverlay()
	{
		this.animationInitialSize = AssemblyLoader.uiy(161528);
		this.animationInitialPosZ = AssemblyLoader.ccv(161532);
		this.animationDestPosZ = AssemblyLoader.uiy(161536);
		this.tooltipWordWrap2MaxWidth = this.animationInitialSize;
	}
	/// <summary>
	/// Returns the instance registered by the last Initialize call, or null if none has run. The
	/// keyboard retry handlers and CloseActivePanel reach the overlay through this method rather
	/// than through the this reference.
	/// </summary>
	public static DFOverlay GetInstance()
	{
		return DFOverlay.overlay;
	}
	/// <summary>
	/// Stores the lobby that the hint, character and daily yes handlers call. Until this is set,
	/// those handlers would dereference a null field.
	/// </summary>
	public override void SetLobby(DFLobbyMaster lobby)
	{
		this.lobby = lobby;
	}
	/// <summary>
	/// Sets _show_none_gui_view and moves this object's local z to an AssemblyLoader value. The
	/// flag gates most of the class, so this call decides whether later Show methods do anything.
	/// </summary>
	public override void ApplyLayout()
	{
		this._show_none_gui_view = AssemblyLoader.ccv(159092) != 0;
		int elementIndex = AssemblyLoader.ccv(159096);
		Vector3 localPosition = this.Cache.localPosition;
		localPosition.z = elementIndex;
		this.Cache.localPosition = localPosition;
	}
	/// <summary>
	/// Each hint method and the two request methods open the confirm dialog with a fixed text code,
	/// an argument array of AssemblyLoader length and a yes handler that calls the lobby. Because
	/// no handler is passed for the no button, it falls back to CloseMessage.
	/// </summary>
	public virtual void ShowFirstHint()
	{
		this.ShowConfirmMessage(ScriptLoader.cda(199796), new string[AssemblyLoader.ccv(159100)], (ICallable)new VoidCallback(this.OnFirstHint), (ICallable)null);
	}
	public virtual void ShowSecondHint()
	{
		this.ShowConfirmMessage(ScriptLoader.cda(199855), new string[AssemblyLoader.ccv(159104)], (ICallable)new VoidCallback(this.OnSecondHint), (ICallable)null);
	}
	public virtual void ShowThirdHint()
	{
		this.ShowConfirmMessage(ScriptLoader.cda(199912), new string[AssemblyLoader.ccv(159108)], (ICallable)new VoidCallback(this.OnThirdHint), (ICallable)null);
	}
	/// <summary>
	/// Follows the same pattern as the hints, but the yes handler asks the lobby to load rather
	/// than to open a screen.
	/// </summary>
	public virtual void ShowCharacterRequest()
	{
		this.ShowConfirmMessage(ScriptLoader.cda(112656), new string[AssemblyLoader.ccv(159112)], (ICallable)new VoidCallback(this.OnCharacterRequest), (ICallable)null);
	}
	public virtual void ShowDailyRequest()
	{
		this.ShowConfirmMessage(ScriptLoader.cda(112695), new string[AssemblyLoader.ccv(159116)], (ICallable)new VoidCallback(this.OnDailyRequest), (ICallable)null);
	}
	/// <summary>
	/// Builds the message code by appending name to a fixed code, and fills the argument slot with
	/// the session's lookup for the same name. No callback is passed, so closing goes through
	/// HideMessagePanels.
	/// </summary>
	public virtual void ShowPopupByName(string name)
	{
		string message = ScriptLoader.cda(199973) + name;
		string[] args = new string[AssemblyLoader.ccv(159120)];
		args[AssemblyLoader.ccv(159124)] = GameSession.GetInstance().__nccbc7e295b64b8522d1a9776(name);
		this.ShowInfoMessage(message, args, (ICallable)null);
	}
	/// <summary>
	/// Starts the DFFireWorks effect on the tooltip panel with a uiy value. ShowSequenceStep calls
	/// this before every popup in its chain.
	/// </summary>
	public virtual void PlayFireworks()
	{
		DFFireWorks.GetInstance().__n97ae777c54464fb76b4a9f1f(this.tooltips_normal_obj, AssemblyLoader.uiy(159128));
	}
	/// <summary>
	/// Routes a response. With null data, or data without the id-list key, the callback runs at
	/// once and no panel or depth change happens; with no callback, nothing happens at all.
	/// Otherwise ShowLoadingDialog opens the list.
	/// </summary>
	public virtual void ShowLoadingRequest(Dictionary<string, object> data, string funcName, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		if (data == null)
		{
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(159132)]);
			}
		}
		else if (!data.ContainsKey(ScriptLoader.cda(97425)))
		{
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(159136)]);
			}
		}
		else
		{
			this.ShowLoadingDialog(funcName, data, callback);
		}
	}
	/// <summary>
	/// The ids under the id-list key are shown in the scrollable list to pick from.
	/// </summary>
	public virtual void ShowItemSelector(Dictionary<string, object> data, string funcName, ICallable callback)
	{
		this.ShowLoadingRequest(data, funcName, callback);
	}
	/// <summary>
	/// Copies only the id-list entry into dataSend, so the list panel sees that key alone, then
	/// starts fireworks on the list panel. The JSON of dataSend goes into param_keys, which is
	/// passed on together with funcName.
	/// </summary>
	private void ShowLoadingDialog(string funcName, Dictionary<string, object> data, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		Dictionary<string, object> dataSend = new Dictionary<string, object>();
		dataSend[ScriptLoader.cda(97425)] = data[ScriptLoader.cda(97425)];
		DFFireWorks.GetInstance().__n97ae777c54464fb76b4a9f1f(this.overlay_mail_obj, AssemblyLoader.uiy(159140));
		string[] param_keys = new string[AssemblyLoader.ccv(159144)];
		param_keys[AssemblyLoader.ccv(159148)] = MathUtil.ToJson(dataSend);
		// The close action. A given callback takes over closing, so the list panel and the raised
		// depth stay as they are unless that callback closes them. Without a callback,
		// HideLoadingMask does both.
		this.ShowLoadingMask(funcName, param_keys, dataSend, (ICallable)new VoidCallback(delegate()
		{
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161540)]);
			}
			else
			{
				this.HideLoadingMask();
			}
		}));
	}
	/// <summary>
	/// Sets the list panel's flag and lowers the depth once, matching the ApplyDepthLayout in
	/// ShowLoadingMask.
	/// </summary>
	private void HideLoadingMask()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.overlay_mail_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159152) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// Raises the depth, sets the list panel's flag and installs a one-shot close handler. It then
	/// rebuilds the id list, writes the count into the label and sets the panel's size and position
	/// before RefreshLoadingList fills the pool.
	/// </summary>
	private void ShowLoadingMask(string funcName, string[] arg, Dictionary<string, object> data, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.overlay_mail_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159156) != 0);
		// The handler passes null to the same button call before it invokes callback. In this
		// order, a callback that reopens the list can install a fresh handler without that handler
		// being cleared afterwards.
		this.overlay_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.overlay_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161544)]);
			}
			else
			{
				this.HideLoadingMask();
			}
		}));
		this.stage_reward_periodic_mer_id_list = new List<int>();
		// Reached through ShowLoadingRequest, the indexer finds the key because ContainsKey was
		// checked there. A value that is not already int[] goes through Boo's
		// RuntimeServices.Coerce, and the cast that follows throws InvalidCastException unless the
		// result is an int[].
		object ids = data[ScriptLoader.cda(97425)];
		if (!(ids is int[]))
		{
			ids = RuntimeServices.Coerce(ids, typeof(int[]));
		}
		int[] idArray = (int[])ids;
		for (int i = AssemblyLoader.ccv(159160); i < idArray.Length; i += AssemblyLoader.ccv(159164))
		{
			this.stage_reward_periodic_mer_id_list.Add(idArray[i]);
		}
		// The label gets one argument: the number of ids copied, as text. For example, a
		// three-element id array gives "3" when the loop visits every element.
		string[] labelArgs = new string[AssemblyLoader.ccv(159168)];
		labelArgs[AssemblyLoader.ccv(159172)] = this.stage_reward_periodic_mer_id_list.Count.ToString();
		this.stage_reward_periodic_label.SetArgs(labelArgs);
		this.overlay_mail_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(159176), (float)AssemblyLoader.ccv(159180), (float)AssemblyLoader.ccv(159184), (float)AssemblyLoader.ccv(159188)));
		this.overlay_mail_obj.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(159192), AssemblyLoader.uiy(159196), (float)AssemblyLoader.ccv(159200), (float)AssemblyLoader.ccv(159204)));
		this.RefreshLoadingList();
	}
	/// <summary>
	/// Does nothing if the pool was not found in Initialize. Otherwise it asks the pool for one
	/// slot per id, with BindLoadingItem as the binder, and then sets the scroll position and calls
	/// StepBackward.
	/// </summary>
	private void RefreshLoadingList()
	{
		if (this.stage_reward_periodic_item == null)
		{
			return;
		}
		this.stage_reward_periodic_item.Populate(this.stage_reward_periodic_mer_id_list.Count, (ICallable)new SlotCallbackAdapter(this.BindLoadingItem));
		this.stage_reward_periodic_item.SetScrollPosition((float)AssemblyLoader.ccv(159208));
		this.stage_reward_periodic_item.StepBackward();
	}
	/// <summary>
	/// Binds one pool slot. It looks up the id at index in GameDataCache and applies it to soul,
	/// then makes two further calls on soul. The null return is what SlotCallbackAdapter receives.
	/// </summary>
	private ICallable BindLoadingItem(int index, DFMonsterSoul soul)
	{
		soul.__nbeb1cba7bb164b27c3aa07b1(GameDataCache.GetInstance().__ne77b9a9ae9e30b0dbdb6f510(this.stage_reward_periodic_mer_id_list[index]), AssemblyLoader.ccv(159212));
		soul.__n662bb6846ad57116d123d130(AssemblyLoader.ccv(159216) != 0);
		((DFButton2)soul).__n1e41fa5a397c649fafed65ef();
		return null;
	}
	/// <summary>
	/// Filters the response down to keys that get a popup: keys in the MathUtil.CurrencyKeys list, plus keys
	/// whose prefix matches one of two codes. An empty filter result skips straight to callback,
	/// and null data does the same.
	/// </summary>
	public virtual void HandleBatchResponse(Dictionary<string, object> data, string funcName, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		if (data == null)
		{
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(159220)]);
			}
			return;
		}
		// Keys are collected in the dictionary's enumeration order, which is also the order the
		// popups appear in. The if/else and the continue add each matching key exactly once, even
		// if it would pass more than one test.
		List<string> showKeyList = new List<string>();
		foreach (string key in data.Keys)
		{
			if (Array.IndexOf<string>(MathUtil.CurrencyKeys, key) >= AssemblyLoader.ccv(159224))
			{
				showKeyList.Add(key);
			}
			else
			{
				// The length test comes first, and && short-circuits, so Substring is only reached
				// for keys longer than the AssemblyLoader bound.
				if (key.Length > AssemblyLoader.ccv(159228) && key.Substring(AssemblyLoader.ccv(159232), AssemblyLoader.ccv(159236)) == ScriptLoader.cda(119003))
				{
					showKeyList.Add(key);
					continue;
				}
				if (key.Length > AssemblyLoader.ccv(159240) && key.Substring(AssemblyLoader.ccv(159244), AssemblyLoader.ccv(159248)) == ScriptLoader.cda(119022))
				{
					showKeyList.Add(key);
				}
			}
		}
		if (showKeyList.Count == 0)
		{
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(159252)]);
			}
		}
		else
		{
			// Starts the chain at an AssemblyLoader start index. Each step shows one key, and
			// closing that step moves on to the next key.
			this.ShowSequenceStep(AssemblyLoader.ccv(159256), funcName, showKeyList, data, callback);
		}
	}
	/// <summary>
	/// Shows one popup for showKeyList[index]. dataSend holds only that key, so the reward item
	/// lists just that entry, while param_keys starts as its JSON and funcName as the code.
	/// </summary>
	private void ShowSequenceStep(int index, string funcName, List<string> showKeyList, Dictionary<string, object> data, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		Dictionary<string, object> dataSend = new Dictionary<string, object>();
		dataSend[showKeyList[index]] = data[showKeyList[index]];
		this.PlayFireworks();
		string[] param_keys = new string[AssemblyLoader.ccv(159260)];
		param_keys[AssemblyLoader.ccv(159264)] = MathUtil.ToJson(dataSend);
		string messageCode = funcName;
		string currentKey = showKeyList[index];
		// The level key switches to the level code, uses the level as the single argument and also
		// sends MAT.sendLevelUpEvent with it. The next key switches only the code.
		if (currentKey == ScriptLoader.cda(117725))
		{
			messageCode = ScriptLoader.cda(199998);
			param_keys = new string[AssemblyLoader.ccv(159268)];
			param_keys[AssemblyLoader.ccv(159272)] = NullSettings.ToInt(dataSend[ScriptLoader.cda(117725)]).ToString();
			MAT.sendLevelUpEvent(NullSettings.ToInt(dataSend[ScriptLoader.cda(117725)]));
		}
		else if (currentKey == ScriptLoader.cda(200061))
		{
			messageCode = ScriptLoader.cda(200096);
		}
		else if (currentKey == ScriptLoader.cda(114428))
		{
			// The third key uses its own code and two numeric arguments only when its companion
			// key is also in data. Otherwise the default funcName and JSON argument stay in place.
			if (data.ContainsKey(ScriptLoader.cda(114389)))
			{
				messageCode = ScriptLoader.cda(200147);
				param_keys = new string[AssemblyLoader.ccv(159276)];
				param_keys[AssemblyLoader.ccv(159280)] = NullSettings.ToInt(data[ScriptLoader.cda(114428)]).ToString();
				param_keys[AssemblyLoader.ccv(159284)] = NullSettings.ToInt(data[ScriptLoader.cda(114389)]).ToString();
			}
		}
		// Closing a step advances the captured index. If keys remain, HideMessagePanels lowers the
		// depth before the next step raises it again, so the chain holds one level at a time.
		// After the last key, a given callback runs while the final panel is still up and the
		// depth still raised; only without a callback does HideMessagePanels close it. With keys A
		// and B, closing A shows B, and closing B reaches the callback.
		this.ShowStatusMessage(messageCode, param_keys, dataSend, (ICallable)new VoidCallback(delegate()
		{
			index = index + AssemblyLoader.ccv(161548);
			if (index < showKeyList.Count)
			{
				this.HideMessagePanels();
				this.ShowSequenceStep(index, funcName, showKeyList, data, callback);
			}
			else if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161552)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
	}
	/// <summary>
	/// Returns the overlay to its idle layout. The four counters go back to AssemblyLoader values,
	/// a dragged object gets its z back, the background value reverts to animationInitialSize, and
	/// every panel, mask, balloon and the focus effect receives a flag call. Because the counters
	/// are set directly, no PopDepth happens here.
	/// </summary>
	public override void ResetState()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.panel_stack_count = AssemblyLoader.ccv(159288);
		this.panel_stack_show_count = AssemblyLoader.ccv(159292);
		this.panel_anim_count = AssemblyLoader.ccv(159296);
		this.panel_loading_anim_count = AssemblyLoader.ccv(159300);
		// Uses the world position, the same space from which BeginDrag read the stored z, so the
		// object returns to exactly that z.
		if (this.focusedObject != null)
		{
			Vector3 position = this.focusedObject.Cache.position;
			position.z = this.focusedObjectOriginalPosZ;
			this.focusedObject.Cache.position = position;
			this.focusedObject = null;
		}
		this.tooltipWordWrap2MaxWidth = this.animationInitialSize;
		// The background gets __n7f5465b4bea12e7c94f8ff2e before its flag and value, the same
		// order that ApplyDepthLayout and DecrementColumnOffset use before touching it.
		this.overlay_black_BG_obj.__n7f5465b4bea12e7c94f8ff2e();
		this.overlay_black_BG_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159304) != 0);
		this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(159308));
		this.normal_panel_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159312) != 0);
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159316) != 0);
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159320) != 0);
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159324) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159328) != 0);
		this.overlay_mail_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159332) != 0);
		((JObject)this.textBaloon1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159336) != 0);
		((JObject)this.textBaloon2).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159340) != 0);
		((JObject)this.focusEffect).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159344) != 0);
		this.yesno_common_overlay_modal.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159348) != 0);
		((JObject)this.daliyPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159352) != 0);
		((JObject)this.questPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159356) != 0);
		// Both balloon widths are passed AssemblyLoader values. The setters substitute their own
		// default when a value is below their threshold.
		this.SetRightBaloonWidth((float)AssemblyLoader.ccv(159360));
		this.SetLeftBaloonWidth((float)AssemblyLoader.ccv(159364));
	}
	/// <summary>
	/// Registers this instance as the shared one and resolves the child panels by name code through
	/// two lookup calls, then sets their first flags. It must run before any Show method,
	/// ResetState or HandleBackPressed, because those dereference the fields set here.
	/// </summary>
	public override void Initialize()
	{
		DFOverlay.overlay = this;
		this.overlay_black_BG_obj = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6608));
		this.overlay_black_BG_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159368) != 0);
		this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(159372));
		// The background's action is RefreshBaloons, so whenever the background fires, it
		// refreshes whichever balloons pass their check.
		this.overlay_black_BG_obj.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(this.RefreshBaloons));
		this.normal_loading_obj = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200210));
		this.yesno_normal_yes_btn = (DFButton2)this.normal_loading_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200233));
		this.yesno_normal_yes_btn_lable = (JDynamicText)((JObject)this.yesno_normal_yes_btn).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		this.yesno_normal_count_obj = ((JObject)this.yesno_normal_yes_btn).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200240));
		this.yesno_normal_count_lable = (JDynamicText)this.yesno_normal_count_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(141355));
		this.yesno_normal_no_btn = (DFButton2)this.normal_loading_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200263));
		// The content label, reward item and reward animation are children of one intermediate
		// child, which is looked up three times with the same code.
		this.yesno_normal_content_lable = (JDynamicText)this.normal_loading_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200268)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629));
		this._yesno_normal_content_reward1 = (DFRewardItem)this.normal_loading_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200268)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20059));
		this._yesno_normal_reward_anim = (JAnimatedSprite)this.normal_loading_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200268)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074));
		this.tooltips_normal_obj = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200291));
		this.tooltips_normal_close_btn = (DFButton2)this.tooltips_normal_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(18383));
		this.yesno_tooltips_content_lable = (JDynamicText)this.tooltips_normal_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200308));
		this._yesno_tooltips_content_reward = (DFRewardItem)this.tooltips_normal_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200385));
		this._yesno_tooltips_reward_anim = (JAnimatedSprite)this.tooltips_normal_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200456));
		this.yesno_tooltips_scrollArea = (JUIScrollableArea)(object)this.tooltips_normal_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(156440));
		this.yesno_tooltips_mask_bg = (JUIMask)this.tooltips_normal_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200531));
		this.yesno_tooltips_mask = (JUIMask)this.tooltips_normal_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200600));
		this.overlay_mail_obj = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200663));
		this.overlay_close_btn = (DFButton2)this.overlay_mail_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(18383));
		this.stage_reward_periodic_item = (DFObjectPool)(object)this.overlay_mail_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200698));
		this.stage_reward_periodic_label = (JDynamicText)this.overlay_mail_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629));
		this.overlay_find_mer_obj = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200721));
		this.overlay_find_mer_title_lable = (JDynamicText)this.overlay_find_mer_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200744));
		// Three keypad objects are collected, each contributing a label under one shared code. The
		// labels are taken with the as operator, so a child of another type leaves a null entry
		// instead of throwing.
		JObject[] keypadObjs = new JObject[AssemblyLoader.ccv(159376)];
		keypadObjs[AssemblyLoader.ccv(159380)] = this.overlay_find_mer_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200783));
		keypadObjs[AssemblyLoader.ccv(159384)] = this.overlay_find_mer_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200878));
		keypadObjs[AssemblyLoader.ccv(159388)] = this.overlay_find_mer_obj.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200973));
		this.find_mer_keypad_objs = keypadObjs;
		JDynamicText[] digitLabels = new JDynamicText[AssemblyLoader.ccv(159392)];
		digitLabels[AssemblyLoader.ccv(159396)] = this.find_mer_keypad_objs[AssemblyLoader.ccv(159400)].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237)) as JDynamicText;
		digitLabels[AssemblyLoader.ccv(159404)] = this.find_mer_keypad_objs[AssemblyLoader.ccv(159408)].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237)) as JDynamicText;
		digitLabels[AssemblyLoader.ccv(159412)] = this.find_mer_keypad_objs[AssemblyLoader.ccv(159416)].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237)) as JDynamicText;
		this.find_mer_drag_split_digit_ls = digitLabels;
		// Scans the keypad panel's direct transform children for the first whose name equals a
		// code, and calls SetActive on that GameObject. If no child matches, nothing changes.
		GameObject hiddenChild = null;
		foreach (Transform child in this.overlay_find_mer_obj.Cache)
		{
			if (child.name == ScriptLoader.cda(201068))
			{
				hiddenChild = child.gameObject;
				break;
			}
		}
		if (hiddenChild != null)
		{
			hiddenChild.SetActive(AssemblyLoader.ccv(159420) != 0);
		}
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159424) != 0);
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159428) != 0);
		this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159432) != 0);
		this.overlay_mail_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159436) != 0);
		// Both balloons are found and given five AssemblyLoader values through the same setup
		// call, with focusEffect found in between.
		this.textBaloon1 = (DFTextBaloon)((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8162));
		((JObject)this.textBaloon1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159440) != 0);
		this.textBaloon1.__n576c2d189c61491325e0fa9a((float)AssemblyLoader.ccv(159444), (float)AssemblyLoader.ccv(159448), (float)AssemblyLoader.ccv(159452), (float)AssemblyLoader.ccv(159456), (float)AssemblyLoader.ccv(159460));
		this.focusEffect = (JAnimatedSprite)((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(111588));
		((JObject)this.focusEffect).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159464) != 0);
		this.textBaloon2 = (DFTextBaloon)((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(201097));
		((JObject)this.textBaloon2).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159468) != 0);
		this.textBaloon2.__n576c2d189c61491325e0fa9a((float)AssemblyLoader.ccv(159472), (float)AssemblyLoader.ccv(159476), (float)AssemblyLoader.ccv(159480), (float)AssemblyLoader.ccv(159484), (float)AssemblyLoader.ccv(159488));
		this.normal_panel_obj = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(199));
		this.normal_panel_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159492) != 0);
		this.daliyPanel = (DFAttendanceRewardsPanel)((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(201132));
		this.questPanel = (DFQuestRewardPanel)((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(201181));
		this.purgatory_result = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(201218));
		this.purgatory_score_lable = (JDynamicText)this.purgatory_result.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(200744));
		// The slot count comes from AssemblyLoader, and each slot's name is a code plus its index
		// as text. The scene must hold a child named that way for every index the loop visits, or
		// the cast receives whatever the lookup returns.
		this.purgatory_mers = new DFMonsterSoul[AssemblyLoader.ccv(159496)];
		int index = AssemblyLoader.ccv(159500);
		for (; index < this.purgatory_mers.Length; index += AssemblyLoader.ccv(159504))
		{
			this.purgatory_mers[index] = (DFMonsterSoul)this.purgatory_result.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(201255) + index);
		}
		// The stage and timeover buttons reuse the codes of the confirm dialog's yes and no
		// buttons, but are looked up under purgatory_result. The score badge and header label hang
		// off the stage button, just as the count badge and yes label do in the dialog.
		this.purgatory_result_btn_stage = (DFButton2)this.purgatory_result.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200233));
		this.purgatory_result_btn_pragtory = (DFButton2)this.purgatory_result.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(140402));
		this.purgatory_result_btn_qpg_timeover = (DFButton2)this.purgatory_result.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200263));
		this.purgatory_result_score_obj = ((JObject)this.purgatory_result_btn_stage).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(200240));
		this.purgatory_result_header_lable = (JDynamicText)((JObject)this.purgatory_result_btn_stage).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		this.purgatory_result_score_lable = (JDynamicText)this.purgatory_result_score_obj.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(141355));
		this.yesno_common_overlay_modal = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(201294));
		this.yesno_common_overlay_modal_lable = (JDynamicText)this.yesno_common_overlay_modal.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(201321));
		this.yesno_common_overlay_reward_items = new DFRewardItem[AssemblyLoader.ccv(159508)];
		index = AssemblyLoader.ccv(159512);
		for (; index < this.yesno_common_overlay_reward_items.Length; index += AssemblyLoader.ccv(159516))
		{
			this.yesno_common_overlay_reward_items[index] = (DFRewardItem)this.yesno_common_overlay_modal.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(201342) + index);
		}
		this.yesno_common_overlay_close_btn = (DFButton2)this.yesno_common_overlay_modal.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(201401));
	}
	/// <summary>
	/// Opens the name prompt with a fixed title code. The invalid-input retry in
	/// ShowNameInputWithDefault comes back through here, so a retry always shows this title,
	/// whatever title the first call used.
	/// </summary>
	public virtual void ShowNameInput(ICallable callback)
	{
		this.ShowNameInputWithDefault(ScriptLoader.cda(201418), callback);
	}
	/// <summary>
	/// Name prompt. It raises the depth, lays out the keypad panel, clears the first label,
	/// installs the handler and opens the keyboard. The handler then runs on every PollKeyboard
	/// tick until it clears _inputField.
	/// </summary>
	public virtual void ShowNameInputWithDefault(string title, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.overlay_find_mer_title_lable.SetCode(title);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159520)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159524) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159528)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159532) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159536)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159540), (float)AssemblyLoader.ccv(159544), (float)AssemblyLoader.ccv(159548), (float)AssemblyLoader.ccv(159552)));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159556)].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.uiy(159560), (float)AssemblyLoader.ccv(159564), (float)AssemblyLoader.ccv(159568), (float)AssemblyLoader.ccv(159572)));
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(159576)].SetText(string.Empty);
		this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159580) != 0);
		// On every tick, text longer than an AssemblyLoader length is cut to it and matched
		// against HiveBinder.emoji_id. When done is set and the pattern matches, invalid takes a
		// second AssemblyLoader value; when done arrives with empty text, canceled is reassigned
		// the same way.
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if (inputString.Length > AssemblyLoader.ccv(161556))
			{
				inputString = inputString.Substring(AssemblyLoader.ccv(161560), AssemblyLoader.ccv(161564));
			}
			Match match = Regex.Match(inputString, HiveBinder.emoji_id);
			bool invalid = AssemblyLoader.ccv(161568) != 0;
			if (match.Success && done)
			{
				invalid = AssemblyLoader.ccv(161572) != 0;
			}
			if (done && inputString.Length == 0)
			{
				canceled = AssemblyLoader.ccv(161576) != 0;
			}
			// If either invalid or canceled holds, the prompt clears its fields, sets the keypad
			// flag and lowers the depth. When invalid holds, an info message follows whose close
			// hides the message panel and reopens the prompt with the same callback.
			if (invalid || canceled)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
				this.inputField_lastStr = string.Empty;
				this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161580) != 0);
				this.PopDepth();
				if (invalid)
				{
					DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(201866), new string[AssemblyLoader.ccv(161584)], (ICallable)new VoidCallback(delegate()
					{
						DFOverlay.GetInstance().HideMessagePanels();
						this.ShowNameInput(callback);
					}));
				}
			}
			else
			{
				// Otherwise the label mirrors the text on every tick. On done, the callback
				// receives the text as its only argument before the fields are cleared. A callback
				// that opens another keyboard prompt synchronously would therefore have that
				// prompt's fields cleared by the lines that follow.
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161588)].SetText(inputString);
				if (done && callback != null)
				{
					object[] args = new object[AssemblyLoader.ccv(161592)];
					args[AssemblyLoader.ccv(161596)] = inputString;
					callback.Call(args);
				}
				if (done)
				{
					this._inputField = null;
					this.inputFieldCallback = null;
					this.inputField_lastStr = string.Empty;
					this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161600) != 0);
					this.PopDepth();
				}
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(159584), AssemblyLoader.ccv(159588) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(159592) != 0);
	}
	/// <summary>
	/// Same prompt with a caller-chosen title, but without the length cut or pattern check. Done
	/// with empty text reassigns canceled from AssemblyLoader; any other text is mirrored and, on
	/// done, handed to callback before the prompt closes.
	/// </summary>
	public virtual void ShowValueInput(string title, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.overlay_find_mer_title_lable.SetCode(title);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159596)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159600) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159604)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159608) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159612)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159616), (float)AssemblyLoader.ccv(159620), (float)AssemblyLoader.ccv(159624), (float)AssemblyLoader.ccv(159628)));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159632)].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.uiy(159636), (float)AssemblyLoader.ccv(159640), (float)AssemblyLoader.ccv(159644), (float)AssemblyLoader.ccv(159648)));
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(159652)].SetText(string.Empty);
		this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159656) != 0);
		// Closing paths clear the three keyboard fields, set the keypad flag and call PopDepth
		// once, matching the ApplyDepthLayout at the start of the method.
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if (done && inputString.Length == 0)
			{
				canceled = AssemblyLoader.ccv(161604) != 0;
			}
			if (canceled)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
				this.inputField_lastStr = string.Empty;
				this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161608) != 0);
				this.PopDepth();
			}
			else
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161612)].SetText(inputString);
				if (done && callback != null)
				{
					object[] args = new object[AssemblyLoader.ccv(161616)];
					args[AssemblyLoader.ccv(161620)] = inputString;
					callback.Call(args);
				}
				if (done)
				{
					this._inputField = null;
					this.inputFieldCallback = null;
					this.inputField_lastStr = string.Empty;
					this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161624) != 0);
					this.PopDepth();
				}
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(159660), AssemblyLoader.ccv(159664) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(159668) != 0);
	}
	/// <summary>
	/// Amount prompt. Done with empty text assigns empty from AssemblyLoader. If empty or canceled
	/// holds, the prompt closes and lowers the depth.
	/// </summary>
	public virtual void ShowAmountInput(ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.overlay_find_mer_title_lable.SetCode(ScriptLoader.cda(201465));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159672)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159676) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159680)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159684) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159688)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159692), (float)AssemblyLoader.ccv(159696), (float)AssemblyLoader.ccv(159700), (float)AssemblyLoader.ccv(159704)));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159708)].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.uiy(159712), (float)AssemblyLoader.ccv(159716), (float)AssemblyLoader.ccv(159720), (float)AssemblyLoader.ccv(159724)));
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(159728)].SetText(string.Empty);
		this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159732) != 0);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			bool empty = AssemblyLoader.ccv(161628) != 0;
			if (done && inputString.Length == 0)
			{
				empty = AssemblyLoader.ccv(161632) != 0;
			}
			if (empty || canceled)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
				this.inputField_lastStr = string.Empty;
				this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161636) != 0);
				this.PopDepth();
				// When empty holds, the info message closes through CloseActivePanel rather than
				// reopening the prompt, so the caller's callback is not called for that input.
				if (empty)
				{
					DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(201925), new string[AssemblyLoader.ccv(161640)], (ICallable)new VoidCallback(this.CloseActivePanel));
				}
			}
			else
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161644)].SetText(inputString);
				if (done && callback != null)
				{
					object[] args = new object[AssemblyLoader.ccv(161648)];
					args[AssemblyLoader.ccv(161652)] = inputString;
					callback.Call(args);
				}
				if (done)
				{
					this._inputField = null;
					this.inputFieldCallback = null;
					this.inputField_lastStr = string.Empty;
					this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161656) != 0);
					this.PopDepth();
				}
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(159736), AssemblyLoader.ccv(159740) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(159744) != 0);
	}
	/// <summary>
	/// Code prompt spread over three labels, all of which are cleared first. Unlike the other
	/// prompts, it does not reset inputField_lastStr before opening, and it calls Open with only
	/// two arguments.
	/// </summary>
	public virtual void ShowCodeInput(ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.overlay_find_mer_title_lable.SetCode(ScriptLoader.cda(201522));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159748)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159752) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159756)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159760) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159764)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159768), (float)AssemblyLoader.ccv(159772), (float)AssemblyLoader.ccv(159776), (float)AssemblyLoader.ccv(159780)));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(159784)].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.uiy(159788), (float)AssemblyLoader.ccv(159792), (float)AssemblyLoader.ccv(159796), (float)AssemblyLoader.ccv(159800)));
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(159804)].SetText(string.Empty);
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(159808)].SetText(string.Empty);
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(159812)].SetText(string.Empty);
		this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159816) != 0);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			// The text is split across the three labels using AssemblyLoader offsets and lengths,
			// with Mathf.Min and the length tests keeping each Substring within the string. The
			// second and third labels are blanked when the text is not longer than their bounds,
			// so deleting characters also clears the later labels.
			this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161660)].SetText(inputString.Substring(AssemblyLoader.ccv(161664), Mathf.Min(AssemblyLoader.ccv(161668), inputString.Length)));
			if (inputString.Length > AssemblyLoader.ccv(161672))
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161676)].SetText(inputString.Substring(AssemblyLoader.ccv(161680), Mathf.Min(AssemblyLoader.ccv(161684), inputString.Length - AssemblyLoader.ccv(161688))));
			}
			else
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161692)].SetText(string.Empty);
			}
			if (inputString.Length > AssemblyLoader.ccv(161696))
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161700)].SetText(inputString.Substring(AssemblyLoader.ccv(161704), Mathf.Min(AssemblyLoader.ccv(161708), inputString.Length - AssemblyLoader.ccv(161712))));
			}
			else
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161716)].SetText(string.Empty);
			}
			if (canceled)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
				this.inputField_lastStr = string.Empty;
				this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161720) != 0);
				this.PopDepth();
			}
			else if (done)
			{
				this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161724) != 0);
				this.PopDepth();
				this._inputField = null;
				this.inputFieldCallback = null;
				this.inputField_lastStr = string.Empty;
				if (inputString.Length > AssemblyLoader.ccv(161728))
				{
					inputString = inputString.Substring(AssemblyLoader.ccv(161732), AssemblyLoader.ccv(161736));
				}
				int newNum;
				if (inputString.Length != AssemblyLoader.ccv(161740) || !int.TryParse(inputString, out newNum))
				{
					DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(201994), new string[AssemblyLoader.ccv(161744)], (ICallable)new VoidCallback(delegate()
					{
						DFOverlay.GetInstance().HideMessagePanels();
						this.ShowCodeInput(callback);
					}));
					return;
				}
				// done is already set in this branch, so only the null check on callback decides.
				// The value passed on is the truncated string, not the parsed number.
				if (done && callback != null)
				{
					object[] args = new object[AssemblyLoader.ccv(161748)];
					args[AssemblyLoader.ccv(161752)] = inputString;
					callback.Call(args);
				}
			}
		});
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(159820));
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(159824) != 0);
	}
	/// <summary>
	/// Tooltip variant that sizes the panel to its text. The panel's current size and position are
	/// read before anything changes and are restored later by the close handler.
	/// </summary>
	public virtual void ShowListMessage(string content, string[] args, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		Vector4 savedSize = this.tooltips_normal_obj.__n91f2c23bfd965fd6fbf8c7b3();
		Vector4 savedPosition = this.tooltips_normal_obj.__n37421fb83261f3ac6e20752a();
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159828) != 0);
		// The close handler restores the saved size and position before running callback or
		// HideMessagePanels, so the next message on this panel starts from the original layout.
		this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(savedSize);
			this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(savedPosition);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161756)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
		this.yesno_tooltips_content_lable.__nf25a3ecbac0116fdbb747757();
		this.yesno_tooltips_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(159832));
		this.yesno_tooltips_content_lable.__nf25a3ecbac0116fdbb747757();
		this.yesno_tooltips_content_lable.SetCode(content, args);
		((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159836), AssemblyLoader.uiy(159840), (float)AssemblyLoader.ccv(159844), (float)AssemblyLoader.ccv(159848)));
		this.yesno_tooltips_scrollArea.SetFixedContentLength((float)AssemblyLoader.ccv(159852));
		this.yesno_tooltips_scrollArea.UpdateLayout();
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159856) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159860) != 0);
		// Height is read after SetCode and UpdateLayout, so it reflects the new text. The int cast
		// drops any fraction: 57.8 becomes 57. The panel keeps the saved width, and its height is
		// that value plus a margin. The offset is a second sum divided in integer arithmetic,
		// which truncates again, and it is applied as a negative y.
		int textHeight = (int)this.yesno_tooltips_content_lable.GetTextSize().y;
		this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(159864), (float)AssemblyLoader.ccv(159868), savedSize.z, (float)(textHeight + AssemblyLoader.ccv(159872))));
		int offset = (textHeight + AssemblyLoader.ccv(159876)) / AssemblyLoader.ccv(159880);
		this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(159884), AssemblyLoader.uiy(159888), (float)AssemblyLoader.ccv(159892), (float)(-offset)));
		((JObject)this._yesno_tooltips_content_reward).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159896) != 0);
	}
	/// <summary>
	/// Four-argument form that supplies swapButtons from an AssemblyLoader flag. ShowConfirm and
	/// __n68bb2b3aada0988d8fa83885 forward here unchanged.
	/// </summary>
	public virtual void ShowConfirmMessage(string content, string[] args, ICallable yesCallback, ICallable noCallback)
	{
		this.ShowConfirmMessage(content, args, AssemblyLoader.ccv(159900) != 0, yesCallback, noCallback);
	}
	public virtual void ShowConfirm(string content, string[] args, ICallable yesCallback, ICallable noCallback)
	{
		this.ShowConfirmMessage(content, args, yesCallback, noCallback);
	}
	public virtual void __n68bb2b3aada0988d8fa83885(string content, string[] args, ICallable yesCallback, ICallable noCallback)
	{
		this.ShowConfirmMessage(content, args, yesCallback, noCallback);
	}
	/// <summary>
	/// Confirm dialog. It raises the depth, installs one-shot yes and no handlers, places the
	/// buttons, fills the label and sets the reward item and animation flags. A null handler makes
	/// its button close through CloseMessage. A given handler replaces that behaviour, so the
	/// dialog and depth stay up unless the handler closes them.
	/// </summary>
	public virtual void ShowConfirmMessage(string content, string[] args, bool swapButtons, ICallable yesCallback, ICallable noCallback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159904) != 0);
		// Each handler passes null to its own button call before running, so a handler that
		// reopens the dialog keeps its newly installed handlers.
		this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (yesCallback != null)
			{
				yesCallback.Call(new object[AssemblyLoader.ccv(161760)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		this.yesno_normal_count_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(159908) != 0);
		((JObject)this.yesno_normal_yes_btn_lable).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(159912), (float)AssemblyLoader.ccv(159916)));
		this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (noCallback != null)
			{
				noCallback.Call(new object[AssemblyLoader.ccv(161764)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		// swapButtons only chooses which of two position vectors each button receives; both
		// branches place both buttons.
		if (swapButtons)
		{
			((JObject)this.yesno_normal_yes_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159920), (float)AssemblyLoader.ccv(159924), (float)AssemblyLoader.ccv(159928), (float)AssemblyLoader.ccv(159932)));
			((JObject)this.yesno_normal_no_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159936), (float)AssemblyLoader.ccv(159940), (float)AssemblyLoader.ccv(159944), (float)AssemblyLoader.ccv(159948)));
		}
		else
		{
			((JObject)this.yesno_normal_no_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159952), (float)AssemblyLoader.ccv(159956), (float)AssemblyLoader.ccv(159960), (float)AssemblyLoader.ccv(159964)));
			((JObject)this.yesno_normal_yes_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159968), (float)AssemblyLoader.ccv(159972), (float)AssemblyLoader.ccv(159976), (float)AssemblyLoader.ccv(159980)));
		}
		this.yesno_normal_content_lable.SetCode(content, args);
		this.yesno_normal_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(159984));
		this.yesno_normal_content_lable.AlignRight();
		((JObject)this.yesno_normal_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(159988), AssemblyLoader.uiy(159992), (float)AssemblyLoader.ccv(159996), (float)AssemblyLoader.ccv(160000)));
		((JObject)this.yesno_normal_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160004), (float)AssemblyLoader.ccv(160008), (float)AssemblyLoader.ccv(160012), (float)AssemblyLoader.ccv(160016)));
		((JObject)this._yesno_normal_content_reward1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160020) != 0);
		((JObject)this._yesno_normal_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160024) != 0);
	}
	/// <summary>
	/// Same shared dialog as ShowConfirmMessage, but with fixed button positions and its own
	/// yes-label offset. okCallback and cancelCallback follow the same one-shot rule.
	/// </summary>
	public virtual void ShowTwoButtonMessage(string content, string[] args, ICallable okCallback, ICallable cancelCallback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160028) != 0);
		this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (okCallback != null)
			{
				okCallback.Call(new object[AssemblyLoader.ccv(161768)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		this.yesno_normal_count_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160032) != 0);
		((JObject)this.yesno_normal_yes_btn_lable).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(160036), (float)AssemblyLoader.ccv(160040)));
		this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (cancelCallback != null)
			{
				cancelCallback.Call(new object[AssemblyLoader.ccv(161772)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		((JObject)this.yesno_normal_no_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160044), (float)AssemblyLoader.ccv(160048), (float)AssemblyLoader.ccv(160052), (float)AssemblyLoader.ccv(160056)));
		((JObject)this.yesno_normal_yes_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160060), (float)AssemblyLoader.ccv(160064), (float)AssemblyLoader.ccv(160068), (float)AssemblyLoader.ccv(160072)));
		this.yesno_normal_content_lable.SetCode(content, args);
		this.yesno_normal_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160076));
		this.yesno_normal_content_lable.AlignRight();
		((JObject)this.yesno_normal_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(160080), AssemblyLoader.uiy(160084), (float)AssemblyLoader.ccv(160088), (float)AssemblyLoader.ccv(160092)));
		((JObject)this.yesno_normal_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160096), (float)AssemblyLoader.ccv(160100), (float)AssemblyLoader.ccv(160104), (float)AssemblyLoader.ccv(160108)));
		((JObject)this._yesno_normal_content_reward1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160112) != 0);
		((JObject)this._yesno_normal_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160116) != 0);
	}
	/// <summary>
	/// Same as ShowTwoButtonMessage, except the count badge gets its own flag and shows count as
	/// text; for example, 12 shows "12". The yes label gets a separate offset for this layout.
	/// </summary>
	public virtual void ShowCountMessage(string content, string[] args, int count, ICallable okCallback, ICallable cancelCallback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160120) != 0);
		this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (okCallback != null)
			{
				okCallback.Call(new object[AssemblyLoader.ccv(161776)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		this.yesno_normal_count_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160124) != 0);
		// count goes through int.ToString, so a negative count is shown with its minus sign.
		this.yesno_normal_count_lable.SetText(count.ToString());
		((JObject)this.yesno_normal_yes_btn_lable).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(160128), (float)AssemblyLoader.ccv(160132)));
		this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (cancelCallback != null)
			{
				cancelCallback.Call(new object[AssemblyLoader.ccv(161780)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		((JObject)this.yesno_normal_no_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160136), (float)AssemblyLoader.ccv(160140), (float)AssemblyLoader.ccv(160144), (float)AssemblyLoader.ccv(160148)));
		((JObject)this.yesno_normal_yes_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160152), (float)AssemblyLoader.ccv(160156), (float)AssemblyLoader.ccv(160160), (float)AssemblyLoader.ccv(160164)));
		this.yesno_normal_content_lable.SetCode(content, args);
		this.yesno_normal_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160168));
		this.yesno_normal_content_lable.AlignRight();
		((JObject)this.yesno_normal_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160172), AssemblyLoader.uiy(160176), (float)AssemblyLoader.ccv(160180), (float)AssemblyLoader.ccv(160184)));
		((JObject)this.yesno_normal_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160188), (float)AssemblyLoader.ccv(160192), (float)AssemblyLoader.ccv(160196), (float)AssemblyLoader.ccv(160200)));
		((JObject)this._yesno_normal_content_reward1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160204) != 0);
		((JObject)this._yesno_normal_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160208) != 0);
	}
	/// <summary>
	/// Same dialog, with its text built from a fixed code and one argument taken from
	/// scheduledEvent. Here the no handler is installed before the count badge flag is set, and
	/// both handlers still detach themselves before running.
	/// </summary>
	public virtual void ShowLinkedMessage(ScheduledEvent scheduledEvent, ICallable okCallback, ICallable cancelCallback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160212) != 0);
		this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_yes_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (okCallback != null)
			{
				okCallback.Call(new object[AssemblyLoader.ccv(161784)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.yesno_normal_no_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (cancelCallback != null)
			{
				cancelCallback.Call(new object[AssemblyLoader.ccv(161788)]);
			}
			else
			{
				this.CloseMessage();
			}
		}));
		this.yesno_normal_count_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160216) != 0);
		((JObject)this.yesno_normal_yes_btn_lable).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(160220), (float)AssemblyLoader.ccv(160224)));
		((JObject)this.yesno_normal_no_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160228), (float)AssemblyLoader.ccv(160232), (float)AssemblyLoader.ccv(160236), (float)AssemblyLoader.ccv(160240)));
		((JObject)this.yesno_normal_yes_btn).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160244), (float)AssemblyLoader.ccv(160248), (float)AssemblyLoader.ccv(160252), (float)AssemblyLoader.ccv(160256)));
		string code = ScriptLoader.cda(171334);
		string[] args = new string[AssemblyLoader.ccv(160260)];
		args[AssemblyLoader.ccv(160264)] = scheduledEvent.__n2f0fd1e89b8de1d57292742e();
		this.yesno_normal_content_lable.SetCode(code, args);
		this.yesno_normal_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160268));
		this.yesno_normal_content_lable.AlignRight();
		((JObject)this.yesno_normal_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160272), AssemblyLoader.uiy(160276), (float)AssemblyLoader.ccv(160280), (float)AssemblyLoader.ccv(160284)));
		((JObject)this.yesno_normal_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160288), (float)AssemblyLoader.ccv(160292), (float)AssemblyLoader.ccv(160296), (float)AssemblyLoader.ccv(160300)));
		((JObject)this._yesno_normal_content_reward1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160304) != 0);
		((JObject)this._yesno_normal_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160308) != 0);
	}
	/// <summary>
	/// Sets the shared dialog's flag and lowers the depth once. It does not check whether the
	/// dialog is up, so each extra call lowers the depth again.
	/// </summary>
	public virtual void CloseMessage()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160312) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// Acts only when the dialog's __n421dd6c30feb9149b349ae67 check returns true, so calling it
	/// with no dialog up leaves the depth count unchanged.
	/// </summary>
	public virtual void TryCloseMessage()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		if (!this.normal_loading_obj.__n421dd6c30feb9149b349ae67())
		{
			return;
		}
		this.normal_loading_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160316) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// Tooltip with a fixed panel size and position. The scroll area gets a fixed content length,
	/// the masks and the reward item and animation get their flags, and no reward is filled in.
	/// Without a callback, closing goes to HideMessagePanels, which also lowers the depth.
	/// </summary>
	public virtual void ShowInfoMessage(string content, string[] args, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160320) != 0);
		this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161792)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
		this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160324), (float)AssemblyLoader.ccv(160328), (float)AssemblyLoader.ccv(160332), (float)AssemblyLoader.ccv(160336)));
		this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(160340), AssemblyLoader.uiy(160344), (float)AssemblyLoader.ccv(160348), (float)AssemblyLoader.ccv(160352)));
		this.yesno_tooltips_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160356));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160360), AssemblyLoader.uiy(160364), (float)AssemblyLoader.ccv(160368), (float)AssemblyLoader.ccv(160372)));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160376), (float)AssemblyLoader.ccv(160380), (float)AssemblyLoader.ccv(160384), (float)AssemblyLoader.ccv(160388)));
		this.yesno_tooltips_content_lable.SetCode(content, args);
		this.yesno_tooltips_scrollArea.SetFixedContentLength((float)AssemblyLoader.ccv(160392));
		this.yesno_tooltips_scrollArea.UpdateLayout();
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160396) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160400) != 0);
		((JObject)this._yesno_tooltips_content_reward).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160404) != 0);
		((JObject)this._yesno_tooltips_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160408) != 0);
	}
	/// <summary>
	/// Measures the text after SetCode and picks one of two layouts: if the height exceeds an
	/// AssemblyLoader threshold, the label scrolls inside the panel; otherwise the panel is sized
	/// to the text.
	/// </summary>
	public virtual void ShowWrappedMessage(string content, string[] args, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160412) != 0);
		this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161796)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
		this.yesno_tooltips_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160416));
		this.yesno_tooltips_content_lable.AlignRight();
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160420), (float)AssemblyLoader.ccv(160424), (float)AssemblyLoader.ccv(160428), (float)AssemblyLoader.ccv(160432)));
		this.yesno_tooltips_content_lable.SetCode(content, args);
		Vector2 textSize = this.yesno_tooltips_content_lable.GetTextSize();
		float height = textSize.y;
		// Scroll case, which the negated <= test also selects for a NaN height. height is replaced
		// by a fixed value for the panel size, and word_wrap_ is set before and after the panel
		// calls. The panel's y position is derived from its size read back through
		// __nabaf3907d9d8ae0f0abff3e5, so the size must be set first. The label's y and the scroll
		// content length both scale textSize.y, and the scroll value is then reset.
		if (!(height <= AssemblyLoader.ccv(160436)))
		{
			height = AssemblyLoader.ccv(160440);
			this.yesno_tooltips_content_lable.word_wrap_ = AssemblyLoader.ccv(160444) != 0;
			this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160448), (float)AssemblyLoader.ccv(160452), (float)AssemblyLoader.ccv(160456), height + AssemblyLoader.ccv(160460) + AssemblyLoader.ccv(160464)));
			this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(160468), AssemblyLoader.uiy(160472), AssemblyLoader.ccv(160476), -this.tooltips_normal_obj.__nabaf3907d9d8ae0f0abff3e5().y / AssemblyLoader.uiy(160480)));
			this.yesno_tooltips_content_lable.word_wrap_ = AssemblyLoader.ccv(160484) != 0;
			((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160488), AssemblyLoader.uiy(160492), AssemblyLoader.ccv(160496), -(textSize.y * AssemblyLoader.uiy(160500) + AssemblyLoader.ccv(160504)) / AssemblyLoader.uiy(160508)));
			this.yesno_tooltips_scrollArea.SetFixedContentLength(textSize.y * AssemblyLoader.uiy(160512) + AssemblyLoader.ccv(160516));
			this.yesno_tooltips_scrollArea.UpdateLayout();
			this.yesno_tooltips_scrollArea.SetScrollValue((float)AssemblyLoader.ccv(160520));
			((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160524) != 0);
			((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160528) != 0);
		}
		else
		{
			((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(160532), AssemblyLoader.uiy(160536), (float)AssemblyLoader.ccv(160540), (float)AssemblyLoader.ccv(160544)));
			this.yesno_tooltips_content_lable.word_wrap_ = AssemblyLoader.ccv(160548) != 0;
			this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160552), (float)AssemblyLoader.ccv(160556), (float)AssemblyLoader.ccv(160560), height + AssemblyLoader.ccv(160564) + AssemblyLoader.ccv(160568)));
			this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(160572), AssemblyLoader.uiy(160576), AssemblyLoader.ccv(160580), -this.tooltips_normal_obj.__nabaf3907d9d8ae0f0abff3e5().y / AssemblyLoader.uiy(160584)));
			this.yesno_tooltips_content_lable.word_wrap_ = AssemblyLoader.ccv(160588) != 0;
			this.yesno_tooltips_scrollArea.SetFixedContentLength((float)AssemblyLoader.ccv(160592));
			this.yesno_tooltips_scrollArea.UpdateLayout();
			((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160596) != 0);
			((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160600) != 0);
		}
		((JObject)this._yesno_tooltips_content_reward).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160604) != 0);
		((JObject)this._yesno_tooltips_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160608) != 0);
	}
	/// <summary>
	/// Builds a one-entry reward under the level key, starts fireworks on the tooltip panel and
	/// shows the level code with the level as its argument. It then sends MessageSender a session
	/// value plus an AssemblyLoader amount. There is no _show_none_gui_view check, so the fireworks
	/// and the send still happen when ShowStatusMessage returns early.
	/// </summary>
	public virtual void ShowLevelUp(int level, ICallable callback)
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data[ScriptLoader.cda(117725)] = level;
		DFFireWorks.GetInstance().__n97ae777c54464fb76b4a9f1f(this.tooltips_normal_obj, AssemblyLoader.uiy(160612));
		string code = ScriptLoader.cda(199998);
		string[] args = new string[AssemblyLoader.ccv(160616)];
		args[AssemblyLoader.ccv(160620)] = level.ToString();
		this.ShowStatusMessage(code, args, data, callback);
		// The sum is computed after ShowStatusMessage has returned, not when the panel closes.
		MessageSender.GetInstance().__ne52d9c508c502347344d8c07(GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a() + AssemblyLoader.ccv(160624));
	}
	/// <summary>
	/// Tooltip with a reward item. A null reward falls back to ShowInfoMessage with the same
	/// arguments. Otherwise the item is filled from reward and the panel gets its own size and
	/// position.
	/// </summary>
	public virtual void ShowStatusMessage(string content, string[] args, Dictionary<string, object> reward, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		if (reward == null)
		{
			this.ShowInfoMessage(content, args, callback);
			return;
		}
		this.ApplyDepthLayout();
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160628) != 0);
		this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161800)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
		this.yesno_tooltips_content_lable.SetCode(content, args);
		this.yesno_tooltips_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160632));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(160636), AssemblyLoader.uiy(160640), (float)AssemblyLoader.ccv(160644), (float)AssemblyLoader.ccv(160648)));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160652), (float)AssemblyLoader.ccv(160656), (float)AssemblyLoader.ccv(160660), (float)AssemblyLoader.ccv(160664)));
		this.yesno_tooltips_scrollArea.SetFixedContentLength((float)AssemblyLoader.ccv(160668));
		this.yesno_tooltips_scrollArea.UpdateLayout();
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160672) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160676) != 0);
		this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160680), (float)AssemblyLoader.ccv(160684), (float)AssemblyLoader.ccv(160688), (float)AssemblyLoader.ccv(160692)));
		this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(160696), AssemblyLoader.uiy(160700), (float)AssemblyLoader.ccv(160704), (float)AssemblyLoader.ccv(160708)));
		this._yesno_tooltips_content_reward.__nbabbe814463230d8abf59ea5(reward);
		((JObject)this._yesno_tooltips_content_reward).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160712) != 0);
		((JObject)this._yesno_tooltips_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160716) != 0);
	}
	/// <summary>
	/// Both branches use the same code with value as the single argument. With a reward, Populate
	/// fills the item together with level; without one, the plain info message is used instead.
	/// </summary>
	public virtual void ShowInputResult(Dictionary<string, object> reward, string value, LevelRecord level, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		if (reward == null)
		{
			string code = ScriptLoader.cda(201575);
			string[] args = new string[AssemblyLoader.ccv(160720)];
			args[AssemblyLoader.ccv(160724)] = value;
			this.ShowInfoMessage(code, args, callback);
			return;
		}
		this.ApplyDepthLayout();
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160728) != 0);
		this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161804)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
		string contentCode = ScriptLoader.cda(201575);
		string[] contentArgs = new string[AssemblyLoader.ccv(160732)];
		contentArgs[AssemblyLoader.ccv(160736)] = value;
		this.yesno_tooltips_content_lable.SetCode(contentCode, contentArgs);
		this.yesno_tooltips_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160740));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(160744), AssemblyLoader.uiy(160748), (float)AssemblyLoader.ccv(160752), (float)AssemblyLoader.ccv(160756)));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160760), (float)AssemblyLoader.ccv(160764), (float)AssemblyLoader.ccv(160768), (float)AssemblyLoader.ccv(160772)));
		this.yesno_tooltips_scrollArea.SetFixedContentLength((float)AssemblyLoader.ccv(160776));
		this.yesno_tooltips_scrollArea.UpdateLayout();
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160780) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160784) != 0);
		this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160788), (float)AssemblyLoader.ccv(160792), (float)AssemblyLoader.ccv(160796), (float)AssemblyLoader.ccv(160800)));
		this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(160804), AssemblyLoader.uiy(160808), (float)AssemblyLoader.ccv(160812), (float)AssemblyLoader.ccv(160816)));
		this._yesno_tooltips_content_reward.Populate(reward, level);
		((JObject)this._yesno_tooltips_content_reward).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160820) != 0);
		((JObject)this._yesno_tooltips_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160824) != 0);
	}
	/// <summary>
	/// Same layout as the reward path of ShowStatusMessage, but no reward is filled in and the item
	/// and animation receive their own flags.
	/// </summary>
	public virtual void ShowPlainMessage(string content, string[] args, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160828) != 0);
		this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(delegate()
		{
			this.tooltips_normal_close_btn.__n92eba72bd612cf1d4846597b((ICallable)null);
			if (callback != null)
			{
				callback.Call(new object[AssemblyLoader.ccv(161808)]);
			}
			else
			{
				this.HideMessagePanels();
			}
		}));
		this.yesno_tooltips_content_lable.SetCode(content, args);
		this.yesno_tooltips_content_lable.SetAnchor((TextAnchor)AssemblyLoader.ccv(160832));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(160836), AssemblyLoader.uiy(160840), (float)AssemblyLoader.ccv(160844), (float)AssemblyLoader.ccv(160848)));
		this.yesno_tooltips_content_lable.AlignRight();
		((JObject)this.yesno_tooltips_content_lable).__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160852), (float)AssemblyLoader.ccv(160856), (float)AssemblyLoader.ccv(160860), (float)AssemblyLoader.ccv(160864)));
		this.yesno_tooltips_scrollArea.SetFixedContentLength((float)AssemblyLoader.ccv(160868));
		this.yesno_tooltips_scrollArea.UpdateLayout();
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160872) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160876) != 0);
		this.tooltips_normal_obj.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(160880), (float)AssemblyLoader.ccv(160884), (float)AssemblyLoader.ccv(160888), (float)AssemblyLoader.ccv(160892)));
		this.tooltips_normal_obj.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(160896), AssemblyLoader.uiy(160900), (float)AssemblyLoader.ccv(160904), (float)AssemblyLoader.ccv(160908)));
		((JObject)this._yesno_tooltips_content_reward).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160912) != 0);
		((JObject)this._yesno_tooltips_reward_anim).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160916) != 0);
	}
	/// <summary>
	/// Common close for the tooltip panel. It sets the flags of the panel and both masks and lowers
	/// the depth once, pairing with one ApplyDepthLayout from a tooltip Show call. ShowSequenceStep
	/// relies on it between steps.
	/// </summary>
	public virtual void HideMessagePanels()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.tooltips_normal_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160920) != 0);
		((JObject)this.yesno_tooltips_mask_bg).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160924) != 0);
		((JObject)this.yesno_tooltips_mask).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160928) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// Common modal with a title and up to as many rewards as it has slots. A given callback is
	/// installed directly and is not detached, so closing the modal is up to it. Without one,
	/// OnRewardListClosed sets the flag and pops. The depth is raised last, after the slots are
	/// filled.
	/// </summary>
	public virtual void ShowRewardList(string title, Dictionary<string, object>[] rewards, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		if (callback != null)
		{
			this.yesno_common_overlay_close_btn.__n92eba72bd612cf1d4846597b(callback);
		}
		else
		{
			this.yesno_common_overlay_close_btn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(this.OnRewardListClosed));
		}
		this.yesno_common_overlay_modal.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160932) != 0);
		this.yesno_common_overlay_modal_lable.SetText(title);
		// The second loop continues from where the first stopped. Slots at or past rewards.Length
		// get the second flag, and rewards beyond the slot count are skipped. For example, with 5
		// slots and 2 rewards, stepping through each index, slots 0 and 1 are filled and slots 2
		// to 4 are covered by the second loop. With null rewards, the second loop starts from an
		// AssemblyLoader index.
		int index = AssemblyLoader.ccv(160936);
		if (rewards != null)
		{
			index = AssemblyLoader.ccv(160940);
			for (; index < rewards.Length; index += AssemblyLoader.ccv(160948))
			{
				if (index < this.yesno_common_overlay_reward_items.Length)
				{
					this.yesno_common_overlay_reward_items[index].__nbabbe814463230d8abf59ea5(rewards[index]);
					((JObject)this.yesno_common_overlay_reward_items[index]).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160944) != 0);
				}
			}
		}
		for (; index < this.yesno_common_overlay_reward_items.Length; index += AssemblyLoader.ccv(160956))
		{
			((JObject)this.yesno_common_overlay_reward_items[index]).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160952) != 0);
		}
		this.ApplyDepthLayout();
	}
	public virtual void OnRewardListClosed()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.yesno_common_overlay_modal.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160960) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// Lowers panel_stack_count and, at or below the floor, clamps it and sets normal_panel_obj's
	/// flag. The PopDepth that follows subtracts from panel_stack_count again, so one call lowers
	/// it by both steps.
	/// </summary>
	public virtual void TickCountdown()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.panel_stack_count -= AssemblyLoader.ccv(160964);
		if (this.panel_stack_count <= AssemblyLoader.ccv(160968))
		{
			this.panel_stack_count = AssemblyLoader.ccv(160972);
			this.normal_panel_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160976) != 0);
		}
		this.PopDepth();
	}
	/// <summary>
	/// Raises panel_stack_count, sets normal_panel_obj's flag and raises the depth, pairing with
	/// TickCountdown.
	/// </summary>
	public virtual void IncreaseCountdown()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.panel_stack_count += AssemblyLoader.ccv(160980);
		this.normal_panel_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(160984) != 0);
		this.ApplyDepthLayout();
	}
	/// <summary>
	/// Moves target in z relative to the background and places focusEffect over it. An earlier
	/// focus is ended first, so its z is restored and its depth level released before this one is
	/// taken; the depth therefore stays one level per drag.
	/// </summary>
	public virtual void BeginDrag(JObject target, Vector2 offset)
	{
		if (this.focusedObject != null)
		{
			this.EndDrag();
		}
		this.focusedObject = target;
		float originalZ = target.Cache.position.z;
		float backgroundZ = this.overlay_black_BG_obj.Cache.position.z;
		// The effect's position is the target's offset from this overlay plus offset, added as two
		// Vector4s whose first two components are AssemblyLoader values. For example, a target 40
		// right of and 10 above the overlay, with offset (5, -2), gives 45 and 8 in the last two
		// components.
		Vector3 relative = target.Cache.position - this.Cache.position;
		((JObject)this.focusEffect).__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(160988), (float)AssemblyLoader.ccv(160992), relative.x, relative.y) + new Vector4((float)AssemblyLoader.ccv(160996), (float)AssemblyLoader.ccv(161000), offset.x, offset.y));
		((JObject)this.focusEffect).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161004) != 0);
		// The original z is stored before the move. The new z is the background's world z minus an
		// AssemblyLoader amount, so the target's depth follows the backdrop rather than its old z.
		this.focusedObjectOriginalPosZ = originalZ;
		Vector3 position = target.Cache.position;
		position.z = backgroundZ - AssemblyLoader.ccv(161008);
		target.Cache.position = position;
		this.ApplyDepthLayout();
	}
	/// <summary>
	/// Restores the stored z if something is focused, clears the focus, sets the effect's flag and
	/// lowers the depth. PopDepth runs even when nothing is focused, so calls must pair with
	/// BeginDrag.
	/// </summary>
	public virtual void EndDrag()
	{
		if (this.focusedObject != null)
		{
			Vector3 position = this.focusedObject.Cache.position;
			position.z = this.focusedObjectOriginalPosZ;
			this.focusedObject.Cache.position = position;
		}
		this.focusedObject = null;
		((JObject)this.focusEffect).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161012) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// The row offset is the depth at which ApplyDepthLayout and PopDepth give the background a
	/// fixed value instead of tooltipWordWrap2MaxWidth. Raising the offset also raises the depth.
	/// </summary>
	public virtual void IncrementRowOffset()
	{
		this.panel_anim_count += AssemblyLoader.ccv(161016);
		this.ApplyDepthLayout();
	}
	/// <summary>
	/// Lowers the row offset, clamped at an AssemblyLoader floor, and lowers the depth.
	/// </summary>
	public virtual void DecrementRowOffset()
	{
		this.panel_anim_count -= AssemblyLoader.ccv(161020);
		if (this.panel_anim_count < AssemblyLoader.ccv(161024))
		{
			this.panel_anim_count = AssemblyLoader.ccv(161028);
		}
		this.PopDepth();
	}
	/// <summary>
	/// The column offset is the depth at which the background gets animationInitialPosZ and, in
	/// ApplyDepthLayout, a FadeTween instead of a direct value. Raising it also raises the depth.
	/// </summary>
	public virtual void IncrementColumnOffset()
	{
		this.panel_loading_anim_count += AssemblyLoader.ccv(161032);
		this.ApplyDepthLayout();
	}
	/// <summary>
	/// Lowers the column offset, clamped at a floor. When the show count equals an AssemblyLoader
	/// value, the count is lowered here directly and the background fades from its current value
	/// through FadeTween, so PopDepth's floor reset and z update are skipped. Otherwise PopDepth
	/// runs as usual.
	/// </summary>
	public virtual void DecrementColumnOffset()
	{
		this.panel_loading_anim_count -= AssemblyLoader.ccv(161036);
		if (this.panel_loading_anim_count < AssemblyLoader.ccv(161040))
		{
			this.panel_loading_anim_count = AssemblyLoader.ccv(161044);
		}
		if (this.panel_stack_show_count == AssemblyLoader.ccv(161048))
		{
			this.panel_stack_show_count -= AssemblyLoader.ccv(161052);
			this.overlay_black_BG_obj.__n7f5465b4bea12e7c94f8ff2e();
			this.overlay_black_BG_obj.__ncde0a477c1bd5d1169068fae((AnimationBase)new FadeTween(this.overlay_black_BG_obj.__nc3cc23dd4a7202e19f344b6a(), AssemblyLoader.ccv(161056), AssemblyLoader.uiy(161060)), (float)AssemblyLoader.ccv(161064), AssemblyLoader.ccv(161068) != 0);
		}
		else
		{
			this.PopDepth();
		}
	}
	/// <summary>
	/// Positions the left balloon with balloonPos in the last two components of its Vector4, fills
	/// it with the content, reward keys, a uiy value and the action callbacks, then sets its flag.
	/// There is no depth change and no _show_none_gui_view check.
	/// </summary>
	public virtual void ShowLeftBaloon(string[] content, List<string[]> rewardKeysList, Vector2 balloonPos, ICallable[] actionCallback)
	{
		((JObject)this.textBaloon1).__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(161072), (float)AssemblyLoader.ccv(161076), balloonPos.x, balloonPos.y));
		this.textBaloon1.__ndf5d8249ff1dd79b783db456(content, rewardKeysList, AssemblyLoader.uiy(161080), actionCallback);
		((JObject)this.textBaloon1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161084) != 0);
	}
	/// <summary>
	/// A width below an AssemblyLoader threshold is replaced by a uiy default. Because the test is
	/// written as !(width &gt;= threshold), a NaN width also gets the default.
	/// </summary>
	public virtual void SetLeftBaloonWidth(float width)
	{
		if (!(width >= AssemblyLoader.ccv(161088)))
		{
			this.textBaloon1.__n40dd536c565c39e2b57b87ff(AssemblyLoader.uiy(161092));
		}
		else
		{
			this.textBaloon1.__n40dd536c565c39e2b57b87ff(width);
		}
	}
	public virtual void HideLeftBaloon()
	{
		((JObject)this.textBaloon1).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161096) != 0);
	}
	/// <summary>
	/// Mirrors ShowLeftBaloon for textBaloon2, with its own position components and uiy value.
	/// </summary>
	public virtual void ShowRightBaloon(string[] content, List<string[]> rewardKeysList, Vector2 balloonPos, ICallable[] actionCallback)
	{
		((JObject)this.textBaloon2).__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(161100), (float)AssemblyLoader.ccv(161104), balloonPos.x, balloonPos.y));
		this.textBaloon2.__ndf5d8249ff1dd79b783db456(content, rewardKeysList, AssemblyLoader.uiy(161108), actionCallback);
		((JObject)this.textBaloon2).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161112) != 0);
	}
	public virtual void SetRightBaloonWidth(float width)
	{
		if (!(width >= AssemblyLoader.ccv(161116)))
		{
			this.textBaloon2.__n40dd536c565c39e2b57b87ff(AssemblyLoader.uiy(161120));
		}
		else
		{
			this.textBaloon2.__n40dd536c565c39e2b57b87ff(width);
		}
	}
	public virtual void HideRightBaloon()
	{
		((JObject)this.textBaloon2).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161124) != 0);
	}
	/// <summary>
	/// Looks up the child of textBaloon2 under the same code that Initialize used to find
	/// textBaloon1, and asks it for a sprite named by a fixed prefix plus name. The cast throws if
	/// that child is not a JSlicedSprite.
	/// </summary>
	public virtual void SetRightBaloonSprite(string name)
	{
		JSlicedSprite sprite = (JSlicedSprite)(object)((JObject)this.textBaloon2).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8162));
		sprite.TrySetSprite(ScriptLoader.cda(201640) + name);
	}
	/// <summary>
	/// Both attendance methods call the panel's __ne8fbc046b37b15f6f6b27470 first and then a
	/// day-specific call, set the panel's flag and raise the depth. CloseAttendance sets the flag
	/// and lowers the depth.
	/// </summary>
	public virtual void ShowAttendanceDay(int day)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.daliyPanel.__ne8fbc046b37b15f6f6b27470();
		this.daliyPanel.__n926b874b23287bf3dd1d8c10(day);
		((JObject)this.daliyPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161128) != 0);
		this.ApplyDepthLayout();
	}
	public virtual void ShowAttendanceReward(int day)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.daliyPanel.__ne8fbc046b37b15f6f6b27470();
		this.daliyPanel.__n39683ac8c67cfb38c4500bd2(day);
		((JObject)this.daliyPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161132) != 0);
		this.ApplyDepthLayout();
	}
	public virtual void CloseAttendance()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		((JObject)this.daliyPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161136) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// The quest panel is set up from either a task type, or a descriptor plus a reward, through
	/// the same overloaded call, with callback handed to the panel. The depth is raised after the
	/// panel's flag is set, and CloseQuestReward lowers it again.
	/// </summary>
	public virtual void ShowQuestReward(string taskType, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.questPanel.__n11bb866713dd3c1654ae9b13(taskType, callback);
		((JObject)this.questPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161140) != 0);
		this.ApplyDepthLayout();
	}
	public virtual void ShowQuestRewardWithData(RewardDescriptor descriptor, Dictionary<string, object> reward, ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.questPanel.__n11bb866713dd3c1654ae9b13(descriptor, reward, callback);
		((JObject)this.questPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161144) != 0);
		this.ApplyDepthLayout();
	}
	public virtual void CloseQuestReward()
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		((JObject)this.questPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161148) != 0);
		this.PopDepth();
	}
	/// <summary>
	/// Changes the value the background is set or tweened to. It takes effect at the next
	/// ApplyDepthLayout or PopDepth, not immediately.
	/// </summary>
	public virtual void SetCurrentPosition(float value)
	{
		this.tooltipWordWrap2MaxWidth = value;
	}
	public virtual void ResetCurrentPosition()
	{
		this.tooltipWordWrap2MaxWidth = this.animationInitialSize;
	}
	/// <summary>
	/// True while the depth count is above an AssemblyLoader floor. Every branch of
	/// HandleBackPressed requires it.
	/// </summary>
	public virtual bool CanInteract()
	{
		return this.panel_stack_show_count > AssemblyLoader.ccv(161152);
	}
	/// <summary>
	/// Pushes one level: raises the show count, sets the background's flag and calls
	/// __n7f5465b4bea12e7c94f8ff2e on it, then chooses the background value. If the new count
	/// equals panel_anim_count, the value is fixed. Else, if it equals panel_loading_anim_count, a
	/// FadeTween runs toward tooltipWordWrap2MaxWidth, starting from a fixed value at one
	/// particular count and from the current value otherwise. In any other case the value is set
	/// directly.
	/// </summary>
	public virtual void ApplyDepthLayout()
	{
		this.panel_stack_show_count += AssemblyLoader.ccv(161156);
		this.overlay_black_BG_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161160) != 0);
		this.overlay_black_BG_obj.__n7f5465b4bea12e7c94f8ff2e();
		// Example: with panel_anim_count 2 and panel_loading_anim_count 3, a new count of 2 gets
		// the fixed value and animationDestPosZ. A count of 3 gets the tween and
		// animationInitialPosZ. A count of 4 gets tooltipWordWrap2MaxWidth and animationDestPosZ.
		if (this.panel_anim_count == this.panel_stack_show_count)
		{
			this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(161164));
		}
		else if (this.panel_stack_show_count == this.panel_loading_anim_count)
		{
			if (this.panel_stack_show_count == AssemblyLoader.ccv(161168))
			{
				this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(161172));
				this.overlay_black_BG_obj.__ncde0a477c1bd5d1169068fae((AnimationBase)new FadeTween((float)AssemblyLoader.ccv(161176), this.tooltipWordWrap2MaxWidth, AssemblyLoader.uiy(161180)));
			}
			else
			{
				this.overlay_black_BG_obj.__ncde0a477c1bd5d1169068fae((AnimationBase)new FadeTween(this.overlay_black_BG_obj.__nc3cc23dd4a7202e19f344b6a(), this.tooltipWordWrap2MaxWidth, AssemblyLoader.uiy(161184)));
			}
		}
		else
		{
			this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6(this.tooltipWordWrap2MaxWidth);
		}
		// The z depends only on whether the column offset equals the current count, independently
		// of the value branch above. PopDepth applies the same rule.
		Vector3 localPosition = this.overlay_black_BG_obj.Cache.localPosition;
		if (this.panel_loading_anim_count == this.panel_stack_show_count)
		{
			localPosition.z = this.animationInitialPosZ;
		}
		else
		{
			localPosition.z = this.animationDestPosZ;
		}
		this.overlay_black_BG_obj.Cache.localPosition = localPosition;
	}
	/// <summary>
	/// Pops one level. At or below the floor, both counts are reset, the background gets its flag,
	/// and the method returns before any value or z update. Otherwise the background's value and z
	/// follow the same rules as ApplyDepthLayout, but without a tween.
	/// </summary>
	public virtual void PopDepth()
	{
		this.panel_stack_count -= AssemblyLoader.ccv(161188);
		this.panel_stack_show_count -= AssemblyLoader.ccv(161192);
		if (this.panel_stack_show_count <= AssemblyLoader.ccv(161196))
		{
			this.panel_stack_count = AssemblyLoader.ccv(161200);
			this.panel_stack_show_count = AssemblyLoader.ccv(161204);
			this.overlay_black_BG_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161208) != 0);
			return;
		}
		if (this.panel_stack_show_count == this.panel_anim_count)
		{
			this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(161212));
		}
		else
		{
			this.overlay_black_BG_obj.__na5d1bfc41f7c667e3904d7c6(this.tooltipWordWrap2MaxWidth);
		}
		Vector3 localPosition = this.overlay_black_BG_obj.Cache.localPosition;
		if (this.panel_loading_anim_count == this.panel_stack_show_count)
		{
			localPosition.z = this.animationInitialPosZ;
		}
		else
		{
			localPosition.z = this.animationDestPosZ;
		}
		this.overlay_black_BG_obj.Cache.localPosition = localPosition;
	}
	/// <summary>
	/// Forwards a back press to one panel in a fixed order: the dialog's no button, the tooltip
	/// close button, the attendance panel, the quest panel, the common modal's close button, then
	/// the list panel's close button. Only the first panel whose __n421dd6c30feb9149b349ae67 check
	/// passes is acted on, and nothing happens unless CanInteract holds.
	/// </summary>
	public virtual void HandleBackPressed()
	{
		if (this.CanInteract() && this.normal_loading_obj.__n421dd6c30feb9149b349ae67())
		{
			((JObject)this.yesno_normal_no_btn).__na7f9045547466ec8dd4ae6db();
			return;
		}
		if (this.CanInteract() && this.tooltips_normal_obj.__n421dd6c30feb9149b349ae67())
		{
			((JObject)this.tooltips_normal_close_btn).__na7f9045547466ec8dd4ae6db();
		}
		else
		{
			if (this.CanInteract() && ((JObject)this.daliyPanel).__n421dd6c30feb9149b349ae67())
			{
				this.daliyPanel.__na36cc2b5c7a3836a2e96e973();
				return;
			}
			if (this.CanInteract() && ((JObject)this.questPanel).__n421dd6c30feb9149b349ae67())
			{
				this.questPanel.__nffe4924832effc9c8529331f();
				return;
			}
			if (this.CanInteract() && this.yesno_common_overlay_modal.__n421dd6c30feb9149b349ae67())
			{
				((JObject)this.yesno_common_overlay_close_btn).__na7f9045547466ec8dd4ae6db();
				return;
			}
			if (this.CanInteract() && this.overlay_mail_obj.__n421dd6c30feb9149b349ae67())
			{
				((JObject)this.overlay_close_btn).__na7f9045547466ec8dd4ae6db();
			}
		}
	}
	/// <summary>
	/// The overlay's step each frame while it is updating: a keyboard input opened here is polled.
	/// </summary>
	public override void Tick(float deltaTime)
	{
		this.PollKeyboard(deltaTime);
	}
	/// <summary>
	/// Whichever way the text comparison goes, inputFieldCallback receives the current text, done
	/// and wasCanceled, and the text is recorded in inputField_lastStr. Handlers therefore run on
	/// every tick while _inputField is set, and they must clear it themselves once input is done or
	/// canceled. With no keyboard open, this method makes the __nee9040f65c341855e070ff43 call with
	/// its own flag.
	/// </summary>
	public virtual void PollKeyboard(float deltaTime)
	{
		if (this._inputField != null)
		{
			bool finished = this._inputField.done || this._inputField.wasCanceled;
			if (this._inputField.text != this.inputField_lastStr || !finished)
			{
				this.inputField_lastStr = this._inputField.text;
				object[] args = new object[AssemblyLoader.ccv(161216)];
				args[AssemblyLoader.ccv(161220)] = this.inputField_lastStr;
				args[AssemblyLoader.ccv(161224)] = this._inputField.done;
				args[AssemblyLoader.ccv(161228)] = this._inputField.wasCanceled;
				this.inputFieldCallback.Call(args);
			}
			else
			{
				this.inputField_lastStr = this._inputField.text;
				object[] args = new object[AssemblyLoader.ccv(161232)];
				args[AssemblyLoader.ccv(161236)] = this.inputField_lastStr;
				args[AssemblyLoader.ccv(161240)] = this._inputField.done;
				args[AssemblyLoader.ccv(161244)] = this._inputField.wasCanceled;
				this.inputFieldCallback.Call(args);
			}
		}
		else
		{
			((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(161248) != 0);
		}
	}
	/// <summary>
	/// Number prompt built like the name prompt, except the pattern comes from ScriptLoader instead
	/// of HiveBinder.emoji_id and the retry reopens ShowNumberInput.
	/// </summary>
	public virtual void ShowNumberInput(ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.overlay_find_mer_title_lable.SetCode(ScriptLoader.cda(201675));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(161252)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161256) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(161260)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161264) != 0);
		this.find_mer_keypad_objs[AssemblyLoader.ccv(161268)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(161272), (float)AssemblyLoader.ccv(161276), (float)AssemblyLoader.ccv(161280), (float)AssemblyLoader.ccv(161284)));
		this.find_mer_keypad_objs[AssemblyLoader.ccv(161288)].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.uiy(161292), (float)AssemblyLoader.ccv(161296), (float)AssemblyLoader.ccv(161300), (float)AssemblyLoader.ccv(161304)));
		this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161308)].SetText(string.Empty);
		this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161312) != 0);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if (inputString.Length > AssemblyLoader.ccv(161812))
			{
				inputString = inputString.Substring(AssemblyLoader.ccv(161816), AssemblyLoader.ccv(161820));
			}
			// As in the name prompt, a pattern match changes invalid only when done is set, so
			// partial input is mirrored into the label without being rejected.
			Match match = Regex.Match(inputString, ScriptLoader.cda(202059));
			bool invalid = AssemblyLoader.ccv(161824) != 0;
			if (match.Success && done)
			{
				invalid = AssemblyLoader.ccv(161828) != 0;
			}
			if (done && inputString.Length == 0)
			{
				canceled = AssemblyLoader.ccv(161832) != 0;
			}
			if (invalid || canceled)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
				this.inputField_lastStr = string.Empty;
				this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161836) != 0);
				this.PopDepth();
				if (invalid)
				{
					DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(202070), new string[AssemblyLoader.ccv(161840)], (ICallable)new VoidCallback(delegate()
					{
						DFOverlay.GetInstance().HideMessagePanels();
						this.ShowNumberInput(callback);
					}));
				}
			}
			else
			{
				this.find_mer_drag_split_digit_ls[AssemblyLoader.ccv(161844)].SetText(inputString);
				if (done && callback != null)
				{
					object[] args = new object[AssemblyLoader.ccv(161848)];
					args[AssemblyLoader.ccv(161852)] = inputString;
					callback.Call(args);
				}
				if (done)
				{
					this._inputField = null;
					this.inputFieldCallback = null;
					this.inputField_lastStr = string.Empty;
					this.overlay_find_mer_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161856) != 0);
					this.PopDepth();
				}
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(161316), AssemblyLoader.ccv(161320) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(161324) != 0);
	}
	/// <summary>
	/// Calls callback at once with an empty string and an AssemblyLoader flag before the keyboard
	/// opens, so callback must not be null. While the keyboard is open, canceled, read as 0 or 1,
	/// is compared with an AssemblyLoader number: on a match CloseKeyboard runs, otherwise the text
	/// and done are passed on. This handler does not clear the fields itself on done.
	/// </summary>
	public virtual void ShowTextKeyboard(ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		object[] initialArgs = new object[AssemblyLoader.ccv(161328)];
		initialArgs[AssemblyLoader.ccv(161332)] = string.Empty;
		initialArgs[AssemblyLoader.ccv(161336)] = AssemblyLoader.ccv(161340) != 0;
		callback.Call(initialArgs);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if ((canceled ? 1 : 0) == AssemblyLoader.ccv(161860))
			{
				this.CloseKeyboard();
			}
			else
			{
				object[] args = new object[AssemblyLoader.ccv(161868)];
				args[AssemblyLoader.ccv(161872)] = inputString;
				args[AssemblyLoader.ccv(161876)] = done;
				callback.Call(args);
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(161344), AssemblyLoader.ccv(161348) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(161352) != 0);
	}
	/// <summary>
	/// Starts the same way as ShowTextKeyboard. After either branch, canceled or done clears
	/// _inputField and inputFieldCallback so polling stops, while inputField_lastStr is left
	/// unchanged.
	/// </summary>
	public virtual void ShowPasswordKeyboard(ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		object[] initialArgs = new object[AssemblyLoader.ccv(161356)];
		initialArgs[AssemblyLoader.ccv(161360)] = string.Empty;
		initialArgs[AssemblyLoader.ccv(161364)] = AssemblyLoader.ccv(161368) != 0;
		callback.Call(initialArgs);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if ((canceled ? 1 : 0) == AssemblyLoader.ccv(161880))
			{
				this.CloseKeyboard();
				// done is reassigned from AssemblyLoader after CloseKeyboard, which has already
				// cleared both fields by the time the test below runs.
				done = AssemblyLoader.ccv(161884) != 0;
			}
			else
			{
				object[] args = new object[AssemblyLoader.ccv(161888)];
				args[AssemblyLoader.ccv(161892)] = inputString;
				args[AssemblyLoader.ccv(161896)] = done;
				callback.Call(args);
			}
			if (canceled || done)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(161372), AssemblyLoader.ccv(161376) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(161380) != 0);
	}
	/// <summary>
	/// Gives callback and the keyboard the starting text, and opens the keyboard with two
	/// AssemblyLoader flags. From then on it follows the same handler rules as
	/// ShowPasswordKeyboard.
	/// </summary>
	public virtual void ShowPrefilledKeyboard(ICallable callback, string text)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		object[] initialArgs = new object[AssemblyLoader.ccv(161384)];
		initialArgs[AssemblyLoader.ccv(161388)] = text;
		initialArgs[AssemblyLoader.ccv(161392)] = AssemblyLoader.ccv(161396) != 0;
		callback.Call(initialArgs);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if ((canceled ? 1 : 0) == AssemblyLoader.ccv(161900))
			{
				this.CloseKeyboard();
				done = AssemblyLoader.ccv(161904) != 0;
			}
			else
			{
				object[] args = new object[AssemblyLoader.ccv(161908)];
				args[AssemblyLoader.ccv(161912)] = inputString;
				args[AssemblyLoader.ccv(161916)] = done;
				callback.Call(args);
			}
			if (canceled || done)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
			}
		});
		// Seeding inputField_lastStr with text means the first tick's comparison starts from the
		// prefilled value rather than from empty.
		this.inputField_lastStr = text;
		this._inputField = TouchScreenKeyboard.Open(text, (TouchScreenKeyboardType)AssemblyLoader.ccv(161400), AssemblyLoader.ccv(161404) != 0, AssemblyLoader.ccv(161408) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(161412) != 0);
	}
	/// <summary>
	/// Same start and handler as ShowPasswordKeyboard, with its own keyboard type and flag.
	/// </summary>
	public virtual void ShowSecureKeyboard(ICallable callback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		object[] initialArgs = new object[AssemblyLoader.ccv(161416)];
		initialArgs[AssemblyLoader.ccv(161420)] = string.Empty;
		initialArgs[AssemblyLoader.ccv(161424)] = AssemblyLoader.ccv(161428) != 0;
		callback.Call(initialArgs);
		this.inputFieldCallback = new KeyboardCallbackAdapter(delegate(string inputString, bool done, bool canceled)
		{
			if ((canceled ? 1 : 0) == AssemblyLoader.ccv(161920))
			{
				this.CloseKeyboard();
				done = AssemblyLoader.ccv(161924) != 0;
			}
			else
			{
				object[] args = new object[AssemblyLoader.ccv(161928)];
				args[AssemblyLoader.ccv(161932)] = inputString;
				args[AssemblyLoader.ccv(161936)] = done;
				callback.Call(args);
			}
			if (canceled || done)
			{
				this._inputField = null;
				this.inputFieldCallback = null;
			}
		});
		this.inputField_lastStr = string.Empty;
		this._inputField = TouchScreenKeyboard.Open(string.Empty, (TouchScreenKeyboardType)AssemblyLoader.ccv(161432), AssemblyLoader.ccv(161436) != 0);
		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(161440) != 0);
	}
	/// <summary>
	/// Result screen. It raises the depth, passes each slot its score, and writes either of two
	/// texts with a matching score badge flag. scores must have an entry at waveIndex and at least
	/// as many entries as purgatory_mers.
	/// </summary>
	public virtual void ShowStatusResult(WaveRecord wave, ICallable stageCallback, ICallable purgatoryCallback, ICallable timeoverCallback)
	{
		if (this._show_none_gui_view)
		{
			return;
		}
		this.ApplyDepthLayout();
		this.purgatory_result.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161444) != 0);
		int waveIndex = wave.__ne7cf46a078fed4fafd0b5e3a();
		int[] scores = GameSession.GetInstance().__n4e94a349ac855273f3075374();
		int clearedIndex = AssemblyLoader.ccv(161448);
		// clearedIndex starts at an AssemblyLoader value and becomes waveIndex only when that
		// wave's score is above a floor. The later test on clearedIndex picks the text, and the
		// stage button passes a second comparison of it.
		if (scores[waveIndex] > AssemblyLoader.ccv(161452))
		{
			clearedIndex = waveIndex;
		}
		for (int i = AssemblyLoader.ccv(161456); i < this.purgatory_mers.Length; i += AssemblyLoader.ccv(161460))
		{
			this.purgatory_mers[i].__nbde43fbc2d4b2335b252fa92(i, scores[i]);
		}
		if (clearedIndex >= AssemblyLoader.ccv(161464))
		{
			string code = ScriptLoader.cda(201734);
			string[] args = new string[AssemblyLoader.ccv(161468)];
			args[AssemblyLoader.ccv(161472)] = wave.__ne52d9c508c502347344d8c07();
			// The first text uses a string from the wave record and clearedIndex plus an
			// AssemblyLoader offset, as text.
			args[AssemblyLoader.ccv(161476)] = (clearedIndex + AssemblyLoader.ccv(161480)).ToString();
			this.purgatory_score_lable.SetCode(code, args);
			this.purgatory_result_score_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161484) != 0);
			((JObject)this.purgatory_result_header_lable).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(161488), (float)AssemblyLoader.ccv(161492)));
		}
		else
		{
			string code = ScriptLoader.cda(201803);
			string[] args = new string[AssemblyLoader.ccv(161496)];
			args[AssemblyLoader.ccv(161500)] = wave.__ne52d9c508c502347344d8c07();
			// The second text and the badge label both show the GameRules value for waveIndex,
			// which is looked up twice.
			args[AssemblyLoader.ccv(161504)] = GameRules.GetInstance().__n3ff9292ba5f21031dff50cc2(waveIndex).ToString();
			this.purgatory_score_lable.SetCode(code, args);
			this.purgatory_result_score_obj.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161508) != 0);
			this.purgatory_result_score_lable.SetText(GameRules.GetInstance().__n3ff9292ba5f21031dff50cc2(waveIndex).ToString());
			((JObject)this.purgatory_result_header_lable).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(161512), (float)AssemblyLoader.ccv(161516)));
		}
		// Each button gets the given callback or OnStatusClosed; when a callback is given, closing
		// and PopDepth are left to it. The stage callback is wrapped so it receives the
		// clearedIndex comparison as its single argument, and its return value is passed back
		// through the adapter.
		if (stageCallback != null)
		{
			this.purgatory_result_btn_stage.__n92eba72bd612cf1d4846597b((ICallable)new ConditionalCallbackAdapter(delegate()
			{
				object[] args = new object[AssemblyLoader.ccv(161940)];
				args[AssemblyLoader.ccv(161944)] = clearedIndex < AssemblyLoader.ccv(161948);
				return stageCallback.Call(args);
			}));
		}
		else
		{
			this.purgatory_result_btn_stage.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(this.OnStatusClosed));
		}
		if (purgatoryCallback != null)
		{
			this.purgatory_result_btn_pragtory.__n92eba72bd612cf1d4846597b(purgatoryCallback);
		}
		else
		{
			this.purgatory_result_btn_pragtory.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(this.OnStatusClosed));
		}
		if (timeoverCallback != null)
		{
			this.purgatory_result_btn_qpg_timeover.__n92eba72bd612cf1d4846597b(timeoverCallback);
		}
		else
		{
			this.purgatory_result_btn_qpg_timeover.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(this.OnStatusClosed));
		}
	}
	/// <summary>
	/// Lowers the depth before setting the result panel's flag. It has no _show_none_gui_view
	/// check, so it lowers the depth whenever it is called.
	/// </summary>
	public virtual void OnStatusClosed()
	{
		this.PopDepth();
		this.purgatory_result.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161520) != 0);
	}
	/// <summary>
	/// Sets the keyboard's active property from an AssemblyLoader flag and clears the three
	/// keyboard fields, so PollKeyboard takes its no-keyboard path from the next tick. The keypad
	/// panel and the depth count are left as they are.
	/// </summary>
	public virtual void CloseKeyboard()
	{
		if (this._inputField != null)
		{
			this._inputField.active = AssemblyLoader.ccv(161524) != 0;
		}
		this._inputField = null;
		this.inputFieldCallback = null;
		this.inputField_lastStr = string.Empty;
	}
	/// <summary>
	/// Alternate entry that only runs CloseKeyboard.
	/// </summary>
	public virtual void __n76fef58f3bfead89cc12ea2f()
	{
		this.CloseKeyboard();
	}
	/// <summary>
	/// Each hint handler asks the lobby for a screen by a fixed code, so SetLobby must have run
	/// first.
	/// </summary>
	internal void OnFirstHint()
	{
		this.lobby.OnScreenRequested(ScriptLoader.cda(9663));
	}
	internal void OnSecondHint()
	{
		this.lobby.OnScreenRequested(ScriptLoader.cda(103288));
	}
	internal void OnThirdHint()
	{
		this.lobby.OnScreenRequested(ScriptLoader.cda(171815));
	}
	/// <summary>
	/// Asks the lobby to load, and needs SetLobby to have run like the hint handlers.
	/// </summary>
	internal void OnCharacterRequest()
	{
		this.lobby.OnLoadRequested();
	}
	/// <summary>
	/// Passes a value taken from the session to the lobby's detail request.
	/// </summary>
	internal void OnDailyRequest()
	{
		this.lobby.OnDetailRequested(GameSession.GetInstance().__nc00af464cb316e706c0f8f97());
	}
	/// <summary>
	/// Installed on the background in Initialize. It calls __n1ac24509c7f0494efb237365 on each
	/// balloon whose __n421dd6c30feb9149b349ae67 check returns true, so a balloon that fails the
	/// check is skipped.
	/// </summary>
	internal void RefreshBaloons()
	{
		if (((JObject)this.textBaloon1).__n421dd6c30feb9149b349ae67())
		{
			this.textBaloon1.__n1ac24509c7f0494efb237365();
		}
		if (((JObject)this.textBaloon2).__n421dd6c30feb9149b349ae67())
		{
			this.textBaloon2.__n1ac24509c7f0494efb237365();
		}
	}
	/// <summary>
	/// Used as the close action of the amount prompt's empty-input message. It goes through
	/// GetInstance, so it acts on the instance registered by the last Initialize call.
	/// </summary>
	internal void CloseActivePanel()
	{
		DFOverlay.GetInstance().HideMessagePanels();
	}
}
