/*
 * Shows a lobby panel of daily missions and loads a thumbnail for each one. ApplyMissionData or
 * UpdateMissionData stores the server table, reads its dates and starts LoadThumbnails.
 * LoadThumbnails loads cached images and downloads remote ones into spriteTable. Each finished
 * load calls ShowMissions, which lists the missions whose sprite is ready and fills the pool
 * through FillPooledEntry. Mission entries are dictionaries keyed by the mission id as a string.
 * MarkMissionViewed and AddMissionTag change those entries in place, so the next ShowMissions sees
 * the change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using Core;
using CompilerGenerated;

[System.Serializable]
public partial class DFMissionPanel : JObject
{
	private DFLobbyMaster lobby;
	private JRectangle background;
	private JObject header;
	private DFButton2 closeButton;
	private JDynamicText headerTitle;
	private JDynamicText refreshCountText;
	private JDynamicText dateText;
	private DFObjectPool missionPool;
	private JSprite dailyMenu;
	private JAnimatedSprite refreshButton;
	private JDynamicText socialText;
	private JAnimatedSprite spinner;
	/// <summary>
	/// The whole table last passed to ApplyMissionData or UpdateMissionData.
	/// </summary>
	private Dictionary<string,object> dataTable;
	/// <summary>
	/// The "daily_missions" entry of dataTable. Its keys are mission ids as strings, for example
	/// "42", and its values are per-mission dictionaries.
	/// </summary>
	private Dictionary<string,object> missionsBlock;
	/// <summary>
	/// Missions that ShowMissions last listed, each paired with its display table. Only missions
	/// with a loaded sprite are kept here.
	/// </summary>
	private Dictionary<string,object> availableMissions;
	/// <summary>
	/// Set by CollectAvailableMissions and reset to null by ShowMissions. While it is set,
	/// GetFilteredCount counts it instead of availableMissions.
	/// </summary>
	private Dictionary<string,object> collectedMissions;
	private DateTime availableFrom;
	private DateTime availableUntil;
	/// <summary>
	/// Sprite keys with a download in progress. LoadRemoteThumbnail checks this list to skip a
	/// repeat request, and OnLoadFinished removes the key.
	/// </summary>
	private List<string> awaitingImages;
	/// <summary>
	/// Maps each sprite key to its loaded sprite. The panel destroys these sprites and their
	/// textures itself, either on replacement or in ClearThumbnails.
	/// </summary>
	private Dictionary<string,Sprite> spriteTable;
	private bool fullscreen;
	private bool onlyNewMissions;

	/// <summary>
	/// Both collections are created here because the thumbnail coroutines use them with no null
	/// checks.
	/// </summary>
	public DFMissionPanel()
	{
		awaitingImages = new List<string>();
		spriteTable = new Dictionary<string, Sprite>();
	}

	public override void BindControls()
	{
		// Each child is found by name. A cast throws if the found object has a different type.
		background = (JRectangle)__nf2b7ac36c085b4414e994c3a("Background");
		header = __nf2b7ac36c085b4414e994c3a("Header");
		closeButton = (DFButton2)__n25537ca1b3e6d7e7066c7690("CloseButton");
		headerTitle = (JDynamicText)__n25537ca1b3e6d7e7066c7690("HeaderTitle");
		refreshCountText = (JDynamicText)__n25537ca1b3e6d7e7066c7690("Refresh_Text");
		dateText = (JDynamicText)__n25537ca1b3e6d7e7066c7690("DateText");
		missionPool = (DFObjectPool)__nf2b7ac36c085b4414e994c3a("MissionPool");
		dailyMenu = (JSprite)__n25537ca1b3e6d7e7066c7690("DailyMissionsMenu");
		refreshButton = (JAnimatedSprite)__nf2b7ac36c085b4414e994c3a("RefreshButton");
		socialText = (JDynamicText)__nf2b7ac36c085b4414e994c3a("text_facebook");
		spinner = (JAnimatedSprite)__nf2b7ac36c085b4414e994c3a("SpinningVME");

		closeButton.__n92eba72bd612cf1d4846597b(new VoidCallback(CloseLobby));
	}

	public virtual void SetLobby(DFLobbyMaster master)
	{
		lobby = master;
	}

	public virtual void ApplyMissionData(Dictionary<string,object> data, bool firstOpen)
	{
		dataTable = data;
		missionsBlock = data["daily_missions"] as Dictionary<string, object>;
		// Convert.ToDateTime on a null string gives DateTime.MinValue. A missing or non-string
		// value therefore yields MinValue instead of an error, while a missing key still throws.
		availableFrom = Convert.ToDateTime(data["today"] as string);
		availableUntil = Convert.ToDateTime(data["time_next_daily_missions_refresh"] as string);

		onlyNewMissions = AssemblyLoader.ccv(146748) != 0;
		int depth = AssemblyLoader.ccv(146752);

		// Universal Things

		Vector3 position = Cache.localPosition;
		position.z = depth;
		Cache.localPosition = position;

		// Mission Panel

		dailyMenu.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(146756) != 0);
		background.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(146760) != 0);
		background.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(146764));
		background.SetColor(new Color(AssemblyLoader.uiy(146768), AssemblyLoader.uiy(146772), AssemblyLoader.uiy(146776)));
		background.bounding_box_clickable_ = AssemblyLoader.ccv(146780) != 0;
		background.__n92eba72bd612cf1d4846597b(null);

		// Header

		header.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(146784) != 0);
		// Uses the header text fields, so it must run after BindControls.
		RefreshHeaderText();

		// The pool is set up only on the first opening. Later calls reuse the pool as it is.
		if (firstOpen)
		{
			missionPool.__n7f5465b4bea12e7c94f8ff2e();
			missionPool.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(146788), (float)AssemblyLoader.ccv(146792), (float)AssemblyLoader.ccv(146796), (float)AssemblyLoader.ccv(146800)));
			missionPool.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(146804) != 0);
		}

		var result = StartCoroutine(LoadThumbnails(data, AssemblyLoader.ccv(146808) != 0));
		// At this point the list holds only missions whose sprite is already in spriteTable. The
		// others appear when a thumbnail load calls ShowMissions again.
		ShowMissions(null);
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(146812) != 0);
	}

	public virtual void UpdateMissionData(Dictionary<string,object> data)
	{
		dataTable = data;
		missionsBlock = data["daily_missions"] as Dictionary<string, object>;
		availableFrom = Convert.ToDateTime(data["today"] as string);
		availableUntil = Convert.ToDateTime(data["time_next_daily_missions_refresh"] as string);

		// Does not rebuild the list directly. The list is refreshed when a thumbnail load finishes
		// and calls ShowMissions.
		var result = StartCoroutine(LoadThumbnails(data, false));
		CollectAvailableMissions();
	}

	/// <summary>
	/// Returns the count of collectedMissions after UpdateMissionData. That count can include
	/// missions without a thumbnail yet. After ShowMissions it returns the count of
	/// availableMissions, and it returns 0 if neither is set.
	/// </summary>
	public virtual int GetFilteredCount()
	{
		Dictionary<string,object> counted = (collectedMissions != null) ? collectedMissions : availableMissions;
		return (counted != null) ? counted.Count : 0;
	}

	public virtual void RefreshHeaderText()
	{
		GameSession session = GameSession.GetInstance();

		// Header
		dateText.SetText(session.__nc555eab45d08845ae9f10d45().ToString());
		refreshCountText.SetText(session.__nbd4fc42a21f1f860a1030e6e().ToString());

		int a = GameSession.GetInstance().__n6e61200f6320e9f257233a7b();
		int b = session.__n5ef358b2b0d9ec7733f53e68();
		// The title is b, then a dot, then a. For example, b = 3 and a = 12 give "3.12".
		headerTitle.SetText(""+b + "." + a);
	}

	/// <summary>
	/// With a non-null refreshKey, only that mission can be listed. availableMissions is then
	/// replaced by that one entry, or by nothing.
	/// </summary>
	private void ShowMissions(string refreshKey)
	{
		List<string> keys = new List<string>(missionsBlock.Keys);

		List<int> heights = new List<int>();

		Dictionary<string, object> filtered = new Dictionary<string, object>();

		float tallest = 0;

		for (int i = 0; i < keys.Count; i++)
		{
			Dictionary<string, object> itemTable = missionsBlock[keys[i]] as Dictionary<string, object>;

			// A mission whose "load_when" time has passed is treated as expired and left out;
			// MarkMissionViewed writes that key into this table.
			if (itemTable.ContainsKey("load_when"))
			{
				DateTime time = Convert.ToDateTime(itemTable["load_when"]);
				if (DateTime.Now > time)
				{
					continue;
				}
			}
			if ((refreshKey != null) && (refreshKey != keys[i]))
			{
				continue;
			}

			Dictionary<string, object> display = null;

			// Get missioninfo from Mission library via query_id

			if (missionsBlock.ContainsKey(keys[i]))
			{
				display = GameDataCache.GetInstance().__n9652595f37edd08c51dfa265(NullSettings.ToInt(keys[i])).GetDisplay();
			}

			if (display == null)
			{
				continue;
			}

			string key = GetSpriteKey(display);

			// Missions without a loaded sprite are left out, so heights and filtered grow together
			// in the same order.
			if (key == null || !spriteTable.ContainsKey(key))
			{
				continue;
			}

			if (onlyNewMissions)
			{
				// This is assigned on every match, so it ends as the sprite height of the last
				// listed mission, not the largest.
				tallest = spriteTable[key].rect.height;
			}

			heights.Add((int)spriteTable[key].rect.height);
			filtered[keys[i]] = display;
		}

		availableMissions = filtered;
		collectedMissions = null;

		NullSettings.cqp();

		missionPool.__n168ecebe5a48f35a3e7490a6();

		if (onlyNewMissions)
		{
			// For example, a y of 4000 and tallest 400 give 3600 / 80 − 5 = 40. A y of 2000 gives
			// 15, which is raised to the floor of 20.
			float offset = Mathf.Max(20, (__nabaf3907d9d8ae0f0abff3e5().y - tallest) / 80 - 5);

			missionPool.margin_ = new Vector2(0, offset);
			// With an offset of 20, the w value is −20 + 70 = 50.
			dailyMenu.__n9883f0e5243f679c63323ba7(new Vector4(0, 0, 0, -offset + 70)); // render background box
			dailyMenu.__naa885d1d2fc9879a4af1d726(true);

			if (__nabaf3907d9d8ae0f0abff3e5().y > (tallest + 90))
			{
				missionPool.StepBackward();
			}
		} else {
			float offset = AssemblyLoader.ccv(146884);

			missionPool.margin_ = new Vector2(0, 0 + offset);
			dailyMenu.__naa885d1d2fc9879a4af1d726(true);
		}

		missionPool.SetVariableSizes(true);
		// Row i gets heights[i]. FillPooledEntry maps row i to the i-th key of availableMissions.
		missionPool.Populate(availableMissions.Count, new ItemBinder(FillPooledEntry), heights);
	}

	/// <summary>
	/// Applies the same expiry and display checks as ShowMissions but needs no sprite. It therefore
	/// keeps missions whose thumbnail is not loaded yet.
	/// </summary>
	private void CollectAvailableMissions()
	{
		List<string> keys = new List<string>(missionsBlock.Keys);
		Dictionary<string, object> collected = new Dictionary<string, object>();

		for (int i = 0; i < keys.Count; i++)
		{
			Dictionary<string, object> itemTable = missionsBlock[keys[i]] as Dictionary<string, object>;

			if (itemTable.ContainsKey("load_when"))
			{
				DateTime time = Convert.ToDateTime(itemTable["load_when"]);
				if (DateTime.Now > time)
				{
					continue;
				}
			}

			Dictionary<string, object> display = null;

			if (missionsBlock.ContainsKey(keys[i]))
			{
				display = GameDataCache.GetInstance().__n9652595f37edd08c51dfa265(NullSettings.ToInt(keys[i])).GetDisplay();
			}

			if (display == null)
			{
				continue;
			}

			collected[keys[i]] = display;
		}

		collectedMissions = collected;
	}

	private void FillPooledEntry(int index, JObject poolItem)
	{
		DFMissionItem missionItem = poolItem as DFMissionItem;

		// Builds the key list again for each row. The index must match the order ShowMissions used
		// when it added heights.
		List<string> keys = new List<string>(availableMissions.Keys);

		DFMissionData query = GameDataCache.GetInstance().__n9652595f37edd08c51dfa265(NullSettings.ToInt(keys[index]));

		Dictionary<string, object> displayTable = query.GetDisplay();

		string spriteKey = GetSpriteKey(displayTable);

		// Throws if the key is missing. ShowMissions lists only missions whose key was present
		// when it ran.
		Sprite sprite = spriteTable[spriteKey];

		missionItem.SetIcon(sprite);

		missionItem.__nbabbe814463230d8abf59ea5(this, NullSettings.ToInt(keys[index]));
	}

	public virtual DateTime GetAvailableFrom()
	{
		return availableFrom;
	}

	public virtual DateTime GetAvailableUntil()
	{
		return availableUntil;
	}

	public virtual Dictionary<string,object> GetMissionData(int index)
	{
		// The mission is looked up by its id as a string, for example 42 becomes "42". The cast
		// throws if the id is missing.
		Dictionary<string, object> mission = (Dictionary<string, object>)missionsBlock[index.ToString()];
		return mission;
	}

	public virtual void MarkMissionViewed(int index)
	{
		Dictionary<string, object> mission = (Dictionary<string, object>)missionsBlock[index.ToString()];
		Dictionary<string, object> display = mission["display_when"] as Dictionary<string, object>;
		// Writes the current time as load_when. Every later ShowMissions or
		// CollectAvailableMissions then treats the mission as expired and leaves it out.
		mission["load_when"] = DateTime.Now.ToString();
	}

	/// <summary>
	/// Appends seed to the mission's complete_history. For example, [5, 7] with seed 9 becomes [5,
	/// 7, 9], and a missing history becomes [9]. The result is stored back as a new int array.
	/// </summary>
	public virtual void AddMissionTag(int index, int seed)
	{
		Dictionary<string, object> mission = (Dictionary<string, object>)missionsBlock[index.ToString()];

		int[] history = mission.ContainsKey("complete_history") ? NullSettings.ToIntArray(mission["complete_history"]) : null;
		List<int> entries = null;
		if (history != null) { entries = new List<int>(history); } else { entries = new List<int>(); }

		entries.Add(seed);

		mission["complete_history"] = entries.ToArray();
	}

	/// <summary>
	/// Reads the optional corner margins, each 0 when absent. The result is then moved by the
	/// sprite size.
	/// </summary>
	private Vector4 GetMarginData(Dictionary<string,object> missionTable, Sprite sprite)
	{
		Vector4 margin = new Vector4(0,0,0,0);

		if (missionTable.ContainsKey("margin_left_top"))
		{
			margin.x = NullSettings.ToFloat(missionTable["margin_left_top"]);
		}

		if (missionTable.ContainsKey("margin_right_top"))
		{
			margin.y = NullSettings.ToFloat(missionTable["margin_right_top"]);
		}

		if (missionTable.ContainsKey("margin_left_bottom"))
		{
			margin.z = NullSettings.ToFloat(missionTable["margin_left_bottom"]);
		}

		if (missionTable.ContainsKey("margin_right_bottom"))
		{
			margin.w = NullSettings.ToFloat(missionTable["margin_right_bottom"]);
		}

		if (missionTable.ContainsKey("margin_right_bottom"))
		{
			margin.z = NullSettings.ToFloat(missionTable["margin_right_bottom"]);
		}

		margin.y -= sprite.rect.height;
		// Centres the sprite across the x of __nabaf3907d9d8ae0f0abff3e5(). For example, a width
		// of 600 and a sprite 400 wide add 100.
		margin.x += ((__nabaf3907d9d8ae0f0abff3e5().x - sprite.rect.width) / 2);

		return margin;
	}

	/// <summary>
	/// Starts from opaque white. The colour channels are given as 0–255 and divided by 255, so 128
	/// becomes about 0.502, while alpha is used as given.
	/// </summary>
	private Color GetMissionColor(Dictionary<string,object> missionTable)
	{
		Color color = new Color(1,1,1);

		if (missionTable.ContainsKey("background_r"))
		{
			color.r = (NullSettings.ToFloat(missionTable["background_r"])/255);
		}

		if (missionTable.ContainsKey("background_g"))
		{
			color.g = (NullSettings.ToFloat(missionTable["background_g"])/255);
		}

		if (missionTable.ContainsKey("background_b"))
		{
			color.b = (NullSettings.ToFloat(missionTable["background_b"])/255);
		}

		if (missionTable.ContainsKey("background_alpha"))
		{
			color.a = (NullSettings.ToFloat(missionTable["background_alpha"]));
		}

		return color;
	}

	private Dictionary<string, object>[] GetMissionItemData(Dictionary<string, object> missionInfoTable)
	{
		// Returns null when the table is null, has no display_when, or display_when is not a
		// dictionary.
		if (missionInfoTable == null || !missionInfoTable.ContainsKey("display_when")) return null;
		Dictionary<string, object> missionDataTable = missionInfoTable["display_when"] as Dictionary<string, object>;
		return (missionDataTable != null) ? MathUtil.GetRewards(missionDataTable) : null;
	}

	/// <summary>
	/// Uses the entry named by Localizer's __ne7cf46a078fed4fafd0b5e3a value and falls back to
	/// "default". The result is null when neither is present or the value is not a string.
	/// </summary>
	private string GetSpriteKey(Dictionary<string, object> table)
	{
		string key = null;
		if (table != null)
		{
			string keyType = Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a();
			if (table.ContainsKey(keyType))
			{
				key = table[keyType] as string;
			} else if (table.ContainsKey("default")) {
				key = table["default"] as string;
			}
		}

		return key;
	}

	public virtual IEnumerator LoadThumbnails(Dictionary<string,object> data, bool forceRefresh)
	{
		if (data.ContainsKey("daily_missions"))
		{
			Dictionary<string, object> dict = data["daily_missions"] as Dictionary<string, object>;

			if (dict != null)
			{
				List<string> list = new List<string>(dict.Keys);

				for (int i = 0; i < list.Count; i++)
				{
					// Get missioninfo from Mission library via query_id

					Dictionary<string, object> display = GameDataCache.GetInstance().__n9652595f37edd08c51dfa265(NullSettings.ToInt(list[i])).GetDisplay();

					string spriteKey = GetSpriteKey(display);

					if (!string.IsNullOrEmpty(spriteKey))
					{
						// A cached file is shown at once unless a refresh is forced. A remote
						// request is still started for every key, cached or not.
						if (!forceRefresh)
						{
							string localPath = CacheCleaner.GetCachePath(spriteKey, AssemblyLoader.ccv(146968) != 0);
							if (File.Exists(localPath))
							{
								var localTask = __nbfce63de1d968e6fe96eeff1(LoadLocalThumbnail(spriteKey, localPath, true));
							}
						}

						var task = __nbfce63de1d968e6fe96eeff1(LoadRemoteThumbnail(spriteKey, forceRefresh));
					}
				}
			}
		}

		// All loading happens in the coroutines passed to __nbfce63de1d968e6fe96eeff1, so this
		// method itself never waits.
		yield break;
	}

	/// <summary>
	/// Makes the picture at path the sprite of spriteKey and shows the list again with it. A
	/// replaced sprite is first taken off the slots still showing it, then destroyed. A cached copy
	/// (fromCache) is only taken while no sprite is there yet.
	/// </summary>
	private IEnumerator LoadLocalThumbnail(string spriteKey, string path, bool fromCache)
	{
		// Stops before any file read when a sprite for the key is already loaded and this is a
		// cached copy.
		if (fromCache && spriteTable.ContainsKey(spriteKey))
		{
			yield break;
		}
		WWW www = new WWW(path);
		yield return www;
		Texture2D texture = www.texture;
		// The sprite covers the whole texture, with a centred pivot and 100 pixels per unit.
		Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100.0f);
		// The key is checked again after the wait, because another load may have filled it
		// meanwhile.
		if (spriteTable.ContainsKey(spriteKey))
		{
			SpriteHolder holder = new SpriteHolder();
			holder.Thumbnail = spriteTable[spriteKey];
			// Slots still showing the old sprite are cleared before it is destroyed, so no
			// renderer keeps a destroyed sprite.
			missionPool.__n96a3248e333f607d15a6dfef(new ObjectCallback(new SpriteReleaser(holder).ReleaseSprite));
			UnityEngine.Object.Destroy(holder.Thumbnail.texture);
			UnityEngine.Object.Destroy(holder.Thumbnail);
		}
		spriteTable[spriteKey] = sprite;
		// Rebuilds the whole list so missions waiting for this sprite now appear.
		ShowMissions(null);
	}

	/// <summary>
	/// Downloads the picture of spriteKey (its address) into the cache, once at a time per key.
	/// When the cached copy was already shown, a failed download does not load it again.
	/// </summary>
	private IEnumerator LoadRemoteThumbnail(string spriteKey, bool forceRefresh)
	{
		if (awaitingImages.Contains(spriteKey))
		{
			yield break;
		}
		awaitingImages.Add(spriteKey);
		MissionState state = new MissionState();
		state.MissionKey = spriteKey;
		// Records whether a cached file exists at the start. OnLoadFinished uses this to choose
		// whether to load the file.
		state.IsSkipped = !forceRefresh && File.Exists(CacheCleaner.GetCachePath(spriteKey, false));
		yield return StartCoroutine(CacheCleaner.Get(spriteKey, !forceRefresh, 0f, new DownloadCallable(new LoadCallbackHandler(state, this).OnLoadFinished)));
	}

	public virtual void ClearThumbnails()
	{
		// Clears every pool slot before the sprites are destroyed. After Clear, ShowMissions lists
		// nothing until thumbnails load again. awaitingImages is not changed.
		missionPool.__n96a3248e333f607d15a6dfef(new ObjectCallback(ClearSpriteSlot));

		List<string> keys = new List<string>(spriteTable.Keys);

		for (int i = 0; i < keys.Count; i++)
		{
			UnityEngine.Object.Destroy(spriteTable[keys[i]].texture);
			UnityEngine.Object.Destroy(spriteTable[keys[i]]);
		}

		spriteTable.Clear();
	}

	public virtual void ShowPanel()
	{
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(146988) != 0);
	}

	public virtual void HandleCloseClick()
	{
		// Closes the lobby only when TouchInput.__n4bf5122f344554c53bde2ebb reports true for the
		// close button. CloseLobby closes without this check.
		if (TouchInput.__n4bf5122f344554c53bde2ebb(closeButton))
		{
			lobby.__nd10c8375d0a88efd1bb0fa1a();
		}
	}

	internal void CloseLobby()
	{
		lobby.__nd10c8375d0a88efd1bb0fa1a();
	}

	internal void ClearSpriteSlot(JObject item)
	{
		// Finds the slot's sprite child by the name from ScriptLoader.cda and takes its sprite off
		// the renderer.
		JSimpleSprite slot = (JSimpleSprite)item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98676));
		slot.GetSpriteRenderer().sprite = null;
	}

	[System.Serializable]
	internal sealed class SpriteHolder
	{
		/// <summary>
		/// Holds the sprite being replaced in LoadLocalThumbnail, so SpriteReleaser can compare
		/// slots against it.
		/// </summary>
		internal Sprite Thumbnail;
	}

	[System.Serializable]
	internal sealed class MissionState
	{
		internal string MissionKey;
		internal bool IsSkipped;
	}

	[System.Serializable]
	internal sealed class SpriteReleaser
	{
		internal SpriteHolder Holder;

		public SpriteReleaser(SpriteHolder holder)
		{
			Holder = holder;
		}

		/// <summary>
		/// Runs for each pool item. It clears only slots showing the held sprite, and slots showing
		/// any other sprite keep it.
		/// </summary>
		public void ReleaseSprite(JObject item)
		{
			JSimpleSprite slot = (JSimpleSprite)item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98676));
			if (slot.GetSpriteRenderer().sprite == Holder.Thumbnail)
			{
				slot.GetSpriteRenderer().sprite = null;
			}
		}
	}

	[System.Serializable]
	internal sealed class LoadCallbackHandler
	{
		internal MissionState State;
		internal DFMissionPanel Panel;

		public LoadCallbackHandler(MissionState state, DFMissionPanel panel)
		{
			State = state;
			Panel = panel;
		}

		/// <summary>
		/// Always frees the key so a later request can run again. Only statuses 404 and 0 load the
		/// file at path, and only when no cached file existed at the start.
		/// </summary>
		public void OnLoadFinished(object sender, int status, string path)
		{
			Panel.awaitingImages.Remove(State.MissionKey);

			if (status == 404 || status == 0)
			{
				if (!State.IsSkipped)
				{
					var task = Panel.__nbfce63de1d968e6fe96eeff1(Panel.LoadLocalThumbnail(State.MissionKey, path, false));
				}
			}
		}
	}
}
