/*
 * Builds and wires a large screen of UI objects. Initialize resolves many children by keys from
 * ScriptLoader.cda, stores them in fields, gives panels, NPCs and the account bar a reference back
 * to this object, and registers VoidCallback handlers on buttons. Sizes, indices, flags and tuning
 * values are read through AssemblyLoader.ccv and AssemblyLoader.uiy instead of being written
 * inline. After Initialize, other code reaches the panels through the virtual getters,
 * RefreshIfDue rate-limits calls into ProcessNextCall by real time, and three banner methods reset
 * and restyle one shared emblem sprite before starting an effect on it. Initialize must run before
 * any getter or handler that reads the fields it fills.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core;
using CompilerGenerated;

[Serializable]
public partial class DFLobbyMaster : JObject {
    /// <summary>
    /// Set only through SetGame and returned by GetGame and its forwarding method; it stays null
    /// until SetGame is called.
    /// </summary>
    DFGame game;
    DFAccountBar accountBar;
    /// <summary>
    /// Captured in Initialize from accountBar.__n37421fb83261f3ac6e20752a right after the bar is
    /// resolved. heroRootOffset, eventOffset and buttonRowBounds are captured the same way from
    /// their own objects.
    /// </summary>
    Vector4 accountBarOffset;
    JObject topBar;
    JUIScrollableArea scrollArea;
    JSprite scrollTitleSprite;
    JObject scrollContent;
    /// <summary>
    /// Sized by AssemblyLoader.ccv(132187). Initialize writes three slots at indices from other ccv
    /// lookups, so the length must exceed each of those indices or the assignment throws
    /// IndexOutOfRangeException.
    /// </summary>
    JSprite[] progressSprites;
    JObject scrollFooter;
    JObject bottomBar;
    /// <summary>
    /// Given its value in the constructor from AssemblyLoader.ccv(136284).
    /// </summary>
    float refreshCooldown;
    /// <summary>
    /// Length comes from AssemblyLoader.ccv(132203). Each slot is filled and then configured inside
    /// the for loop in Initialize.
    /// </summary>
    DFBoardCharacter[] BoardCharacters;
    List<LevelRecord> entries;
    List<string> pendingMessages;
    List<string> uniqueKeys;
    JObject PvpToggle;
    Vector4 buttonRowBounds;
    JDynamicText levelText;
    DFButton2 firstButton;
    JDynamicText rankText;
    DFButton2 secondButton;
    JDynamicText progressText;
    DFButton2 thirdButton;
    JTimer refreshTimer;
    JObject heroRoot;
    Vector4 heroRootOffset;
    DFFriendsPanel friendsPanel;
    DFButton2 mainButton;
    DFSettingsPanel settingsPanel;
    DFButton2 backButton;
    DFMailPanel mailPanel;
    DFButton2 HeaderButton;
    DFButton2 createButton;
    DFEventPanel eventPanel;
    Vector4 eventOffset;
    JDynamicText eventTitleText;
    JSprite eventSprite;
    JDynamicText eventLabel;
    DFButton2 arenaButton;
    JObject bottomPanel;
    DFButton2 channelButton;
    DFDungeonPanel dungeonPanel;
    DFButton2 teamButton;
    DFTeamHeroesPanel teamHeroesPanel;
    DFButton2 mailButton;
    DFStorePanel storePanel;
    DFButton2 eventButton;
    DFMagiclabPanel magicLabPanel;
    DFSoulDetailPanel soulDetailPanel;
    DFButton2 rankButton;
    DFSpecialBattlePanel specialBattlePanel;
    DFButton2 battleButton;
    DFPvpPanel pvpPanel;
    DFRewardTierPanel rewardTierPanel;
    DFQuickQuestBar quickQuestBar;
    DFChattingMiniPanel chattingMiniPanel;
    JObject buttonContainer;
    DFStatusPanel statusPanel;
    DFFusionPanel fusionPanel;
    DFPartyHPMeter partyHpMeter;
    JObject FireworksRoot;
    JSprite emblemSprite;
    bool isOpen;
    bool isOpeningUnit;
    JObject rosterPanel;
    DFAccountStatsPanel accountStatsPanel;
    DFVipPanel vipPanel;
    DFEventMap eventMap;
    DFSkillTreePanel skillTreePanel;
    DFButton2 timerButton;
    DFChampionRoadPanel championRoadPanel;
    DFMissionPanel missionPanel;
    List<tk2dSpriteAnimation> spriteAnimations;
    List<GameObject> sceneObjects;
    DFButton2 ProgressSlider;
    JDynamicText headerText;
    /// <summary>
    /// This stack, cancelHandlers and panelStack are created in Initialize, not in the constructor,
    /// so they are null on a constructed but uninitialized instance.
    /// </summary>
    Stack<Boo.Lang.ICallable> closeHandlers;
    Stack<Boo.Lang.ICallable> cancelHandlers;
    Stack<string> panelStack;
    /// <summary>
    /// Real-time stamp of the last call that RefreshIfDue let through. It starts at 0, so the first
    /// call passes once Time.realtimeSinceStartup exceeds RefreshThrottle.
    /// </summary>
    float lastRefreshTime;
    string currentTab;
    string previousTitle;
    bool isBusy;
    DFLeaderboardPanel leaderboardPanel;
    DFButton2 leaderboardButton;
    DFQuestPanel questPanel;
    DFButton2 previewButton;
    JAnimatedSprite alertSprite;
    DFPreviewPanel previewPanel;
    DFMiniPartyPanel miniPartyPanel;
    DFPartySelectionPanel partySelectionPanel;
    DFRoulette roulette;
    DFNPC guideNpc;
    DFNPC merchantNpc;
    DFNPC tertiaryNpc;
    DFNPC quaternaryNpc;
    DFEventNPC eventNpc;
    DFNPC questNpc;
    DFNPC guildNpc;
    DFNPC extraNpc;
    DFButton2 rewardButton;
    DFButton2 refreshButton;
    DFPackagesPanel packagesPanel;
    DFButton2 giftButton;
    DFGuildPanel guildPanel;
    DFGuildBattlePanel guildBattlePanel;
    /// <summary>
    /// Filled through a local array in Initialize and assigned only after both lookups have run.
    /// </summary>
    JAnimatedSprite[] animatedSprites;
    string pendingAction;
    RewardDescriptor pendingMessage;
    bool isLoaded;
    bool isSuspended;
    DateTime lastRefresh;
    PlayerStats accountSession;
    string pendingLabel;
    bool isRetrying;
    List<AudioClip> audioClips;
    /// <summary>
    /// Assigned at the very end of Initialize, after every lookup has succeeded.
    /// </summary>
    bool isPending;
    float scrollOffset;
    int[] counters;
    DFCostumeBannerPanel costumeBannerPanel;
    /// <summary>
    /// Unlike the three stacks above, this one is created in the constructor and so exists before
    /// Initialize runs.
    /// </summary>
    Stack<float> zDepthStack;
    string lastRoute;
    Dictionary<string, object> localStrings;
    Dictionary<string, object> settingsData;
    GameObject bannerObject;
    bool bannerVisible;
    bool isAudioOn;
    bool isLoggedIn;
    DateTime lastCheck;

    [NonSerialized]
    static float TransitionDuration = AssemblyLoader.uiy(136292);
    [NonSerialized]
    static float BannerDuration = AssemblyLoader.uiy(136296);
    [NonSerialized]
    static float RefreshThrottle = AssemblyLoader.uiy(136300);

    /// <summary>
    /// Sets defaults that do not depend on child objects. Every UI field and most collections stay
    /// null until Initialize runs.
    /// </summary>
    public DFLobbyMaster() {
        refreshCooldown = AssemblyLoader.ccv(136284);
        lastRefresh = DateTime.Now;
        zDepthStack = new Stack<float>();
        lastRoute = string.Empty;
        // A nonzero ccv result means true, the same conversion used for every flag in this class.
        isAudioOn = AssemblyLoader.ccv(136288) != 0;
        lastCheck = DateTime.Now;
    }

    public override void Initialize() {
        {
            // Passes a flag built the same way, nonzero meaning true, before any child is looked
            // up.
            this.__nee9040f65c341855e070ff43(AssemblyLoader.ccv(132167) != 0);
            // The explicit cast throws InvalidCastException if the child is of another type. Lines
            // that use "as" instead yield null, and the failure then shows up as a
            // NullReferenceException on the next call.
            accountBar = (DFAccountBar)(this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(167981)));
            accountBarOffset = accountBar.__n37421fb83261f3ac6e20752a();
            // Hands this object to the account bar. The same __n845865ec5b63c2631b312794 call is
            // repeated for the NPCs and many panels below, while other panels receive it through
            // SetLobbyMaster or SetLobby.
            accountBar.__n845865ec5b63c2631b312794(this);
            var frame = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168004));
            // The Vector4 mixes two uiy floats with two ccv integers cast to float.
            frame.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(132171), AssemblyLoader.uiy(132175), (float)AssemblyLoader.ccv(132179), (float)AssemblyLoader.ccv(132183)));
            // topBar is the cda(9715) child of frame itself. bottomBar and scrollArea on the next
            // lines are children one level below that same child.
            topBar = frame.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9715));
            bottomBar = frame.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9715)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168027));
            // Uses "as", so a child of the wrong type leaves scrollArea null and the next line
            // throws. Everything up to the NPC block depends on this lookup.
            scrollArea = frame.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9715)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168054)) as JUIScrollableArea;
            scrollTitleSprite = scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265)) as JSprite;
            // scrollTitleSprite, scrollContent, scrollFooter, the board characters, the animated
            // sprites and the first four NPCs are all resolved under the cda(16629) child of
            // scrollArea.
            scrollContent = scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168081));
            progressSprites = new JSprite[AssemblyLoader.ccv(132187)];
            progressSprites[AssemblyLoader.ccv(132191)] = (scrollContent).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168094)) as JSprite;
            progressSprites[AssemblyLoader.ccv(132195)] = (scrollContent).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168101)) as JSprite;
            progressSprites[AssemblyLoader.ccv(132199)] = (scrollContent).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168108)) as JSprite;
            scrollFooter = scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168115));
            BoardCharacters = new DFBoardCharacter[AssemblyLoader.ccv(132203)];
            int i = AssemblyLoader.ccv(132207);
            // The loop body runs first and stores the child whose key is cda(3207) combined with
            // i. Only then does the iterator section call __nc6ec5f2115913eda9ab851d9 on that same
            // element, call SelectBoardCharacter(i), and advance i by ccv(132215). Each element is
            // therefore assigned before it is used, and SelectBoardCharacter is called once per
            // visited index, in order.
            for (; i < BoardCharacters.Length; (BoardCharacters[i]).__nc6ec5f2115913eda9ab851d9((float)AssemblyLoader.ccv(132211)), this.SelectBoardCharacter(i), i += AssemblyLoader.ccv(132215)) BoardCharacters[i] = (DFBoardCharacter)scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(3207) + i);
            // The array is built locally and published to animatedSprites only after both slots
            // are set.
            var sprites = new JAnimatedSprite[AssemblyLoader.ccv(132219)];
            sprites[AssemblyLoader.ccv(132223)] = scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168148)) as JAnimatedSprite;
            sprites[AssemblyLoader.ccv(132227)] = scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168165)) as JAnimatedSprite;
            this.animatedSprites = sprites;
            this.guideNpc = (DFNPC)scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(123331));
            this.guideNpc.__n845865ec5b63c2631b312794(this);
            this.merchantNpc = (DFNPC)scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168182));
            this.merchantNpc.__n845865ec5b63c2631b312794(this);
            this.tertiaryNpc = (DFNPC)scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168189));
            this.tertiaryNpc.__n845865ec5b63c2631b312794(this);
            this.quaternaryNpc = (DFNPC)scrollArea.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16629)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168208));
            this.quaternaryNpc.__n845865ec5b63c2631b312794(this);
            // The last four NPCs are resolved with __n25537ca1b3e6d7e7066c7690 directly on
            // scrollArea, not under the cda(16629) child like the first four.
            this.eventNpc = (DFEventNPC)scrollArea.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(168225));
            this.eventNpc.__n845865ec5b63c2631b312794(this);
            this.questNpc = (DFNPC)scrollArea.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(168260));
            this.questNpc.__n845865ec5b63c2631b312794(this);
            this.guildNpc = (DFNPC)scrollArea.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(168305));
            this.guildNpc.__n845865ec5b63c2631b312794(this);
            this.extraNpc = (DFNPC)scrollArea.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(168344));
            this.extraNpc.__n845865ec5b63c2631b312794(this);
            // bottomPanel must be resolved before the buttons that are looked up beneath it:
            // channel, team, mail, event, arena, rank and battle.
            this.bottomPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168395));
            this.channelButton = this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168418)) as DFButton2;
            // Registers a VoidCallback on the button. Every button wired in this method uses the
            // same call with a different handler.
            this.channelButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.OnNetworkReconnect));
            // Panels are resolved on this object itself, not on bottomPanel, even when they sit
            // between bottomPanel button lookups.
            this.dungeonPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114897)) as DFDungeonPanel;
            this.dungeonPanel.SetLobbyMaster(this);
            this.specialBattlePanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168447)) as DFSpecialBattlePanel;
            this.specialBattlePanel.SetLobby(this);
            this.teamButton = this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168488)) as DFButton2;
            this.teamButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.OnLobbyRefresh));
            this.teamHeroesPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168521)) as DFTeamHeroesPanel;
            this.teamHeroesPanel.__n845865ec5b63c2631b312794(this);
            this.mailButton = this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168556)) as DFButton2;
            this.mailButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.OnBattleRefresh));
            this.storePanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168581)) as DFStorePanel;
            this.storePanel.__n845865ec5b63c2631b312794(this);
            // eventButton and rankButton are resolved here, but no VoidCallback is registered on
            // them in this method.
            this.eventButton = this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168604)) as DFButton2;
            this.magicLabPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168635)) as DFMagiclabPanel;
            this.magicLabPanel.SetLobbyMaster(this);
            this.arenaButton = (DFButton2)this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168664));
            this.arenaButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowBatteryNotice));
            this.soulDetailPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168705)) as DFSoulDetailPanel;
            this.soulDetailPanel.SetLobbyMaster(this);
            this.rankButton = this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168740)) as DFButton2;
            this.battleButton = this.bottomPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168769)) as DFButton2;
            this.battleButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.HandleLobbyEntry));
            this.pvpPanel = (DFPvpPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168790));
            this.pvpPanel.SetLobbyMaster(this);
            this.rewardTierPanel = (DFRewardTierPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168809));
            this.rewardTierPanel.SetLobbyMaster(this);
            this.statusPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168844)) as DFStatusPanel;
            this.statusPanel.__n845865ec5b63c2631b312794(this);
            this.fusionPanel = (DFFusionPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135338));
            this.fusionPanel.SetLobby(this);
            this.partyHpMeter = (DFPartyHPMeter)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168869));
            this.FireworksRoot = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168910));
            this.emblemSprite = (JSprite)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168949));
            this.questPanel = (DFQuestPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(168994));
            this.questPanel.__n845865ec5b63c2631b312794(this);
            this.previewPanel = this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169017)) as DFPreviewPanel;
            this.previewPanel.SetLobby(this);
            // ProgressSlider must exist before headerText is read from it and before RefreshIfDue
            // is attached to it at the end of this block.
            this.ProgressSlider = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(143306)) as DFButton2;
            // Uses the same cda(1927) key that ApplyHeaderStyle uses for its label.
            this.headerText = this.ProgressSlider.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(1927)) as JDynamicText;
            this.closeHandlers = new Stack<Boo.Lang.ICallable>();
            this.cancelHandlers = new Stack<Boo.Lang.ICallable>();
            this.panelStack = new Stack<string>();
            // Clicks on this object are not passed straight to ProcessNextCall. They go through
            // RefreshIfDue, which drops calls that arrive within RefreshThrottle seconds.
            this.ProgressSlider.__n92eba72bd612cf1d4846597b(new VoidCallback(this.RefreshIfDue));
        }
        {
            this.PvpToggle = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(143289));
            // Records the PvpToggle offset before its three buttons are resolved.
            this.buttonRowBounds = this.PvpToggle.__n37421fb83261f3ac6e20752a();
            this.firstButton = (DFButton2)this.PvpToggle.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169044));
            this.firstButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowConfirmOverlay));
            // Each of the three buttons holds its text two levels down. The inner key cda(169088)
            // is shared, and the outer key is specific to each button.
            this.levelText = this.firstButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169067)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169088)) as JDynamicText;
            this.secondButton = (DFButton2)this.PvpToggle.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169101));
            this.secondButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowRetryOverlay));
            this.rankText = this.secondButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169124)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169088)) as JDynamicText;
            this.thirdButton = (DFButton2)this.PvpToggle.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169145));
            this.thirdButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowNoticeOverlay));
            this.progressText = this.thirdButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169170)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169088)) as JDynamicText;
            // refreshTimer sits under the same cda(169170) child as progressText, and its
            // countdown callback is RefreshPanelVisibility.
            this.refreshTimer = (JTimer)this.thirdButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169170)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98723));
            this.refreshTimer.SetCallback(new CountdownCallback(this.RefreshPanelVisibility));
            this.leaderboardPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(165843)) as DFLeaderboardPanel;
            this.leaderboardPanel.__n845865ec5b63c2631b312794(this);
            this.leaderboardButton = (DFButton2)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169193));
            this.leaderboardButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ConnectLobby));
            this.previewButton = (DFButton2)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169325));
            this.previewButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.OnCloseRequested));
            // alertSprite is a child of previewButton, so it can only be found after previewButton
            // is resolved.
            this.alertSprite = (JAnimatedSprite)(this.previewButton).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17390));
        }
        {
            // heroRoot has to be resolved first because rewardButton, refreshButton and giftButton
            // below are looked up under it.
            this.heroRoot = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169430));
            this.heroRootOffset = this.heroRoot.__n37421fb83261f3ac6e20752a();
            this.friendsPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(130500)) as DFFriendsPanel;
            this.friendsPanel.__n845865ec5b63c2631b312794(this);
            this.mainButton = this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169447)) as DFButton2;
            this.mainButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowFriendsPanel));
            this.settingsPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169494)) as DFSettingsPanel;
            this.settingsPanel.__n845865ec5b63c2631b312794(this);
            this.backButton = (DFButton2)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169523));
            this.backButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowSettingsPanel));
            this.mailPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169572)) as DFMailPanel;
            this.mailPanel.__n845865ec5b63c2631b312794(this);
            this.HeaderButton = (DFButton2)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169593));
            this.HeaderButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowMailPanel));
            this.rewardButton = (DFButton2)this.heroRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169644));
            this.rewardButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowPromotionPopup));
            this.refreshButton = (DFButton2)this.heroRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169667));
            this.refreshButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.RefreshVipStatus));
            this.packagesPanel = (DFPackagesPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169698));
            this.packagesPanel.SetLobby(this);
            this.giftButton = (DFButton2)this.heroRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169727));
            this.giftButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.OpenPvpOverlay));
            this.guildPanel = (DFGuildPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169752));
            this.guildPanel.__n845865ec5b63c2631b312794(this);
            this.guildBattlePanel = (DFGuildBattlePanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169775));
            this.guildBattlePanel.__n845865ec5b63c2631b312794(this);
        }
        {
            this.accountStatsPanel = (DFAccountStatsPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169812));
            this.accountStatsPanel.__n845865ec5b63c2631b312794(this);
            this.eventMap = (DFEventMap)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169851));
            this.eventMap.__n845865ec5b63c2631b312794(this);
            this.skillTreePanel = (DFSkillTreePanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169870));
            this.skillTreePanel.__n845865ec5b63c2631b312794(this);
            this.championRoadPanel = (DFChampionRoadPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169903));
            this.championRoadPanel.SetLobbyMaster(this);
            this.createButton = (DFButton2)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169942));
            this.createButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowMailbox));
            this.timerButton = (DFButton2)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(169983));
            this.timerButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowShopOverlay));
            this.eventPanel = (DFEventPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170032));
            // The offset is captured before the label, sprite and title text are read from the
            // same panel.
            this.eventOffset = this.eventPanel.__n37421fb83261f3ac6e20752a();
            this.eventLabel = (JDynamicText)this.eventPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17360));
            this.eventSprite = (JSprite)this.eventPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98676));
            this.eventTitleText = (JDynamicText)this.eventPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98758));
            this.quickQuestBar = (DFQuickQuestBar)this.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(170053));
            this.quickQuestBar.__n845865ec5b63c2631b312794(this);
            this.roulette = (DFRoulette)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170096));
            this.roulette.__n845865ec5b63c2631b312794(this);
            // chattingMiniPanel, rosterPanel, miniPartyPanel and partySelectionPanel are stored
            // without receiving a reference back to this object.
            this.chattingMiniPanel = (DFChattingMiniPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(21375));
            this.buttonContainer = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170113));
            // The button is kept only in a local variable, so afterwards it can be reached only
            // through buttonContainer.
            DFButton2 promotionButton = (DFButton2)this.buttonContainer.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170136));
            promotionButton.__n92eba72bd612cf1d4846597b(new VoidCallback(this.ShowPromotion));
            this.rosterPanel = this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170145));
            this.miniPartyPanel = (DFMiniPartyPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170176));
            this.partySelectionPanel = (DFPartySelectionPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170209));
            this.vipPanel = (DFVipPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170252));
            this.vipPanel.SetLobbyMaster(this);
            this.costumeBannerPanel = (DFCostumeBannerPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170271));
            this.costumeBannerPanel.__n845865ec5b63c2631b312794(this);
            this.missionPanel = (DFMissionPanel)this.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170312));
            this.missionPanel.SetLobby(this);
        }
        // Set after every lookup in the four blocks above has completed.
        this.isPending = AssemblyLoader.ccv(132231) != 0;
        // Registers this object with the GameSession instance as the last step, once every field
        // above has been assigned.
        GameSession.GetInstance().__n084fed08b978af4d7d196a74(this);
    }

    public override DFGame GetGame() => game;
    public virtual DFMiniPartyPanel GetMiniPartyPanel() => miniPartyPanel;
    public virtual DFPartySelectionPanel GetPartySelectionPanel() => partySelectionPanel;
    public virtual DFRewardTierPanel GetRewardTierPanel() => rewardTierPanel;
    public virtual DFLeaderboardPanel GetLeaderboardPanel() => leaderboardPanel;
    public virtual DFPvpPanel GetPvpPanel() => pvpPanel;
    /// <summary>
    /// Looks the child up on specialBattlePanel on every call instead of caching it. It returns
    /// null if that child is not a DFGuildHuntPanel, and throws if Initialize has not set
    /// specialBattlePanel.
    /// </summary>
    public virtual DFGuildHuntPanel GetGuildHuntPanel() => specialBattlePanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170339)) as DFGuildHuntPanel;
    public virtual DFGuildBattlePanel GetGuildBattlePanel() => guildBattlePanel;
    public virtual DFChampionRoadPanel GetChampionRoadPanel() => championRoadPanel;
    public virtual DFVipPanel GetVipPanel() => vipPanel;
    public virtual DFPackagesPanel GetPackagesPanel() => packagesPanel;
    public virtual DFMissionPanel GetMissionPanel() => missionPanel;
    /// <summary>
    /// These four forwarders call the virtual getters, so a subclass that overrides a named getter
    /// changes what they return as well.
    /// </summary>
    public virtual DFMiniPartyPanel __n67df21b268fabeed13b2f2e4() => GetMiniPartyPanel();
    public virtual DFPartySelectionPanel __n7ca19a2994e0f667ba5e504e() => GetPartySelectionPanel();
    public virtual DFRewardTierPanel __n2fa1b377bf67309f65e5e7bc() => GetRewardTierPanel();
    public virtual DFGame __n4c989e7b0bdd8d9c81d6e18d() => GetGame();

    /// <summary>
    /// Forwards to ProcessNextCall only when more than RefreshThrottle seconds have passed since
    /// the last accepted call. With throttle T and an accepted call at time 10, a call at exactly
    /// 10+T is dropped because elapsed &lt;= T, and any later call passes. The stamp is updated
    /// before ProcessNextCall runs, so a re-entrant call made during it is dropped too.
    /// </summary>
    public virtual void RefreshIfDue() {
        if(!(Time.realtimeSinceStartup - lastRefreshTime <= RefreshThrottle)) {
            lastRefreshTime = Time.realtimeSinceStartup;
            this.ProcessNextCall();
        }
    }

    public virtual void SetHeaderSprite(string spriteName) {
        // Resolves the sliced background on every call with an explicit cast. It uses the same
        // cda(170372) key as ApplyHeaderStyle.
        JSlicedSprite background = (JSlicedSprite)ProgressSlider.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170372));
        background.TrySetSprite(spriteName);
    }

    /// <summary>
    /// Both children are resolved before any change is made, so a failed cast throws before the
    /// sprite or colors are touched. The label key matches the one Initialize used for headerText.
    /// </summary>
    public virtual void ApplyHeaderStyle(string spriteName, Color baseColor, Color borderColor) {
        JSlicedSprite background = (JSlicedSprite)ProgressSlider.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170372));
        JDynamicText label = (JDynamicText)ProgressSlider.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(1927));
        background.TrySetSprite(spriteName);
        label.SetBaseColor(baseColor);
        label.SetBorderColor(borderColor);
    }

    public override void SetGame(DFGame value) => game = value;

    /// <summary>
    /// Calls __n7f5465b4bea12e7c94f8ff2e on the shared emblem sprite before retargeting it, then
    /// sets its sprite, a float, a Vector2 and a flag. With animate set, the ShakeEffect is started
    /// with extra arguments and PlayBannerIntro as its follow-up callback. Without it, no follow-up
    /// is passed.
    /// </summary>
    public virtual void ShowAnimatedBanner(bool animate) {
        emblemSprite.__n7f5465b4bea12e7c94f8ff2e();
        emblemSprite.TrySetSprite(ScriptLoader.cda(170391));
        emblemSprite.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(132235));
        emblemSprite.__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(132239), (float)AssemblyLoader.ccv(132243)));
        emblemSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(132247) != 0);
        if (animate) emblemSprite.__ncde0a477c1bd5d1169068fae(new ShakeEffect(AssemblyLoader.ccv(132251), AssemblyLoader.uiy(132255), AssemblyLoader.uiy(132259), (float)AssemblyLoader.ccv(132263), AssemblyLoader.ccv(132267) != 0), (float)AssemblyLoader.ccv(132271), AssemblyLoader.ccv(132275) != 0, new VoidCallback(this.PlayBannerIntro));
        else emblemSprite.__ncde0a477c1bd5d1169068fae(new ShakeEffect((float)AssemblyLoader.ccv(132279), AssemblyLoader.uiy(132283), AssemblyLoader.uiy(132287), (float)AssemblyLoader.ccv(132291), AssemblyLoader.ccv(132295) != 0));
    }

    /// <summary>
    /// Uses the same reset-and-set sequence as ShowAnimatedBanner, but sets the flag before the
    /// Vector2 and starts a PathTween instead of a ShakeEffect. Only the animate branch passes
    /// PlayBannerLoop as a follow-up.
    /// </summary>
    public virtual void ShowEventBanner(bool animate) {
        emblemSprite.__n7f5465b4bea12e7c94f8ff2e();
        emblemSprite.TrySetSprite(ScriptLoader.cda(170414));
        emblemSprite.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(132299));
        emblemSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(132303) != 0);
        emblemSprite.__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(132307), (float)AssemblyLoader.ccv(132311)));
        if (animate) emblemSprite.__ncde0a477c1bd5d1169068fae(new PathTween((float)AssemblyLoader.ccv(132315), (float)AssemblyLoader.ccv(132319), (float)AssemblyLoader.ccv(132323)), (float)AssemblyLoader.ccv(132327), AssemblyLoader.ccv(132331) != 0, new VoidCallback(this.PlayBannerLoop));
        else emblemSprite.__ncde0a477c1bd5d1169068fae(new PathTween((float)AssemblyLoader.ccv(132335), (float)AssemblyLoader.ccv(132339), (float)AssemblyLoader.ccv(132343)));
    }

    /// <summary>
    /// Uses the same sprite key as ShowEventBanner but the ShakeEffect of ShowAnimatedBanner. The
    /// animate branch chains PlayBannerOutro, and the other branch starts the effect with no
    /// follow-up.
    /// </summary>
    public virtual void ShowPromoBanner(bool animate) {
        emblemSprite.__n7f5465b4bea12e7c94f8ff2e();
        emblemSprite.TrySetSprite(ScriptLoader.cda(170414));
        emblemSprite.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(132347));
        emblemSprite.__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(132351), (float)AssemblyLoader.ccv(132355)));
        emblemSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(132359) != 0);
        if (animate) emblemSprite.__ncde0a477c1bd5d1169068fae(new ShakeEffect(AssemblyLoader.ccv(132363), AssemblyLoader.uiy(132367), AssemblyLoader.uiy(132371), (float)AssemblyLoader.ccv(132375), AssemblyLoader.ccv(132379) != 0), (float)AssemblyLoader.ccv(132383), AssemblyLoader.ccv(132387) != 0, new VoidCallback(this.PlayBannerOutro));
        else emblemSprite.__ncde0a477c1bd5d1169068fae(new ShakeEffect(AssemblyLoader.ccv(132391), AssemblyLoader.uiy(132395), AssemblyLoader.uiy(132399), (float)AssemblyLoader.ccv(132403), AssemblyLoader.ccv(132407) != 0));
    }
}
