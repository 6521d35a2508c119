/*
 * Drives a lobby PvP panel. BindControls resolves child widgets by name and stores their start
 * positions. Populate then redraws league, season, hero cards, reward tier and squad from a
 * response dictionary, and Tick watches how old that data is to prompt a reload. Clicking a hero
 * card opens a ticket page, where volume buttons build a selection in mSelectedHeroVolume and
 * mTotalVolume; its buy button sends a join request whose handler starts the match using the
 * formation index and ticket requirement stored for that card. Other buttons hide the base page,
 * push a sub-panel through the lobby master and restore the base page from the push's void
 * callback. Nested state and handler classes carry per-click values into those callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using Core;
using CompilerGenerated;

/// <summary>
/// Panel state falls into four groups: widgets bound once, start positions used as tween anchors,
/// per-card arrays indexed by card slot, and a ticket selection rebuilt each time the buy page
/// opens.
/// </summary>
[Serializable]
public class DFPvpPanel : JObject
{
	/// <summary>
	/// Assigned by SetLobbyMaster. Page pushes, sub-panel lookups, match start and RefreshSquad all
	/// go through it, so it must be set before Populate, which always calls RefreshSquad.
	/// </summary>
	private DFLobbyMaster lobbyMaster;

	/// <summary>
	/// Found by name in BindControls; this panel only binds it.
	/// </summary>
	private JObject mCrownTroopsPage;

	/// <summary>
	/// Counts down to the league end, or shows a day count when more than a threshold of days
	/// remain.
	/// </summary>
	private JTimer mLeagueTimer;
	private JDynamicText mSeasonNumber;
	private JTimer mSeasonTimer;

	/// <summary>
	/// Holds the league texts, the party button and the squad portraits; the hide and show tweens
	/// move it as one block.
	/// </summary>
	private JObject mLeagueInfoPage;
	/// <summary>
	/// Captured once in BindControls. Populate snaps the page back here, and HideBasePage and
	/// ShowBasePage move relative to this point.
	/// </summary>
	private Vector4 mLeagueInfoPagePosition;
	private JDynamicText mLeagueNameText;
	private JDynamicText mLevelText;
	private JDynamicText mRecordText;
	private JDynamicText mRankText;
	private JDynamicText mTopPercentText;
	private JDynamicText mTicketCountText;
	private DFButton2 mPartyButton;

	/// <summary>
	/// Portraits of the player's current squad on the league page, filled member by member in
	/// RefreshSquad.
	/// </summary>
	private DFHeroPortrait[] mHeroPortraits;

	/// <summary>
	/// This array and the seven per-card arrays that follow run in parallel. They share the card
	/// index, which is also the index of the entries array in Populate's data and the index
	/// captured by each card's click handler.
	/// </summary>
	private JObject[] mHeroCards;
	/// <summary>
	/// Start positions of the cards, used by Populate to reset them and by the hide and show tweens
	/// as anchors.
	/// </summary>
	private Vector4[] mHeroCardPositions;
	private JDynamicText[] mCardNameTexts;
	private JDynamicText[] mCardLevelTexts;
	private DFButton2[] mHeroCardButtons;
	/// <summary>
	/// For each card, the portrait widgets that draw the members of that entry's chosen formation,
	/// in member order.
	/// </summary>
	private List<DFHeroPortrait>[] mHeroPortraitsBySlot;
	/// <summary>
	/// Ticket requirement per card. It is set from each entry in Populate or reset to a default,
	/// and RequestJoin reads it both to gate the join and to pass it on to PlayerStats.
	/// </summary>
	private int[] mRequiredTickets;
	/// <summary>
	/// Formation index chosen per card in Populate. HandleJoinResponse reads it when the join
	/// response arrives and copies it into PlayerStats.
	/// </summary>
	private int[] mFormationIndices;

	private JObject mRewardTierPage;
	private Vector4 mRewardTierPagePosition;
	private JDynamicText mCurrentTierText;
	/// <summary>
	/// Reward slots of the current tier, filled in array order up to the tier's reward count.
	/// </summary>
	private DFRewardItem[] mRewardItems;
	private DFButton2 mRewardTierButton;

	private DFButton2 mLeaderboardButton;
	private Vector4 mLeaderboardButtonPosition;

	private JObject mSeasonPage;
	private Vector4 mSeasonPagePosition;

	private JObject mBuyTicketPage;
	/// <summary>
	/// One button per hero-info index; each toggles that hero in the ticket selection.
	/// </summary>
	private DFButton2[] mIncreaseVolumeButtons;
	private DFButton2 mBuyButton;
	private Vector4 mBuyTicketPagePosition;

	/// <summary>
	/// Hero-info indices picked on the ticket page. It is null until ShowBuyTicketPage first
	/// creates it, and that method replaces it on every opening.
	/// </summary>
	private List<int> mSelectedHeroVolume;

	/// <summary>
	/// Sum of the rounded, discounted costs of the selected heroes. ToggleSlot keeps it in step
	/// with mSelectedHeroVolume.
	/// </summary>
	private int mTotalVolume;

	/// <summary>
	/// Last dictionary given to Populate or SetData; Reload and OnReopen redraw from it.
	/// </summary>
	private Dictionary<string, object> mData;

	/// <summary>
	/// Time of the last Populate. Tick measures the data's age against it.
	/// </summary>
	private DateTime mDataDate;

	/// <summary>
	/// Written by Populate, Tick, ClearPendingRefresh and BindControls; Tick acts only while it is
	/// true.
	/// </summary>
	private bool mRefreshPending;

	/// <summary>
	/// Note on the buy page whose visibility depends on the league discount computed in
	/// ShowBuyTicketPage.
	/// </summary>
	private JObject mMaxVolumePage;

	private JDynamicText mMaxVolumeText;

	public DFPvpPanel()
	{
	}

	/// <summary>
	/// Must run before Populate, Tick and every show or hide method, because they dereference the
	/// widgets and start positions resolved here. The direct casts throw if a widget found by name
	/// has a different type.
	/// </summary>
	public override void BindControls()
	{
		int index;
		mCrownTroopsPage = FindChild(ScriptLoader.GetString(143289));
		mLeagueTimer = (JTimer) FindDescendant(ScriptLoader.GetString(211127));
		mSeasonNumber = (JDynamicText) FindDescendant(ScriptLoader.GetString(145041));
		mSeasonTimer = (JTimer) FindDescendant(ScriptLoader.GetString(211166));
		mLeagueInfoPage = FindChild(ScriptLoader.GetString(211209));
		mLeagueNameText = (JDynamicText) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211238));
		mLevelText = (JDynamicText) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211261));
		mRecordText = (JDynamicText) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211314));
		mRankText = (JDynamicText) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211369));
		mTopPercentText = (JDynamicText) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211414));
		mTicketCountText = (JDynamicText) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211471));
		mPartyButton = (DFButton2) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211496));
		mPartyButton.OnClick(new VoidCallback(OpenMiniParty));
		mHeroPortraits = new DFHeroPortrait[AssemblyLoader.GetInt(191176)];
		// Portrait children are found by a shared name prefix plus the numeric index, so the
		// prefab must number them in that sequence.
		for (index = AssemblyLoader.GetInt(191180); index < mHeroPortraits.Length; index += AssemblyLoader.GetInt(191184))
		{
			mHeroPortraits[index] = (DFHeroPortrait) mLeagueInfoPage.FindDescendant(ScriptLoader.GetString(211527) + index);
		}
		mLeagueInfoPagePosition = mLeagueInfoPage.GetPosition();
		// Each per-card array is sized from its own constant, while the loop below is bounded by
		// mHeroCards.Length, so every sibling array must be at least that long.
		mHeroCards = new JObject[AssemblyLoader.GetInt(191188)];
		mCardNameTexts = new JDynamicText[AssemblyLoader.GetInt(191192)];
		mCardLevelTexts = new JDynamicText[AssemblyLoader.GetInt(191196)];
		mHeroCardButtons = new DFButton2[AssemblyLoader.GetInt(191200)];
		mHeroPortraitsBySlot = new List<DFHeroPortrait>[AssemblyLoader.GetInt(191204)];
		mHeroCardPositions = new Vector4[AssemblyLoader.GetInt(191208)];
		mRequiredTickets = new int[AssemblyLoader.GetInt(191212)];
		mFormationIndices = new int[AssemblyLoader.GetInt(191216)];
		for (index = AssemblyLoader.GetInt(191220); index < mHeroCards.Length; index += AssemblyLoader.GetInt(191244))
		{
			mHeroCards[index] = FindChild(ScriptLoader.GetString(211562) + index);
			mCardNameTexts[index] = (JDynamicText) mHeroCards[index].FindChild(ScriptLoader.GetString(211599));
			mCardLevelTexts[index] = (JDynamicText) mHeroCards[index].FindChild(ScriptLoader.GetString(211614));
			mHeroCardButtons[index] = (DFButton2) mHeroCards[index].FindChild(ScriptLoader.GetString(18304));
			mHeroPortraitsBySlot[index] = new List<DFHeroPortrait>();
			// Each card gets its own list of portrait children, found by prefix plus child number;
			// Populate later indexes this list by formation member position.
			for (int slot = AssemblyLoader.GetInt(191224); slot < AssemblyLoader.GetInt(191232); slot += AssemblyLoader.GetInt(191228))
			{
				mHeroPortraitsBySlot[index].Add((DFHeroPortrait) mHeroCards[index].FindChild(ScriptLoader.GetString(203418) + slot));
			}
			// AddHeroCardListener allocates a fresh state object per card, so each handler keeps
			// its own slot instead of sharing the loop variable.
			AddHeroCardListener(mHeroCardButtons[index], index);
			mHeroCardPositions[index] = mHeroCards[index].GetPosition();
			// These defaults remain for any card that never receives an entry in Populate.
			mRequiredTickets[index] = AssemblyLoader.GetInt(191236);
			mFormationIndices[index] = AssemblyLoader.GetInt(191240);
		}
		mRewardTierPage = FindChild(ScriptLoader.GetString(144014));
		mCurrentTierText = (JDynamicText) mRewardTierPage.FindDescendant(ScriptLoader.GetString(211633));
		mRewardItems = new DFRewardItem[AssemblyLoader.GetInt(191248)];
		for (index = AssemblyLoader.GetInt(191252); index < mRewardItems.Length; index += AssemblyLoader.GetInt(191260))
		{
			// Reward item names use the index shifted by a constant, so array element zero maps to
			// the child whose suffix equals that offset.
			mRewardItems[index] = (DFRewardItem) mRewardTierPage.FindDescendant(ScriptLoader.GetString(211656) + (index + AssemblyLoader.GetInt(191256)));
		}
		mRewardTierButton = (DFButton2) mRewardTierPage.FindChild(ScriptLoader.GetString(211679));
		mRewardTierButton.OnClick(new VoidCallback(OpenRewardTiers));
		mRewardTierPagePosition = mRewardTierPage.GetPosition();
		mLeaderboardButton = (DFButton2) FindChild(ScriptLoader.GetString(211702));
		mLeaderboardButton.OnClick(new VoidCallback(RequestLeaderboard));
		mLeaderboardButtonPosition = mLeaderboardButton.GetPosition();
		mSeasonPage = FindChild(ScriptLoader.GetString(211727));
		mSeasonPagePosition = mSeasonPage.GetPosition();
		mBuyTicketPage = FindChild(ScriptLoader.GetString(18470));
		mBuyButton = (DFButton2) mBuyTicketPage.FindChild(ScriptLoader.GetString(18304));
		// The single total-volume text is passed to every volume button's handler, so any toggle
		// can rewrite the remaining count.
		JDynamicText totalVolumeText = (JDynamicText) mBuyTicketPage.FindDescendant(ScriptLoader.GetString(18491));
		mIncreaseVolumeButtons = new DFButton2[AssemblyLoader.GetInt(191264)];
		for (index = AssemblyLoader.GetInt(191268); index < mIncreaseVolumeButtons.Length; index += AssemblyLoader.GetInt(191272))
		{
			// The button index here is used later as the index into GameRules hero infos.
			mIncreaseVolumeButtons[index] = (DFButton2) mBuyTicketPage.FindDescendant(ScriptLoader.GetString(18518) + index);
			AddHeroVolumeListener(mIncreaseVolumeButtons[index], index, totalVolumeText);
		}
		mBuyTicketPagePosition = mBuyTicketPage.GetPosition();
		mMaxVolumePage = mBuyTicketPage.FindDescendant(ScriptLoader.GetString(211732));
		mMaxVolumeText = (JDynamicText) mMaxVolumePage.FindChild(ScriptLoader.GetString(10237));
		mRefreshPending = AssemblyLoader.GetInt(191276) != 0;
	}

	/// <summary>
	/// Runs each frame but acts only while a refresh is pending and the data is older than a
	/// constant number of hours. It overwrites the pending flag before prompting so that the
	/// condition is re-evaluated from the new flag on later frames, changes touch state, and then
	/// asks the player to reload.
	/// </summary>
	public override void Tick(float deltaTime)
	{
		if (mRefreshPending && !((DateTime.Now - mDataDate).TotalHours <= AssemblyLoader.GetInt(191280)))
		{
			mRefreshPending = AssemblyLoader.GetInt(191284) != 0;
			SetTouchEnabled(AssemblyLoader.GetInt(191288) != 0);
			PromptRefresh();
		}
	}

	/// <summary>
	/// Lets outside callers change whether Tick will prompt, without repopulating.
	/// </summary>
	public virtual void ClearPendingRefresh()
	{
		mRefreshPending = AssemblyLoader.GetInt(191292) != 0;
	}

	/// <summary>
	/// Binds a card's button to ShowBuyTicketPage through a handler that holds the card index in
	/// its own SlotIndexState.
	/// </summary>
	private void AddHeroCardListener(DFButton2 button, int slot)
	{
		SlotIndexState state = new SlotIndexState();
		state.SlotIndex = slot;
		button.OnClick(new VoidCallback(new SlotIndexClickHandler(this, state).Invoke));
	}

	/// <summary>
	/// Binds a volume button to a SlotToggleHandler that carries the button, its hero-info index
	/// and the shared count text.
	/// </summary>
	private void AddHeroVolumeListener(DFButton2 button, int slot, JDynamicText countText)
	{
		SlotBinding binding = new SlotBinding();
		binding.button = button;
		binding.slotIndex = slot;
		binding.countText = countText;
		binding.button.OnClick(new VoidCallback(new SlotToggleHandler(this, binding).ToggleSlot));
	}

	/// <summary>
	/// Redraws one volume button from the hero info at the same index. It sets the role text with a
	/// formatted power value, a role-specific frame, the discounted cost, and the sprites and text
	/// colour for the selected or unselected state.
	/// </summary>
	private void RefreshVolumeButton(DFButton2 button, bool selected, int index)
	{
		Dictionary<string, object>[] heroInfos = GameRules.GetInstance().GetHeroInfos();
		// With too few hero infos the call hides the button and returns early.
		if (heroInfos == null || heroInfos.Length <= index)
		{
			button.SetVisible(AssemblyLoader.GetInt(191296) != 0);
			return;
		}
		button.SetVisible(AssemblyLoader.GetInt(191300) != 0);
		Dictionary<string, object> info = heroInfos[index];
		JSprite portrait = (JSprite) button.FindChild(ScriptLoader.GetString(19528));
		JSlicedSprite background = (JSlicedSprite) button.FindChild(ScriptLoader.GetString(15265));
		JDynamicText costText = (JDynamicText) button.FindChild(ScriptLoader.GetString(20168));
		JSprite roleFrame = (JSprite) button.FindChild(ScriptLoader.GetString(20183));
		JDynamicText roleText = (JDynamicText) button.FindChild(ScriptLoader.GetString(20198));
		// The power argument is the info value scaled by a constant, formatted with a fixed format
		// string.
		float power = NullSettings.ToFloat(info[ScriptLoader.GetString(20213)]) * AssemblyLoader.GetInt(191304);
		string role = info[ScriptLoader.GetString(17360)] as string;
		string[] roleArgs = new string[AssemblyLoader.GetInt(191308)];
		roleArgs[AssemblyLoader.GetInt(191312)] = power.ToString(ScriptLoader.GetString(20255));
		roleText.SetCode(ScriptLoader.GetString(20224) + role, roleArgs);
		// A role that matches none of the four compared values leaves the frame sprite unchanged
		// from its last setting.
		if (role == ScriptLoader.GetString(20260))
		{
			roleFrame.TrySetSprite(ScriptLoader.GetString(20279));
		}
		else if (role == ScriptLoader.GetString(20306))
		{
			roleFrame.TrySetSprite(ScriptLoader.GetString(20327));
		}
		else if (role == ScriptLoader.GetString(20366))
		{
			roleFrame.TrySetSprite(ScriptLoader.GetString(20387));
		}
		else if (role == ScriptLoader.GetString(112117))
		{
			roleFrame.TrySetSprite(ScriptLoader.GetString(149055));
		}
		// The cost is the base cost times (a constant minus the league discount), rounded.
		// ToggleSlot uses the same formula, so both must change together or the shown cost and the
		// running total will disagree.
		int cost = (int) Mathf.Round(NullSettings.ToInt(info[ScriptLoader.GetString(9663)]) * (AssemblyLoader.GetInt(191316) - GameRules.GetInstance().GetLeagueDiscount(GameSession.GetInstance().GetProfile().GetLeagueId())));
		costText.SetText(cost.ToString());
		// Selection changes only the sprites and the role-text colour; the cost and role text are
		// drawn the same way in both states.
		if (!selected)
		{
			portrait.TrySetSprite(ScriptLoader.GetString(20453));
			background.TrySetSprite(ScriptLoader.GetString(20494));
			roleText.SetBaseColor(new Color(AssemblyLoader.GetInt(191320), AssemblyLoader.GetInt(191324), AssemblyLoader.GetInt(191328)));
		}
		else
		{
			portrait.TrySetSprite(ScriptLoader.GetString(20521));
			background.TrySetSprite(ScriptLoader.GetString(20560));
			roleText.SetBaseColor(new Color(AssemblyLoader.GetInt(191332), AssemblyLoader.GetInt(191336), AssemblyLoader.GetInt(191340)));
		}
	}

	public override void SetLobbyMaster(DFLobbyMaster lm)
	{
		lobbyMaster = lm;
	}

	/// <summary>
	/// Full redraw from a response dictionary. It clears every page's actions, positions and
	/// visibility, reads optional fields (falling back to defaults when data or a key is missing),
	/// and then fills timers, texts, cards, reward tier and squad. If the data carries pending
	/// rewards, it finishes by pushing the leaderboard panel. A null data still redraws everything
	/// from the defaults.
	/// </summary>
	public override void Populate(Dictionary<string, object> data)
	{
		int index;
		int wins;
		int losses;
		int level;
		Dictionary<string, object>[] entries;
		int rank;
		float topRatio;
		DateTime leagueEnd;
		GameSession session;
		int season;
		int leagueSeason;
		int daysLeft;
		int filledCount;
		int slot;
		string memberName;
		int memberLevel;
		int[] members;
		int formationIndex;
		object[] formations;
		int[] lastFormation;
		int k;
		int[] formation;
		Dictionary<string, object>[] rewardTiers;
		Dictionary<string, object> tier;
		float tierRatio;
		int tierRank;
		int tierIndex;
		Dictionary<string, object>[] rewards;
		Dictionary<string, object>[] pendingRewards;
		LeaderboardSyncState state = new LeaderboardSyncState();
		mData = data;
		// Recording the time and rewriting the pending flag restart Tick's staleness check from
		// this moment.
		mDataDate = DateTime.Now;
		mRefreshPending = AssemblyLoader.GetInt(191344) != 0;
		SetTouchEnabled(AssemblyLoader.GetInt(191348) != 0);
		// Clearing actions before snapping to the stored positions stops an unfinished hide or
		// show tween from moving the pages away again.
		mBuyTicketPage.RemoveAllActions();
		mBuyTicketPage.SetVisible(AssemblyLoader.GetInt(191352) != 0);
		mLeagueInfoPage.RemoveAllActions();
		mLeagueInfoPage.SetPosition(mLeagueInfoPagePosition);
		mLeagueInfoPage.SetVisible(AssemblyLoader.GetInt(191356) != 0);
		for (index = AssemblyLoader.GetInt(191360); index < mHeroCards.Length; index += AssemblyLoader.GetInt(191368))
		{
			mHeroCards[index].RemoveAllActions();
			mHeroCards[index].SetPosition(mHeroCardPositions[index]);
			mHeroCards[index].SetVisible(AssemblyLoader.GetInt(191364) != 0);
		}
		mRewardTierPage.RemoveAllActions();
		mRewardTierPage.SetPosition(mRewardTierPagePosition);
		mRewardTierPage.SetVisible(AssemblyLoader.GetInt(191372) != 0);
		mLeaderboardButton.RemoveAllActions();
		mLeaderboardButton.SetPosition(mLeaderboardButtonPosition);
		mLeaderboardButton.SetVisible(AssemblyLoader.GetInt(191376) != 0);
		mSeasonPage.RemoveAllActions();
		// The season page is shifted, snapped back to its stored position and then given a fresh
		// ShakeEffect.
		mSeasonPage.MoveX(AssemblyLoader.GetInt(191380));
		mSeasonPage.SetVisible(AssemblyLoader.GetInt(191384) != 0);
		mSeasonPage.SetPosition(mSeasonPagePosition);
		mSeasonPage.AddAction(new ShakeEffect(AssemblyLoader.GetInt(191388), AssemblyLoader.GetFloat(191392), AssemblyLoader.GetFloat(191396), AssemblyLoader.GetInt(191400), AssemblyLoader.GetInt(191404) != 0), AssemblyLoader.GetFloat(191408));
		// Defaults used when data or a key is absent; leagueEnd defaults to a constant number of
		// days from now.
		wins = AssemblyLoader.GetInt(191412);
		losses = AssemblyLoader.GetInt(191416);
		level = AssemblyLoader.GetInt(191420);
		entries = null;
		rank = AssemblyLoader.GetInt(191424);
		topRatio = AssemblyLoader.GetInt(191428);
		leagueEnd = DateTime.Now.AddDays(AssemblyLoader.GetInt(191432));
		if (data != null)
		{
			if (data.ContainsKey(ScriptLoader.GetString(144741)))
			{
				// The league end arrives as seconds remaining and is turned into an absolute time
				// against the local clock.
				float remainingSeconds = NullSettings.ToFloat(data[ScriptLoader.GetString(144741)]);
				leagueEnd = DateTime.Now.AddSeconds(remainingSeconds);
			}
			if (data.ContainsKey(ScriptLoader.GetString(211761)))
			{
				wins = NullSettings.ToInt(data[ScriptLoader.GetString(211761)]);
			}
			if (data.ContainsKey(ScriptLoader.GetString(211776)))
			{
				losses = NullSettings.ToInt(data[ScriptLoader.GetString(211776)]);
			}
			if (data.ContainsKey(ScriptLoader.GetString(119260)))
			{
				level = NullSettings.ToInt(data[ScriptLoader.GetString(119260)]);
			}
			if (data.ContainsKey(ScriptLoader.GetString(211793)))
			{
				// A value of any other type makes the as-cast return null, which skips card
				// filling just as a missing key does.
				entries = data[ScriptLoader.GetString(211793)] as Dictionary<string, object>[];
			}
			if (data.ContainsKey(ScriptLoader.GetString(166839)))
			{
				rank = NullSettings.ToInt(data[ScriptLoader.GetString(166839)]);
			}
			if (data.ContainsKey(ScriptLoader.GetString(119367)))
			{
				// The ratio is set only when the player count exceeds a constant, which also
				// avoids dividing by zero. For example, rank 50 of 1000 players gives 0.05.
				float totalPlayers = NullSettings.ToFloat(data[ScriptLoader.GetString(119367)]);
				if (!(totalPlayers <= AssemblyLoader.GetInt(191436)))
				{
					topRatio = rank / totalPlayers;
				}
			}
		}
		session = GameSession.GetInstance();
		season = session.GetSeason();
		leagueSeason = session.GetLeagueSeason();
		// Shown as the league season, then a separator string, then the session season.
		mSeasonNumber.SetText(leagueSeason + ScriptLoader.GetString(360) + season);
		// If the league season has reached the session season, the season timer's visibility is
		// set without a target time. Otherwise the timer counts down to the session's period end.
		// The season number moves to a different fixed spot in each case.
		if (leagueSeason >= season)
		{
			mSeasonTimer.SetVisible(AssemblyLoader.GetInt(191440) != 0);
			mSeasonNumber.SetPosition(new Vector4(AssemblyLoader.GetFloat(191444), AssemblyLoader.GetInt(191448), AssemblyLoader.GetInt(191452), AssemblyLoader.GetInt(191456)));
		}
		else
		{
			mSeasonTimer.SetVisible(AssemblyLoader.GetInt(191460) != 0);
			mSeasonTimer.SetTargetTime(session.GetPeriodEndDate());
			mSeasonNumber.SetPosition(new Vector4(AssemblyLoader.GetInt(191464), AssemblyLoader.GetInt(191468), AssemblyLoader.GetInt(191472), AssemblyLoader.GetInt(191476)));
		}
		// Whole days remaining, truncated toward zero: 2.9 days gives 2, and a past end gives zero
		// or less.
		daysLeft = (int) (leagueEnd - DateTime.Now).TotalDays;
		// Above the day threshold the timer shows a day-count code. Otherwise it gets a code with
		// an empty argument plus the exact end time to count down to.
		if (daysLeft > AssemblyLoader.GetInt(191480))
		{
			mLeagueTimer.Refresh();
			string[] dayArgs = new string[AssemblyLoader.GetInt(191484)];
			dayArgs[AssemblyLoader.GetInt(191488)] = daysLeft.ToString();
			mLeagueTimer.SetCode(ScriptLoader.GetString(211812), dayArgs);
		}
		else
		{
			string[] timeArgs = new string[AssemblyLoader.GetInt(191492)];
			timeArgs[AssemblyLoader.GetInt(191496)] = string.Empty;
			mLeagueTimer.SetCode(ScriptLoader.GetString(211859), timeArgs);
			mLeagueTimer.SetTargetTime(leagueEnd);
		}
		mLeagueNameText.SetText(GameSession.GetInstance().GetProfile().GetLeagueName());
		mLevelText.SetText(level.ToString());
		// Rank, and the top-percent text below, fall back to the same placeholder string when
		// their value does not pass its threshold.
		if (rank >= AssemblyLoader.GetInt(191500))
		{
			string[] rankArgs = new string[AssemblyLoader.GetInt(191504)];
			rankArgs[AssemblyLoader.GetInt(191508)] = rank.ToString();
			mRankText.SetCode(ScriptLoader.GetString(119390), rankArgs);
		}
		else
		{
			mRankText.SetText(ScriptLoader.GetString(98785));
		}
		if (!(topRatio <= AssemblyLoader.GetInt(191512)))
		{
			// The ratio is scaled, rounded up with Ceil and scaled back, so the shown share is
			// rounded up rather than to the nearest value.
			float topPercent = Mathf.Ceil(topRatio * AssemblyLoader.GetInt(191516)) / AssemblyLoader.GetInt(191520);
			mTopPercentText.SetText(topPercent.ToString(ScriptLoader.GetString(16537)) + ScriptLoader.GetString(2540));
		}
		else
		{
			mTopPercentText.SetText(ScriptLoader.GetString(98785));
		}
		string[] recordArgs = new string[AssemblyLoader.GetInt(191524)];
		recordArgs[AssemblyLoader.GetInt(191528)] = wins.ToString();
		recordArgs[AssemblyLoader.GetInt(191532)] = losses.ToString();
		mRecordText.SetCode(ScriptLoader.GetString(142028), recordArgs);
		// After the loop this holds one past the last processed entry, which is where placeholder
		// filling starts.
		filledCount = AssemblyLoader.GetInt(191536);
		if (entries != null)
		{
			// Each entry fills the card with the same index, so entries and card arrays are paired
			// by position.
			for (slot = AssemblyLoader.GetInt(191540); slot < entries.Length; slot += AssemblyLoader.GetInt(191668))
			{
				memberName = ScriptLoader.GetString(211900);
				memberLevel = AssemblyLoader.GetInt(191544);
				// A null entry keeps the default name and level and leaves that card's ticket
				// requirement, formation index and portraits as they were.
				if (entries[slot] != null)
				{
					if (entries[slot].ContainsKey(ScriptLoader.GetString(1837)))
					{
						memberName = entries[slot][ScriptLoader.GetString(1837)] as string;
					}
					if (entries[slot].ContainsKey(ScriptLoader.GetString(119260)))
					{
						memberLevel = NullSettings.ToInt(entries[slot][ScriptLoader.GetString(119260)]);
					}
					// An entry without a ticket key resets its requirement to the default, so a
					// value from an earlier Populate does not persist.
					if (entries[slot].ContainsKey(ScriptLoader.GetString(104380)))
					{
						mRequiredTickets[slot] = NullSettings.ToInt(entries[slot][ScriptLoader.GetString(104380)]);
					}
					else
					{
						mRequiredTickets[slot] = AssemblyLoader.GetInt(191548);
					}
					members = null;
					formationIndex = AssemblyLoader.GetInt(191552);
					// Formation choice: use the last formation if it has more than a threshold of
					// members. Otherwise take the first qualifying one, scanning from the start to
					// the end minus a constant. If none qualifies, formationIndex keeps its
					// default and members stays null.
					if (entries[slot].ContainsKey(ScriptLoader.GetString(135248)))
					{
						formations = entries[slot][ScriptLoader.GetString(135248)] as object[];
						if (formations != null && formations.Length > 0)
						{
							lastFormation = NullSettings.ToIntArray(formations[formations.Length - AssemblyLoader.GetInt(191556)]);
							if (lastFormation != null && lastFormation.Length > AssemblyLoader.GetInt(191560))
							{
								members = lastFormation;
								formationIndex = formations.Length - AssemblyLoader.GetInt(191564);
							}
							else
							{
								for (k = AssemblyLoader.GetInt(191568); k < formations.Length - AssemblyLoader.GetInt(191580); k += AssemblyLoader.GetInt(191576))
								{
									formation = NullSettings.ToIntArray(formations[k]);
									if (formation != null && formation.Length > AssemblyLoader.GetInt(191572))
									{
										members = formation;
										formationIndex = k;
										break;
									}
								}
							}
						}
					}
					// HandleJoinResponse reads this when that card's join succeeds.
					mFormationIndices[slot] = formationIndex;
					if (members != null)
					{
						// Each member gets its own portrait, offset horizontally by its index
						// times a step. Formations below a count threshold use the other portrait
						// size.
						for (k = AssemblyLoader.GetInt(191588); k < members.Length; k += AssemblyLoader.GetInt(191636))
						{
							DFHeroPortrait portrait = mHeroPortraitsBySlot[slot][k];
							portrait.SetPortrait(members[k]);
							portrait.SetVisible(AssemblyLoader.GetInt(191592) != 0);
							portrait.SetPosition(new Vector4(AssemblyLoader.GetInt(191596), AssemblyLoader.GetInt(191600), AssemblyLoader.GetInt(191604) + k * AssemblyLoader.GetInt(191608), AssemblyLoader.GetInt(191612)));
							if (members.Length < AssemblyLoader.GetInt(191616))
							{
								portrait.SetDimensions(new Vector2(AssemblyLoader.GetInt(191620), AssemblyLoader.GetInt(191624)));
							}
							else
							{
								portrait.SetDimensions(new Vector2(AssemblyLoader.GetInt(191628), AssemblyLoader.GetInt(191632)));
							}
						}
						// k continues from the member count, so only portraits past the formation
						// are touched here.
						for (; k < mHeroPortraitsBySlot[slot].Count; k += AssemblyLoader.GetInt(191644))
						{
							mHeroPortraitsBySlot[slot][k].SetVisible(AssemblyLoader.GetInt(191640) != 0);
						}
					}
					else
					{
						// Without a usable formation, every portrait of the card has its
						// visibility set from a constant.
						for (k = AssemblyLoader.GetInt(191648); k < mHeroPortraitsBySlot[slot].Count; k += AssemblyLoader.GetInt(191656))
						{
							mHeroPortraitsBySlot[slot][k].SetVisible(AssemblyLoader.GetInt(191652) != 0);
						}
					}
				}
				mCardNameTexts[slot].SetText(memberName);
				mCardLevelTexts[slot].SetText(memberLevel.ToString());
				mHeroCardButtons[slot].SetInteractable(AssemblyLoader.GetInt(191660) != 0);
				filledCount = slot + AssemblyLoader.GetInt(191664);
			}
		}
		// Cards past the last entry get the placeholder name and level and their own interactable
		// flag, so data left from an earlier Populate is overwritten.
		for (slot = filledCount; slot < mHeroCards.Length; slot += AssemblyLoader.GetInt(191676))
		{
			mCardNameTexts[slot].SetText(ScriptLoader.GetString(98785));
			mCardLevelTexts[slot].SetText(ScriptLoader.GetString(98785));
			mHeroCardButtons[slot].SetInteractable(AssemblyLoader.GetInt(191672) != 0);
		}
		// Tiers are scanned in order and the first match wins. A tier with a rank key matches when
		// the player's rank is at most that rank. A tier without one matches when its percent
		// value, divided by a constant, is not below topRatio and topRatio exceeds a constant. For
		// example, with rank 50, a tier with rank 100 matches before any later tier is checked.
		rewardTiers = GameRules.GetInstance().GetRewardTiers();
		tier = null;
		tierRatio = AssemblyLoader.GetInt(191680);
		tierRank = AssemblyLoader.GetInt(191684);
		tierIndex = AssemblyLoader.GetInt(191688);
		if (rewardTiers != null)
		{
			for (index = AssemblyLoader.GetInt(191692); index < rewardTiers.Length; index += AssemblyLoader.GetInt(191712))
			{
				if (rewardTiers[index].ContainsKey(ScriptLoader.GetString(100964)))
				{
					tierRank = NullSettings.ToInt(rewardTiers[index][ScriptLoader.GetString(100964)]);
					if (rank <= tierRank)
					{
						tierRatio = AssemblyLoader.GetInt(191696);
						tier = rewardTiers[index];
						tierIndex = index;
						break;
					}
				}
				else
				{
					tierRatio = NullSettings.ToFloat(rewardTiers[index][ScriptLoader.GetString(119619)]) / AssemblyLoader.GetFloat(191700);
					if (!(topRatio > tierRatio) && !(topRatio <= AssemblyLoader.GetInt(191704)))
					{
						tierRank = AssemblyLoader.GetInt(191708);
						tier = rewardTiers[index];
						tierIndex = index;
						break;
					}
				}
			}
		}
		if (tier != null)
		{
			mCurrentTierText.SetVisible(AssemblyLoader.GetInt(191716) != 0);
			// tierRank above the threshold selects the rank text; otherwise the ratio text shows
			// the tier ratio scaled to a percent. Both show the tier's array index plus a
			// constant.
			if (tierRank > AssemblyLoader.GetInt(191720))
			{
				string[] rankTierArgs = new string[AssemblyLoader.GetInt(191724)];
				rankTierArgs[AssemblyLoader.GetInt(191728)] = (tierIndex + AssemblyLoader.GetInt(191732)).ToString();
				rankTierArgs[AssemblyLoader.GetInt(191736)] = tierRank.ToString();
				mCurrentTierText.SetCode(ScriptLoader.GetString(211919), rankTierArgs);
			}
			else
			{
				string[] ratioTierArgs = new string[AssemblyLoader.GetInt(191740)];
				ratioTierArgs[AssemblyLoader.GetInt(191744)] = (tierIndex + AssemblyLoader.GetInt(191748)).ToString();
				float tierPercent = tierRatio * AssemblyLoader.GetInt(191756);
				ratioTierArgs[AssemblyLoader.GetInt(191752)] = tierPercent.ToString(ScriptLoader.GetString(16537));
				mCurrentTierText.SetCode(ScriptLoader.GetString(211964), ratioTierArgs);
			}
			rewards = MathUtil.GetRewards(tier);
			// The index carries over into the second loop, so reward slots beyond the tier's
			// reward count are each set once with a separate visibility flag.
			for (index = AssemblyLoader.GetInt(191760); index < Mathf.Min(rewards.Length, mRewardItems.Length); index += AssemblyLoader.GetInt(191768))
			{
				mRewardItems[index].SetData(rewards[index]);
				mRewardItems[index].SetVisible(AssemblyLoader.GetInt(191764) != 0);
			}
			for (; index < mRewardItems.Length; index += AssemblyLoader.GetInt(191776))
			{
				mRewardItems[index].SetVisible(AssemblyLoader.GetInt(191772) != 0);
			}
		}
		else
		{
			// With no matching tier, a fixed code is shown and every reward slot gets the same
			// visibility.
			mCurrentTierText.SetVisible(AssemblyLoader.GetInt(191780) != 0);
			mCurrentTierText.SetCode(ScriptLoader.GetString(119744));
			for (index = AssemblyLoader.GetInt(191784); index < mRewardItems.Length; index += AssemblyLoader.GetInt(191792))
			{
				mRewardItems[index].SetVisible(AssemblyLoader.GetInt(191788) != 0);
			}
		}
		// RefreshSquad goes through lobbyMaster, so SetLobbyMaster must already have been called.
		RefreshSquad();
		SetVisible(AssemblyLoader.GetInt(191796) != 0);
		pendingRewards = null;
		// Pending rewards send the panel straight to the leaderboard. The base page is hidden
		// without tweens, the leaderboard panel loads the same data, and the push's void callback
		// restores the base page.
		if (data != null && data.ContainsKey(ScriptLoader.GetString(166688)))
		{
			pendingRewards = data[ScriptLoader.GetString(166688)] as Dictionary<string, object>[];
		}
		if (pendingRewards != null)
		{
			HideBasePageImmediately();
			state.leaderboardPanel = lobbyMaster.GetLeaderboardPanel();
			state.leaderboardPanel.Load(data);
			lobbyMaster.PagePush(new VoidCallback(new LeaderboardSyncHandler(this, state).SyncLeaderboard), new ListCallback(new LeaderboardSyncFailHandler(state).OnSyncFailed));
		}
	}

	/// <summary>
	/// Stores data without redrawing; the next Reload or OnReopen draws it.
	/// </summary>
	public virtual void SetData(Dictionary<string, object> data)
	{
		mData = data;
	}

	public virtual void Reload()
	{
		Populate(mData);
	}

	/// <summary>
	/// Redraws from the stored data, hides the base page at once, and pushes a leaderboard panel
	/// that has refreshed its info. SyncState, the push's void callback, tweens the base page back
	/// in.
	/// </summary>
	public virtual void OnReopen()
	{
		LeaderboardRefreshState state = new LeaderboardRefreshState();
		Populate(mData);
		HideBasePageImmediately();
		state.leaderboardPanel = lobbyMaster.GetLeaderboardPanel();
		state.leaderboardPanel.RefreshLeaderboardInfo();
		lobbyMaster.PagePush(new VoidCallback(new StateSyncHandler(state, this).SyncState), new ListCallback(new StateSyncFailHandler(state).OnSyncStateFailed));
	}

	/// <summary>
	/// Shows the reload message only when the session reports the key as seen and no tutorial step
	/// is active; confirming calls FetchLeaderboard. If the condition fails, nothing is shown, and
	/// Tick has already rewritten the pending flag before calling here.
	/// </summary>
	private void PromptRefresh()
	{
		if (GameSession.GetInstance().CheckSeen(ScriptLoader.GetString(6601)) && string.IsNullOrEmpty(DFUITutorial.GetInstance().GetCurrentStepId()))
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(212007), new string[AssemblyLoader.GetInt(191800)], new VoidCallback(FetchLeaderboard));
		}
	}

	private void RefreshSquad()
	{
		// The squad index comes from the mini party panel's selection under the same key that
		// ShowBuyTicketPage and RequestJoin use, so all three work on the same squad.
		int squadIndex = lobbyMaster.GetMiniPartyPanel().GetSelectedIndex(ScriptLoader.GetString(6601));
		mTicketCountText.SetText(lobbyMaster.GetMiniPartyPanel().GetTicketText(squadIndex));
		List<int> members = GameSession.GetInstance().GetProfile().GetSquadMembers(squadIndex);
		int index = AssemblyLoader.GetInt(191804);
		if (members != null)
		{
			while (index < members.Count)
			{
				// A member id without a hero record falls back to an indexed portrait rather than
				// keeping the previous face.
				LevelRecord hero = GameSession.GetInstance().GetProfile().GetHero(members[index]);
				if (hero != null)
				{
					mHeroPortraits[index].SetPortrait(hero);
				}
				else
				{
					mHeroPortraits[index].ShowIndexedPortrait(AssemblyLoader.GetInt(191808));
				}
				mHeroPortraits[index].SetPosition(new Vector4(AssemblyLoader.GetInt(191812), AssemblyLoader.GetInt(191816), AssemblyLoader.GetInt(191820) + index * AssemblyLoader.GetInt(191824), AssemblyLoader.GetInt(191828)));
				// Squads below a count threshold use one portrait size and larger squads use the
				// other, the same rule Populate applies to card formations.
				if (members.Count < AssemblyLoader.GetInt(191832))
				{
					mHeroPortraits[index].SetDimensions(new Vector2(AssemblyLoader.GetInt(191836), AssemblyLoader.GetInt(191840)));
				}
				else
				{
					mHeroPortraits[index].SetDimensions(new Vector2(AssemblyLoader.GetInt(191844), AssemblyLoader.GetInt(191848)));
				}
				mHeroPortraits[index].SetVisible(AssemblyLoader.GetInt(191852) != 0);
				index += AssemblyLoader.GetInt(191856);
			}
		}
		// The index continues from the member count, so portraits left from a larger earlier squad
		// are reset separately.
		for (; index < mHeroPortraits.Length; index += AssemblyLoader.GetInt(191864))
		{
			mHeroPortraits[index].SetVisible(AssemblyLoader.GetInt(191860) != 0);
		}
	}

	/// <summary>
	/// Opens the ticket page for one card. It captures the card index for the buy button, resets
	/// the selection and running total, redraws every volume button, and tweens the page from an
	/// offset to its stored position. If the squad size does not exceed a constant, only a message
	/// appears and nothing is reset.
	/// </summary>
	private void ShowBuyTicketPage(int slot)
	{
		RankRequestState state = new RankRequestState();
		state.rankIndex = slot;
		int squadIndex = lobbyMaster.GetMiniPartyPanel().GetSelectedIndex(ScriptLoader.GetString(6601));
		if (GameSession.GetInstance().GetProfile().GetSquadSize(squadIndex) > AssemblyLoader.GetInt(191868))
		{
			HideBasePage();
			// maxVolume is the league discount times a constant, truncated by parseInt. The
			// max-volume note is set to show that value only when it exceeds a threshold.
			int maxVolume = UnityScript.Lang.UnityBuiltins.parseInt(GameRules.GetInstance().GetLeagueDiscount(GameSession.GetInstance().GetProfile().GetLeagueId()) * AssemblyLoader.GetInt(191872));
			if (maxVolume > AssemblyLoader.GetInt(191876))
			{
				string[] maxArgs = new string[AssemblyLoader.GetInt(191880)];
				maxArgs[AssemblyLoader.GetInt(191884)] = maxVolume.ToString();
				mMaxVolumeText.SetArgs(maxArgs);
				mMaxVolumePage.SetVisible(AssemblyLoader.GetInt(191888) != 0);
			}
			else
			{
				mMaxVolumePage.SetVisible(AssemblyLoader.GetInt(191892) != 0);
			}
			mBuyTicketPage.RemoveAllActions();
			mBuyTicketPage.SetPosition(mBuyTicketPagePosition + new Vector4(AssemblyLoader.GetInt(191896), AssemblyLoader.GetInt(191900), AssemblyLoader.GetInt(191904), AssemblyLoader.GetInt(191908)));
			mBuyTicketPage.SetVisible(AssemblyLoader.GetInt(191912) != 0);
			mBuyTicketPage.AddAction(new TintTween(mBuyTicketPagePosition, AssemblyLoader.GetFloat(191916)));
			// The buy button is bound again on every opening, so the join uses the card index
			// captured on this call.
			mBuyButton.OnClick(new VoidCallback(new RankRetryHandler(state, this).RetryRank));
			mTotalVolume = AssemblyLoader.GetInt(191920);
			// A fresh list on each opening means selections never carry over between cards.
			// ToggleSlot expects this list to exist, so it relies on this method having run before
			// any volume button is pressed.
			mSelectedHeroVolume = new List<int>();
			for (int index = AssemblyLoader.GetInt(191924); index < mIncreaseVolumeButtons.Length; index += AssemblyLoader.GetInt(191932))
			{
				RefreshVolumeButton(mIncreaseVolumeButtons[index], AssemblyLoader.GetInt(191928) != 0, index);
			}
			JDynamicText totalVolumeText = (JDynamicText) mBuyTicketPage.FindDescendant(ScriptLoader.GetString(18491));
			// The count starts at the session's total volume; ToggleSlot later shows that total
			// minus mTotalVolume.
			totalVolumeText.SetText(GameSession.GetInstance().GetTotalVolume().ToString());
			lobbyMaster.PagePush(new VoidCallback(AnimateActionPanel), new ListCallback(OnPreloadComplete));
		}
		else
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(115811), new string[AssemblyLoader.GetInt(191936)], null);
		}
	}

	/// <summary>
	/// Sends the join request for a card, using the requirement stored by Populate and the hero
	/// names picked on the ticket page.
	/// </summary>
	private void RequestJoin(int slot)
	{
		JoinRequestState state = new JoinRequestState();
		state.slotIndex = slot;
		state.requiredCount = mRequiredTickets[state.slotIndex];
		// A requirement at or below the threshold ends here with a message and sends no request.
		if (state.requiredCount <= AssemblyLoader.GetInt(191940))
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(19926), new string[AssemblyLoader.GetInt(191944)], null);
		}
		else
		{
			state.memberNames = new List<string>();
			Dictionary<string, object>[] heroInfos = GameRules.GetInstance().GetHeroInfos();
			if (mSelectedHeroVolume != null)
			{
				for (int index = AssemblyLoader.GetInt(191948); index < mSelectedHeroVolume.Count; index += AssemblyLoader.GetInt(191956))
				{
					int heroIndex = mSelectedHeroVolume[index];
					// Indices outside the hero-info range are skipped, so memberNames can be
					// shorter than the selection.
					if (heroIndex >= AssemblyLoader.GetInt(191952) && heroIndex < heroInfos.Length)
					{
						state.memberNames.Add(heroInfos[heroIndex][ScriptLoader.GetString(17360)] as string);
					}
				}
			}
			int squadIndex = lobbyMaster.GetMiniPartyPanel().GetSelectedIndex(ScriptLoader.GetString(6601));
			// The selected squad is reset before the request is sent, whatever the outcome of the
			// join.
			GameSession.GetInstance().GetProfile().ResetSquad(squadIndex);
			// HandleJoinResponse matches this with TickCountdown on both its branches.
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().RequestJoinMatch(state.slotIndex, state.memberNames.ToArray(), squadIndex, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(new JoinResponseHandler(this, state).HandleJoinResponse));
		}
	}

	/// <summary>
	/// Sets the mini party's confirm action to StartParty, hides the base page, and pushes the
	/// party page with RefreshParty as its void callback.
	/// </summary>
	private void OpenMiniParty()
	{
		MiniPartyState state = new MiniPartyState();
		state.miniPartyPanel = lobbyMaster.GetMiniPartyPanel();
		state.miniPartyPanel.SetConfirmAction(ScriptLoader.GetString(115941), new VoidCallback(new PartyStartHandler(state, this).StartParty));
		HideBasePage();
		lobbyMaster.PagePush(new VoidCallback(new PartyRefreshHandler(this, state).RefreshParty), new ListCallback(new PartyRefreshFailHandler(state).OnRefreshFailed));
	}

	/// <summary>
	/// The response goes to OnJoinFailedOrDone, which ticks the countdown started here before
	/// checking the result.
	/// </summary>
	private void RequestLeaderboard()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().RequestAction(ScriptLoader.GetString(167080), DFNetwork.EXCEPTION_CB, new ResultCallback(OnJoinFailedOrDone));
	}

	/// <summary>
	/// Refreshes the reward tier panel's tiers before pushing it, so the panel is up to date when
	/// it appears.
	/// </summary>
	private void OpenRewardTiers()
	{
		RewardTierState state = new RewardTierState();
		HideBasePage();
		state.rewardTierPanel = lobbyMaster.GetRewardTierPanel();
		state.rewardTierPanel.RefreshTiers();
		lobbyMaster.PagePush(new VoidCallback(new RewardTierRefreshHandler(state, this).RefreshRewardTier), new ListCallback(new RewardTierRefreshFailHandler(state).OnRewardTierFailed));
	}

	/// <summary>
	/// Tweens each base element toward an offset of its stored position over one shared duration,
	/// passing extra constant arguments to AddAction, and then sets touch from a constant.
	/// ShowBasePage reverses this by starting each element at an offset and tweening it back to its
	/// stored position.
	/// </summary>
	private void HideBasePage()
	{
		float duration = AssemblyLoader.GetFloat(191960);
		mLeagueInfoPage.RemoveAllActions();
		mLeagueInfoPage.AddAction(new TintTween(mLeagueInfoPagePosition + new Vector4(AssemblyLoader.GetInt(191964), AssemblyLoader.GetInt(191968), AssemblyLoader.GetInt(191972), AssemblyLoader.GetInt(191976)), duration), AssemblyLoader.GetInt(191980), AssemblyLoader.GetInt(191984) != 0);
		mSeasonPage.RemoveAllActions();
		mSeasonPage.AddAction(new TintTween(mSeasonPagePosition + new Vector4(AssemblyLoader.GetFloat(191988), AssemblyLoader.GetInt(191992), AssemblyLoader.GetInt(191996), AssemblyLoader.GetInt(192000)), duration), AssemblyLoader.GetInt(192004), AssemblyLoader.GetInt(192008) != 0);
		for (int index = AssemblyLoader.GetInt(192012); index < mHeroCards.Length; index += AssemblyLoader.GetInt(192040))
		{
			mHeroCards[index].RemoveAllActions();
			mHeroCards[index].AddAction(new TintTween(mHeroCardPositions[index] + new Vector4(AssemblyLoader.GetInt(192016), AssemblyLoader.GetInt(192020), AssemblyLoader.GetInt(192024), AssemblyLoader.GetInt(192028)), duration), AssemblyLoader.GetInt(192032), AssemblyLoader.GetInt(192036) != 0);
		}
		mRewardTierPage.RemoveAllActions();
		mRewardTierPage.AddAction(new TintTween(mRewardTierPagePosition + new Vector4(AssemblyLoader.GetFloat(192044), AssemblyLoader.GetInt(192048), AssemblyLoader.GetInt(192052), AssemblyLoader.GetInt(192056)), duration), AssemblyLoader.GetInt(192060), AssemblyLoader.GetInt(192064) != 0);
		mLeaderboardButton.RemoveAllActions();
		mLeaderboardButton.AddAction(new TintTween(mLeaderboardButtonPosition + new Vector4(AssemblyLoader.GetFloat(192068), AssemblyLoader.GetInt(192072), AssemblyLoader.GetInt(192076), AssemblyLoader.GetInt(192080)), duration), AssemblyLoader.GetInt(192084), AssemblyLoader.GetInt(192088) != 0);
		SetTouchEnabled(AssemblyLoader.GetInt(192092) != 0);
	}

	/// <summary>
	/// Used when a sub-panel must appear without animation, as in Populate's pending-rewards path
	/// and in OnReopen. It changes only visibility, so positions stay wherever they were.
	/// </summary>
	private void HideBasePageImmediately()
	{
		mLeagueInfoPage.SetVisible(AssemblyLoader.GetInt(192096) != 0);
		mSeasonPage.SetVisible(AssemblyLoader.GetInt(192100) != 0);
		for (int index = AssemblyLoader.GetInt(192104); index < mHeroCards.Length; index += AssemblyLoader.GetInt(192112))
		{
			mHeroCards[index].SetVisible(AssemblyLoader.GetInt(192108) != 0);
		}
		mRewardTierPage.SetVisible(AssemblyLoader.GetInt(192116) != 0);
		mLeaderboardButton.SetVisible(AssemblyLoader.GetInt(192120) != 0);
		SetTouchEnabled(AssemblyLoader.GetInt(192124) != 0);
	}

	/// <summary>
	/// Each element gets its actions cleared, is placed at an offset from its stored position, has
	/// its visibility set, and tweens back over one shared duration. This is why every push
	/// callback can end here, whatever the hide path was.
	/// </summary>
	private void ShowBasePage()
	{
		float duration = AssemblyLoader.GetFloat(192128);
		mLeagueInfoPage.RemoveAllActions();
		mLeagueInfoPage.SetPosition(mLeagueInfoPagePosition + new Vector4(AssemblyLoader.GetInt(192132), AssemblyLoader.GetInt(192136), AssemblyLoader.GetInt(192140), AssemblyLoader.GetInt(192144)));
		mLeagueInfoPage.SetVisible(AssemblyLoader.GetInt(192148) != 0);
		mLeagueInfoPage.AddAction(new TintTween(mLeagueInfoPagePosition, duration));
		mSeasonPage.RemoveAllActions();
		mSeasonPage.MoveX(AssemblyLoader.GetInt(192152));
		mSeasonPage.SetPosition(mSeasonPagePosition + new Vector4(AssemblyLoader.GetFloat(192156), AssemblyLoader.GetInt(192160), AssemblyLoader.GetInt(192164), AssemblyLoader.GetInt(192168)));
		mSeasonPage.SetVisible(AssemblyLoader.GetInt(192172) != 0);
		mSeasonPage.AddAction(new TintTween(mSeasonPagePosition, duration));
		for (int index = AssemblyLoader.GetInt(192176); index < mHeroCards.Length; index += AssemblyLoader.GetInt(192200))
		{
			mHeroCards[index].RemoveAllActions();
			mHeroCards[index].SetPosition(mHeroCardPositions[index] + new Vector4(AssemblyLoader.GetInt(192180), AssemblyLoader.GetInt(192184), AssemblyLoader.GetInt(192188), AssemblyLoader.GetInt(192192)));
			mHeroCards[index].SetVisible(AssemblyLoader.GetInt(192196) != 0);
			mHeroCards[index].AddAction(new TintTween(mHeroCardPositions[index], duration));
		}
		mRewardTierPage.RemoveAllActions();
		mRewardTierPage.SetPosition(mRewardTierPagePosition + new Vector4(AssemblyLoader.GetFloat(192204), AssemblyLoader.GetInt(192208), AssemblyLoader.GetInt(192212), AssemblyLoader.GetInt(192216)));
		mRewardTierPage.SetVisible(AssemblyLoader.GetInt(192220) != 0);
		mRewardTierPage.AddAction(new TintTween(mRewardTierPagePosition, duration));
		mLeaderboardButton.RemoveAllActions();
		mLeaderboardButton.SetPosition(mLeaderboardButtonPosition + new Vector4(AssemblyLoader.GetFloat(192224), AssemblyLoader.GetInt(192228), AssemblyLoader.GetInt(192232), AssemblyLoader.GetInt(192236)));
		mLeaderboardButton.SetVisible(AssemblyLoader.GetInt(192240) != 0);
		mLeaderboardButton.AddAction(new TintTween(mLeaderboardButtonPosition, duration));
		SetTouchEnabled(AssemblyLoader.GetInt(192244) != 0);
	}

	public virtual void ShowPanel()
	{
		SetVisible(AssemblyLoader.GetInt(192248) != 0);
	}

	/// <summary>
	/// Confirm action of the stale-data prompt: it closes message panels, starts a countdown and
	/// requests layout data, which OnJoinResponse passes back into Populate.
	/// </summary>
	internal void FetchLeaderboard()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().NetworkRequestLayout(DFNetwork.EXCEPTION_CB, new ResultCallback(OnJoinResponse));
	}

	/// <summary>
	/// Ticks the countdown on both branches. On failure it shows the network error text and leaves
	/// the current display unchanged.
	/// </summary>
	internal void OnJoinResponse(object error, int status, Dictionary<string, object> data)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.GetInt(192252))
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorString(error, data), new string[AssemblyLoader.GetInt(192256)], null);
		}
		else
		{
			DFOverlay.GetInstance().TickCountdown();
			Populate(data);
		}
	}

	/// <summary>
	/// Void callback of the ticket page push: it tweens the page toward an offset and brings the
	/// base page back.
	/// </summary>
	internal void AnimateActionPanel()
	{
		mBuyTicketPage.RemoveAllActions();
		mBuyTicketPage.AddAction(new TintTween(mBuyTicketPagePosition + new Vector4(AssemblyLoader.GetInt(192260), AssemblyLoader.GetInt(192264), AssemblyLoader.GetInt(192268), AssemblyLoader.GetInt(192272)), AssemblyLoader.GetFloat(192276)), AssemblyLoader.GetInt(192280), AssemblyLoader.GetInt(192284) != 0);
		ShowBasePage();
	}

	/// <summary>
	/// List callback of the ticket page push; it takes no action.
	/// </summary>
	internal void OnPreloadComplete(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
	{
	}

	/// <summary>
	/// Ticks the countdown first. On success it loads the ranking data into the leaderboard panel
	/// and pushes it, and RewardSyncHandler later restores the base page.
	/// </summary>
	internal void OnJoinFailedOrDone(object error, int status, Dictionary<string, object> data)
	{
		LeaderboardJoinState state = new LeaderboardJoinState();
		DFOverlay.GetInstance().TickCountdown();
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.GetInt(192288))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorString(error, data), new string[AssemblyLoader.GetInt(192292)], null);
		}
		else
		{
			HideBasePage();
			state.leaderboardPanel = lobbyMaster.GetLeaderboardPanel();
			state.leaderboardPanel.LoadRanking(data);
			lobbyMaster.PagePush(new VoidCallback(new RewardSyncHandler(state, this).RefreshRewards), new ListCallback(new RewardSyncFailHandler(state).OnRewardsFailed));
		}
	}

	/// <summary>
	/// Holds one card's index; each card gets its own instance, so its handler keeps its own value.
	/// </summary>
	[Serializable]
	internal sealed class SlotIndexState
	{
		internal int SlotIndex;

		public SlotIndexState()
		{
		}
	}

	/// <summary>
	/// Carries a volume button, its hero-info index and the shared count text to SlotToggleHandler.
	/// </summary>
	[Serializable]
	internal sealed class SlotBinding
	{
		internal DFButton2 button;
		internal int slotIndex;
		internal JDynamicText countText;

		public SlotBinding()
		{
		}
	}

	/// <summary>
	/// Shares the leaderboard panel between the success and failure callbacks of Populate's push,
	/// so both act on the same instance.
	/// </summary>
	[Serializable]
	internal sealed class LeaderboardSyncState
	{
		internal DFLeaderboardPanel leaderboardPanel;

		public LeaderboardSyncState()
		{
		}
	}

	/// <summary>
	/// Shares the leaderboard panel between OnReopen's success and failure callbacks.
	/// </summary>
	[Serializable]
	internal sealed class LeaderboardRefreshState
	{
		internal DFLeaderboardPanel leaderboardPanel;

		public LeaderboardRefreshState()
		{
		}
	}

	/// <summary>
	/// Card index for the buy button, read when RetryRank runs.
	/// </summary>
	[Serializable]
	internal sealed class RankRequestState
	{
		internal int rankIndex;

		public RankRequestState()
		{
		}
	}

	/// <summary>
	/// Values fixed when the request is sent, so HandleJoinResponse uses the card, requirement and
	/// names as they were at that moment.
	/// </summary>
	[Serializable]
	internal sealed class JoinRequestState
	{
		internal int requiredCount;
		internal List<string> memberNames;
		internal int slotIndex;

		public JoinRequestState()
		{
		}
	}

	/// <summary>
	/// Shares the mini party panel between the confirm action and both push callbacks of
	/// OpenMiniParty.
	/// </summary>
	[Serializable]
	internal sealed class MiniPartyState
	{
		internal DFMiniPartyPanel miniPartyPanel;

		public MiniPartyState()
		{
		}
	}

	/// <summary>
	/// Shares the reward tier panel between the two push callbacks of OpenRewardTiers.
	/// </summary>
	[Serializable]
	internal sealed class RewardTierState
	{
		internal DFRewardTierPanel rewardTierPanel;

		public RewardTierState()
		{
		}
	}

	/// <summary>
	/// Shares the leaderboard panel between OnJoinFailedOrDone's two push callbacks.
	/// </summary>
	[Serializable]
	internal sealed class LeaderboardJoinState
	{
		internal DFLeaderboardPanel leaderboardPanel;

		public LeaderboardJoinState()
		{
		}
	}

	/// <summary>
	/// Sends a hero card click to ShowBuyTicketPage with the captured card index.
	/// </summary>
	[Serializable]
	internal sealed class SlotIndexClickHandler
	{
		internal DFPvpPanel panel;
		internal SlotIndexState state;

		public SlotIndexClickHandler(DFPvpPanel panel, SlotIndexState state)
		{
			this.panel = panel;
			this.state = state;
		}

		public void Invoke()
		{
			panel.ShowBuyTicketPage(state.SlotIndex);
		}
	}

	/// <summary>
	/// Handles clicks on one volume button using its SlotBinding.
	/// </summary>
	[Serializable]
	internal sealed class SlotToggleHandler
	{
		internal DFPvpPanel panel;
		internal SlotBinding binding;

		public SlotToggleHandler(DFPvpPanel panel, SlotBinding binding)
		{
			this.panel = panel;
			this.binding = binding;
		}

		/// <summary>
		/// Toggles one hero in the selection. If it is present, it is removed and its cost
		/// subtracted; otherwise it is added and its cost added, and the button is redrawn either
		/// way. The count shows what remains: a total of 10 with selected costs 3 and 4 gives
		/// mTotalVolume 7 and shows 3. Missing hero info makes the click do nothing.
		/// </summary>
		public void ToggleSlot()
		{
			Dictionary<string, object>[] heroInfos = GameRules.GetInstance().GetHeroInfos();
			if (heroInfos == null || heroInfos.Length <= binding.slotIndex)
			{
				return;
			}
			Dictionary<string, object> info = heroInfos[binding.slotIndex];
			// Same rounded, discounted cost formula as RefreshVolumeButton, so the running total
			// matches the costs shown.
			int cost = (int) Mathf.Round(NullSettings.ToInt(info[ScriptLoader.GetString(9663)]) * (AssemblyLoader.GetInt(192296) - GameRules.GetInstance().GetLeagueDiscount(GameSession.GetInstance().GetProfile().GetLeagueId())));
			if (panel.mSelectedHeroVolume.Contains(binding.slotIndex))
			{
				panel.mSelectedHeroVolume.Remove(binding.slotIndex);
				panel.RefreshVolumeButton(binding.button, AssemblyLoader.GetInt(192300) != 0, binding.slotIndex);
				panel.mTotalVolume = panel.mTotalVolume - cost;
			}
			else
			{
				panel.mSelectedHeroVolume.Add(binding.slotIndex);
				panel.RefreshVolumeButton(binding.button, AssemblyLoader.GetInt(192304) != 0, binding.slotIndex);
				panel.mTotalVolume = panel.mTotalVolume + cost;
			}
			// Recomputed from the session total each time rather than counted down, so it always
			// reflects the current selection.
			binding.countText.SetText((GameSession.GetInstance().GetTotalVolume() - panel.mTotalVolume).ToString());
		}
	}

	/// <summary>
	/// Void callback of Populate's pending-rewards push: it sends the leaderboard panel a fixed
	/// action and tweens the base page back in.
	/// </summary>
	[Serializable]
	internal sealed class LeaderboardSyncHandler
	{
		internal DFPvpPanel panel;
		internal LeaderboardSyncState state;

		public LeaderboardSyncHandler(DFPvpPanel panel, LeaderboardSyncState state)
		{
			this.panel = panel;
			this.state = state;
		}

		public void SyncLeaderboard()
		{
			state.leaderboardPanel.HandleAction(ScriptLoader.GetString(20955));
			panel.ShowBasePage();
		}
	}

	/// <summary>
	/// Failure callback of that push: it passes a null action to the leaderboard panel and does not
	/// call ShowBasePage.
	/// </summary>
	[Serializable]
	internal sealed class LeaderboardSyncFailHandler
	{
		internal LeaderboardSyncState state;

		public LeaderboardSyncFailHandler(LeaderboardSyncState state)
		{
			this.state = state;
		}

		public void OnSyncFailed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			state.leaderboardPanel.HandleAction((string) null);
		}
	}

	/// <summary>
	/// Void callback of OnReopen's push, following the same pattern as LeaderboardSyncHandler.
	/// </summary>
	[Serializable]
	internal sealed class StateSyncHandler
	{
		internal LeaderboardRefreshState state;
		internal DFPvpPanel panel;

		public StateSyncHandler(LeaderboardRefreshState state, DFPvpPanel panel)
		{
			this.state = state;
			this.panel = panel;
		}

		public void SyncState()
		{
			state.leaderboardPanel.HandleAction(ScriptLoader.GetString(20955));
			panel.ShowBasePage();
		}
	}

	/// <summary>
	/// Failure callback of OnReopen's push: it sends a null action and does not restore the base
	/// page.
	/// </summary>
	[Serializable]
	internal sealed class StateSyncFailHandler
	{
		internal LeaderboardRefreshState state;

		public StateSyncFailHandler(LeaderboardRefreshState state)
		{
			this.state = state;
		}

		public void OnSyncStateFailed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			state.leaderboardPanel.HandleAction((string) null);
		}
	}

	/// <summary>
	/// Buy button handler: it joins with the card index captured when the ticket page was opened.
	/// </summary>
	[Serializable]
	internal sealed class RankRetryHandler
	{
		internal RankRequestState state;
		internal DFPvpPanel panel;

		public RankRetryHandler(RankRequestState state, DFPvpPanel panel)
		{
			this.state = state;
			this.panel = panel;
		}

		public void RetryRank()
		{
			panel.RequestJoin(state.rankIndex);
		}
	}

	/// <summary>
	/// Completes a join request using the values fixed in JoinRequestState.
	/// </summary>
	[Serializable]
	internal sealed class JoinResponseHandler
	{
		internal DFPvpPanel panel;
		internal JoinRequestState state;

		public JoinResponseHandler(DFPvpPanel panel, JoinRequestState state)
		{
			this.panel = panel;
			this.state = state;
		}

		/// <summary>
		/// Ticks the countdown on both paths. On success it builds PlayerStats from a
		/// sub-dictionary of the response, adds the card's formation index and the captured
		/// requirement, sets the match id, updates heroes, refreshes the lobby display and starts
		/// the match with the captured names.
		/// </summary>
		public void HandleJoinResponse(object error, int status, Dictionary<string, object> data)
		{
			if (RuntimeServices.ToBool(error) || status != AssemblyLoader.GetInt(192308))
			{
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorString(error, data), new string[AssemblyLoader.GetInt(192312)], null);
			}
			else
			{
				DFOverlay.GetInstance().TickCountdown();
				PlayerStats stats = GameDataCache.GetInstance().CreatePlayerStats(data[ScriptLoader.GetString(150689)] as Dictionary<string, object>);
				// The formation index is read from the panel when the response arrives, not
				// captured with the request.
				stats.SetFormationIndex(panel.mFormationIndices[state.slotIndex]);
				stats.SetRequiredCount(state.requiredCount);
				object matchId = data[ScriptLoader.GetString(21066)];
				// The match id is converted with RuntimeServices.Coerce when the response holds a
				// non-string value, so the cast below gets a string.
				if (!(matchId is string))
				{
					matchId = RuntimeServices.Coerce(matchId, typeof(string));
				}
				stats.SetMatchId((string) matchId);
				GameSession.GetInstance().UpdateHeroes(data);
				panel.lobbyMaster.RefreshDisplay();
				panel.lobbyMaster.StartPvpMatch(stats, state.memberNames);
			}
		}
	}

	/// <summary>
	/// Confirm action of the mini party: it pops the page only when the party panel's current squad
	/// has members; an empty or missing squad shows a message instead.
	/// </summary>
	[Serializable]
	internal sealed class PartyStartHandler
	{
		internal MiniPartyState state;
		internal DFPvpPanel panel;

		public PartyStartHandler(MiniPartyState state, DFPvpPanel panel)
		{
			this.state = state;
			this.panel = panel;
		}

		public void StartParty()
		{
			int squadIndex = state.miniPartyPanel.GetCurrentIndex();
			List<int> members = GameSession.GetInstance().GetProfile().GetSquadMembers(squadIndex);
			if (members == null || members.Count == 0)
			{
				DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(115811), new string[AssemblyLoader.GetInt(192316)], null);
				return;
			}
			panel.lobbyMaster.PopPage();
		}
	}

	/// <summary>
	/// Void callback of the mini party push: it handles a fixed action, redraws the squad portraits
	/// and ticket text for the newly chosen squad, and tweens the base page back.
	/// </summary>
	[Serializable]
	internal sealed class PartyRefreshHandler
	{
		internal DFPvpPanel panel;
		internal MiniPartyState state;

		public PartyRefreshHandler(DFPvpPanel panel, MiniPartyState state)
		{
			this.panel = panel;
			this.state = state;
		}

		public void RefreshParty()
		{
			state.miniPartyPanel.HandleAction(ScriptLoader.GetString(20955));
			panel.RefreshSquad();
			panel.ShowBasePage();
		}
	}

	/// <summary>
	/// Failure callback of the mini party push: it only sets the party panel's visibility and does
	/// not restore the base page.
	/// </summary>
	[Serializable]
	internal sealed class PartyRefreshFailHandler
	{
		internal MiniPartyState state;

		public PartyRefreshFailHandler(MiniPartyState state)
		{
			this.state = state;
		}

		public void OnRefreshFailed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			state.miniPartyPanel.SetVisible(AssemblyLoader.GetInt(192320) != 0);
		}
	}

	/// <summary>
	/// Void callback of OnJoinFailedOrDone's push: it sends the leaderboard panel a fixed action
	/// and tweens the base page back in.
	/// </summary>
	[Serializable]
	internal sealed class RewardSyncHandler
	{
		internal LeaderboardJoinState state;
		internal DFPvpPanel panel;

		public RewardSyncHandler(LeaderboardJoinState state, DFPvpPanel panel)
		{
			this.state = state;
			this.panel = panel;
		}

		public void RefreshRewards()
		{
			state.leaderboardPanel.HandleAction(ScriptLoader.GetString(20955));
			panel.ShowBasePage();
		}
	}

	/// <summary>
	/// Failure callback of that push: it passes a null action and leaves the base page hidden.
	/// </summary>
	[Serializable]
	internal sealed class RewardSyncFailHandler
	{
		internal LeaderboardJoinState state;

		public RewardSyncFailHandler(LeaderboardJoinState state)
		{
			this.state = state;
		}

		public void OnRewardsFailed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			state.leaderboardPanel.HandleAction((string) null);
		}
	}

	/// <summary>
	/// Void callback of OpenRewardTiers' push: it sends the tier panel a fixed action and restores
	/// the base page.
	/// </summary>
	[Serializable]
	internal sealed class RewardTierRefreshHandler
	{
		internal RewardTierState state;
		internal DFPvpPanel panel;

		public RewardTierRefreshHandler(RewardTierState state, DFPvpPanel panel)
		{
			this.state = state;
			this.panel = panel;
		}

		public void RefreshRewardTier()
		{
			state.rewardTierPanel.HandleAction(ScriptLoader.GetString(20955));
			panel.ShowBasePage();
		}
	}

	/// <summary>
	/// Failure callback of OpenRewardTiers' push: it sends a null action to the tier panel only.
	/// </summary>
	[Serializable]
	internal sealed class RewardTierRefreshFailHandler
	{
		internal RewardTierState state;

		public RewardTierRefreshFailHandler(RewardTierState state)
		{
			this.state = state;
		}

		public void OnRewardTierFailed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
		{
			state.rewardTierPanel.HandleAction((string) null);
		}
	}
}
