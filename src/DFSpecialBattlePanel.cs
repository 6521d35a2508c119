/*
 * Drives the special battle mode selector: it wires each mode button to a handler, lays the
 * buttons out from the cached mode config and sends each choice either straight to a sub panel or
 * through a network request whose callback opens it. Initialize must run before the click and open
 * paths because it resolves the child objects and sub panels they use, while SetLobby may come
 * before or after it. Opening a sub panel registers two back handlers on the lobby: a step that
 * closes the sub panel and restores the selector, and a second that calls Close. Each request
 * raises the overlay countdown before it is sent, and its callback ticks the countdown first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using Core;
using JsonFx.Json;
using UnityEngine;

[Serializable]
public partial class DFSpecialBattlePanel : JObject
{
	/// <summary>
	/// Can be set by SetLobby before Initialize runs, in which case Initialize passes it on to the
	/// sub panels.
	/// </summary>
	private DFLobbyMaster lobby;

	private JObject questing;

	private JObject selector;

	private JObject details;

	private JUIScrollableArea modeScroll;

	private DFSpecialDungeonPanel dungeonPanel;

	private DFTower tower;

	private DFRaidPanel raidPanel;

	private DFGuildHuntPanel guildHuntPanel;

	private DFButton2 bossButton;

	private DFButton2 caveButton;

	private DFButton2 dungeonButton;

	private DFButton2 pvpButton;

	private DFButton2 friendlyButton;

	private DFButton2 guildHuntButton;

	private DFButton2 tournamentButton;

	private DFButton2 soloChallengeButton;

	private bool isOpen;

	public override void Initialize()
	{
		questing = FindChild("Questing");
		selector = FindChild("Selector");
		details = FindChild("Details");
		// The same ArenaButtons child that Refresh looks up again; LayoutModeButtons and
		// ShowSection drive it through this field.
		modeScroll = (JUIScrollableArea)selector.FindChild("ArenaButtons");
		bossButton = (DFButton2)selector.FindChild("ChallengeBossButton");
		// The pvp button starts the raid flow, and the cave and dungeon buttons open tower pages
		// ("zone" directly, "zone_expert" after the NavigatePage checks).
		bossButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OnBossClicked));
		caveButton = (DFButton2)selector.FindChild("CaveButton");
		caveButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OpenFirstPage));
		dungeonButton = (DFButton2)selector.FindChild("DungeonButton");
		dungeonButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(NavigatePage));
		pvpButton = (DFButton2)selector.FindChild("PVPButton");
		pvpButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OnRaidClicked));
		friendlyButton = (DFButton2)selector.FindChild("FriendlyLocationButton");
		friendlyButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OnFriendlyClicked));
		guildHuntButton = (DFButton2)selector.FindChild("GuildHuntButton");
		guildHuntButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OnGuildHuntClicked));
		tournamentButton = (DFButton2)selector.FindChild("TournamentButton");
		tournamentButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OnTournamentClicked));
		soloChallengeButton = (DFButton2)selector.FindChild("SoloSuramaChallenge");
		soloChallengeButton.SetOnClick((ICallable)new CompilerGenerated.VoidCallback(OnSpecialBattleClicked));
		// Sub panels are found as components, not children, and SetLobby treats dungeonPanel as
		// the sign that these lookups have run.
		dungeonPanel = (DFSpecialDungeonPanel)FindComponent("SpecialDungeon");
		tower = (DFTower)FindComponent("DFTower");
		raidPanel = (DFRaidPanel)FindComponent("RaidGuildPanel");
		guildHuntPanel = (DFGuildHuntPanel)FindComponent("GuildHuntGuildPanel");
		// Replays a lobby that arrived before Initialize so the sub panels receive it as well.
		if ((bool)lobby)
		{
			SetLobby(lobby);
		}
	}

	public override void SetLobby(DFLobbyMaster lobbyMaster)
	{
		lobby = lobbyMaster;
		// dungeonPanel is set only by Initialize. Before that, the lobby is just stored. The
		// single check covers all four sub panels, which are looked up together.
		if ((bool)dungeonPanel)
		{
			dungeonPanel.SetLobbyMaster(lobbyMaster);
			tower.SetLobby(lobbyMaster);
			raidPanel.SetLobby(lobbyMaster);
			guildHuntPanel.SetLobby(lobbyMaster);
		}
	}

	public override void Refresh()
	{
		questing.SetVisible(true);
		selector.ResetAnimation();
		selector.SetVisible(true);
		selector.SetBounds(Message.FullScreenBounds);
		((JObject)dungeonPanel).SetVisible(true);
		((JObject)dungeonPanel).ResetAnimation();
		((JObject)tower).SetVisible(true);
		((JObject)tower).ResetAnimation();
		((JObject)raidPanel).SetVisible(true);
		((JObject)raidPanel).ResetAnimation();
		((JObject)guildHuntPanel).SetVisible(true);
		((JObject)guildHuntPanel).ResetAnimation();
		// Buttons are laid out before the scroll mode is chosen. Swipe scrolling is enabled only
		// when no tutorial step is active.
		JUIScrollableArea scrollArea = (JUIScrollableArea)selector.FindChild("ArenaButtons");
		LayoutModeButtons();
		if (DFUITutorial.GetInstance().GetActiveStep() == null)
		{
			scrollArea.EnableSwipeScrolling();
		}
		else
		{
			scrollArea.StopSwipeScrolling();
		}
		((JObject)this).SetVisible(true);
	}

	private void LayoutModeButtons()
	{
		// validModes is an array of mode dictionaries, each with a mode key and optional enabled,
		// Header, OnOff and Description keys.
		System.Collections.Generic.Dictionary<string, object> modeConfig = GameDataCache.GetInstance().GetModeConfig();
		System.Collections.Generic.Dictionary<string, object>[] modes = modeConfig["validModes"] as System.Collections.Generic.Dictionary<string, object>[];
		bool sortedForTutorial = false;
		// During the boss and suramaDungeon tutorial steps, the modes are sorted by CompareModes
		// and the availability locks below are skipped. Only an explicit enabled false can lock a
		// mode then.
		if (DFUITutorial.GetInstance().GetActiveStep() == "boss" || DFUITutorial.GetInstance().GetActiveStep() == "suramaDungeon")
		{
			Array.Sort(modes, (System.Collections.Generic.Dictionary<string, object> x, System.Collections.Generic.Dictionary<string, object> y) => CompareModes(x, y));
			sortedForTutorial = true;
		}
		((JObject)bossButton).SetVisible(true);
		((JObject)caveButton).SetVisible(true);
		((JObject)dungeonButton).SetVisible(true);
		((JObject)pvpButton).SetVisible(true);
		((JObject)friendlyButton).SetVisible(true);
		((JObject)guildHuntButton).SetVisible(true);
		((JObject)tournamentButton).SetVisible(true);
		((JObject)soloChallengeButton).SetVisible(true);
		// Boss counts as available only when its cooldown is exactly zero.
		bool bossAvailable = GameSession.GetInstance().GetBossCooldown() == 0;
		TimedOffer raidOffer = raidPanel.GetRaidState();
		// Raid counts as ready when there is no raid state at all, or when the state is active and
		// the entry count is non-zero.
		bool raidReady = RuntimeServices.EqualityOperator(raidOffer, null);
		if (!raidReady)
		{
			raidReady = raidOffer.IsActive();
			if (raidReady)
			{
				raidReady = GameSession.GetInstance().GetRaidEntries() != 0;
			}
		}
		// Friendly and guild hunt modes both lock without a guild name.
		bool hasGuild = GameSession.GetInstance().GetGuildName() != null;
		tk2dSpriteCollectionData atlas = AnimationLibrary.GetInstance().GetSpriteCollection("sprite_atlas");
		// Locked mode names in the order they were locked; the second pass places their buttons.
		System.Collections.Generic.List<string> lockedModes = new System.Collections.Generic.List<string>();
		// slot is the next layout position, and a button's fourth bound is 5 + slot * 210, so
		// slots 5, 6 and 7 give 1055, 1265 and 1475.
		int slot = 5;
		int index = 0;
		System.Collections.Generic.Dictionary<string, object> mode;
		JSprite icon;
		DFButton2 button;
		while (index < modes.Length)
		{
			mode = modes[index];
			icon = null;
			button = null;
			// Each known mode picks its button and icon sprite. Boss, suramaDungeon, friendly and
			// guildhunts may also lock themselves from the checks computed above.
			if (RuntimeServices.EqualityOperator(mode["mode"], "zone"))
			{
				icon = (JSprite)((JObject)caveButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Zone");
				button = caveButton;
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "zone_expert"))
			{
				icon = (JSprite)((JObject)dungeonButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Dungeon");
				button = dungeonButton;
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "boss"))
			{
				icon = (JSprite)((JObject)bossButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Zone");
				button = bossButton;
				if (!sortedForTutorial && !bossAvailable)
				{
					lockedModes.Add((string)RuntimeServices.Coerce(mode["mode"], typeof(string)));
				}
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "suramaDungeon"))
			{
				icon = (JSprite)((JObject)pvpButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Zone");
				button = pvpButton;
				if (!sortedForTutorial && !raidReady)
				{
					lockedModes.Add((string)RuntimeServices.Coerce(mode["mode"], typeof(string)));
				}
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "friendly"))
			{
				icon = (JSprite)((JObject)friendlyButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Friendly");
				button = friendlyButton;
				if (!sortedForTutorial && !hasGuild)
				{
					lockedModes.Add((string)RuntimeServices.Coerce(mode["mode"], typeof(string)));
				}
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "guildhunts"))
			{
				icon = (JSprite)((JObject)guildHuntButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Guild");
				button = guildHuntButton;
				if (!sortedForTutorial && !hasGuild)
				{
					lockedModes.Add((string)RuntimeServices.Coerce(mode["mode"], typeof(string)));
				}
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "tournament_token"))
			{
				icon = (JSprite)((JObject)tournamentButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Tournament");
				button = tournamentButton;
			}
			else if (RuntimeServices.EqualityOperator(mode["mode"], "special_battle"))
			{
				string battleId = GameDataCache.GetInstance().GetSpecialBattleId();
				// Without a special battle id, the mode is skipped outright: no bounds, no slot
				// and no lock.
				if (battleId == null)
				{
					index++;
					continue;
				}
				icon = (JSprite)((JObject)soloChallengeButton).FindComponent("Icon");
				icon.TrySetSprite(atlas, "Mode_Purple");
				button = soloChallengeButton;
			}
			// An explicit enabled false locks any mode, tutorial or not, on top of any lock added
			// above.
			if (mode.ContainsKey("enabled") && RuntimeServices.EqualityOperator(mode["enabled"], false))
			{
				lockedModes.Add((string)RuntimeServices.Coerce(mode["mode"], typeof(string)));
			}
			((JObject)button).SetVisible(true);
			((JObject)button).SetBounds(new Vector4(210f, 10f, 210f, (float)(5 + slot * 210)));
			// Only unlocked modes advance slot, so a locked button placed here shares the position
			// of the next unlocked one until the second pass moves it. For example, with zone, a
			// locked boss, then friendly, zone gets 1055, boss and friendly both get 1265, and
			// then boss moves to 1475.
			if (!lockedModes.Contains((string)RuntimeServices.Coerce(mode["mode"], typeof(string))))
			{
				slot++;
			}
			// Header, OnOff and Description texts sit under the icon. Each is shown with the
			// config code when its key exists and hidden otherwise.
			if (icon != null)
			{
				JDynamicText headerText = (JDynamicText)((JObject)icon).FindComponent("Header");
				JDynamicText onOffText = (JDynamicText)((JObject)icon).FindComponent("OnOff");
				JDynamicText descriptionText = (JDynamicText)((JObject)icon).FindComponent("Description");
				if (mode.ContainsKey("Header"))
				{
					((JObject)headerText).SetVisible(true);
					headerText.SetCode((string)RuntimeServices.Coerce(mode["Header"], typeof(string)));
				}
				else
				{
					((JObject)headerText).SetVisible(false);
				}
				if (mode.ContainsKey("OnOff"))
				{
					((JObject)onOffText).SetVisible(true);
					onOffText.SetCode((string)RuntimeServices.Coerce(mode["OnOff"], typeof(string)));
				}
				else
				{
					((JObject)onOffText).SetVisible(false);
				}
				if (mode.ContainsKey("Description"))
				{
					((JObject)descriptionText).SetVisible(true);
					descriptionText.SetCode((string)RuntimeServices.Coerce(mode["Description"], typeof(string)));
				}
				else
				{
					((JObject)descriptionText).SetVisible(false);
				}
			}
			index++;
		}
		// Second pass: locked modes take the slots after the last unlocked one, in the order they
		// were locked.
		index = 0;
		while (index < lockedModes.Count)
		{
			button = null;
			// Names map back to the same buttons as in the first pass. Locked buttons get a second
			// bound of 5 and a third of 140, where unlocked ones have 10 and 210.
			if (lockedModes[index] == "tournament_token")
			{
				button = tournamentButton;
			}
			else if (lockedModes[index] == "suramaDungeon")
			{
				button = pvpButton;
			}
			else if (lockedModes[index] == "boss")
			{
				button = bossButton;
			}
			else if (lockedModes[index] == "zone")
			{
				button = caveButton;
			}
			else if (lockedModes[index] == "zone_expert")
			{
				button = dungeonButton;
			}
			else if (lockedModes[index] == "friendly")
			{
				button = friendlyButton;
			}
			else if (lockedModes[index] == "guildhunts")
			{
				button = guildHuntButton;
			}
			else if (lockedModes[index] == "special_battle")
			{
				button = soloChallengeButton;
			}
			((JObject)button).SetBounds(new Vector4(210f, 5f, 140f, (float)(5 + slot * 210)));
			// slot continues from the first pass, so every locked button takes a distinct position
			// after the unlocked ones.
			slot++;
			index++;
		}
		// Runs after both passes, so the scroll area sees every button's final bounds.
		modeScroll.UpdateLayout();
	}

	/// <summary>
	/// Sorts modes by a fixed rank in descending order: boss 7, tournament_token 6, friendly 5,
	/// zone 4, guildhunts 3, zone_expert 2, suramaDungeon 1, and any other mode, such as
	/// special_battle, 0 and last. Returning 1 when first ranks lower puts it after second. Equal
	/// ranks return 0, and since Array.Sort is not stable, their relative order may change.
	/// </summary>
	private int CompareModes(System.Collections.Generic.Dictionary<string, object> first, System.Collections.Generic.Dictionary<string, object> second)
	{
		int firstRank = 0;
		int secondRank = 0;
		if (RuntimeServices.EqualityOperator(first["mode"], "boss"))
		{
			firstRank = 7;
		}
		else if (RuntimeServices.EqualityOperator(first["mode"], "suramaDungeon"))
		{
			firstRank = 1;
		}
		else if (RuntimeServices.EqualityOperator(first["mode"], "zone"))
		{
			firstRank = 4;
		}
		else if (RuntimeServices.EqualityOperator(first["mode"], "zone_expert"))
		{
			firstRank = 2;
		}
		else if (RuntimeServices.EqualityOperator(first["mode"], "guildhunts"))
		{
			firstRank = 3;
		}
		else if (RuntimeServices.EqualityOperator(first["mode"], "friendly"))
		{
			firstRank = 5;
		}
		else if (RuntimeServices.EqualityOperator(first["mode"], "tournament_token"))
		{
			firstRank = 6;
		}
		if (RuntimeServices.EqualityOperator(second["mode"], "boss"))
		{
			secondRank = 7;
		}
		else if (RuntimeServices.EqualityOperator(second["mode"], "suramaDungeon"))
		{
			secondRank = 1;
		}
		else if (RuntimeServices.EqualityOperator(second["mode"], "zone"))
		{
			secondRank = 4;
		}
		else if (RuntimeServices.EqualityOperator(second["mode"], "zone_expert"))
		{
			secondRank = 2;
		}
		else if (RuntimeServices.EqualityOperator(second["mode"], "guildhunts"))
		{
			secondRank = 3;
		}
		else if (RuntimeServices.EqualityOperator(second["mode"], "friendly"))
		{
			secondRank = 5;
		}
		else if (RuntimeServices.EqualityOperator(second["mode"], "tournament_token"))
		{
			secondRank = 6;
		}
		return firstRank < secondRank ? 1 : ((firstRank > secondRank) ? -1 : 0);
	}

	public override void ShowSection(string section)
	{
		// The scroll value is reset on every call. contentHidden fades the selector with the
		// transparent message, and any other section restores fixed bounds of (0, 0, 1020, 540).
		modeScroll.SetScrollValue(5f);
		if (section == "contentHidden")
		{
			selector.PlayAnimation((AnimationBase)new Message("transparent"));
		}
		else
		{
			selector.SetBounds(new Vector4(0f, 0f, 1020f, 540f));
			selector.ResetAnimation();
		}
		isOpen = false;
	}

	public virtual void Open(string pageName)
	{
		OpenFromLobby(pageName, false);
	}

	public virtual void OpenFromLobby(string pageName, bool fromLobby)
	{
		selector.SetVisible(true);
		// Back handlers are registered only for the lobby entry. Open passes false and leaves the
		// lobby's current handlers untouched.
		if (fromLobby)
		{
			lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(HideTower), (ICallable)new CompilerGenerated.ListCallback(OnTowerHidden));
		}
		selector.ResetAnimation();
		selector.SetVisible(true);
		// A null section here keeps the selector visible, whereas ShowTower passes contentHidden
		// and fades the selector out.
		tower.SelectTower(null, pageName);
		isOpen = false;
	}

	/// <summary>
	/// Shows the given offer with no network request. The tutorial coroutine calls it with the raid
	/// panel's current state.
	/// </summary>
	public virtual void OpenRaid(TimedOffer offer)
	{
		selector.SetVisible(true);
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(HideRaid), (ICallable)new CompilerGenerated.ListCallback(OnRaidHidden));
		selector.ResetAnimation();
		selector.SetVisible(true);
		raidPanel.ShowRaid(null, offer);
		isOpen = false;
	}

	public virtual bool IsDungeonOpen()
	{
		return dungeonPanel.IsActive();
	}

	/// <summary>
	/// Unlike HandleDungeonLoaded, no quest cycle is started and the selector stays visible behind
	/// the dungeon.
	/// </summary>
	public virtual void OpenDungeon()
	{
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(HideDungeon), (ICallable)new CompilerGenerated.ListCallback(OnDungeonHidden));
		selector.ResetAnimation();
		selector.SetVisible(true);
		dungeonPanel.ShowDungeon(null);
	}

	/// <summary>
	/// Passes null data, where HandleGuildHuntLoaded passes the server response.
	/// </summary>
	public virtual void OpenGuildHunt()
	{
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(HideGuildHunt), (ICallable)new CompilerGenerated.ListCallback(OnGuildHuntHidden));
		selector.ResetAnimation();
		selector.SetVisible(true);
		guildHuntPanel.ShowGuildHunt("contentHidden", (System.Collections.Generic.Dictionary<string, object>)null);
	}

	public virtual void ResumeBattle()
	{
		// Nothing happens without a special battle id. Otherwise the battle starts with
		// ReturnToLobby as its back step and the selector left visible.
		string battleId = GameDataCache.GetInstance().GetSpecialBattleId();
		if (battleId != null)
		{
			lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(ReturnToLobby), (ICallable)new CompilerGenerated.ListCallback(OnReturnedToLobby));
			selector.ResetAnimation();
			selector.SetVisible(true);
			lobby.StartSpecialBattle(battleId);
		}
	}

	private void OnBossClicked()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		// HandleDungeonLoaded ticks back the countdown raised here and opens the dungeon on
		// success.
		DFNetwork.GetInstance().RequestSpecialDungeon(DFNetwork.EXCEPTION_CB, (ICallable)new CompilerGenerated.ResultCallback(HandleDungeonLoaded));
	}

	private void OpenZone(string pageName)
	{
		LoadContext context = new LoadContext();
		context.pageName = pageName;
		// Tower data is fetched only when the session asks for a refresh. LoadCallbackHandler
		// carries pageName across the request and then shows the same page as the direct branch.
		if (GameSession.GetInstance().NeedsTowerRefresh())
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().RequestTowerData(DFNetwork.EXCEPTION_CB, (ICallable)new CompilerGenerated.ResultCallback(new LoadCallbackHandler(context, this).HandleLoadResult));
		}
		else
		{
			ShowTower(context.pageName);
		}
	}

	/// <summary>
	/// Reached directly or from LoadCallbackHandler. It fades the selector out before the tower
	/// opens in the contentHidden section, and ReturnFromTower restores the selector.
	/// </summary>
	private void ShowTower(string pageName)
	{
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(ReturnFromTower), (ICallable)new CompilerGenerated.ListCallback(OnTowerReturned));
		selector.ResetAnimation();
		selector.PlayAnimation((AnimationBase)new Message("Transparent"), 1f, false);
		tower.SelectTower("contentHidden", pageName);
	}

	private void OnRaidClicked()
	{
		// Checks run in order: a locked mode shows its popup, the suramaDungeon tutorial step goes
		// through the coroutine without a request, and otherwise the raid is requested.
		if (!GameSession.GetInstance().IsModeUnlocked("suramaDungeon"))
		{
			DFOverlay.GetInstance().ShowPopupByName("suramaDungeon");
		}
		else if (DFUITutorial.GetInstance().GetActiveStep() == "suramaDungeon")
		{
			StartCoroutine_Auto(RunTutorialRoutine());
		}
		else
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().RequestRaid(DFNetwork.EXCEPTION_CB, (ICallable)new CompilerGenerated.ResultCallback(HandleRaidLoaded));
		}
	}

	private void OnFriendlyClicked()
	{
		if (!GameSession.GetInstance().IsModeUnlocked("friendly"))
		{
			DFOverlay.GetInstance().ShowPopupByName("friendly");
		}
		else
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			// The friendly dungeon response goes to HandleGuildHuntLoaded, which shows it in the
			// guild hunt panel and rewrites an Action failed error.
			DFNetwork.GetInstance().RequestFriendlyDungeons(DFNetwork.EXCEPTION_CB, (ICallable)new CompilerGenerated.ResultCallback(HandleGuildHuntLoaded));
		}
	}

	private void OnGuildHuntClicked()
	{
		lobby.RefreshSpecialBattleFromNetwork();
	}

	private void OnTournamentClicked()
	{
		if (!GameSession.GetInstance().IsModeUnlocked("tournament_token"))
		{
			DFOverlay.GetInstance().ShowPopupByName("tournament_token");
		}
		else
		{
			lobby.RefreshMainOverlay();
		}
	}

	private void OnSpecialBattleClicked()
	{
		// Same as ResumeBattle, except the selector fades to transparent and RetryLobby is the
		// back step.
		string battleId = GameDataCache.GetInstance().GetSpecialBattleId();
		if (battleId != null)
		{
			lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(RetryLobby), (ICallable)new CompilerGenerated.ListCallback(OnRetryHidden));
			selector.ResetAnimation();
			selector.PlayAnimation((AnimationBase)new Message("Transparent"), 1f, false);
			lobby.StartSpecialBattle(battleId);
		}
	}

	public override void Close()
	{
		((JObject)this).SetVisible(true);
		isOpen = false;
	}

	/// <summary>
	/// Wraps the Boo generator so StartCoroutine_Auto can step it. Each call builds a fresh
	/// enumerator that starts at state 0.
	/// </summary>
	private IEnumerator RunTutorialRoutine()
	{
		return new CoroutineRunner(this).GetEnumerator();
	}

	public override bool IsOpen()
	{
		return (isOpen ? 1 : 0) == 5;
	}

	/// <summary>
	/// Read by the tutorial coroutine to open the raid the panel already holds.
	/// </summary>
	public virtual TimedOffer GetRaidState()
	{
		return raidPanel.GetRaidState();
	}

	internal void OpenFirstPage()
	{
		OpenZone("zone");
	}

	internal void NavigatePage()
	{
		// Expert zone needs zone progress of at least the required value and an allowed reset. For
		// example, with a requirement of 10 and progress of 9, the message receives the value 11,
		// one above the requirement.
		if (GameSession.GetInstance().GetModeProgress("zone") < GameRules.GetInstance().GetRequiredProgress())
		{
			string[] values = new string[1];
			values[0] = (GameRules.GetInstance().GetRequiredProgress() + 1).ToString();
			DFOverlay.GetInstance().ShowInfoMessage("lowActionReset", values, null);
		}
		else if (!GameRules.GetInstance().CanReset())
		{
			// The reset message receives a one-element array whose only entry is null.
			DFOverlay.GetInstance().ShowInfoMessage("exceeded_allowed_resets", new string[1], null);
		}
		else
		{
			OpenZone("zone_expert");
		}
	}

	/// <summary>
	/// Back step for OpenFromLobby. It closes the tower with the tutorial code and restores the
	/// selector at screen bounds, but unlike ReturnFromTower it does not relay the buttons.
	/// </summary>
	internal void HideTower()
	{
		tower.OnClosed("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
	}

	internal void OnTowerHidden(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	/// <summary>
	/// Back step for OpenRaid, with the same steps as HideTower applied to the raid panel.
	/// </summary>
	internal void HideRaid()
	{
		raidPanel.OnClosed("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
	}

	internal void OnRaidHidden(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	/// <summary>
	/// Back step for OpenDungeon. The dungeon panel is closed through OnPanelAction, not OnClosed.
	/// </summary>
	internal void HideDungeon()
	{
		dungeonPanel.OnPanelAction("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
	}

	internal void OnDungeonHidden(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	/// <summary>
	/// Back step for OpenGuildHunt, with the same steps as HideTower applied to the guild hunt
	/// panel.
	/// </summary>
	internal void HideGuildHunt()
	{
		guildHuntPanel.OnClosed("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
	}

	internal void OnGuildHuntHidden(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	/// <summary>
	/// Back step for ResumeBattle. After the lobby returns to main and the selector is restored,
	/// the buttons are relaid so the cooldown, raid and guild locks are checked again.
	/// </summary>
	internal void ReturnToLobby()
	{
		lobby.ReturnToMain();
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
		LayoutModeButtons();
	}

	internal void OnReturnedToLobby(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	internal void HandleDungeonLoaded(object error, int status, System.Collections.Generic.Dictionary<string, object> data)
	{
		DFOverlay.GetInstance().TickCountdown();
		// A truthy error or any status other than 200 shows the network's error text and returns,
		// leaving the back handlers and the session unchanged.
		if (RuntimeServices.ToBool(error) || status != 200)
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[1], null);
			return;
		}
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(ReturnFromDungeon), (ICallable)new CompilerGenerated.ListCallback(OnDungeonReturned));
		// questID and questTime must be present, since a missing key throws from the dictionary
		// indexer. Both are read before the session is updated from the same response.
		int questId = NullSettings.ToInt(data["questID"]);
		float questTime = NullSettings.ToFloat(data["questTime"]);
		GameSession.GetInstance().UpdateFromResponse(data);
		lobby.RefreshDisplay();
		// The quest cycle starts before the dungeon panel is shown in the contentHidden section.
		dungeonPanel.BeginCycle(questId, questTime);
		selector.ResetAnimation();
		selector.PlayAnimation((AnimationBase)new Message("Transparent"), 1f, false);
		dungeonPanel.ShowDungeon("contentHidden");
	}

	/// <summary>
	/// Back step after a loaded dungeon. It relays the buttons so the boss cooldown lock reflects
	/// the updated session.
	/// </summary>
	internal void ReturnFromDungeon()
	{
		dungeonPanel.OnPanelAction("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
		LayoutModeButtons();
	}

	internal void OnDungeonReturned(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	/// <summary>
	/// Back step for ShowTower. It closes the tower and relays the buttons with fresh session
	/// state.
	/// </summary>
	internal void ReturnFromTower()
	{
		tower.OnClosed("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
		LayoutModeButtons();
	}

	internal void OnTowerReturned(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	internal void HandleRaidLoaded(object error, int status, System.Collections.Generic.Dictionary<string, object> data)
	{
		DFOverlay.GetInstance().TickCountdown();
		if (!RuntimeServices.EqualityOperator(error, null) || status != 200)
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, data), new string[1], null);
			return;
		}
		// dungeonID and remaining are required keys, and remaining also selects the score layout.
		int dungeonId = NullSettings.ToInt(data["dungeonID"]);
		int remaining = NullSettings.ToInt(data["remaining"]);
		ScoreLayout scoreLayout = GameDataCache.GetInstance().GetScoreLayout(remaining);
		// Optional fields default to 0 and to empty strings. invasionScore is read as a float and
		// truncated for the offer, so 12.9 becomes 12.
		float invasionScore = 0f;
		if (data.ContainsKey("invasionScore"))
		{
			invasionScore = NullSettings.ToFloat(data["invasionScore"]);
		}
		string leaderName = string.Empty;
		string leaderPeerId = string.Empty;
		if (data.ContainsKey("leaderName"))
		{
			leaderName = data["leaderName"] as string;
		}
		if (data.ContainsKey("leaderPeerID"))
		{
			leaderPeerId = data["leaderPeerID"] as string;
		}
		// guildDungeons must exist as a key but becomes null if its value is not an array of
		// dictionaries.
		System.Collections.Generic.Dictionary<string, object>[] guildDungeons = data["guildDungeons"] as System.Collections.Generic.Dictionary<string, object>[];
		TimedOffer offer = new TimedOffer(scoreLayout, dungeonId, guildDungeons, (int)invasionScore, leaderName, leaderPeerId);
		// The session is updated from the response before the back handlers are set and the raid
		// panel is shown.
		GameSession.GetInstance().UpdateFromResponse(data);
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(ReturnFromRaid), (ICallable)new CompilerGenerated.ListCallback(OnRaidReturned));
		selector.ResetAnimation();
		selector.PlayAnimation((AnimationBase)new Message("Transparent"), 1f, false);
		raidPanel.ShowRaid("contentHidden", offer);
	}

	/// <summary>
	/// Back step after a loaded raid. It relays the buttons so the raid-ready lock is checked
	/// against the new state.
	/// </summary>
	internal void ReturnFromRaid()
	{
		raidPanel.OnClosed("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
		LayoutModeButtons();
	}

	internal void OnRaidReturned(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	internal void HandleGuildHuntLoaded(object error, int status, System.Collections.Generic.Dictionary<string, object> data)
	{
		DFOverlay.GetInstance().TickCountdown();
		if (!RuntimeServices.EqualityOperator(error, null) || status != 200)
		{
			string text = DFNetwork.GetInstance().GetErrorMessage(error, data);
			// The generic Action failed text is replaced with a message about having no friendly
			// dungeons, and other errors are shown unchanged.
			if (text == "Action failed")
			{
				text = "You do not have any friendly dungeons set!!";
			}
			DFOverlay.GetInstance().ShowInfoMessage(text, new string[1], null);
			return;
		}
		lobby.SetBackHandlers((ICallable)new CompilerGenerated.VoidCallback(ReturnFromGuildHunt), (ICallable)new CompilerGenerated.ListCallback(OnGuildHuntReturned));
		selector.ResetAnimation();
		selector.PlayAnimation((AnimationBase)new Message("Transparent"), 1f, false);
		// The full response is handed to the guild hunt panel as its data.
		guildHuntPanel.ShowGuildHunt("contentHidden", data);
	}

	/// <summary>
	/// Back step after a loaded guild hunt or friendly list. It closes the panel and relays the
	/// buttons.
	/// </summary>
	internal void ReturnFromGuildHunt()
	{
		guildHuntPanel.OnClosed("tutorial");
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
		LayoutModeButtons();
	}

	internal void OnGuildHuntReturned(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}

	/// <summary>
	/// Back step for OnSpecialBattleClicked, with the same steps as ReturnToLobby.
	/// </summary>
	internal void RetryLobby()
	{
		lobby.ReturnToMain();
		selector.ResetAnimation();
		selector.SetBounds(Message.ScreenBounds);
		selector.PlayAnimation((AnimationBase)new Message("style/Custom_Main"));
		selector.SetVisible(true);
		LayoutModeButtons();
	}

	internal void OnRetryHidden(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		Close();
	}
}
