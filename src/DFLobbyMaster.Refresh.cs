/*
 * Ties the lobby's buttons, sprite-load callbacks and server replies to its panels, overlay,
 * session and coroutines. Parameterless methods forward to one other member, and overloads taking
 * a sprite collection list and an animation list usually call a single panel member, though
 * several have empty bodies. The Run* methods call one member through a local alias of this. Each
 * Handle*Response method treats a truthy error, or a code other than an expected loaded value, as
 * failure; most then show or log a message and stop, and otherwise hand the data to GameSession,
 * the display or a coroutine. Whether DFOverlay.TickCountdown runs before that check or only on
 * failure differs from handler to handler.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Core;
using UnityEngine;

public partial class DFLobbyMaster : JObject
{
    /// <summary>
    /// Close handlers the open pages push (see the PushHandlers calls): each hands the page back
    /// with the lobby's out-code.
    /// </summary>
    internal void RefreshFriends()
    {
        // Delegates straight to ResetStatus. The two-list overload of the same name calls a member
        // on friendsPanel instead, so the two forms do not do the same thing.
        ResetStatus();
    }

    internal void ResetIdleStatus()
    {
        ResetStatus();
    }

    /// <summary>
    /// Only rebuilds the main panel. The two-list overload of ResetIdleMail has an empty body.
    /// </summary>
    internal void ResetIdleMail()
    {
        ResetMainPanel();
    }

    /// <summary>
    /// Calls ResetTeamHeroes, not the statusPanel member that the two-list RefreshStatus overload
    /// forwards to.
    /// </summary>
    internal void RefreshStatus()
    {
        ResetTeamHeroes();
    }

    internal void OpenStore()
    {
        // Passes the same loaded string that ResetIdleFusion, ConfigureDungeonAutoBattle and
        // RunOpenVipWithTab also pass, so OpenStore() and ResetIdleFusion() have identical
        // effects. The two-list OpenFusion overload calls Refresh with no argument instead.
        fusionPanel.Refresh(ScriptLoader.cda(20955));
    }

    internal void ResetIdleFusion()
    {
        fusionPanel.Refresh(ScriptLoader.cda(20955));
    }

    internal void RefreshGuildBattle()
    {
        // Shows the guild battle status directly. The two-list overload calls a member on
        // guildBattlePanel instead.
        ShowGuildBattleStatus();
    }

    /// <summary>
    /// The board is laid out again from the session's heroes, on its default page.
    /// </summary>
    internal void ResetIdleBoard()
    {
        // The entries field is tested only after BuildEntryList has run. If it is still null,
        // layout is skipped and the board stays as it was. Both ResetIdle() and
        // HandleRefreshResponse reach the layout through this method.
        BuildEntryList();
        // All four LayoutCharacters flags are false. A caller that needs any of them on must call
        // LayoutCharacters itself.
        if (entries != null)
            LayoutCharacters(false, false, false, false);
    }

    /// <summary>
    /// These run the sprite-loaded callback of the same name with no lists.
    /// </summary>
    internal void OpenGuild() { OpenGuild(null, null); }
    /// <summary>
    /// Because these wrappers pass null for both lists, the overloads they reach must not read
    /// them. The OpenGuild, OpenTeamHeroes, OpenFusion and PlayFusionFireworks overloads below
    /// ignore both arguments.
    /// </summary>
    internal void OpenTeamHeroes() { OpenTeamHeroes(null, null); }
    internal void OpenFusion() { OpenFusion(null, null); }
    internal void PlayFusionFireworks() { PlayFusionFireworks(null, null); }
    internal void OnSpecialBattleSpritesLoadedB() { OnSpecialBattleSpritesLoadedB(null, null); }

    /// <summary>
    /// This overload has the same signature as RefreshLeaderboard, which HandleLeaderboardResponse
    /// wraps in a ListCallback. The list arguments are ignored here; in this file only the
    /// statusPanel overloads forward collections and animations.
    /// </summary>
    internal void RefreshFriends(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        friendsPanel.__n90f8f3799c4afcc3418d9c26();
    }

    internal void RunOpenQuests()
    {
        // The local is the same reference as this, so the call behaves exactly as a direct call.
        // What a Run* method does is set by its target, not its name: this one reloads the board
        // start.
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ReloadBoardStart();
    }

    internal void OpenStore(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        storePanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunRefreshStatus()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshStatus();
    }

    internal void OpenTeamHeroes(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // The team heroes overloads (OpenTeamHeroes, List, Detail, Roster, Overview, Summary) all
        // make this same call with a null argument.
        teamHeroesPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void RunOpenVip()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Starts the special battle routine. RunOpenVipAndClearOverlay does the same and then also
        // resets the overlay position.
        dFLobbyMaster.StartSpecialBattleRoutine();
    }

    internal void OpenGuild(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        guildPanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunResetIdleStatus()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ResetIdleStatus();
    }

    internal void OpenSpecialBattle(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // This overload, OpenSpecialBattleList and OpenDungeonAndSpecial all call Close on
        // specialBattlePanel.
        specialBattlePanel.Close();
    }

    internal void RunResetIdleGuild()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartRankingRoutine();
    }

    /// <summary>
    /// This overload is empty, so wrapping it as a ListCallback gives a no-op. ResetIdleMail,
    /// ResetIdleFusion, ResetIdleStatus, ResetIdleLeaderboard, ResetIdleGuild, ResetIdleQuest,
    /// ResetIdlePackages, ResetIdleBoardSlots and ResetIdleAccount are empty in the same way.
    /// </summary>
    internal void ResetIdleBoard(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    /// <summary>
    /// RunResetIdleGuild, RunResetIdleGuildOnLoad and RunResetIdleGuildOnShow all start the same
    /// ranking routine, so their effects are identical.
    /// </summary>
    internal void RunResetIdleGuildOnLoad()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartRankingRoutine();
    }

    internal void ResetIdleMail(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void RunResetIdleGuildOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartRankingRoutine();
    }

    internal void ResetIdleFusion(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void RunResetIdleQuest()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Both this method and RunResetIdleQuestOnShow start the shop routine.
        dFLobbyMaster.StartShopRoutine();
    }

    internal void RefreshGuildBattle(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        guildBattlePanel.__na5ce23e033ca0f42f51b3cc7();
    }

    internal void RunOpenGuild()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.OpenGuild();
    }

    internal void ResetIdleStatus(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void RunResetIdleBoardSlots()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Both this method and RunResetIdleBoardSlotsOnShow start the inbox routine.
        dFLobbyMaster.StartInboxRoutine();
    }

    internal void ResetIdleLeaderboard(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void ToggleGuildChatVisibility()
    {
        // The guild panel call runs first. chattingMiniPanel is then cast to JObject to reach its
        // flag setter. The flag is true when the loaded number is nonzero, and each of the four
        // chat toggles reads its own loaded number.
        guildPanel.__n347c075797ba234cb75d7b8c();
        ((JObject)chattingMiniPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136104) != 0);
    }

    internal void ToggleGuildChatMessages()
    {
        guildPanel.__n91db6b7e7991c45589b9600d();
        ((JObject)chattingMiniPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136108) != 0);
    }

    internal void ToggleChampionRoadChat()
    {
        // The two Champion Road methods differ only in Show versus Hide and in which loaded number
        // sets the chat panel flag.
        championRoadPanel.Show();
        ((JObject)chattingMiniPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136112) != 0);
    }

    internal void ToggleChampionRoadAlerts()
    {
        championRoadPanel.Hide();
        ((JObject)chattingMiniPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136116) != 0);
    }

    internal void ShowNoticeOverlay2()
    {
        // The popup is chosen by a name loaded through ScriptLoader.cda, so it only opens if the
        // overlay knows that name.
        DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(170987));
    }

    internal void RunRefreshGuildBattle()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshGuildBattle();
    }

    internal void ShowErrorOverlay()
    {
        DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(13687));
    }

    internal void RunRefreshFriends()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshFriends();
    }

    internal void RefreshStatus(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // Five overloads (RefreshStatus, Details, Summary, Badge, Full) forward both lists
        // unchanged to the same statusPanel member, so null lists arrive there as null.
        statusPanel.__n90f8f3799c4afcc3418d9c26(collections, animations);
    }

    internal void RunRefreshFriendsOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshFriends();
    }

    internal void RefreshStatusDetails(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        statusPanel.__n90f8f3799c4afcc3418d9c26(collections, animations);
    }

    internal void RunOpenStore()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.OpenStore();
    }

    internal void OpenFusion(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        fusionPanel.Refresh();
    }

    internal void PlayFusionFireworks(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        fusionPanel.Refresh();
        // The two flags come from separate loaded numbers. The fireworks root and the emblem
        // sprite can therefore end up in different states.
        FireworksRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136120) != 0);
        ((JObject)emblemSprite).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136124) != 0);
        // This call starts the shared fireworks instance only after fusionPanel has refreshed and
        // both visibility flags are set.
        DFFireWorks.GetInstance().__n01ba4719c80b6fe911b091a7();
    }

    internal void OpenSkillTree(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        skillTreePanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunOpenTeamHeroes()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.OpenTeamHeroes();
    }

    internal void OpenDungeon(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // OpenDungeon, OpenDungeonList and OpenDungeonAndSpecial pass null here.
        // ConfigureDungeonAutoBattle passes a loaded string instead.
        dungeonPanel.HandleViewChange(null);
    }

    internal void HandleRefreshResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // In this handler the countdown ticks before the result is checked, so it advances on both
        // success and failure.
        DFOverlay.GetInstance().TickCountdown();
        // Failure is either an error that RuntimeServices.ToBool treats as true, or any code other
        // than the loaded expected value. A null error with the right code counts as success.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136128))
        {
            // The message text comes from DFNetwork, built from error and data. The options array
            // has a loaded length, and every element is null.
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136132)], null);
            return;
        }
        // The session member receives the data before RefreshDisplay and the board rebuild run, so
        // those redraws follow the session update.
        List<LevelRecord> entries = GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
        RefreshDisplay();
        // The board layout goes through ResetIdleBoard, which skips layout if the entries field is
        // null.
        dFLobbyMaster.ResetIdleBoard();
    }

    internal void RunResetIdleMail()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ResetIdleMail();
    }

    internal void OpenQuests(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        questPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void RunResetIdleFusion()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ResetIdleFusion();
    }

    internal void OpenDungeonList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        dungeonPanel.HandleViewChange(null);
    }

    internal void ConfigureDungeonAutoBattle()
    {
        // Unlike the other dungeon view calls, this one passes the loaded string. The accessor
        // chain is then fetched again for each of the two calls that follow.
        dungeonPanel.HandleViewChange(ScriptLoader.cda(20955));
        // A flag derived from a loaded number is set first. The following call on the same chain
        // then runs with that flag already applied.
        __n4c989e7b0bdd8d9c81d6e18d().__n3fdcec7127c292721142649c().__n9427d19d6d0843d72c516cc2(AssemblyLoader.ccv(136136) != 0);
        __n4c989e7b0bdd8d9c81d6e18d().__n3fdcec7127c292721142649c().__n3ddef33d0729aa4cfb413619();
    }

    internal void RunResetIdleStatusOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ResetIdleStatus();
    }

    internal void OpenDungeonAndSpecial(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        dungeonPanel.HandleViewChange(null);
        specialBattlePanel.Close();
    }

    internal void RunResetIdleStatusOnHide()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ResetIdleStatus();
    }

    internal void OpenSpecialBattleList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        specialBattlePanel.Close();
    }

    internal void RunRefreshStatusOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshStatus();
    }

    internal void OpenTeamHeroesList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        teamHeroesPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void RunOpenFusion()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.OpenFusion();
    }

    internal void OpenTeamHeroesDetail(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        teamHeroesPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void RunFusionFireworks()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.PlayFusionFireworks();
    }

    internal void OpenTeamHeroesRoster(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        teamHeroesPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void RunOpenQuestsOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ReloadBoardStart();
    }

    internal void OpenStoreList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        storePanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void ShowBoardsThenDungeon()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // BoardCharacters must have an element at the loaded index, or the indexer throws before
        // the mission routine starts. The float argument is also a loaded number.
        BoardCharacters[AssemblyLoader.ccv(136140)].__n564521f665be2c789b876705((float)AssemblyLoader.ccv(136144));
        dFLobbyMaster.StartMissionRoutine();
    }

    internal Coroutine StartRefreshLoop()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Returns Unity's Coroutine handle, so a caller can keep it and stop the reload routine
        // with StopCoroutine.
        return dFLobbyMaster.StartCoroutine(dFLobbyMaster.ReloadRoutine());
    }

    internal void OpenSkillTreeList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        skillTreePanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunOpenDungeonList()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Despite its name, this method starts the reward claim.
        dFLobbyMaster.ClaimRewardStart();
    }

    internal void OpenMagicLab(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        magicLabPanel.Tick();
    }

    internal void RunOpenSpecialBattleList()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Despite its name, this method runs ConfirmStart.
        dFLobbyMaster.ConfirmStart();
    }

    internal void OpenMagicLabList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        magicLabPanel.Tick();
    }

    internal void HandleLeaderboardResponse(object error, int code, Dictionary<string, object> data)
    {
        // As in HandleRefreshResponse, the countdown ticks before the result is checked.
        DFOverlay.GetInstance().TickCountdown();
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136148))
        {
            // On failure this handler shows fixed loaded text rather than the DFNetwork message
            // the other handlers use.
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(171826), new string[AssemblyLoader.ccv(136152)], null);
            return;
        }
        // The two callbacks are registered before leaderboardPanel receives the data.
        // RefreshLeaderboard is passed as the list-taking callback and RunOpenTeamHeroesDetail,
        // which shows the chat panel, as the parameterless one.
        __n4ff41ff56dd37f40c7b22378((Boo.Lang.ICallable)new VoidCallback(RunOpenTeamHeroesDetail), (Boo.Lang.ICallable)new ListCallback(RefreshLeaderboard));
        leaderboardPanel.__n23a16713e7018f848ca11f4d(data);
    }

    internal void RunOpenTeamHeroesDetail()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowChatPanel();
    }

    internal void RefreshLeaderboard(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        leaderboardPanel.__n90f8f3799c4afcc3418d9c26();
    }

    internal void HandleRefreshTimeResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        DFOverlay.GetInstance().TickCountdown();
        // Only a successful reply reaches the lastCheck update, so a failed request leaves the
        // previous time in place.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136156))
        {
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136160)], null);
            return;
        }
        // The local clock time is stored before the room routine starts, so that routine and later
        // checks see the new value.
        lastCheck = DateTime.Now;
        // The reply data goes to LoadRoomRoutine unchanged.
        StartCoroutine_Auto(dFLobbyMaster.LoadRoomRoutine(data));
    }

    internal void RunOpenStoreList()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Opens the friends panel. RunOpenMagicLab, RunRefreshLeaderboard and
        // RunRefreshFriendsList below hide the friends, settings and mail panels respectively.
        dFLobbyMaster.OpenFriendsPanel();
    }

    internal void OpenMissions(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // The two missions overloads ignore the lists and only show missionPanel.
        missionPanel.ShowPanel();
    }

    internal void RunOpenMagicLab()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.HideFriendsPanel();
    }

    internal void RefreshFriendsList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        friendsPanel.__n90f8f3799c4afcc3418d9c26();
    }

    internal void RunRefreshLeaderboard()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.HideSettingsPanel();
    }

    internal void RefreshSettings(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        settingsPanel.__n90f8f3799c4afcc3418d9c26();
    }

    internal void RunRefreshFriendsList()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.HideMailPanel();
    }

    internal void RefreshMail(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        mailPanel.__n90f8f3799c4afcc3418d9c26();
    }

    internal void RefreshAllPanels()
    {
        // Only calls OnStatusUpdated. Any panel updates come from that method.
        OnStatusUpdated();
    }

    internal void OpenSoulDetail(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        soulDetailPanel.SetPanelShown();
    }

    internal void RunRefreshSettings()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowTeamHeroes();
    }

    internal void RefreshStatusSummary(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        statusPanel.__n90f8f3799c4afcc3418d9c26(collections, animations);
    }

    internal void RunRefreshMail()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowSoulDetail();
    }

    internal void RefreshStatusBadge(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        statusPanel.__n90f8f3799c4afcc3418d9c26(collections, animations);
    }

    internal void RunOpenSoulDetail()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowGuildBattle();
    }

    internal void RefreshStatusFull(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        statusPanel.__n90f8f3799c4afcc3418d9c26(collections, animations);
    }

    internal void ToggleAudio()
    {
        // The flag is turned into 0 or 1 and compared with a loaded number, and SetAutoMode
        // receives the result of that comparison. isAudioOn itself is not changed here.
        SetAutoMode((isAudioOn ? 1 : 0) == AssemblyLoader.ccv(136164));
    }

    internal void QuitGame()
    {
        // Application.Quit has no effect inside the Unity editor, only in a built player.
        Application.Quit();
    }

    internal void ShowLogoutOverlay()
    {
        // Only closes the overlay's current message. No session or account state is touched here.
        DFOverlay.GetInstance().CloseMessage();
    }

    internal void RunOpenQuestsOnLoad()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ReloadBoardStart();
    }

    internal void OpenStoreOverview(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        storePanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunRefreshStatusOnLoad()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshStatus();
    }

    internal void OpenTeamHeroesOverview(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        teamHeroesPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void HandleHeaderResponse(object error, int code, Dictionary<string, object> data)
    {
        // This handler never ticks the countdown. A failure is only logged through Debug.LogError,
        // with no overlay message.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136168))
        {
            UnityEngine.Debug.LogError(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data));
            return;
        }
        // Each key is handled on its own. A key absent from data leaves the matching state
        // unchanged, and on success data is read directly, so it is expected to be non-null.
        if (data.ContainsKey(ScriptLoader.cda(171865)))
        {
            ((JObject)HeaderButton).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(158006)).__naa885d1d2fc9879a4af1d726(RuntimeServices.UnboxBoolean(data[ScriptLoader.cda(171865)]));
        }
        if (data.ContainsKey(ScriptLoader.cda(171912)))
        {
            // This entry goes through NullSettings.ToBool rather than a direct unbox.
            GameSession.GetInstance().__n7cb7c4547cf2653590d7a9ac(NullSettings.ToBool(data[ScriptLoader.cda(171912)]));
        }
        // RefreshDisplay runs on every successful reply, even when neither key was present.
        RefreshDisplay();
    }

    internal void HandleSimpleResponse(object error, int code, Dictionary<string, object> data)
    {
        DFOverlay.GetInstance().TickCountdown();
        // Both branches show a message: the DFNetwork text on failure, or fixed loaded text on
        // success. No data is stored either way.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136172))
        {
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136176)], null);
        }
        else
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(114008), new string[AssemblyLoader.ccv(136180)], null);
        }
    }

    internal void RunRefreshStatusFull()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowGuildBattleStatus();
    }

    internal void OpenAccountStats(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        accountStatsPanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunOpenStoreOverview()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowRoomStatus();
    }

    internal void OpenAccountStatsDetail(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        accountStatsPanel.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunOpenTeamHeroesOverviewNow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.ShowEventList();
    }

    internal void OpenEventMap(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        eventMap.__n5ef358b2b0d9ec7733f53e68();
    }

    internal void RunOpenAccountStats()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.RefreshEventButtons();
    }

    internal void RequestSessionLogin()
    {
        // The steps set up the game session member and accountSession in this order, and only then
        // is accountSession passed on with a null second argument.
        GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0c5490ca2f6d61c2d410e790(AssemblyLoader.ccv(136184));
        // accountSession is given the value returned by its own getter.
        accountSession.__nb4cc09a903fa62a167ff8ad0(accountSession.__n9d1e0e2d9459d06523ad13e2());
        accountSession.__nf299791cddd3d6664f667084(AssemblyLoader.ccv(136188));
        __nd388221116240aed3ee378a5(accountSession, null);
    }

    internal void HandleSessionDataResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // From here on, several handlers tick the countdown only inside the failure branch. A
        // successful reply passes to its coroutine without a tick.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136192))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136196)], null);
        }
        else
        {
            // The reply data goes unchanged to the event list routine.
            dFLobbyMaster.StartEventListRoutine(data);
        }
    }

    internal void RunOpenEventMap()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartDungeonRoutine();
    }

    internal void OpenPvpPanel(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // OpenPvpPanel and OpenPvpPanelReset differ only in which loaded number sets the toggle
        // flag before the panel is shown.
        PvpToggle.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136200) != 0);
        pvpPanel.ShowPanel();
    }

    internal void RunOpenEventMapOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartDungeonRoutine();
    }

    internal void OpenPvpPanelReset(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        PvpToggle.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(136204) != 0);
        pvpPanel.ShowPanel();
    }

    internal void RunOpenVipWithTab()
    {
        // RunOpenVipWithTab passes a loaded string, while OpenVipDefault passes null. These are
        // the only two inputs HandleAction receives in this file.
        vipPanel.HandleAction(ScriptLoader.cda(20955));
    }

    internal void OpenVipDefault(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        vipPanel.HandleAction(null);
    }

    internal void HandleSessionStartResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // This handler and HandleAuthResponse share the same check and the same GameSession call
        // on success, and differ only in which coroutine receives data.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136208))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136212)], null);
            return;
        }
        GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(data);
        // MagiclabRoutine gets the data after GameSession has already consumed it.
        StartCoroutine_Auto(dFLobbyMaster.MagiclabRoutine(data));
    }

    internal void RunOpenPvpPanel()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartMagiclabRoutine();
    }

    internal void OpenPackages(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        packagesPanel.HidePanel();
    }

    internal void HandleAuthResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136216))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136220)], null);
            return;
        }
        GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(data);
        // PvpRoutine receives the same data that was just passed to GameSession.
        StartCoroutine_Auto(dFLobbyMaster.PvpRoutine(data));
    }

    internal void RunOpenPvpPanelReset()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartPvpRoutine();
    }

    internal void OpenPackagesList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        packagesPanel.HidePanel();
    }

    internal void HandleNameResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // On success, the code below skips straight to the coroutine without ticking the
        // countdown.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136224))
        {
            string text = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data);
            // A failure whose DFNetwork text equals this one loaded string is not reported to the
            // player. Any other failure text is shown, after which the handler stops.
            if (text != ScriptLoader.cda(171959))
            {
                DFOverlay.GetInstance().TickCountdown();
                DFOverlay.GetInstance().ShowInfoMessage(text, new string[AssemblyLoader.ccv(136228)], null);
                return;
            }
            // For that one message the handler falls through with data cleared. PvpEntryRoutine
            // therefore runs with null data as well as on success, and must cope with null.
            data = null;
        }
        // StartCoroutine is used here, where the other handlers use StartCoroutine_Auto.
        StartCoroutine(dFLobbyMaster.PvpEntryRoutine(data));
    }

    internal void RunOpenVipAndClearOverlay()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartSpecialBattleRoutine();
        // The overlay position is reset after the routine has been started.
        DFOverlay.GetInstance().ResetCurrentPosition();
    }

    internal void ReloadGuildAndProgress(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // The guild panel call, the overlay reset, the special battle wrapper (which passes null
        // lists) and the slider update run in this order.
        guildPanel.__n5ef358b2b0d9ec7733f53e68();
        DFOverlay.GetInstance().ResetCurrentPosition();
        // This reaches the OnSpecialBattleSpritesLoadedB overload through the parameterless
        // wrapper, which supplies null for both lists.
        dFLobbyMaster.OnSpecialBattleSpritesLoadedB();
        ((JObject)ProgressSlider).__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(136232));
    }

    internal void HandleSessionCoroutineResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // The next three handlers share this shape: tick and show the message only on failure,
        // otherwise start one coroutine with the data.
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136236))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136240)], null);
        }
        else
        {
            StartCoroutine_Auto(dFLobbyMaster.SpecialBattleEntryRoutine(data));
        }
    }

    internal void RunReloadGuildAndProgress()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartGuildRoutine();
    }

    internal void ResetIdleGuild(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void HandleStatsResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136244))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136248)], null);
        }
        else
        {
            StartCoroutine_Auto(dFLobbyMaster.SpecialBattleRetryRoutine(data));
        }
    }

    internal void RunOpenPackages()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartDungeonEventRoutine();
    }

    internal void ResetIdleQuest(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void RunResetIdleQuestOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartShopRoutine();
    }

    internal void RefreshGuildBattleList(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        guildBattlePanel.__na5ce23e033ca0f42f51b3cc7();
    }

    internal void HandleTeamResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        // The countdown ticks before the check, as in HandleRefreshResponse.
        DFOverlay.GetInstance().TickCountdown();
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136252))
        {
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136256)], null);
            return;
        }
        // On success the session first receives a loaded string, then the raw data, then the parse
        // call.
        GameSession.GetInstance().__n2d37035d29adb13da1bc43a5(ScriptLoader.cda(171984));
        GameSession.GetInstance().__nc79b932e1e1da3c0e098e5ad(data);
        List<LevelRecord> list = GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
        // The display is redrawn before the attendance branch, so it reflects the data just
        // stored.
        RefreshDisplay();
        Dictionary<string, object> dictionary = GameSession.GetInstance().__na4189a3ea2a3a65ff645917d();
        // Which attendance popup appears depends on whether the session returns a dictionary. A
        // non-null dictionary also starts ApplyServerData with it.
        if (dictionary != null)
        {
            DFOverlay.GetInstance().ShowAttendanceDay(GameSession.GetInstance().__n5997c763bd78d24edb6c453d());
            dFLobbyMaster.StartCoroutine_Auto(dFLobbyMaster.ApplyServerData(dictionary));
        }
        else
        {
            // If the key is present, its value is converted with NullSettings.ToInt and a loaded
            // offset is added, so a stored 3 shows as 3 plus that offset. If the key is absent, a
            // separate loaded number is used instead.
            DFOverlay.GetInstance().ShowAttendanceReward((!data.ContainsKey(ScriptLoader.cda(172005))) ? AssemblyLoader.ccv(136264) : (NullSettings.ToInt(data[ScriptLoader.cda(172005)]) + AssemblyLoader.ccv(136260)));
        }
    }

    internal void HandleMailResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136268))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136272)], null);
        }
        else
        {
            // The mail reply goes to RefreshSpecialBattleRoutine.
            StartCoroutine_Auto(dFLobbyMaster.RefreshSpecialBattleRoutine(data));
        }
    }

    internal void RunResetIdlePackages()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartEventRoutine();
    }

    internal void ResetIdlePackages(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void RunOpenTeamHeroesSummary()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Starts the mail routine despite its name.
        dFLobbyMaster.StartMailRoutine();
    }

    internal void ResetIdleBoardSlots(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void RunResetIdleAccount()
    {
        DFLobbyMaster dFLobbyMaster = this;
        // Starts the notice routine. HandleSettingsResponse passes its data to NoticeEntryRoutine.
        dFLobbyMaster.StartNoticeRoutine();
    }

    internal void OpenTeamHeroesSummary(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        teamHeroesPanel.__n5ef358b2b0d9ec7733f53e68(null);
    }

    internal void HandleSettingsResponse(object error, int code, Dictionary<string, object> data)
    {
        DFLobbyMaster dFLobbyMaster = this;
        if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(136276))
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(136280)], null);
        }
        else
        {
            StartCoroutine_Auto(dFLobbyMaster.NoticeEntryRoutine(data));
        }
    }

    internal void RunResetIdleBoardSlotsOnShow()
    {
        DFLobbyMaster dFLobbyMaster = this;
        dFLobbyMaster.StartInboxRoutine();
    }

    internal void ResetIdleAccount(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    /// <summary>
    /// These nested classes only hold fields; none has a constructor or methods. Several wrap a
    /// single LevelRecord under different names.
    /// </summary>
    [Serializable]
    internal sealed class LobbyOptions
    {
        internal bool IsActive;
    }

    [Serializable]
    internal sealed class DialogPanel
    {
        internal JTimer Timer;
    }

    [Serializable]
    internal sealed class CounterState
    {
        internal int Count;
    }

    [Serializable]
    internal sealed class NamedRecord
    {
        internal string Name;

        internal LevelRecord Item;
    }

    [Serializable]
    internal sealed class RewardHolder
    {
        internal LevelRecord Record;
    }

    [Serializable]
    internal sealed class ItemData
    {
        internal LevelRecord Record;
    }

    [Serializable]
    internal sealed class EntryData
    {
        internal LevelRecord Record;
    }

    [Serializable]
    internal sealed class ItemHolder
    {
        internal LevelRecord Record;
    }

    [Serializable]
    internal sealed class LoadRequest
    {
        internal LevelRecord Record;
    }

    [Serializable]
    internal sealed class ButtonView
    {
        internal LevelRecord Record;
    }

    /// <summary>
    /// A slot holds two buttons, two single records and a record array. Index is a plain int, and
    /// nothing in the class ties it to the bounds of Entries.
    /// </summary>
    [Serializable]
    internal sealed class BattleSlotView
    {
        internal GameObject Root;

        internal GameObject Highlight;

        internal DFButton2 PrimaryButton;

        internal DFButton2 SecondaryButton;

        internal LevelRecord First;

        internal LevelRecord Second;

        internal LevelRecord[] Entries;

        internal int Index;
    }

    /// <summary>
    /// IsLocked and IsSelected are separate flags. Nothing in this class stops both being true at
    /// once.
    /// </summary>
    [Serializable]
    internal sealed class CardView
    {
        internal GameObject Root;

        internal GameObject Badge;

        internal bool IsLocked;

        internal bool IsSelected;

        internal DFButton2 Button;

        internal LevelRecord Data;
    }
}
