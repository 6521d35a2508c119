/*
 * Builds the lobby's stack of event banner buttons from the cached notification lists and the
 * event head data. It binds each button to a room, dialog or link action, and queues banner images
 * that are not yet cached for download. The rest of the partial class starts page coroutines
 * through small generator classes. A generator that takes a reply ticks the overlay countdown,
 * shows one panel and hands a pair of handlers to PushHandlers. Request methods raise that
 * countdown before calling DFNetwork. A stack of saved z values lets callers move ProgressSlider
 * in depth and step it back in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core;
using CompilerGenerated;

public partial class DFLobbyMaster : JObject
{
	/// <summary>
	/// Fills the "slider" slots in order: the free sale banner first, then active local
	/// notifications, then this server's events. gap counts the slots taken so far and sets each
	/// button's vertical offset. Images missing from the sprite cache are collected and fetched in
	/// one batch at the end.
	/// </summary>
	private void RefreshEventButtons()
	{
		// A missing "LOBBY" entry, a failed cast or a bad date ends the whole refresh here and is
		// logged at the catch. Buttons already made visible before the throw stay as they are.
		try
		{
			List<string>			list_player	= GameDataCache.GetInstance().GetNotificationKeys();
			List<System.DateTime>	list_start_dt	= GameDataCache.GetInstance().GetNotificationStartDates();
			List<System.DateTime>	list_end_dt	= GameDataCache.GetInstance().GetNotificationEndDates();
			List<float>				list_os_popup	= GameDataCache.GetInstance().GetNotificationRates();
			List<int>				list_inapp	= GameDataCache.GetInstance().GetNotificationCounts();
			Dictionary<string, object>	json_data	= GameDataCache.GetInstance().GetEventHeadInfo();
			// The indexer throws when json_data has no "LOBBY" key, and the catch below handles
			// that. Every later lookup of a banner key reads from this table.
			Dictionary<string, object>	json_list	= json_data["LOBBY"] as Dictionary<string, object>;
			// The three lists are read in parallel by the same index i, so local notifications are
			// used only when all of them exist.
			bool	use_local_noti	= true;
			if (null == list_player || null == list_start_dt || null == list_end_dt)
				use_local_noti	= false;

			// When the lengths differ, reading list_start_dt[i] or list_end_dt[i] could go out of
			// range, so mismatched lists turn local notifications off instead.
			if (use_local_noti && ((list_player.Count != list_start_dt.Count) || (list_start_dt.Count != list_end_dt.Count)))
				use_local_noti	= false;
			int	gap	= 0;
			int	last_index	= 0;
			// Every slot is hidden before any is filled, so slots shown by an earlier refresh with
			// more events do not stay on screen. The loop's bound and step come from
			// AssemblyLoader.
			for (int i = last_index; i < AssemblyLoader.GetInt(135756); i += AssemblyLoader.GetInt(135752))
				buttonContainer.FindChild("slider" + i).SetVisible(false);

			Dictionary<string, object>	temp_json;
			DFButton2	temp_btn;
			string		img_path;
			List<string>	operations	= new List<string>();
			bool		done;
			// GetFreeSaleInfo reports 1 only when a "FREE" banner exists, so json_list["FREE"]
			// below is read only in that case. The comparison value comes from AssemblyLoader.
			if (GetFreeSaleInfo().GetCount() > AssemblyLoader.GetInt(135760))
			{
				temp_json	= json_list["FREE"] as Dictionary<string, object>;
				temp_btn	= buttonContainer.FindChild("slider" + gap) as DFButton2;
				img_path	= temp_json["img_path"] as string;
				if (!string.IsNullOrEmpty(img_path))
				{
					temp_btn.SetVisible(true);
					// The fourth component grows by 145 per slot already used: gap 0 gives 56, gap
					// 1 gives 201 and gap 2 gives 346.
					temp_btn.SetRect(new Vector4(288.0f, 55.0f, 288.0f, 56.0f + (145 * gap)));
					// A false result means OnlineImageManager had no sprite for the path yet. The
					// path is queued so the batch load at the end can fetch it.
					done	= ApplyButtonSprite(temp_btn, img_path);
					if (!done)
						operations.Add(img_path);
					temp_btn.SetClickHandler(new VoidCallback(ConnectRoom));
					temp_btn.PlayAnimation(new JAnimatorBounce(AssemblyLoader.GetInt(135788), AssemblyLoader.GetFloat(135792)));
					// Here gap advances only when the free banner had an image path, so an empty
					// path leaves the slot free for the next banner.
					gap	+= AssemblyLoader.GetInt(135796);
				}
			}
			if (use_local_noti)
			{
				for (int i = last_index; i < list_player.Count; i += AssemblyLoader.GetInt(135864))
				{
					// The window includes both ends, so a notification counts as active at its
					// exact start time and at its exact end time.
					if (System.DateTime.Now >= list_start_dt[i] && System.DateTime.Now <= list_end_dt[i])
					{
						string	temp_key	= list_player[i];
						// Keys with no entry in the LOBBY table get no slot and do not advance
						// gap.
						if (json_list.ContainsKey(temp_key))
						{
							temp_json	= json_list[temp_key] as Dictionary<string, object>;

							temp_btn	= buttonContainer.FindChild("slider" + gap) as DFButton2;
							img_path	= temp_json["img_path"] as string;
							if (!string.IsNullOrEmpty(img_path))
							{
								temp_btn.SetVisible(true);
								temp_btn.SetRect(new Vector4(288.0f, 55.0f, 288.0f, 56.0f + (145 * gap)));
								done	= ApplyButtonSprite(temp_btn, img_path);
								if (!done)
									operations.Add(img_path);
							}

							// Builds the format arguments. Each position in the key list gets "%f"
							// as the rate with two decimals or "%d" as the count; any other token
							// leaves that position null. The start and end dates are then appended
							// after the listed positions.
							string[]	temp_keys	= null;
							string[]	temp_values	= null;
							string		key		= null;
							if (temp_json.ContainsKey("real_time_parameter_value_list"))
							{
								temp_keys	= temp_json["real_time_parameter_value_list"] as string[];
								if (temp_keys.Length > 0)
								{
									// Two extra positions are kept for the dates. For example,
									// keys ["%f","%d"] with rate 1.5 and count 3 give ["1.50",
									// "3", start, end].
									temp_values		= new string[temp_keys.Length + 2];
									for (int j = 0; j < temp_keys.Length; j++)
									{
										if (temp_keys[j] == "%f")
											temp_values[j]	= list_os_popup[i].ToString("0.00");
										else if (temp_keys[j] == "%d")
											temp_values[j]	= list_inapp[i].ToString();
									}
								}
							}
							int	last_pos	= 0;
							// With no parameter list, or an empty one, the array holds only the
							// two dates, at positions 0 and 1.
							if (temp_values == null)
								temp_values	= new string[2];
							else
								last_pos	= temp_keys.Length;
							temp_values[last_pos]		= list_start_dt[i].ToString();
							temp_values[last_pos + 1]	= list_end_dt[i].ToString();

							// "message_key" takes precedence over "message". The key and the value
							// array go to BindButtonWithArgs, which stores them as the dialog's
							// Message and Buttons.
							if (temp_json.ContainsKey("message_key"))
							{
								key		= temp_json["message_key"] as string;
								BindButtonWithArgs(temp_btn, key, temp_values);
							}
							else if (temp_json.ContainsKey("message"))
							{
								string	temp_message	= GetLocalizedText(temp_json["message"] as Dictionary<string, object>);
								// The localized text is formatted against the values, so {0} is
								// the first listed parameter and the dates follow. With no list,
								// {0} is the start date and {1} the end date. A placeholder past
								// the end of the array throws FormatException, which the outer
								// catch handles.
								key		= string.Format(temp_message, (object[])temp_values);
								BindButtonWithArgs(temp_btn, key, new string[0]);
							}

							// gap advances for every active entry found in the LOBBY table, even
							// when its image path was empty and the slot stayed hidden.
							gap	+= AssemblyLoader.GetInt(135860);
						}
					}
				}
			}

			// Server events sit under "SERVER_" plus the current server name, as an array of
			// dictionaries with their own optional date range.
			if (json_data.ContainsKey("SERVER_" + Language.ServerName))
			{
				Dictionary<string, object>[]	list_event	= json_data["SERVER_" + Language.ServerName] as Dictionary<string, object>[];
				int	i	= last_index;
				while (i < list_event.Length)
				{
					// The slot is looked up before the date check, but it is only changed when the
					// event is active. An inactive event therefore leaves this slot for the next
					// one.
					temp_btn		= buttonContainer.FindChild("slider" + gap) as DFButton2;

					Dictionary<string, object>	single_hive_event	= list_event[i];

					// Missing dates fall back to a year either side of now, so an event with
					// neither START_DATE nor END_DATE counts as active.
					System.DateTime	start_date	= System.DateTime.Now.AddDays(-365);// backup date
					System.DateTime	end_date	= System.DateTime.Now.AddDays(365);// backup date
					// Convert.ToDateTime parses with the current culture. Text it cannot read
					// throws, and the outer catch then ends the refresh.
					if (single_hive_event.ContainsKey("START_DATE"))
						start_date	= System.Convert.ToDateTime(single_hive_event["START_DATE"]);
					if (single_hive_event.ContainsKey("END_DATE"))
						end_date	= System.Convert.ToDateTime(single_hive_event["END_DATE"]);

					if (System.DateTime.Now >= start_date && System.DateTime.Now <= end_date)
					{
						img_path		= single_hive_event["img_path"] as string;
						if (!string.IsNullOrEmpty(img_path))
						{
							temp_btn.SetVisible(true);
							temp_btn.SetRect(new Vector4(288.0f, 55.0f, 288.0f, 56.0f + (145 * gap)));
							ApplyButtonSprite(temp_btn, img_path);
							done			= ApplyButtonSprite(temp_btn, img_path);
							if (!done)
								operations.Add(img_path);
						}

						string	temp_key_1	= null;
						string	temp_key_2	= null;

						if (single_hive_event.ContainsKey("message"))
							temp_key_1	= GetLocalizedText(single_hive_event["message"] as Dictionary<string, object>);

						if (single_hive_event.ContainsKey("NARROW_MESSAGE"))
							temp_key_2	= GetLocalizedText(single_hive_event["NARROW_MESSAGE"] as Dictionary<string, object>);

						// With both texts, the button opens a link dialog with message as its
						// title and NARROW_MESSAGE as its URL. With only NARROW_MESSAGE, it opens
						// that text as a URL. With only message, it opens a message dialog. With
						// neither, the slot keeps whatever click handler it had before.
						if (temp_key_1 != null && temp_key_2 != null)
							BindButtonWithArgsAndKey(temp_btn, temp_key_1, new string[1], temp_key_2);
						else if (temp_key_2 != null)
							BindButtonMessage(temp_btn, temp_key_2);
						else if (temp_key_1 != null)
							BindButtonWithArgs(temp_btn, temp_key_1, new string[0]);

						// As with local notifications, gap moves on for every active server event
						// whether or not its image was set.
						gap	+= AssemblyLoader.GetInt(135912);
					}

					i	+= AssemblyLoader.GetInt(135916);
				}
			}

			// Cache misses from all three sources are requested together, and RunOpenAccountStats
			// is called back after the load. The threshold comes from AssemblyLoader.
			if (operations.Count > AssemblyLoader.GetInt(135920))
				OnlineImageManager.GetInstance().LoadImages(operations, new VoidCallback(RunOpenAccountStats));
		}
		catch (Exception err)
		{
			Debug.LogError(err);
		}
	}

	/// <summary>
	/// The free sale banner's offer: one while the lobby's event head info holds a "FREE" entry,
	/// none otherwise, so the banner is only read when it exists.
	/// </summary>
	private Core.ItemData GetFreeSaleInfo()
	{
		// The indexer throws when there is no "LOBBY" key at all. The null check covers a "LOBBY"
		// value that is not a dictionary.
		Dictionary<string, object>	json_list	= GameDataCache.GetInstance().GetEventHeadInfo()["LOBBY"] as Dictionary<string, object>;
		// The count is 1 or 0, which is what the free banner check in RefreshEventButtons compares
		// against.
		return new Core.ItemData(0, "FREE", (json_list != null && json_list.ContainsKey("FREE")) ? 1 : 0);
	}

	/// <summary>
	/// Despite its name, img_path carries the dialog message here. Each call creates a new data
	/// object, so rebinding one button does not change what another button's dialog shows.
	/// </summary>
	private void BindButtonWithArgs(DFButton2 btn, string img_path, string[] parameters)
	{
		MessageDialogData	data	= new MessageDialogData();
		data.Message	= img_path;
		data.Buttons	= parameters;
		btn.SetClickHandler(new VoidCallback(new DialogOpener(data).OpenDialog));
	}

	/// <summary>
	/// img_path is opened as a link when the button is clicked. RefreshEventButtons passes the
	/// localized NARROW_MESSAGE text here.
	/// </summary>
	private void BindButtonMessage(DFButton2 btn, string img_path)
	{
		UrlData	data	= new UrlData();
		data.Url	= img_path;
		btn.SetClickHandler(new VoidCallback(new UrlOpener(data).OpenLink));
	}

	/// <summary>
	/// img_path becomes the dialog title, img_path2 its URL and parameters its Buttons.
	/// RefreshEventButtons passes a one-element array whose entry is null.
	/// </summary>
	private void BindButtonWithArgsAndKey(DFButton2 btn, string img_path, string[] parameters, string img_path2)
	{
		LinkDialogData	data	= new LinkDialogData();
		data.Title		= img_path;
		data.Buttons	= parameters;
		data.Url		= img_path2;
		btn.SetClickHandler(new VoidCallback(new LinkDialogPresenter(data).ShowLinkDialog));
	}

	/// <summary>
	/// Returns true only when OnlineImageManager already holds a sprite for the path, which is then
	/// shown on the button's "sprite01" child. On false the child is left unchanged, and the caller
	/// queues the path for download.
	/// </summary>
	private bool ApplyButtonSprite(DFButton2 btn, string img_path)
	{
		Sprite	texture_data	= OnlineImageManager.GetInstance().GetSprite(img_path);
		JSimpleSprite	banner	= btn.FindChild("sprite01") as JSimpleSprite;
		bool	res;
		if (texture_data != null)
		{
			banner.SetVisible(true);
			banner.GetSpriteRenderer().sprite = texture_data;
			res	= true;
		}
		else
			res	= false;
		return	res;
	}

	/// <summary>
	/// Picks the entry for the current language key, falling back to the "KOR" entry. If neither
	/// key is present, the indexer throws; a value that is not a string gives null.
	/// </summary>
	private string GetLocalizedText(Dictionary<string, object> info)
	{
		string	key	= Localizer.GetInstance().GetLanguageKey();
		if (!info.ContainsKey(key))
			return info["KOR"] as string;
		else
			return	info[key] as string;
	}

	/// <summary>
	/// num counts only notifications that are active now and have one of the three known keys,
	/// taken in list order. For example, with active entries [shower_quest, other, price_down], num
	/// 1 shows price_down because "other" is not counted.
	/// </summary>
	private void ShowEventOverlay(int num)
	{
		List<string>			list_player	= GameDataCache.GetInstance().GetNotificationKeys();
		List<System.DateTime>	list_start_dt	= GameDataCache.GetInstance().GetNotificationStartDates();
		List<System.DateTime>	list_end_dt	= GameDataCache.GetInstance().GetNotificationEndDates();
		List<float>				list_os_popup	= GameDataCache.GetInstance().GetNotificationRates();

		// The same parallel list checks as RefreshEventButtons: without them, indexing the date
		// lists by i could fail.
		if (list_player == null || list_start_dt == null || list_end_dt == null)
			return;

		if (list_player.Count != list_start_dt.Count || list_start_dt.Count != list_end_dt.Count)
			return;

		int	c_num	= 0;
		int	i		= 0;
		while (i < list_player.Count)
		{
			// The search stops once the count of matched notifications reaches a limit read from
			// AssemblyLoader, even if the list continues.
			if (c_num >= AssemblyLoader.GetInt(135944))
				return;

			if (System.DateTime.Now >= list_start_dt[i] && System.DateTime.Now <= list_end_dt[i])
			{
				string	temp_title	= null;
				// Only these three keys have overlay titles. Any other key is skipped and does not
				// move c_num.
				if (list_player[i] == "shower_quest")
					temp_title	= "str_df_event_shower";
				else if (list_player[i] == "dex_quest")
					temp_title	= "str_df_event_plus_count";
				else if (list_player[i] == "price_down")
					temp_title	= "str_df_event_cost_down";

				if (!string.IsNullOrEmpty(temp_title))
				{
					if (c_num == num)
					{
						// The array size and the slots for the rate and the two dates all come
						// from AssemblyLoader. The rate is formatted with two decimals, as in the
						// button arguments.
						string[]	parameters	= new string[AssemblyLoader.GetInt(135948)];
						parameters[AssemblyLoader.GetInt(135952)]	= list_os_popup[i].ToString("0.00");
						parameters[AssemblyLoader.GetInt(135956)]	= list_start_dt[i].ToString();
						parameters[AssemblyLoader.GetInt(135960)]	= list_end_dt[i].ToString();
						DFOverlay.GetInstance().ShowInfoMessage(temp_title, parameters, null);
						return;
					}
					c_num	+= AssemblyLoader.GetInt(135964);
				}
			}
			i	+= AssemblyLoader.GetInt(135968);
		}
	}

	/// <summary>
	/// The checks run in order and only the first that matches acts. An unfinished 1_0_6 tutorial
	/// shows its popup; a running tutorial step opens the event list without a reply. Otherwise, an
	/// account session shows its notice with RequestSessionLogin on confirm; failing all of these,
	/// common UI info is requested.
	/// </summary>
	private void HandleLobbyEntry()
	{
		if (!GameSession.GetInstance().IsTutorialDone("1_0_6"))
			DFOverlay.GetInstance().ShowPopupByName("1_0_6");
		else if (!string.IsNullOrEmpty(DFUITutorial.GetInstance().GetCurrentStep()))
			StartEventListRoutine(null);
		else if (accountSession != null)
		{
			string[]	parameters	= new string[AssemblyLoader.GetInt(135972)];
			parameters[AssemblyLoader.GetInt(135976)]	= accountSession.GetNoticeMessage();
			DFOverlay.GetInstance().ShowConfirmMessage("str_df_app_notice_title", parameters, new VoidCallback(RequestSessionLogin), null);
		}
		else
		{
			// The countdown is raised before the request. Generators that take a reply, and
			// TakeReply, tick it down again.
			DFOverlay.GetInstance().IncreaseCountdown();
			Coroutine	coroutine	= DFNetwork.GetInstance().RequestUiCommonInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleSessionDataResponse));
		}
	}

	private void StartEventListRoutine(Dictionary<string, object> json_data)
	{
		// A null reply makes EventListRoutineGenerator skip both the countdown tick and the
		// session update.
		Coroutine	coroutine	= StartCoroutine_Auto(EventListRoutine(json_data));
	}

	private IEnumerator EventListRoutine(Dictionary<string, object> json_data)
	{
		return new EventListRoutineGenerator(json_data, this).GetEnumerator();
	}

	private void StartDungeonRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(DungeonRoutine());
	}

	private IEnumerator DungeonRoutine()
	{
		return new DungeonRoutineGenerator(this).GetEnumerator();
	}

	public virtual void OpenVipPanel()
	{
		// The panel is refreshed with its message key before the assets load, and the two
		// callbacks then run through LoadAssets.
		vipPanel.RefreshPanel("str_df_lobby_offset_message");

		LoadAssets(new VoidCallback(RunOpenVipWithTab), new ListCallback(OpenVipDefault));
	}

	public virtual void RefreshVipStatus()
	{
		// Each of these Refresh methods pairs IncreaseCountdown with one DFNetwork request and
		// hands the reply to the named handler.
		DFOverlay.GetInstance().IncreaseCountdown();
		Coroutine	coroutine	= DFNetwork.GetInstance().RequestUserInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleSessionStartResponse));
	}

	private IEnumerator MagiclabRoutine(Dictionary<string, object> json_data)
	{
		return new MagiclabRoutineGenerator(json_data, this).GetEnumerator();
	}

	private void StartMagiclabRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(MagiclabRoutineBody());
	}

	private IEnumerator MagiclabRoutineBody()
	{
		return new MagiclabBodyGenerator(this).GetEnumerator();
	}

	public virtual void RefreshSpecialBattle()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		Coroutine	coroutine	= DFNetwork.GetInstance().RequestUserInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleAuthResponse));
	}

	private IEnumerator PvpRoutine(Dictionary<string, object> json_data)
	{
		return new PvpRoutineGenerator(json_data, this).GetEnumerator();
	}

	private void StartPvpRoutine()
	{
		StartCoroutine_Auto(PvpRoutineBody());
	}

	private IEnumerator PvpRoutineBody()
	{
		return new PvpBodyGenerator(this).GetEnumerator();
	}

	public virtual void OpenPvpOverlay()
	{
		// The 1_0_12 tutorial popup takes the place of the request until that tutorial is done.
		if (!GameSession.GetInstance().IsTutorialDone("1_0_12"))
			DFOverlay.GetInstance().ShowPopupByName("1_0_12");
		else
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			Coroutine	coroutine	= DFNetwork.GetInstance().RequestDiceInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleNameResponse));
		}
	}

	private IEnumerator PvpEntryRoutine(Dictionary<string, object> json_data)
	{
		return new PvpEntryGenerator(json_data, this).GetEnumerator();
	}

	private void StartSpecialBattleRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(SpecialBattleRoutine());
	}

	private IEnumerator SpecialBattleRoutine()
	{
		return new SpecialBattleRoutineGenerator(this).GetEnumerator();
	}

	public virtual void RefreshGemInfo()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().RequestGemInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleSessionCoroutineResponse));
	}

	private IEnumerator SpecialBattleEntryRoutine(Dictionary<string, object> json_data)
	{
		return new SpecialBattleEntryGenerator(json_data, this).GetEnumerator();
	}

	public virtual void RefreshSpecialBattleFromNetwork()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		Coroutine	coroutine	= DFNetwork.GetInstance().RequestGemInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleStatsResponse));
	}

	private IEnumerator SpecialBattleRetryRoutine(Dictionary<string, object> json_data)
	{
		return new SpecialBattleRetryGenerator(json_data, this).GetEnumerator();
	}

	private void StartDungeonEventRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(DungeonEventRoutine());
	}

	private IEnumerator DungeonEventRoutine()
	{
		return new DungeonEventGenerator(this).GetEnumerator();
	}

	private void StartPvpRankRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(PvpRankRoutine());
	}

	private IEnumerator PvpRankRoutine()
	{
		return new PvpRankGenerator(this).GetEnumerator();
	}

	private void StartGuildRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(GuildRoutine());
	}

	private IEnumerator GuildRoutine()
	{
		return new GuildRoutineGenerator(this).GetEnumerator();
	}

	private void StartRankingRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(RankingRoutine());
	}

	private IEnumerator RankingRoutine()
	{
		return new RankingRoutineGenerator(this).GetEnumerator();
	}

	public virtual void OpenRankingPanel()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(RankingPanelRoutine());
	}

	private IEnumerator RankingPanelRoutine()
	{
		return new RankingPanelGenerator(this).GetEnumerator();
	}

	private void StartShopRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(ShopRoutine2());
	}

	private IEnumerator ShopRoutine2()
	{
		return new ShopRoutineGenerator(this).GetEnumerator();
	}

	private void ShowShopOverlay()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		Coroutine	coroutine	= DFNetwork.GetInstance().RequestShopInfo(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleTeamResponse));
	}

	public virtual void RefreshMainOverlay()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		// The first argument is true when the value read from AssemblyLoader is non-zero.
		// RefreshUserStatus passes its own flag the same way.
		Coroutine	coroutine	= DFNetwork.GetInstance().RequestUserStatus(AssemblyLoader.GetInt(135980) != 0, DFNetwork.EXCEPTION_CB, new ResultCallback(HandleMailResponse));
	}

	private IEnumerator RefreshSpecialBattleRoutine(Dictionary<string, object> json_data)
	{
		return new RefreshSpecialBattleGenerator(json_data, this).GetEnumerator();
	}

	private void StartEventRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(EventRoutine());
	}

	private IEnumerator EventRoutine()
	{
		return new EventRoutineGenerator(this).GetEnumerator();
	}

	private void StartInboxRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(InboxRoutine());
	}

	private IEnumerator InboxRoutine()
	{
		return new InboxRoutineGenerator(this).GetEnumerator();
	}

	public virtual void OpenInbox()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(OpenInboxRoutine());
	}

	private IEnumerator OpenInboxRoutine()
	{
		return new OpenInboxGenerator(this).GetEnumerator();
	}

	private void StartMailRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(MailRoutine());
	}

	private IEnumerator MailRoutine()
	{
		return new MailRoutineGenerator(this).GetEnumerator();
	}

	public virtual void OpenMail()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(OpenMailRoutine());
	}

	private IEnumerator OpenMailRoutine()
	{
		return new LobbyTickGenerator(this).GetEnumerator();
	}

	private void StartNoticeRoutine()
	{
		Coroutine	coroutine	= StartCoroutine_Auto(NoticeRoutine());
	}

	private IEnumerator NoticeRoutine()
	{
		return new LobbyRefreshGenerator(this).GetEnumerator();
	}

	public virtual void RefreshUserStatus()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		Coroutine	coroutine	= DFNetwork.GetInstance().RequestUserStatus(AssemblyLoader.GetInt(135984) != 0, DFNetwork.EXCEPTION_CB, new ResultCallback(HandleSettingsResponse));
	}

	private IEnumerator NoticeEntryRoutine(Dictionary<string, object> json_data)
	{
		return new LobbyDataGenerator(json_data, this).GetEnumerator();
	}

	/// <summary>
	/// delta_z replaces the z value rather than adding to it, and the old z is pushed first. For
	/// example, from z 0, SetZDepth(-5) then SetZDepth(-10) leaves the stack [0, -5]. Two
	/// RestoreZDepth calls then return z to -5 and then to 0.
	/// </summary>
	public virtual void SetZDepth(float delta_z)
	{
		float	cam_z	= ProgressSlider.transform.localPosition.z;
		zDepthStack.Push(cam_z);

		Vector3	cam_vec3	= ProgressSlider.transform.localPosition;
		cam_vec3.z	= delta_z;
		ProgressSlider.transform.localPosition	= cam_vec3;
	}

	public virtual void RestoreZDepth()
	{
		// The stack is popped only while its count is above a threshold read from AssemblyLoader;
		// otherwise the call does nothing.
		if (zDepthStack.Count > AssemblyLoader.GetInt(135988))
		{
			float	cam_z	= zDepthStack.Pop();
			Vector3	cam_vec3	= ProgressSlider.transform.localPosition;
			cam_vec3.z	= cam_z;
			ProgressSlider.transform.localPosition	= cam_vec3;
		}
	}

	public virtual void ResetZDepth()
	{
		// This starting value is used only when no pop happens. Otherwise the last value popped,
		// the oldest one left above the threshold, becomes z, undoing the remaining SetZDepth
		// calls at once.
		float	cam_z	= AssemblyLoader.GetInt(135992);
		while (zDepthStack.Count > AssemblyLoader.GetInt(135996))
			cam_z	= zDepthStack.Pop();

		Vector3	cam_vec3	= ProgressSlider.transform.localPosition;
		cam_vec3.z	= cam_z;

		ProgressSlider.transform.localPosition	= cam_vec3;
	}

	private void UpdateBannerVisibility()
	{
		// Nothing changes without a banner object or settings data.
		if (bannerObject)
		{
			if (settingsData != null)
			{
				bool	has_gem_special_effect	= false;
				// The settings key comes from ScriptLoader and is converted with
				// NullSettings.ToBool.
				if (settingsData.ContainsKey(ScriptLoader.GetString(171733)))
					has_gem_special_effect	= NullSettings.ToBool(settingsData[ScriptLoader.GetString(171733)]);
				if (has_gem_special_effect)
				{
					// When the flag is set and the VIP expiry is still ahead, bannerVisible
					// becomes true and the object is deactivated. When the flag is set and the VIP
					// has expired, neither is changed. When the flag is unset or missing,
					// bannerVisible becomes false and the object is activated.
					if (GameSession.GetInstance().GetVipExpireTime() > System.DateTime.Now)
					{
						bannerVisible	= true;
						bannerObject.SetActive(false);
					}
				}
				else
				{
					bannerVisible	= false;
					bannerObject.SetActive(true);
				}
			}
		}
	}

	private void HideBanner()
	{
		if (bannerObject)
		{
			bannerVisible	= false;
			bannerObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns an empty string when the table is missing or lacks the key. It returns null when the
	/// stored value is not a string.
	/// </summary>
	public virtual string GetLocalString(string msg_key)
	{
		string	str	= string.Empty;
		if (null != localStrings)
		{
			if (localStrings.ContainsKey(msg_key))
				str = localStrings[msg_key] as string;
		}
		return	str;
	}

	public virtual void UpdateBannerOverride()
	{
		// An overridable entry point that runs the same banner check as UpdateBannerVisibility.
		UpdateBannerVisibility();
	}

	/// <summary>
	/// The bottom buttons and the list close handlers start the page routine they stand for.
	/// </summary>
	private void ReconnectNetwork()
	{
		StartRefreshLobby();
	}

	private void LoadLobbyAssets()
	{
		StartTeamRoutine();
	}

	private void LoadBattleAssets()
	{
		StartMailboxRoutine();
	}

	private void LoadDungeonAssets()
	{
		StartDungeonRoutine();
	}

	private void LoadSpecialBattleAssets()
	{
		StartSpecialBattleRoutine();
	}

	/// <summary>
	/// These internal entry points forward through the private Load and Reconnect methods to the
	/// routine starters above.
	/// </summary>
	internal void OnNetworkReconnect()
	{
		ReconnectNetwork();
	}

	internal void OnLobbyRefresh()
	{
		LoadLobbyAssets();
	}

	internal void OnBattleRefresh()
	{
		LoadBattleAssets();
	}

	/// <summary>
	/// With an account session, shows the notice title with an empty argument array whose size
	/// comes from AssemblyLoader. Otherwise it asks for the named link screen. The next two methods
	/// follow the same pattern with other screens.
	/// </summary>
	internal void ShowConfirmOverlay()
	{
		if (accountSession != null)
			DFOverlay.GetInstance().ShowInfoMessage("str_df_app_notice_title", new string[AssemblyLoader.GetInt(136028)], null);
		else
			OnScreenRequested("link_event_attendance");
	}

	internal void ShowRetryOverlay()
	{
		if (accountSession != null)
			DFOverlay.GetInstance().ShowInfoMessage("str_df_app_notice_title", new string[AssemblyLoader.GetInt(136032)], null);
		else
			OnScreenRequested("link_lottery");
	}

	internal void ShowNoticeOverlay()
	{
		if (accountSession != null)
			DFOverlay.GetInstance().ShowInfoMessage("str_df_app_notice_title", new string[AssemblyLoader.GetInt(136036)], null);
		else
			OnScreenRequested("link_gamble");
	}

	internal void ShowPromotionPopup()
	{
		MessageSender.GetInstance().Show();
	}

	internal void ShowPromotion()
	{
		// The promotion id passed to HiveBinder comes from ScriptLoader.
		HiveBinder.show_promotion(ScriptLoader.GetString(117303));
	}

	internal void PlayBannerIntro()
	{
		// The running animation is stopped first, so the new fade replaces it instead of running
		// alongside it. The fade values and play options come from AssemblyLoader.
		emblemSprite.StopAnimation();
		emblemSprite.PlayAnimation(new FadeTween(AssemblyLoader.GetInt(136040), AssemblyLoader.GetInt(136044), AssemblyLoader.GetFloat(136048)), AssemblyLoader.GetInt(136052), AssemblyLoader.GetInt(136056) != 0);
	}

	internal void PlayBannerLoop()
	{
		emblemSprite.StopAnimation();
		emblemSprite.PlayAnimation(new FadeTween(AssemblyLoader.GetInt(136060), AssemblyLoader.GetInt(136064), AssemblyLoader.GetFloat(136068)), AssemblyLoader.GetInt(136072), AssemblyLoader.GetInt(136076) != 0);
	}

	internal void PlayBannerOutro()
	{
		emblemSprite.StopAnimation();
		emblemSprite.PlayAnimation(new FadeTween(AssemblyLoader.GetInt(136080), AssemblyLoader.GetInt(136084), AssemblyLoader.GetFloat(136088)), AssemblyLoader.GetInt(136092), AssemblyLoader.GetInt(136096) != 0);
	}

	internal void StartDungeonRefresh()
	{
		StartDungeonRoutine();
	}

	/// <summary>
	/// Used as a ListCallback with PushHandlers. The sprite and animation lists are not read; it
	/// only shows the toggle and the arena panel.
	/// </summary>
	internal void OnSpriteDataLoaded(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		PvpToggle.SetVisible(true);

		pvpPanel.ShowPanel();
	}

	internal void RefreshEventList()
	{
		LoadDungeonAssets();
	}

	/// <summary>
	/// Like the other sprite-loaded handlers in this class, this one ignores both lists and acts on
	/// one panel.
	/// </summary>
	internal void OnDungeonSpritesLoaded(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		dungeonPanel.HandleViewChange(null);
	}

	internal void RefreshMagiclabList()
	{
		ConfirmStart();
	}

	internal void OnMagiclabSpritesLoaded(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		magicLabPanel.Tick();
	}

	internal void RefreshSpecialBattleList()
	{
		LoadSpecialBattleAssets();
	}

	/// <summary>
	/// The B, C and D variants act the same as this one. They exist as separate methods so each
	/// generator can push its own pair.
	/// </summary>
	internal void OnSpecialBattleSpritesLoaded(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		specialBattlePanel.Close();
	}

	internal void RefreshSpecialBattleListB()
	{
		LoadSpecialBattleAssets();
	}

	internal void OnSpecialBattleSpritesLoadedB(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		specialBattlePanel.Close();
	}

	internal void RefreshSpecialBattleListC()
	{
		LoadSpecialBattleAssets();
	}

	internal void OnSpecialBattleSpritesLoadedC(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		specialBattlePanel.Close();
	}

	internal void RefreshSpecialBattleListD()
	{
		LoadSpecialBattleAssets();
	}

	internal void OnSpecialBattleSpritesLoadedD(List<tk2dSpriteCollectionData> list_gameobject, List<tk2dSpriteAnimation> list_spriteanimation)
	{
		specialBattlePanel.Close();
	}

	internal void RefreshPvpList()
	{
		HideFriendsPanel();
	}

	/// <summary>
	/// Ends the overlay's wait and gives the session the reply, when there is one.
	/// </summary>
	internal void TakeReply(Dictionary<string, object> json_data)
	{
		// The countdown raised by the request is ticked even when the reply is null. Only a
		// non-null reply is passed to GameSession.
		DFOverlay.GetInstance().TickCountdown();
		if (json_data != null)
			GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(json_data);
	}

	/// <summary>
	/// Ends the wait, takes the reply and opens the arena page; going back opens the dungeon page.
	/// </summary>
	[Serializable]
	internal sealed class EventListRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// The reply from the request that started this routine; null on the tutorial path of
		/// HandleLobbyEntry.
		/// </summary>
		internal Dictionary<string, object> json_data;
		/// <summary>
		/// The lobby whose panels and handlers the routine works on.
		/// </summary>
		internal DFLobbyMaster owner;

		public EventListRoutineGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The tutorial path starts this with no request made, so only a reply ends a wait.
			if (json_data != null)
			{
				DFOverlay.GetInstance().TickCountdown();
				GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(json_data);
			}
			// The arena panel opens with or without a reply, and the handler pair is then pushed
			// for this page.
			owner.pvpPanel.ShowPanel();
			owner.PushHandlers(new VoidCallback(owner.RunOpenEventMap), new ListCallback(owner.OpenPvpPanel));
			yield return null;
		}
	}

	/// <summary>
	/// Opens the dungeon page; going back hands the dungeon panel back.
	/// </summary>
	[Serializable]
	internal sealed class DungeonRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public DungeonRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Yielding first means the panel opens on the frame after the coroutine starts, not on
			// the frame in which it was started.
			yield return null;
			owner.dungeonPanel.SetActive(true);
			// ResetDungeonPanel and OnDungeonSpritesLoaded are pushed together as this page's
			// handler pair.
			owner.PushHandlers(new VoidCallback(owner.ResetDungeonPanel), new ListCallback(owner.OnDungeonSpritesLoaded));
		}
	}

	/// <summary>
	/// Ends the wait and opens the packages on the reply; going back opens the magic lab.
	/// </summary>
	[Serializable]
	internal sealed class MagiclabRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Passed to ShowPackages as it stands, without a null check here.
		/// </summary>
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public MagiclabRoutineGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Unlike TakeReply, this ticks the countdown but does not pass the reply to
			// GameSession.
			DFOverlay.GetInstance().TickCountdown();
			owner.packagesPanel.ShowPackages(json_data, true);
			owner.PushHandlers(new VoidCallback(owner.RunOpenPvpPanel), new ListCallback(owner.OpenPackages));
			yield return null;
		}
	}

	/// <summary>
	/// Opens the magic lab page; going back closes it.
	/// </summary>
	[Serializable]
	internal sealed class MagiclabBodyGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public MagiclabBodyGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			// The magic lab is activated one frame after the start, and then its refresh and
			// sprite handlers are pushed.
			owner.magicLabPanel.SetActive(true);
			owner.PushHandlers(new VoidCallback(owner.RefreshMagiclabList), new ListCallback(owner.OnMagiclabSpritesLoaded));
		}
	}

	/// <summary>
	/// Ends the wait and opens the packages on the reply; going back opens the arena page.
	/// </summary>
	[Serializable]
	internal sealed class PvpRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public PvpRoutineGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Same order as MagiclabRoutineGenerator: tick, show the packages, then push the
			// handlers, with a different pair.
			DFOverlay.GetInstance().TickCountdown();
			owner.packagesPanel.ShowPackages(json_data, true);
			owner.PushHandlers(new VoidCallback(owner.RunOpenPvpPanelReset), new ListCallback(owner.OpenPackagesList));
			yield return null;
		}
	}

	/// <summary>
	/// Opens the arena page; going back opens the dungeon page.
	/// </summary>
	[Serializable]
	internal sealed class PvpBodyGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public PvpBodyGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			// Pushes StartDungeonRefresh, which restarts the dungeon routine, together with the
			// arena's sprite handler.
			owner.pvpPanel.ShowPanel();
			owner.PushHandlers(new VoidCallback(owner.StartDungeonRefresh), new ListCallback(owner.OnSpriteDataLoaded));
		}
	}

	/// <summary>
	/// Ends the wait and opens the guild page on the reply, which may be missing; going back opens the special battle page.
	/// </summary>
	[Serializable]
	internal sealed class PvpEntryGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public PvpEntryGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// TakeReply runs before the panel opens, so the session holds any reply data by the
			// time the guild page is shown.
			owner.TakeReply(json_data);
			owner.guildPanel.SetActive(true);
			owner.PushHandlers(new VoidCallback(owner.RunOpenVipAndClearOverlay), new ListCallback(owner.ReloadGuildAndProgress));
			yield return null;
		}
	}

	/// <summary>
	/// Opens the special battle page; going back closes it.
	/// </summary>
	[Serializable]
	internal sealed class SpecialBattleRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public SpecialBattleRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.specialBattlePanel.SetActive(true);
			// The panel's own Close method is pushed directly as the void handler.
			owner.PushHandlers(new VoidCallback(owner.specialBattlePanel.Close), new ListCallback(owner.OnSpecialBattleSpritesLoaded));
		}
	}

	/// <summary>
	/// Ends the wait, takes the reply and opens the special battle; going back opens the guild page.
	/// </summary>
	[Serializable]
	internal sealed class SpecialBattleEntryGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public SpecialBattleEntryGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The reply is taken in the frame the coroutine starts, and the single yield then ends
			// it.
			owner.TakeReply(json_data);
			owner.specialBattlePanel.SetActive(true);
			owner.PushHandlers(new VoidCallback(owner.RunReloadGuildAndProgress), new ListCallback(owner.ResetIdleGuild));
			yield return null;
		}
	}

	/// <summary>
	/// Ends the wait, takes the reply and opens the special battle again; going back opens the dungeon event page.
	/// </summary>
	[Serializable]
	internal sealed class SpecialBattleRetryGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public SpecialBattleRetryGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Same steps as SpecialBattleEntryGenerator, with a different handler pair pushed.
			owner.TakeReply(json_data);
			owner.specialBattlePanel.SetActive(true);
			owner.PushHandlers(new VoidCallback(owner.RunOpenPackages), new ListCallback(owner.ResetIdleQuest));
			yield return null;
		}
	}

	/// <summary>
	/// Opens the dungeon event page; going back opens the special battle page.
	/// </summary>
	[Serializable]
	internal sealed class DungeonEventGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public DungeonEventGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.dungeonPanel.SetActive(true);
			// The dungeon panel is opened here with the B special battle handlers, not the
			// dungeon's own.
			owner.PushHandlers(new VoidCallback(owner.RefreshSpecialBattleListB), new ListCallback(owner.OnSpecialBattleSpritesLoadedB));
		}
	}

	/// <summary>
	/// Opens the arena page with the saved slots; going back opens the special battle page.
	/// </summary>
	[Serializable]
	internal sealed class PvpRankGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public PvpRankGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.pvpPanel.ShowPanel();
			// Pushes the C special battle pair after showing the arena panel.
			owner.PushHandlers(new VoidCallback(owner.RefreshSpecialBattleListC), new ListCallback(owner.OnSpecialBattleSpritesLoadedC));
		}
	}

	/// <summary>
	/// Opens the guild page; going back opens the special battle page.
	/// </summary>
	[Serializable]
	internal sealed class GuildRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public GuildRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.guildPanel.SetActive(true);
			// RunOpenVip and OpenGuild are pushed as the guild page's pair.
			owner.PushHandlers(new VoidCallback(owner.RunOpenVip), new ListCallback(owner.OpenGuild));
		}
	}

	/// <summary>
	/// Opens the leaderboard; going back closes it.
	/// </summary>
	[Serializable]
	internal sealed class RankingRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public RankingRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			// The leaderboard is shown with a text read from ScriptLoader; teamHeroesPanel.Open
			// receives the same text in LobbyDataGenerator.
			owner.leaderboardPanel.Show(ScriptLoader.GetString(115941));
			owner.PushHandlers(new VoidCallback(owner.RunOpenTeamHeroesDetail), new ListCallback(owner.RefreshLeaderboard));
		}
	}

	/// <summary>
	/// Asks for the leaderboard; its reply opens the page.
	/// </summary>
	[Serializable]
	internal sealed class RankingPanelGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public RankingPanelGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// ConnectLobby runs immediately on the first step, and the yield then ends the
			// routine.
			owner.ConnectLobby();
			yield return null;
		}
	}

	/// <summary>
	/// Asks for the shop data; its reply shows it.
	/// </summary>
	[Serializable]
	internal sealed class ShopRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public ShopRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The request is sent immediately, and the page itself opens later from the reply
			// handler.
			owner.ShowShopOverlay();
			yield return null;
		}
	}

	/// <summary>
	/// Ends the wait, takes the reply and opens the special battle; going back opens the event map.
	/// </summary>
	[Serializable]
	internal sealed class RefreshSpecialBattleGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public RefreshSpecialBattleGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// TakeReply first, then the special battle panel, then the idle packages pair.
			owner.TakeReply(json_data);
			owner.specialBattlePanel.SetActive(true);
			owner.PushHandlers(new VoidCallback(owner.RunResetIdlePackages), new ListCallback(owner.ResetIdlePackages));
			yield return null;
		}
	}

	/// <summary>
	/// Opens the event map; going back closes it through the event list.
	/// </summary>
	[Serializable]
	internal sealed class EventRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public EventRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			// The event map is activated one frame after the start.
			owner.eventMap.SetActive(true);
			owner.PushHandlers(new VoidCallback(owner.RunOpenTeamHeroesOverviewNow), new ListCallback(owner.OpenEventMap));
		}
	}

	/// <summary>
	/// Opens the mail page one frame later.
	/// </summary>
	[Serializable]
	internal sealed class InboxRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public InboxRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			// InboxRoutineGenerator and MailRoutineGenerator do the same thing: wait one frame,
			// then call ShowMailPanel.
			owner.ShowMailPanel();
		}
	}

	/// <summary>
	/// Opens the inbox; going back opens the mail page.
	/// </summary>
	[Serializable]
	internal sealed class OpenInboxGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public OpenInboxGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.mailPanel.Open();
			// The inbox and OpenMail routines both open mailPanel but push different handler
			// pairs.
			owner.PushHandlers(new VoidCallback(owner.RunResetIdleBoardSlotsOnShow), new ListCallback(owner.ResetIdleAccount));
		}
	}

	/// <summary>
	/// Opens the mail page one frame later.
	/// </summary>
	[Serializable]
	internal sealed class MailRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public MailRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ShowMailPanel();
		}
	}

	/// <summary>
	/// Opens the mail; going back opens the mail page.
	/// </summary>
	[Serializable]
	internal sealed class LobbyTickGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public LobbyTickGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			yield return null;
			owner.mailPanel.Open();
			// OpenMail uses this generator, so its pair is the summary and board slot handlers.
			owner.PushHandlers(new VoidCallback(owner.RunOpenTeamHeroesSummary), new ListCallback(owner.ResetIdleBoardSlots));
		}
	}

	/// <summary>
	/// Asks for the user status; its reply opens the notice page.
	/// </summary>
	[Serializable]
	internal sealed class LobbyRefreshGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public LobbyRefreshGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The request raises the countdown, and HandleSettingsResponse receives the reply.
			owner.RefreshUserStatus();
			yield return null;
		}
	}

	/// <summary>
	/// Ends the wait, takes the reply and opens the team overview; going back hands the team page back.
	/// </summary>
	[Serializable]
	internal sealed class LobbyDataGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> json_data;
		internal DFLobbyMaster owner;

		public LobbyDataGenerator(Dictionary<string, object> json_data, DFLobbyMaster owner)
		{
			this.json_data = json_data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The reply is taken before the team overview opens, and the handler pair is pushed
			// after it.
			owner.TakeReply(json_data);
			owner.teamHeroesPanel.Open(ScriptLoader.GetString(115941));
			owner.PushHandlers(new VoidCallback(owner.RunRefreshStatusOnLoad), new ListCallback(owner.OpenTeamHeroesOverview));
			yield return null;
		}
	}
}
