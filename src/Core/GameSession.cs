/*
 * Keeps one shared player session built from server replies: reply entries are copied by key into
 * a value dictionary, and reply unit lists are appended to the unit inventory. Every reply-taking
 * method ends up in ApplyResponse; some also clear the flags or stage records first. Getters read
 * the kept values through Int and Date. These return 0 or DateTime.MinValue until a reply or
 * setter has supplied the key, so callers see defaults before the first merge. Flags, squads,
 * souls, the cached party and the stage under way are held in separate fields. Only the methods
 * here change them; replies never do.
 */
using System;
using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// The player's session: the values the server replies give (currencies, counters, dates, by the
	/// reply's key), the units and party, the souls, the flags the player has set or unlocked, the
	/// squads and the stage under way. Replies are merged in; the getters read what they left.
	/// </summary>
	[Serializable]
	public sealed class GameSession
	{
		/// <summary>
		/// Created on the first GetInstance call. After that, every caller works on the same
		/// session and its accumulated state.
		/// </summary>
		[NonSerialized]
		static GameSession instance;

		/// <summary>
		/// Every value the server replies gave, by key; a later reply replaces a key's value.
		/// </summary>
		Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// Flags: tutorials done, features and modes unlocked, notices seen, costumes and items owned.
		/// </summary>
		HashSet<string> flags = new HashSet<string>();

		/// <summary>
		/// Counts of each kind of record per stage (clears, stars ...), keyed "stage:kind".
		/// </summary>
		Dictionary<string, int> records = new Dictionary<string, int>();

		/// <summary>
		/// Held in arrival order. GetHero and the squad lists address units by their position here,
		/// and ApplyResponse only ever appends.
		/// </summary>
		List<LevelRecord> units = new List<LevelRecord>();
		List<WaveRecord> souls = new List<WaveRecord>();
		/// <summary>
		/// Souls moved out of the equipped list by ArchiveSoul land here.
		/// </summary>
		List<WaveRecord> archivedSouls = new List<WaveRecord>();
		/// <summary>
		/// Log of recorded actions and entries. Unlike flags, it keeps repeats and their order.
		/// </summary>
		List<string> history = new List<string>();
		/// <summary>
		/// Squad number to member list. An entry appears as soon as any squad method touches that
		/// number.
		/// </summary>
		Dictionary<int, List<int>> squads = new Dictionary<int, List<int>>();
		List<ScheduledEvent> scheduledEvents = new List<ScheduledEvent>();
		/// <summary>
		/// Built lazily by GetParty and replaced by SaveParty.
		/// </summary>
		PlayerStats party;
		/// <summary>
		/// Battle-only override of the party. Cleared together with the current stage.
		/// </summary>
		PlayerStats playerStats;
		ScheduledEvent scheduledEvent;
		StageData pendingStage;
		StageData currentStage;
		/// <summary>
		/// Always set together with pendingStage by SetPendingStage.
		/// </summary>
		string pendingKey;
		string sortKey;
		object lobby;

		public static GameSession GetInstance()
		{
			if (instance == null)
				instance = new GameSession();
			return instance;
		}

		public static GameSession Instance()
		{
			return GetInstance();
		}

		int Int(string key)
		{
			object value;
			// A missing key and a stored null both read as 0. For example, GetGold() is 0 until a
			// reply containing "gold" is merged.
			return values.TryGetValue(key, out value) && value != null ? NullSettings.ToInt(value) : 0;
		}

		/// <summary>
		/// Two stored forms are accepted: a DateTime written by a setter is returned unchanged, and
		/// anything else is read as Unix seconds. Absent or null values give DateTime.MinValue,
		/// which callers compare against.
		/// </summary>
		DateTime Date(string key)
		{
			object value;
			if (!values.TryGetValue(key, out value) || value == null)
				return DateTime.MinValue;
			if (value is DateTime)
				return (DateTime)value;
			// The number is converted to an int first, then taken as seconds since the Unix epoch
			// and shifted to the device's local time. A value of 60 reads as one minute past the
			// epoch, local time.
			return DateTimeOffset.FromUnixTimeSeconds(NullSettings.ToInt(value)).LocalDateTime;
		}

		// ---- server replies ----

		/// <summary>
		/// Merges a server reply into the session: every entry is kept by its key, and the units the
		/// reply lists ("units", each a dictionary) join the inventory. Returns those new units.
		/// </summary>
		public List<LevelRecord> ApplyResponse(Dictionary<string, object> reply)
		{
			// Created before the null check, so callers always get a list, empty for a null reply.
			List<LevelRecord> added = new List<LevelRecord>();
			if (reply == null)
				return added;
			// Each reply key overwrites the previous value, including "units" itself, which is
			// kept raw alongside the parsed records.
			foreach (KeyValuePair<string, object> entry in reply)
				values[entry.Key] = entry.Value;
			object list;
			// Entries that are not dictionaries are skipped. Units are not matched against ones
			// already held, so a unit sent again is added again.
			if (reply.TryGetValue("units", out list) && list is System.Collections.IEnumerable)
				foreach (object unit in (System.Collections.IEnumerable)list)
					if (unit is Dictionary<string, object>)
						added.Add(new LevelRecord((Dictionary<string, object>)unit));
			units.AddRange(added);
			return added;
		}

		public List<LevelRecord> __n3d73c0c831c942c1996ca667(Dictionary<string, object> reply)
		{
			return ApplyResponse(reply);
		}

		/// <summary>
		/// Merges a reply and tells whether it held anything; with replace the flags are reset first.
		/// </summary>
		public bool __n01ba4719c80b6fe911b091a7(Dictionary<string, object> reply, bool replace)
		{
			// Replies never add flags, so with replace the flags stay empty after the merge. The
			// result is true only for a non-null reply with at least one entry.
			if (replace)
				flags.Clear();
			ApplyResponse(reply);
			return reply != null && reply.Count > 0;
		}

		public void ApplyResult(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void ApplyRewards(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void ApplyTowerData(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		/// <summary>
		/// Merges a progress reply; with reset the stage records are cleared before.
		/// </summary>
		public void ApplyProgress(Dictionary<string, object> reply, bool reset)
		{
			// Clears the per-stage counts before merging, so the records read 0 afterwards.
			if (reset)
				records.Clear();
			ApplyResponse(reply);
		}

		public void UpdateFromResponse(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void UpdateHeroes(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void UpdateUnits(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void __nf038decc242e73ab95e6a7bc(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void __nc79b932e1e1da3c0e098e5ad(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void __n7cb7c4547cf2653590d7a9ac(object reply)
		{
			// A reply that is not a dictionary becomes null, and ApplyResponse then returns
			// without changing anything.
			ApplyResponse(reply as Dictionary<string, object>);
		}


		/// <summary>
		/// Forgets a kept value, so that its next reply is taken as new.
		/// </summary>
		public void Invalidate(string key)
		{
			// After removal the getters fall back to 0, an empty string or DateTime.MinValue for
			// this key.
			values.Remove(key);
		}

		public void __n2d37035d29adb13da1bc43a5(string key)
		{
			Invalidate(key);
		}

		/// <summary>
		/// A kept reply value as a number (0 without one).
		/// </summary>
		public int __nb0dc5c381a7c21a3fa9fdc2b(string key)
		{
			return Int(key);
		}

		public object __ne707bb0255363ce4af4d59c8(string key)
		{
			object value;
			values.TryGetValue(key, out value);
			return value;
		}

		public string __nccbc7e295b64b8522d1a9776(string key)
		{
			object value = __ne707bb0255363ce4af4d59c8(key);
			// Missing or null gives an empty string, whereas GetGuildName gives null for the same
			// case.
			return value == null ? string.Empty : value.ToString();
		}

		public Dictionary<string, object> __na4189a3ea2a3a65ff645917d()
		{
			// Null both when no "attendance" value is kept and when the kept value is not a
			// dictionary.
			return values.GetValueOrDefault("attendance") as Dictionary<string, object>;
		}

		public Dictionary<string, int> __n0ad8e0b335efc1a90ca24b03()
		{
			// A new dictionary is built on each call from the "vip" entry, with every value
			// converted to int. Edits to the result do not reach the session.
			Dictionary<string, int> infos = new Dictionary<string, int>();
			Dictionary<string, object> vip = values.GetValueOrDefault("vip") as Dictionary<string, object>;
			if (vip != null)
				foreach (KeyValuePair<string, object> entry in vip)
					infos[entry.Key] = NullSettings.ToInt(entry.Value);
			return infos;
		}

		public int[] __n4e94a349ac855273f3075374()
		{
			object scores = values.GetValueOrDefault("scores");
			// No "scores" value gives an empty array rather than null.
			return scores == null ? new int[0] : NullSettings.ToIntArray(scores);
		}

		public void SetEventName(string name)
		{
			values["event_name"] = name;
		}

		public void SetEventData(Dictionary<string, object> data)
		{
			ApplyResponse(data);
		}

		public void SetPendingEvent(object pending)
		{
			values["pending_event"] = pending;
		}

		// ---- currencies and counters ----

		public int GetGold()
		{
			return Int("gold");
		}

		public int GetCrystals()
		{
			return Int("crystal");
		}

		public int GetCurrency()
		{
			return Int("gem");
		}

		public int __n5ef358b2b0d9ec7733f53e68()
		{
			return Int("stamina");
		}

		public int __n6e61200f6320e9f257233a7b()
		{
			return Int("stamina_max");
		}

		public int __nc555eab45d08845ae9f10d45()
		{
			return Int("point");
		}

		public int __nf5ced90fd1be73a76a863237()
		{
			return GetGold();
		}

		public int __n742ef2bb209e9ea73760a276()
		{
			return GetCurrency();
		}

		public int __n23262ad17bb267f2cdb7101d()
		{
			return Int("discount");
		}

		public int __n0356de000a28a7798a3e9289()
		{
			return Int("remain_time");
		}

		public int __na5d1bfc41f7c667e3904d7c6()
		{
			return Int("vip_lv");
		}

		public int __naa885d1d2fc9879a4af1d726()
		{
			return Int("vip_exp");
		}

		public int __nbd4fc42a21f1f860a1030e6e()
		{
			return Int("level");
		}

		public int __n25537ca1b3e6d7e7066c7690()
		{
			return Int("unit_capacity");
		}

		public int __nbbd1748549b34a7a5d455ebf()
		{
			return Int("party_count");
		}

		public int __n5997c763bd78d24edb6c453d()
		{
			return Int("attendance_day");
		}

		public int __nfe5cf5195cdb009f63dc7c78()
		{
			return Int("last_floor");
		}

		public int GetStockA()
		{
			return Int("stock_a");
		}

		public int GetStockB()
		{
			return Int("stock_b");
		}

		public int GetStockC()
		{
			return Int("stock_c");
		}

		public int GetCombatPower()
		{
			return Int("combat_power");
		}

		public int GetBossCooldown()
		{
			return Int("boss_cooldown");
		}

		public int GetRaidEntries()
		{
			return Int("raid_entries");
		}

		public int GetTotalVolume()
		{
			return Int("total_volume");
		}

		public int GetTowerPower()
		{
			return Int("tower_power");
		}

		public int GetTowerRank(string type)
		{
			return Int("tower_rank_" + type);
		}

		public int GetCurrentTime()
		{
			return Int("server_time");
		}

		public int GetResetTime()
		{
			return Int("reset_time");
		}

		public int GetSeason()
		{
			return Int("season");
		}

		public int GetLeagueSeason()
		{
			return Int("league_season");
		}

		public int GetLeagueId()
		{
			return Int("league_id");
		}

		public string GetLeagueName()
		{
			return __nccbc7e295b64b8522d1a9776("league_name");
		}

		public int GetMissionRewardCount()
		{
			return Int("mission_reward_count");
		}

		public int GetAchievementRewardCount()
		{
			return Int("achievement_reward_count");
		}

		public int GetAlertCount()
		{
			return Int("alert_count");
		}

		public int GetPendingCount()
		{
			return Int("pending_count");
		}

		public int GetModeProgress(string mode)
		{
			return Int("progress_" + mode);
		}

		/// <summary>
		/// How often the reward with this id was taken already.
		/// </summary>
		public int GetRewardAmount(int id)
		{
			return Int("reward_" + id);
		}

		public int __n067ed4c6df693296a14bf61f(int id)
		{
			return GetRewardAmount(id);
		}

		public int __nc1d7ee327f42fac60c033cf6(int id)
		{
			return Int("kind_" + id);
		}

		public int __nf103e2441261d2d3dc3805f4(int id)
		{
			return Int("count_" + id);
		}

		public int __n9c85ae29c8bdc4831e0bebe9(string stage, string mode)
		{
			return Int("accepted_" + stage + "_" + mode);
		}

		public string GetGuildName()
		{
			object name = __ne707bb0255363ce4af4d59c8("guild_name");
			return name == null ? null : name.ToString();
		}

		public string GetUserId()
		{
			return __nccbc7e295b64b8522d1a9776("user_id");
		}

		public string __nab897fbdedfa502b2d839b6a()
		{
			return __nccbc7e295b64b8522d1a9776("nickname");
		}

		public object __n4ef070ff15d956aa3f588420()
		{
			return __ne707bb0255363ce4af4d59c8("chat_language");
		}

		/// <summary>
		/// The rank entry of the player's best result (with first, the top one), or null.
		/// </summary>
		public object __n7b04aa5d13ef647e8dc57637(bool first)
		{
			return __ne707bb0255363ce4af4d59c8(first ? "rank_first" : "rank");
		}

		public RewardDescriptor __n0da8535d16484edc2b956f76()
		{
			Dictionary<string, object> reward = values.GetValueOrDefault("reward") as Dictionary<string, object>;
			return reward == null ? null : new RewardDescriptor(reward);
		}

		// ---- dates ----

		public DateTime GetVipExpireTime()
		{
			return Date("vip_expire");
		}

		public DateTime __n421dd6c30feb9149b349ae67()
		{
			return GetVipExpireTime();
		}

		public DateTime GetTimerEnd()
		{
			return Date("timer_end");
		}

		public DateTime GetResetDate()
		{
			return Date("reset_date");
		}

		public DateTime GetPeriodEndDate()
		{
			return Date("period_end");
		}

		public DateTime __nf25a3ecbac0116fdbb747757()
		{
			return Date("stamina_time");
		}

		public DateTime __nffd2b38b328fe2e10d03587f()
		{
			return Date("refresh_time");
		}

		public void __n0a958ab6cf3ee6df451fd2db(DateTime end)
		{
			values["cooldown_end"] = end;
		}

		public bool IsSessionExpired()
		{
			DateTime expire = Date("session_expire");
			// A session with no "session_expire" value counts as not expired, because MinValue is
			// excluded before the comparison.
			return expire != DateTime.MinValue && expire < DateTime.Now;
		}

		public bool NeedsTowerRefresh()
		{
			// With no "reset_date" kept, MinValue is earlier than now, so a refresh is reported as
			// needed.
			return GetResetDate() < DateTime.Now;
		}

		// ---- flags ----

		public bool HasFlag(string flag)
		{
			return flags.Contains(flag);
		}

		public bool __na21b15937d09462bef92a1f7(string flag)
		{
			return HasFlag(flag);
		}

		public bool IsUnlocked(string feature)
		{
			return HasFlag(feature);
		}

		public bool __n9b72cde5046c103643401df8(string feature)
		{
			return IsUnlocked(feature);
		}

		public bool HasFeature(string feature)
		{
			return HasFlag(feature);
		}

		public bool IsModeUnlocked(string mode)
		{
			return HasFlag(mode);
		}

		public bool IsTutorialDone(string step)
		{
			return HasFlag(step);
		}

		public bool CheckSeen(string notice)
		{
			return HasFlag(notice);
		}

		public bool __n6f8e3f8a2ed1bae0b2916b0d()
		{
			return HasFlag("free_retry");
		}

		public bool __nf4078feff3099697b696ac32()
		{
			return HasFlag("auto_play");
		}

		public bool __n434437dd2e551013d4d24b6c()
		{
			return HasFlag("stamina_full");
		}

		public bool __nca358758f6d27e6cf4527293()
		{
			return HasFlag("new_mail");
		}

		public bool __nb4cc09a903fa62a167ff8ad0()
		{
			return HasFlag("new_mission");
		}

		public bool __n97593e9d571686f39790eeee()
		{
			return HasFlag("new_achievement");
		}

		public bool __nf299791cddd3d6664f667084()
		{
			// True while at least one scheduled event is held.
			return scheduledEvents.Count > 0;
		}

		/// <summary>
		/// Whether the scene with this id was seen (its story is skipped then).
		/// </summary>
		public bool __nd8c50d6282a1ba47f0a23430(int scene)
		{
			return HasFlag("scene_" + scene);
		}

		public bool __n05565904fe65aa6c49626e54(int costume)
		{
			return HasFlag("costume_" + costume);
		}

		public void __n0ce3940bebf2b22a5d2108ec(int costume)
		{
			flags.Add("costume_" + costume);
		}

		public bool __n330f727f4b59150983aa6292(int item)
		{
			return HasFlag("item_" + item);
		}

		public void RecordAction(string action)
		{
			// The action is both logged and set as a flag, so HasFlag(action) is true afterwards.
			// Repeating it adds another history entry but leaves the flag set unchanged.
			history.Add(action);
			flags.Add(action);
		}

		public void __nc8375c97ff4de7ffd388c9d4(string action)
		{
			RecordAction(action);
		}

		public void RecordEvent(string name)
		{
			RecordAction(name);
		}

		public void AddHistory(string entry)
		{
			// Logs only; no flag is set, so HasFlag stays false for this entry.
			history.Add(entry);
		}

		// ---- stage records ----

		public int GetRecordCount(string stage, string kind)
		{
			int count;
			// Counts are keyed by the stage and kind joined with a colon. Stage "3" and kind
			// "clear" look up "3:clear", and a missing key gives 0.
			return records.TryGetValue(stage + ":" + kind, out count) ? count : 0;
		}

		public bool HasRecord(string stage, string kind)
		{
			return GetRecordCount(stage, kind) > 0;
		}

		public bool __nf2b7ac36c085b4414e994c3a(string stage, string kind)
		{
			return HasRecord(stage, kind);
		}

		// ---- units, party, squads, souls ----

		public List<LevelRecord> GetInventory()
		{
			// The live list is returned, so changes made by the caller change the session's
			// inventory.
			return units;
		}

		public bool IsCharacterLimitReached()
		{
			// With no "unit_capacity" kept, the limit reads 0 and 0 >= 0 makes this true even with
			// no units.
			return units.Count >= __n25537ca1b3e6d7e7066c7690();
		}

		public bool IsDailyLimitReached()
		{
			// Both counts read 0 when absent, so the limit counts as reached until a reply
			// supplies "daily_limit".
			return Int("daily_count") >= Int("daily_limit");
		}

		/// <summary>
		/// The player's party: the layout the server set, or one over all units.
		/// </summary>
		public PlayerStats GetParty()
		{
			// Built from the unit list only on the first call. The cached party is then returned
			// until SaveParty replaces it.
			if (party == null)
				party = new PlayerStats(units);
			return party;
		}

		/// <summary>
		/// The stats the battle runs with: the ones set for it, else the party's.
		/// </summary>
		public PlayerStats __ne52d9c508c502347344d8c07()
		{
			return playerStats ?? GetParty();
		}

		public PlayerStats GetUserData()
		{
			return GetParty();
		}

		/// <summary>
		/// The stats a battle runs with instead of the party's (null: the party's own).
		/// </summary>
		public void SetPlayerStats(PlayerStats stats)
		{
			playerStats = stats;
		}

		public void __nb54c26f3f5dd6a451639c64c(PlayerStats stats)
		{
			SetPlayerStats(stats);
		}

		public LevelRecord __n68aa2e2ee5dff96e3355e6c7()
		{
			// A new LevelRecord is made from the kept "helper" dictionary on every call. Null when
			// there is none.
			return values.GetValueOrDefault("helper") is Dictionary<string, object> ? new LevelRecord((Dictionary<string, object>)values["helper"]) : null;
		}

		public LevelRecord __nc00af464cb316e706c0f8f97()
		{
			// The first unit in arrival order, or null when the inventory is empty.
			return units.Count > 0 ? units[0] : null;
		}

		/// <summary>
		/// The session's player, profile and party keeping are the session itself.
		/// </summary>
		public GameSession GetPlayer()
		{
			return this;
		}

		public GameSession GetProfile()
		{
			return this;
		}

		public GameSession GetPartyManager()
		{
			return this;
		}

		public bool IsPartyInvalid(PlayerStats stats)
		{
			return stats == null;
		}

		public void SaveParty(PlayerStats stats)
		{
			party = stats;
		}

		/// <summary>
		/// The squad's members, as places in the unit list.
		/// </summary>
		public List<int> GetSquadMembers(int squad)
		{
			List<int> members;
			// Asking for an unknown squad stores an empty list under that number. Later calls,
			// including ResetSquad, then work on that same list.
			if (!squads.TryGetValue(squad, out members))
				squads[squad] = members = new List<int>();
			return members;
		}

		public int GetSquadSize(int squad)
		{
			return GetSquadMembers(squad).Count;
		}

		public void ResetSquad(int squad)
		{
			GetSquadMembers(squad).Clear();
		}

		public LevelRecord GetHero(int place)
		{
			// Positions outside the inventory give null instead of throwing.
			return place >= 0 && place < units.Count ? units[place] : null;
		}

		public string __na7f9045547466ec8dd4ae6db()
		{
			return sortKey;
		}

		/// <summary>
		/// Keeps the sort key (element) of the hero lists.
		/// </summary>
		public void __nab34c342b3b99152861b162b(string key)
		{
			sortKey = key;
		}

		public void __nab34c342b3b99152861b162b(string key, object list)
		{
			__nab34c342b3b99152861b162b(key);
		}

		public void __n4453bce9f539534b4ec33ab5(string target)
		{
			values["fusion_target"] = target;
		}

		public List<WaveRecord> GetEquippedSouls()
		{
			return souls;
		}

		public void UpdateSoul(WaveRecord soul)
		{
			// The Contains check keeps a soul from being listed twice among the equipped ones.
			if (!souls.Contains(soul))
				souls.Add(soul);
		}

		public void RemoveSoul(WaveRecord soul)
		{
			souls.Remove(soul);
		}

		public void ArchiveSoul(WaveRecord soul)
		{
			// Taken off the equipped list first, so an archived soul is no longer returned by
			// GetEquippedSouls.
			RemoveSoul(soul);
			archivedSouls.Add(soul);
		}

		// ---- stages and events under way ----

		public StageData GetPendingStage()
		{
			return pendingStage;
		}

		public string GetPendingKey()
		{
			return pendingKey;
		}

		public void SetPendingStage(StageData stage, string key)
		{
			// Passing null for both clears the pending stage.
			pendingStage = stage;
			pendingKey = key;
		}

		public void __na36cc2b5c7a3836a2e96e973(StageData stage, string key)
		{
			SetPendingStage(stage, key);
		}

		public void __n2aebe12132ddb192f4a5160f(StageData stage)
		{
			currentStage = stage;
		}

		public void __n2aebe12132ddb192f4a5160f(Dictionary<string, object> reply)
		{
			ApplyResponse(reply);
		}

		public void __n452ba1ddef80246c48be7690()
		{
			// Ends the stage under way. Dropping the override makes the battle stats fall back to
			// the party again.
			currentStage = null;
			playerStats = null;
		}

		public void __n9429193a40303966886d9f1d(int zone)
		{
			values["zone"] = zone;
		}

		public void __nae73cbf5ed35a09a919057d9(int index)
		{
			values["result_index"] = index;
		}

		public void __n39683ac8c67cfb38c4500bd2(int value)
		{
			// Writes the same key that GetCurrency reads, so the new value shows at once and lasts
			// until a reply overwrites it.
			values["gem"] = value;
		}

		public void __ne52a17ac92fe77c8d553d5a4(int count, float rate)
		{
			// Count and rate are stored as two separate values.
			values["boost_count"] = count;
			values["boost_rate"] = rate;
		}

		public List<ScheduledEvent> GetScheduledEvents()
		{
			return scheduledEvents;
		}

		public List<ScheduledEvent> __n4d7b3ef7300acf70c892d832()
		{
			return GetScheduledEvents();
		}

		public ScheduledEvent __n1f18d650d205d71d934c3646()
		{
			return scheduledEvent;
		}

		public void SetScheduledEvent(ScheduledEvent scheduled)
		{
			scheduledEvent = scheduled;
		}

		public void __ne7cf46a078fed4fafd0b5e3a(ScheduledEvent scheduled)
		{
			SetScheduledEvent(scheduled);
		}

		/// <summary>
		/// The lobby the session reports to.
		/// </summary>
		public void __n084fed08b978af4d7d196a74(object lobbyMaster)
		{
			// Kept as given; nothing in this class reads it back.
			lobby = lobbyMaster;
		}

		// ---- lobby characters: the time each lobby character is ready ----

		public DateTime __n1d862ab0c2c6246bdfa5a7e5()
		{
			// Each lobby character's ready time is DateTime.MinValue until a reply sends it.
			return Date("guide_ready");
		}

		public DateTime __ncde0a477c1bd5d1169068fae()
		{
			return Date("merchant_ready");
		}

		public DateTime __n7f5465b4bea12e7c94f8ff2e()
		{
			return Date("tertiary_ready");
		}

		public DateTime __n65d0cdc55364cc2d9439ebcf()
		{
			return Date("quaternary_ready");
		}
	}
}
