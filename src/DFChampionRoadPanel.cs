/*
 * Draws a Unity panel for a road of stages, along with its entry, battle and shop flows.
 * InitializeLayout looks up child objects by key and wires button callbacks. ApplyPayload then
 * combines a server dictionary with GameDataCache tables to build the stage road, the boost
 * choices and the shop's ticket and bundle arrays. Stage items are drawn by canvasPool, which
 * calls SetupStageItem for each item; a click leads through ShowStageInfo, OpenPartySelection,
 * OpenBoostPanel and StartBattle to a DFNetwork request, and server replies come back through
 * RefreshRoutine into ApplyPayload. The shared fields (payload, currentStage, stageEnemies,
 * stageRewards, selectedBoosts, boostCost) require InitializeLayout before ApplyPayload, and
 * SetLobbyMaster before any handler that uses lobbyMaster.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Core;
using UnityEngine;
using ICallable = Boo.Lang.ICallable;

[Serializable]
public partial class DFChampionRoadPanel : JObject
{
    /// <summary>
    /// Set only by SetLobbyMaster. The stage, party, boost, shop and entry handlers call it without
    /// a null check, so it must be assigned before the first click.
    /// </summary>
    private DFLobbyMaster lobbyMaster;

    /// <summary>
    /// Found by key in InitializeLayout. BuildRoad and BuildEmptyRoad hand it three parallel layout
    /// lists plus SetupStageItem as the per-item binder. Show and Hide each call one member on it
    /// after setting overlayRoot.
    /// </summary>
    private DFCanvasPool canvasPool;

    /// <summary>
    /// Receives true or false through __naa885d1d2fc9879a4af1d726 from Show, Hide, OpenShop and the
    /// two shop callbacks, so those calls decide its state in turn.
    /// </summary>
    private JObject overlayRoot;

    /// <summary>
    /// Filled by BuildRoad and BuildEmptyRoad with the string total minus used, then a separator,
    /// then total. For example, a total of 5 with 2 used gives "3", the separator, then "5".
    /// </summary>
    private JDynamicText remainingText;

    private JObject roadContent;

    private JSprite bottomCapSprite;

    private JSprite topCapSprite;

    /// <summary>
    /// The road path between the two caps. BuildRoad sets it to repeat one texture a whole number
    /// of times and stretches it so those tiles fill the path height exactly.
    /// </summary>
    private JWrappingSprite roadPathSprite;

    /// <summary>
    /// Sized in InitializeLayout from AssemblyLoader.ccv(29485) and filled with children whose keys
    /// are a prefix plus the index. BuildRoad reads four index expressions of the form row times a
    /// stride plus an offset for each row, so the row cap there must keep every such index below
    /// this length.
    /// </summary>
    private JSprite[] decorationSprites;

    private JObject bottomBar;

    private DFButton2 enterButton;

    private DFButton2 partyConfirmButton;

    private DFButton2 shopButton;

    /// <summary>
    /// The value enterButton returns from __n37421fb83261f3ac6e20752a plus a constant offset,
    /// captured once at layout. OpenPartySelection starts partyConfirmButton at a further offset
    /// and tweens it back to this value.
    /// </summary>
    private Vector4 partyConfirmButtonPosition;

    private JAnimatedSprite enterButtonEffect;

    private JObject entryPanel;

    private JDynamicText entryTitleText;

    private JSprite entryItemSprite;

    private DFButton2 entryButton;

    private JDynamicText entryPeriodText;

    private JDynamicText entryPriceText;

    private JDynamicText entryDescriptionText;

    /// <summary>
    /// Records the value given to ShowEntryPanel. OnOverlayClosed and OnCancelClicked reopen the
    /// entry panel with the same value, and OnRequestComplete calls lobbyMaster's
    /// __n167fa3bd837a7c1db48f1fdd only when it is false.
    /// </summary>
    private bool isNewEntry;

    private JObject stageInfoPanel;

    private JDynamicText stageStatusText;

    private DFButton2 battleButton;

    private JSprite[] enemySprites;

    private DFRewardItem[] rewardItems;

    private JDynamicText stageTitleText;

    /// <summary>
    /// Captured from stageInfoPanel at layout time, before any tween moves the panel. ShowStageInfo
    /// resets the panel to it, and the party selection tweens measure from it.
    /// </summary>
    private Vector4 stageInfoPosition;

    private JObject shopPanel;

    private Vector4 shopPanelPosition;

    private JDynamicText[] shopCountTexts;

    private JSprite[] shopSprites;

    private JObject[] shopRewardSlots;

    /// <summary>
    /// The last server dictionary given to ApplyPayload or SetPayload. ApplyPayload keeps it when
    /// passed null, which lets a null reply redraw from the stored data. The cooldown key is
    /// removed after it is first read.
    /// </summary>
    private Dictionary<string, object> payload;

    private int roadId;

    /// <summary>
    /// The index of the stage in progress, read from the progress dictionary. Each stage slot is
    /// compared with it to choose one of three looks (below, equal, above) and to decide which
    /// stage StartBattle requests.
    /// </summary>
    private int currentStage;

    /// <summary>
    /// Maps champion ids, parsed from the string keys of the payload's champion dictionary, to
    /// their raw state objects. StartBattle reads two numeric fields from those states and forwards
    /// the states unchanged in its request.
    /// </summary>
    private Dictionary<int, object> championStates;

    private int championLevel;

    private int entryItemId;

    private DateTime startTime;

    private DateTime endTime;

    /// <summary>
    /// One list of enemy names per stage, in the order of the GameDataCache stage array.
    /// SetupStageItem and ShowStageInfo index it by stage, and BuildEmptyRoad leaves it empty.
    /// </summary>
    private List<List<string>> stageEnemies;

    /// <summary>
    /// Runs parallel to stageEnemies, holding one reward array per stage from MathUtil.GetRewards.
    /// ShowStageInfo fills its reward items from the entry for the clicked stage.
    /// </summary>
    private List<Dictionary<string, object>[]> stageRewards;

    /// <summary>
    /// Restored from the payload's saved party in ApplyPayload and passed to the party panel's
    /// LoadParty. It is replaced with the panel's ids when party selection closes or a battle
    /// starts.
    /// </summary>
    private List<int> partyIds;

    /// <summary>
    /// Counts down to cooldownEnd. Its callback OnCooldownTick clears isCoolingDown and redraws the
    /// entry panel when the count finishes.
    /// </summary>
    private JTimer cooldownTimer;

    private JDynamicText cooldownText;

    /// <summary>
    /// Drives the flags RefreshEntryPanel passes to the timer, the cooldown text, the entry button
    /// and the enter button effect.
    /// </summary>
    private bool isCoolingDown;

    /// <summary>
    /// An absolute end time, so the remaining cooldown survives redraws. ApplyPayload only moves it
    /// forward when a new seconds value arrives and never clears it.
    /// </summary>
    private DateTime cooldownEnd;

    private JObject boostPanel;

    private DFButton2 boostConfirmButton;

    private Vector4 boostPanelPosition;

    private DFButton2[] boostButtons;

    /// <summary>
    /// Indexes into boostEntries that the player has picked. OpenBoostPanel replaces it with an
    /// empty list, BindBoostButton's handler toggles members, and StartBattle turns each index
    /// still in range into a boost name.
    /// </summary>
    private List<int> selectedBoosts;

    /// <summary>
    /// The sum of the cost field of every index in selectedBoosts. The boost panel's points text
    /// shows the session's points minus this value.
    /// </summary>
    private int boostCost;

    /// <summary>
    /// Built in ApplyPayload from the dictionary values of a GameDataCache table, in key
    /// enumeration order. Each entry has its own key copied into it under ScriptLoader.cda(17360),
    /// and later code reads it back as the boost name.
    /// </summary>
    private Dictionary<string, object>[] boostEntries;

    /// <summary>
    /// Every active campaign event of the ticket kind, in event order. Index i lines up with
    /// ticketItemIds[i] and with the i-th shop slot.
    /// </summary>
    private CampaignEvent[] ticketItems;

    /// <summary>
    /// Every active campaign event of the bundle kind. RefreshShopButtons and OpenShop search it
    /// for bundles whose config keys name a ticket.
    /// </summary>
    private CampaignEvent[] bundleItems;

    /// <summary>
    /// Holds the item id for each of the first ticketItemIds.Length ticket events, one slot per
    /// shop sprite. Extra ticket events still go into ticketItems but get no id here.
    /// </summary>
    private int[] ticketItemIds;

    /// <summary>
    /// The panel's layout is bound when it starts.
    /// </summary>
    public override void Initialize()
    {
        // Every field that ApplyPayload and the click handlers read is assigned in
        // InitializeLayout, so nothing else may run first.
        InitializeLayout();
    }

    /// <summary>
    /// Runs once. It resolves each child by a key string through one of two lookup members,
    /// __nf2b7ac36c085b4414e994c3a or __n25537ca1b3e6d7e7066c7690, casts it to its expected type,
    /// and attaches a VoidCallback to each button. A key that resolves to a different type makes
    /// the direct cast throw, while the shop arrays use as and get null instead.
    /// </summary>
    public virtual void InitializeLayout()
    {
        // Every road child is looked up under the canvas pool, or under roadContent inside it, so
        // the pool must exist before the lines below run.
        canvasPool = (DFCanvasPool)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16964));
        roadContent = canvasPool.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(16987));
        bottomCapSprite = (JSprite)roadContent.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17030));
        roadPathSprite = (JWrappingSprite)roadContent.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17043));
        topCapSprite = (JSprite)roadContent.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17062));
        decorationSprites = new JSprite[AssemblyLoader.ccv(29485)];
        for (int i = AssemblyLoader.ccv(29489); i < decorationSprites.Length; i += AssemblyLoader.ccv(29493))
        {
            // Builds each key at runtime by appending the index to a prefix with
            // RuntimeServices.op_Addition. For example, index 2 looks up the prefix followed by
            // "2".
            decorationSprites[i] = (JSprite)canvasPool.__n25537ca1b3e6d7e7066c7690(RuntimeServices.op_Addition(ScriptLoader.cda(17081), (object)i));
        }
        overlayRoot = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6608));
        // Wires the child under this key to ShowInfoOverlay. No field keeps a reference to that
        // child.
        __n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17130)).__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(ShowInfoOverlay));
        remainingText = (JDynamicText)__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17167));
        entryPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17190));
        entryTitleText = (JDynamicText)entryPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213));
        cooldownTimer = (JTimer)entryPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17224));
        cooldownText = (JDynamicText)entryPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17259));
        entryItemSprite = (JSprite)entryPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17292));
        entryButton = (DFButton2)entryItemSprite.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(2194));
        // The entry panel's button leads to ConfirmEntry, which asks for confirmation before the
        // entry request is sent.
        entryButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(ConfirmEntry));
        entryPeriodText = (JDynamicText)entryItemSprite.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17341));
        entryPriceText = (JDynamicText)entryItemSprite.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(1837));
        entryDescriptionText = (JDynamicText)entryItemSprite.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17360));
        bottomBar = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17369));
        enterButton = (DFButton2)bottomBar.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(2194));
        // The battle flow begins here: enterButton opens the entry panel through OnEnterClicked,
        // battleButton leads to OpenPartySelection, partyConfirmButton to OpenBoostPanel, and
        // boostConfirmButton to StartBattle.
        enterButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(OnEnterClicked));
        // Read after enterButton is resolved, because the stored position is enterButton's own
        // value plus the constant offset.
        partyConfirmButtonPosition = enterButton.__n37421fb83261f3ac6e20752a() + new Vector4((float)AssemblyLoader.ccv(29497), (float)AssemblyLoader.ccv(29501), (float)AssemblyLoader.ccv(29505), (float)AssemblyLoader.ccv(29509));
        enterButtonEffect = (JAnimatedSprite)enterButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17390));
        shopButton = (DFButton2)bottomBar.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17399));
        shopButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(OpenShop));
        shopPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17422));
        shopPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29513) != 0);
        // Captured right after the panel is flagged, before OpenShop and OnProgressHidden tween
        // it, so both can measure their offsets from the layout position.
        shopPanelPosition = shopPanel.__n37421fb83261f3ac6e20752a();
        // The three shop arrays below and ticketItemIds are indexed together by shop slot, so
        // their separate ccv sizes have to agree.
        ticketItemIds = new int[AssemblyLoader.ccv(29517)];
        shopCountTexts = new JDynamicText[AssemblyLoader.ccv(29521)];
        shopCountTexts[AssemblyLoader.ccv(29525)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17443)) as JDynamicText;
        shopCountTexts[AssemblyLoader.ccv(29529)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17524)) as JDynamicText;
        shopCountTexts[AssemblyLoader.ccv(29533)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17605)) as JDynamicText;
        shopSprites = new JSprite[AssemblyLoader.ccv(29537)];
        shopSprites[AssemblyLoader.ccv(29541)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17698)) as JSprite;
        shopSprites[AssemblyLoader.ccv(29545)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17803)) as JSprite;
        shopSprites[AssemblyLoader.ccv(29549)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(17908)) as JSprite;
        shopRewardSlots = new JObject[AssemblyLoader.ccv(29553)];
        shopRewardSlots[AssemblyLoader.ccv(29557)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(18025)) as JObject;
        shopRewardSlots[AssemblyLoader.ccv(29561)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(18114)) as JObject;
        shopRewardSlots[AssemblyLoader.ccv(29565)] = shopPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(18203)) as JObject;
        partyConfirmButton = (DFButton2)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(18304));
        partyConfirmButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(OpenBoostPanel));
        stageInfoPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(18331));
        stageStatusText = (JDynamicText)stageInfoPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213));
        stageTitleText = (JDynamicText)stageInfoPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(18364));
        battleButton = (DFButton2)stageInfoPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(18383));
        enemySprites = new JSprite[AssemblyLoader.ccv(29569)];
        for (int i = AssemblyLoader.ccv(29573); i < enemySprites.Length; i += AssemblyLoader.ccv(29581))
        {
            // The key suffix is the index plus AssemblyLoader.ccv(29577), so the child names
            // follow a numbering that can differ from the array index by that constant.
            enemySprites[i] = (JSprite)stageInfoPanel.__n25537ca1b3e6d7e7066c7690(RuntimeServices.op_Addition(ScriptLoader.cda(18388), (object)(i + AssemblyLoader.ccv(29577))));
        }
        rewardItems = new DFRewardItem[AssemblyLoader.ccv(29585)];
        for (int i = AssemblyLoader.ccv(29589); i < rewardItems.Length; i += AssemblyLoader.ccv(29597))
        {
            rewardItems[i] = (DFRewardItem)stageInfoPanel.__n25537ca1b3e6d7e7066c7690(RuntimeServices.op_Addition(ScriptLoader.cda(18433), (object)(i + AssemblyLoader.ccv(29593))));
        }
        // battleButton leads to OnRewardClicked, which only calls OpenPartySelection.
        battleButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(OnRewardClicked));
        // Captured after every child of stageInfoPanel is bound and before any tween, as the rest
        // pose that ShowStageInfo and the party selection tweens return to.
        stageInfoPosition = stageInfoPanel.__n37421fb83261f3ac6e20752a();
        boostPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(18470));
        boostPanelPosition = boostPanel.__n37421fb83261f3ac6e20752a();
        boostConfirmButton = (DFButton2)boostPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(18304));
        // The same key used for partyConfirmButton is looked up again here inside boostPanel,
        // giving a separate button that starts the battle.
        boostConfirmButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(StartBattle));
        boostPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29601) != 0);
    }

    public override void SetLobbyMaster(DFLobbyMaster lobby)
    {
        lobbyMaster = lobby;
    }

    /// <summary>
    /// Rebuilds all panel state from data. It resets the sub-panels, rebuilds the boost entries and
    /// the ticket and bundle arrays from GameDataCache, and then either draws an empty road with
    /// the entry panel or reads road, level, times, progress, champions and cooldown before calling
    /// BuildRoad. RefreshRoutine calls it again after each server reply.
    /// </summary>
    public virtual void ApplyPayload(Dictionary<string, object> data)
    {
        // A null argument keeps the previous payload, so a reply with no data redraws from the
        // last known state instead of falling into the empty-road branch.
        if (!RuntimeServices.EqualityOperator(data, null))
        {
            payload = data;
        }
        // Hide, HideEntryPanel and HideStageInfo run before anything is rebuilt, so no sub-panel
        // from the previous state stays in view while the road is redrawn.
        Hide();
        HideEntryPanel();
        HideStageInfo();
        partyConfirmButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29605) != 0);
        Dictionary<string, object> boostData = GameDataCache.GetInstance().__n4e94a349ac855273f3075374();
        List<Dictionary<string, object>> boostList = new List<Dictionary<string, object>>();
        foreach (string key in boostData.Keys)
        {
            // Values that are not dictionaries are skipped, so boostEntries can be shorter than
            // the table. The key is written into the cached dictionary itself, which changes the
            // shared object each time this runs.
            Dictionary<string, object> entry = boostData[key] as Dictionary<string, object>;
            if (entry != null)
            {
                entry[ScriptLoader.cda(17360)] = key;
                boostList.Add(entry);
            }
        }
        // The array order follows the table's key enumeration. Each button index below refers to
        // that order, as do the indexes stored in selectedBoosts.
        boostEntries = boostList.ToArray();
        JDynamicText pointsText = (JDynamicText)boostPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(18491));
        boostButtons = new DFButton2[AssemblyLoader.ccv(29609)];
        for (int i = AssemblyLoader.ccv(29613); i < boostButtons.Length; i += AssemblyLoader.ccv(29617))
        {
            // Each button is looked up by a prefix plus i, and BindBoostButton receives i by
            // value, so every handler keeps its own index rather than the loop's final value.
            boostButtons[i] = (DFButton2)boostPanel.__n25537ca1b3e6d7e7066c7690(RuntimeServices.op_Addition(ScriptLoader.cda(18518), (object)i));
            BindBoostButton(boostButtons[i], i, pointsText);
        }
        // Shows the session's points before any boost is picked, which matches boostCost at its
        // starting value.
        pointsText.SetText(GameSession.GetInstance().__nc555eab45d08845ae9f10d45().ToString());
        int itemId = 0;
        int ticketCount = AssemblyLoader.ccv(29621);
        int bundleCount = AssemblyLoader.ccv(29625);
        CampaignEvent[] events = GameDataCache.GetInstance().__n3d73c0c831c942c1996ca667();
        // The first of two passes over the active events. It only counts ticket and bundle events
        // so the arrays can be sized exactly, and it records an item id for each ticket that still
        // has a free slot in ticketItemIds.
        for (int i = AssemblyLoader.ccv(29629); i < events.Length; i += AssemblyLoader.ccv(29653))
        {
            if (!events[i].__ne77b9a9ae9e30b0dbdb6f510())
            {
                continue;
            }
            if (events[i].__ne52d9c508c502347344d8c07() == ScriptLoader.cda(18541))
            {
                if (ticketCount < ticketItemIds.Length)
                {
                    // The item id comes from the first key present in the event's config: a single
                    // id, or else the first element of an id list, with a constant fallback when
                    // neither key exists.
                    Dictionary<string, object> config = events[i].__nf299791cddd3d6664f667084();
                    if (config.ContainsKey(ScriptLoader.cda(3207)))
                    {
                        itemId = NullSettings.ToInt(config[ScriptLoader.cda(3207)]);
                    }
                    else if (config.ContainsKey(ScriptLoader.cda(9681)))
                    {
                        int[] ids = NullSettings.ToIntArray(config[ScriptLoader.cda(9681)]);
                        if (ids != null && ids.Length > AssemblyLoader.ccv(29633))
                        {
                            itemId = ids[AssemblyLoader.ccv(29637)];
                        }
                    }
                    else
                    {
                        itemId = AssemblyLoader.ccv(29641);
                    }
                    ticketItemIds[ticketCount] = itemId;
                }
                // The count rises even when ticketItemIds is full. For example, with five ticket
                // events and three id slots, ticketItems gets length 5 but only the first three
                // events have ids.
                ticketCount += AssemblyLoader.ccv(29645);
            }
            else if (events[i].__ne52d9c508c502347344d8c07() == ScriptLoader.cda(18582))
            {
                bundleCount += AssemblyLoader.ccv(29649);
            }
        }
        ticketItems = new CampaignEvent[ticketCount];
        bundleItems = new CampaignEvent[bundleCount];
        // The counters are reset and reused as write positions for the second pass.
        ticketCount = AssemblyLoader.ccv(29657);
        bundleCount = AssemblyLoader.ccv(29661);
        // The second pass uses the same active check and the same kind comparison in the same
        // order, so ticketItems[i] is the event whose id went into ticketItemIds[i].
        for (int i = AssemblyLoader.ccv(29665); i < events.Length; i += AssemblyLoader.ccv(29677))
        {
            if (!events[i].__ne77b9a9ae9e30b0dbdb6f510())
            {
                continue;
            }
            if (events[i].__ne52d9c508c502347344d8c07() == ScriptLoader.cda(18541))
            {
                ticketItems[ticketCount] = events[i];
                ticketCount += AssemblyLoader.ccv(29669);
            }
            else if (events[i].__ne52d9c508c502347344d8c07() == ScriptLoader.cda(18582))
            {
                bundleItems[bundleCount] = events[i];
                bundleCount += AssemblyLoader.ccv(29673);
            }
        }
        // A missing payload, a missing road key or a null road value all lead to the empty layout
        // and the entry panel. The return skips every payload field read below.
        if (RuntimeServices.EqualityOperator(payload, null) || (!payload.ContainsKey(ScriptLoader.cda(18623)) || RuntimeServices.EqualityOperator(payload[ScriptLoader.cda(18623)], null)))
        {
            isCoolingDown = AssemblyLoader.ccv(29681) != 0;
            BuildEmptyRoad();
            ShowEntryPanel(AssemblyLoader.ccv(29685) != 0);
            return;
        }
        if (payload.ContainsKey(ScriptLoader.cda(18656)))
        {
            partyIds = new List<int>();
            // The saved party is read with an as cast to int[], so only an int array gives the
            // party list its values.
            int[] savedParty = payload[ScriptLoader.cda(18656)] as int[];
            for (int j = AssemblyLoader.ccv(29689); j < savedParty.Length; j += AssemblyLoader.ccv(29693))
            {
                partyIds.Add(savedParty[j]);
            }
        }
        // Each scalar field starts from a constant and is overwritten only when its key is
        // present, so a payload without a key never leaves a value from an earlier call.
        roadId = AssemblyLoader.ccv(29697);
        if (payload.ContainsKey(ScriptLoader.cda(18623)))
        {
            roadId = NullSettings.ToInt(payload[ScriptLoader.cda(18623)]);
        }
        championLevel = AssemblyLoader.ccv(29701);
        if (payload.ContainsKey(ScriptLoader.cda(18679)))
        {
            championLevel = NullSettings.ToInt(payload[ScriptLoader.cda(18679)]);
        }
        entryItemId = AssemblyLoader.ccv(29705);
        if (payload.ContainsKey(ScriptLoader.cda(18710)))
        {
            entryItemId = NullSettings.ToInt(payload[ScriptLoader.cda(18710)]);
        }
        if (payload.ContainsKey(ScriptLoader.cda(18743)))
        {
            object startValue = payload[ScriptLoader.cda(18743)];
            if (!(startValue is string))
            {
                startValue = RuntimeServices.Coerce(startValue, typeof(string));
            }
            // Non-string values are first coerced to a string. DateTime.Parse then follows the
            // current culture's rules and throws FormatException for text it cannot read.
            startTime = DateTime.Parse((string)startValue);
        }
        if (payload.ContainsKey(ScriptLoader.cda(18776)))
        {
            object endValue = payload[ScriptLoader.cda(18776)];
            if (!(endValue is string))
            {
                endValue = RuntimeServices.Coerce(endValue, typeof(string));
            }
            endTime = DateTime.Parse((string)endValue);
        }
        currentStage = AssemblyLoader.ccv(29709);
        Dictionary<string, object> progress = null;
        if (payload.ContainsKey(ScriptLoader.cda(18805)))
        {
            // Progress is an optional nested dictionary. Without it, or without the stage key
            // inside it, currentStage keeps its constant default.
            progress = payload[ScriptLoader.cda(18805)] as Dictionary<string, object>;
        }
        if (progress != null && progress.ContainsKey(ScriptLoader.cda(18834)))
        {
            currentStage = NullSettings.ToInt(progress[ScriptLoader.cda(18834)]);
        }
        Dictionary<string, object> champions = null;
        if (payload.ContainsKey(ScriptLoader.cda(9681)))
        {
            champions = payload[ScriptLoader.cda(9681)] as Dictionary<string, object>;
        }
        championStates = new Dictionary<int, object>();
        if (champions != null)
        {
            // Iterates over a copy of the keys while filling a separate map. Two keys that convert
            // to the same int leave only the one enumerated last.
            foreach (string key in new List<string>(champions.Keys))
            {
                championStates[NullSettings.ToInt(key)] = champions[key];
            }
        }
        if (payload != null && payload.ContainsKey(ScriptLoader.cda(18845)))
        {
            // Seconds relative to now become an absolute end time. For example, 90 gives
            // DateTime.Now plus 90 seconds, which is also handed to GameSession.
            float seconds = NullSettings.ToFloat(payload[ScriptLoader.cda(18845)]);
            cooldownEnd = DateTime.Now.AddSeconds(seconds);
            GameSession.GetInstance().__n0a958ab6cf3ee6df451fd2db(cooldownEnd);
            // The key is removed so that a later ApplyPayload(null), which reuses this payload,
            // does not push cooldownEnd forward again.
            payload.Remove(ScriptLoader.cda(18845));
        }
        // Compared with the current time on every call, so a cooldown that ended between calls
        // takes the else branch even though cooldownEnd still holds the old time.
        if (cooldownEnd > DateTime.Now)
        {
            isCoolingDown = AssemblyLoader.ccv(29713) != 0;
            cooldownTimer.SetTargetTime(cooldownEnd);
            // The timer's callback is set only while cooling down. OnCooldownTick ends the
            // cooldown state when the timer reports it has finished.
            cooldownTimer.SetCallback((ICallable)new CountdownCallback(OnCooldownTick));
            cooldownTimer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29717) != 0);
            cooldownText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29721) != 0);
            enterButtonEffect.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29725) != 0);
        }
        else
        {
            isCoolingDown = AssemblyLoader.ccv(29729) != 0;
            cooldownTimer.Refresh();
            cooldownTimer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29733) != 0);
            cooldownText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29737) != 0);
            enterButtonEffect.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29741) != 0);
        }
        // BuildRoad reads payload, roadId and currentStage, so it must run after all of the fields
        // above are assigned.
        BuildRoad();
    }

    /// <summary>
    /// Reacts only to the final tick. It clears the cooldown flag and then calls RefreshEntryPanel
    /// so the entry controls show the new state.
    /// </summary>
    private void OnCooldownTick(float remaining, bool finished)
    {
        if (finished)
        {
            isCoolingDown = AssemblyLoader.ccv(29745) != 0;
            cooldownTimer.Refresh();
            RefreshEntryPanel();
        }
    }

    /// <summary>
    /// Only stores the dictionary. Nothing is redrawn until ApplyPayload runs, for example with
    /// null to use this payload.
    /// </summary>
    public virtual void SetPayload(Dictionary<string, object> data)
    {
        payload = data;
    }

    /// <summary>
    /// Draws the entry panel from entryItemId, startTime, endTime and isCoolingDown. The item id
    /// maps to a product string, which gives the sprite name, the price record and the localized
    /// name used in the description.
    /// </summary>
    private void RefreshEntryPanel()
    {
        AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(18898));
        string entryProduct = GameDataCache.GetInstance().__n9883f0e5243f679c63323ba7(entryItemId);
        // The sprite name is a fixed prefix followed by the product string, taken from the
        // collection prepared on the line above.
        entryItemSprite.TrySetSprite(AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(18898)), RuntimeServices.op_Addition(ScriptLoader.cda(18935), entryProduct));
        string[] periodArgs = new string[AssemblyLoader.ccv(29749)];
        // Both ends of the period use the same format string, so the two arguments always match in
        // layout.
        periodArgs[AssemblyLoader.ccv(29753)] = startTime.ToString(ScriptLoader.cda(18958));
        periodArgs[AssemblyLoader.ccv(29757)] = endTime.ToString(ScriptLoader.cda(18958));
        entryPeriodText.SetArgs(periodArgs);
        ItemRecord2 price = GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(entryProduct);
        // Without a price record, the price and description texts keep whatever an earlier call
        // set.
        if (!RuntimeServices.EqualityOperator(price, null))
        {
            entryPriceText.SetText(price.__n19d2caac5b173e21e7f0e6a7());
            string[] descriptionArgs = new string[AssemblyLoader.ccv(29761)];
            string format = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(18981));
            object[] formatArgs = new object[AssemblyLoader.ccv(29769)];
            formatArgs[AssemblyLoader.ccv(29773)] = Localizer.GetInstance().__n8f11b05da785e43e713d0377(entryProduct);
            // The localized format receives the localized product name as its only argument. Its
            // placeholders must match that single argument or string.Format throws
            // FormatException.
            descriptionArgs[AssemblyLoader.ccv(29765)] = string.Format(format, formatArgs);
            entryDescriptionText.SetArgs(descriptionArgs);
        }
        // Every control below takes its flag from isCoolingDown, so OnCooldownTick only needs to
        // change the field and call this method.
        cooldownTimer.__naa885d1d2fc9879a4af1d726((isCoolingDown ? 1 : 0) == AssemblyLoader.ccv(29777));
        cooldownText.__naa885d1d2fc9879a4af1d726(isCoolingDown);
        entryButton.__n8aabab9ba98811ca008e8883(isCoolingDown);
        enterButtonEffect.__naa885d1d2fc9879a4af1d726(isCoolingDown);
    }

    /// <summary>
    /// Stores the choice in isNewEntry before redrawing, so later retries and cancels can reopen
    /// the panel the same way.
    /// </summary>
    private void ShowEntryPanel(bool isNew)
    {
        isNewEntry = isNew;
        RefreshEntryPanel();
        if (isNew)
        {
            // The title code depends only on isNew. The rest of the panel comes from
            // RefreshEntryPanel, which runs first.
            entryTitleText.SetCode(ScriptLoader.cda(19026));
        }
        else
        {
            entryTitleText.SetCode(ScriptLoader.cda(19077));
        }
        // Show runs before the entry panel's own flag is set, matching the way HideEntryPanel
        // calls Hide before its own flag.
        Show();
        entryPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29781) != 0);
    }

    private void HideEntryPanel()
    {
        Hide();
        entryPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29785) != 0);
    }

    private void ConfirmEntry()
    {
        HideEntryPanel();
        // Opens a two-choice overlay: OnRetryClicked sends the entry request and OnCancelClicked
        // reopens the entry panel. The entry panel is hidden first so only the overlay is in
        // front.
        DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(19136), new string[AssemblyLoader.ccv(29789)], (ICallable)new VoidCallback(OnRetryClicked), (ICallable)new VoidCallback(OnCancelClicked));
    }

    /// <summary>
    /// Lays out the whole road for the current payload. It sets the remaining text and end caps,
    /// builds one layout entry and one enemy and reward record per stage, hands them to canvasPool,
    /// sizes roadContent from the pool, tiles the path, and places four decoration sprites on each
    /// row.
    /// </summary>
    private void BuildRoad()
    {
        int[] selectedLevels = null;
        Dictionary<string, object> progress = null;
        if (payload != null && payload.ContainsKey(ScriptLoader.cda(18805)))
        {
            progress = payload[ScriptLoader.cda(18805)] as Dictionary<string, object>;
        }
        if (progress != null && progress.ContainsKey(ScriptLoader.cda(19207)))
        {
            // Holds the chosen enemy group index for each stage. It stays null when progress or
            // its key is missing.
            selectedLevels = NullSettings.ToIntArray(progress[ScriptLoader.cda(19207)]);
        }
        int used = AssemblyLoader.ccv(29793);
        if (payload != null && payload.ContainsKey(ScriptLoader.cda(19242)))
        {
            used = NullSettings.ToInt(payload[ScriptLoader.cda(19242)]);
        }
        int total = AssemblyLoader.ccv(29797);
        // A configured total below the threshold is ignored, and the constant default is used
        // instead.
        if (GameDataCache.GetInstance().__n97593e9d571686f39790eeee() >= AssemblyLoader.ccv(29801))
        {
            total = GameDataCache.GetInstance().__n97593e9d571686f39790eeee();
        }
        remainingText.SetText(RuntimeServices.op_Addition(RuntimeServices.op_Addition((object)(total - used), ScriptLoader.cda(360)), (object)total));
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(12170));
        topCapSprite.TrySetSprite(collection, ScriptLoader.cda(19269));
        topCapSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(29805), (float)AssemblyLoader.ccv(29809), (float)AssemblyLoader.ccv(29813)));
        Vector2 topSize = topCapSprite.__nbeead77994cf573341ec17b5();
        // The cap is offset by its own height divided by a constant, so changing the cap sprite
        // moves it with its new size.
        topCapSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(29817), AssemblyLoader.ccv(29821), AssemblyLoader.ccv(29825), topSize.y / AssemblyLoader.uiy(29829)));
        bottomCapSprite.TrySetSprite(collection, ScriptLoader.cda(19278));
        bottomCapSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(29833), (float)AssemblyLoader.ccv(29837), (float)AssemblyLoader.ccv(29841)));
        Vector2 bottomSize = bottomCapSprite.__nbeead77994cf573341ec17b5();
        bottomCapSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(29845), AssemblyLoader.uiy(29849), (float)AssemblyLoader.ccv(29853), -bottomSize.y / AssemblyLoader.uiy(29857)));
        for (int i = AssemblyLoader.ccv(29861); i < decorationSprites.Length; i += AssemblyLoader.ccv(29869))
        {
            // Every decoration sprite is flagged first. The row loop below sets flags again only
            // for the sprites it uses, so sprites past the last row keep this setting.
            decorationSprites[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(29865) != 0);
        }
        // New lists are created, not cleared, so references taken before this call keep the old
        // data.
        stageEnemies = new List<List<string>>();
        stageRewards = new List<Dictionary<string, object>[]>();
        List<Vector4> leftPositions = new List<Vector4>();
        List<Vector4> rightPositions = new List<Vector4>();
        List<Vector2> itemSizes = new List<Vector2>();
        Dictionary<string, object>[] stages = GameDataCache.GetInstance().__nf103e2441261d2d3dc3805f4();
        for (int stage = AssemblyLoader.ccv(29873); stage < stages.Length; stage += AssemblyLoader.ccv(29989))
        {
            // Each stage's config holds an array of enemy groups, and the payload's selected
            // levels pick one group for each stage.
            object[] enemyGroups = stages[stage][ScriptLoader.cda(19287)] as object[];
            int group = AssemblyLoader.ccv(29877);
            if (selectedLevels != null && selectedLevels.Length > stage)
            {
                // When selectedLevels is missing or shorter than the stage count, the constant
                // group is used and an error is logged.
                group = selectedLevels[stage];
            }
            else
            {
                Debug.LogError(RuntimeServices.op_Addition(ScriptLoader.cda(19308), (object)selectedLevels));
            }
            int[] enemyIds = NullSettings.ToIntArray(enemyGroups[group]);
            List<string> enemyNames = new List<string>();
            for (int j = AssemblyLoader.ccv(29885); j < enemyIds.Length; j += AssemblyLoader.ccv(29889))
            {
                CampaignDefinition enemy = GameDataCache.GetInstance().__n2b4c342f5433ebe591a1da77(enemyIds[j]);
                // Enemy names are stored by stage. SetupStageItem uses one of them for the item's
                // icon, and ShowStageInfo shows up to one sprite per name.
                enemyNames.Add(enemy.__nbeead77994cf573341ec17b5());
            }
            stageEnemies.Add(enemyNames);
            stageRewards.Add(MathUtil.GetRewards(GameDataCache.GetInstance().__n37421fb83261f3ac6e20752a(roadId, stage)));
            // The lane depends on the distance from the end of the stage list, so adding a stage
            // can shift every lane. The modulus makes the pattern repeat. A lane value matching
            // none of the branches leaves x, y and z at zero.
            int lane = (stages.Length - AssemblyLoader.ccv(29893) - stage) % AssemblyLoader.ccv(29897);
            float offset = AssemblyLoader.ccv(29901);
            float spacing = AssemblyLoader.ccv(29905);
            Vector4 position = default(Vector4);
            if (lane == 0 || lane == AssemblyLoader.ccv(29909))
            {
                position = new Vector4(AssemblyLoader.uiy(29913), (float)AssemblyLoader.ccv(29917), (float)AssemblyLoader.ccv(29921), (float)AssemblyLoader.ccv(29925));
            }
            else if (lane == AssemblyLoader.ccv(29929))
            {
                position = new Vector4(AssemblyLoader.uiy(29933), (float)AssemblyLoader.ccv(29937), -offset, (float)AssemblyLoader.ccv(29941));
            }
            else if (lane == AssemblyLoader.ccv(29945))
            {
                position = new Vector4(AssemblyLoader.uiy(29949), (float)AssemblyLoader.ccv(29953), offset, (float)AssemblyLoader.ccv(29957));
            }
            // Each stage sits spacing units below the one before. With a spacing of s, stage 3 is
            // 3s below stage 0.
            position.w = AssemblyLoader.ccv(29961) - spacing * stage;
            leftPositions.Add(position);
            rightPositions.Add(new Vector4((float)AssemblyLoader.ccv(29965), (float)AssemblyLoader.ccv(29969), (float)AssemblyLoader.ccv(29973), (float)AssemblyLoader.ccv(29977)));
            itemSizes.Add(new Vector2((float)AssemblyLoader.ccv(29981), (float)AssemblyLoader.ccv(29985)));
        }
        // The three lists are parallel, one entry per stage. canvasPool calls SetupStageItem with
        // an item index and object, and that method maps the index back to a stage.
        canvasPool.__nc82ba1f932f71647adf62538(leftPositions, rightPositions, itemSizes, (ICallable)new ItemBinder(SetupStageItem));
        // The argument is a constant minus the share of stages reached. For example, currentStage
        // 3 of 10 subtracts 0.3. With an empty stage array, float division gives infinity or NaN
        // instead of an exception.
        canvasPool.__n29c09a4c5ded301c20b8bd25(AssemblyLoader.uiy(29993) - UnityScript.Lang.UnityBuiltins.parseFloat(currentStage) / stages.Length);
        roadContent.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(29997), AssemblyLoader.ccv(30001), AssemblyLoader.ccv(30005), canvasPool.__n14f651836c8c14cc190c7894().y));
        // roadContent is offset by its own size minus the pool's size, both read as y, so it
        // follows the stage list's length.
        roadContent.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(30009), AssemblyLoader.ccv(30013), AssemblyLoader.ccv(30017), __nabaf3907d9d8ae0f0abff3e5().y - canvasPool.__n14f651836c8c14cc190c7894().y));
        roadPathSprite.SetSpriteFromCollection(collection, ScriptLoader.cda(19395));
        roadPathSprite.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(30021), (float)AssemblyLoader.ccv(30025), (float)AssemblyLoader.ccv(30029), -topSize.y - bottomSize.y + AssemblyLoader.ccv(30033)));
        // tileCount is how many whole tiles fit in the path height. For example, a height of 1000
        // with a tile of 300 gives 3.
        int tileCount = (int)(roadPathSprite.__nabaf3907d9d8ae0f0abff3e5().y / AssemblyLoader.ccv(30037));
        // Stretches the tiles so whole tiles fill the height exactly. In the same example the
        // scale is 1000 / 900, about 1.11. A height smaller than one tile makes tileCount 0 and
        // this a division by zero.
        float tileScale = roadPathSprite.__nabaf3907d9d8ae0f0abff3e5().y / (AssemblyLoader.ccv(30041) * tileCount);
        roadPathSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30045), AssemblyLoader.ccv(30049), AssemblyLoader.ccv(30053), topSize.y - AssemblyLoader.ccv(30057) + roadPathSprite.__nabaf3907d9d8ae0f0abff3e5().y / AssemblyLoader.uiy(30061)));
        roadPathSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(30065), AssemblyLoader.ccv(30069) * tileScale, (float)AssemblyLoader.ccv(30073)));
        // The v range equals tileCount, so the texture repeats once per tile along the path.
        roadPathSprite.SetUVRange(new Vector2((float)AssemblyLoader.ccv(30077), (float)AssemblyLoader.ccv(30081)), new Vector2((float)AssemblyLoader.ccv(30085), (float)tileCount));
        float pathHeight = roadContent.__nabaf3907d9d8ae0f0abff3e5().y - bottomSize.y - topSize.y;
        float rowHeight = AssemblyLoader.ccv(30089);
        // The number of rows follows from the path height between the caps and is capped so that
        // the decoration indexes stay inside decorationSprites.
        int rowCount = (int)(pathHeight / rowHeight);
        if (rowCount > AssemblyLoader.ccv(30097))
        {
            rowCount = AssemblyLoader.ccv(30101);
        }
        // Spreads the rows over the whole path. For example, a path height of 900 with a row
        // height of 200 gives 4 rows and a scale of 1.125.
        float rowScale = pathHeight / (rowHeight * rowCount);
        for (int row = AssemblyLoader.ccv(30105); row < rowCount; row += AssemblyLoader.ccv(30465))
        {
            // A row's y adds its scaled offset to the top cap height and roadContent's w, plus a
            // constant fraction of a scaled row.
            float rowY = rowHeight * row * rowScale + topSize.y + roadContent.__n37421fb83261f3ac6e20752a().w + rowHeight * rowScale / AssemblyLoader.uiy(30109);
            float side = AssemblyLoader.ccv(30113);
            // Rows whose remainder matches the constant use the other side factor. That factor
            // multiplies the x scale and the x offset of all four sprites in the row.
            if (row % AssemblyLoader.ccv(30117) == AssemblyLoader.ccv(30121))
            {
                side = AssemblyLoader.ccv(30125);
            }
            // Each sprite gets a scale, a flag, a sprite name and a Vector4 position. Its z is
            // then written separately on Cache.localPosition, because the Vector4 call has no
            // depth.
            decorationSprites[row * AssemblyLoader.ccv(30129) + AssemblyLoader.ccv(30133)].SetScale(new Vector3(AssemblyLoader.ccv(30137) * side, (float)AssemblyLoader.ccv(30141), (float)AssemblyLoader.ccv(30145)));
            decorationSprites[row * AssemblyLoader.ccv(30149) + AssemblyLoader.ccv(30153)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30157) != 0);
            decorationSprites[row * AssemblyLoader.ccv(30161) + AssemblyLoader.ccv(30165)].TrySetSprite(collection, ScriptLoader.cda(19418));
            decorationSprites[row * AssemblyLoader.ccv(30169) + AssemblyLoader.ccv(30173)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30177), (float)AssemblyLoader.ccv(30181), (float)AssemblyLoader.ccv(30185), rowY - AssemblyLoader.ccv(30189)));
            float depth = AssemblyLoader.uiy(30193);
            Vector3 localPosition = decorationSprites[row * AssemblyLoader.ccv(30197) + AssemblyLoader.ccv(30201)].Cache.localPosition;
            localPosition.z = depth;
            // Writes back the modified copy. localPosition returns a Vector3 value, so setting z
            // on the copy alone would change nothing.
            decorationSprites[row * AssemblyLoader.ccv(30205) + AssemblyLoader.ccv(30209)].Cache.localPosition = localPosition;
            decorationSprites[row * AssemblyLoader.ccv(30213) + AssemblyLoader.ccv(30217)].SetScale(new Vector3(AssemblyLoader.ccv(30221) * side, (float)AssemblyLoader.ccv(30225), (float)AssemblyLoader.ccv(30229)));
            decorationSprites[row * AssemblyLoader.ccv(30233) + AssemblyLoader.ccv(30237)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30241) != 0);
            decorationSprites[row * AssemblyLoader.ccv(30245) + AssemblyLoader.ccv(30249)].TrySetSprite(collection, ScriptLoader.cda(19433));
            decorationSprites[row * AssemblyLoader.ccv(30253) + AssemblyLoader.ccv(30257)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30261), (float)AssemblyLoader.ccv(30265), AssemblyLoader.ccv(30269) * side, rowY + AssemblyLoader.ccv(30273)));
            depth = AssemblyLoader.uiy(30277);
            localPosition = decorationSprites[row * AssemblyLoader.ccv(30281) + AssemblyLoader.ccv(30285)].Cache.localPosition;
            localPosition.z = depth;
            decorationSprites[row * AssemblyLoader.ccv(30289) + AssemblyLoader.ccv(30293)].Cache.localPosition = localPosition;
            decorationSprites[row * AssemblyLoader.ccv(30297) + AssemblyLoader.ccv(30301)].SetScale(new Vector3(AssemblyLoader.ccv(30305) * side, (float)AssemblyLoader.ccv(30309), (float)AssemblyLoader.ccv(30313)));
            decorationSprites[row * AssemblyLoader.ccv(30317) + AssemblyLoader.ccv(30321)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30325) != 0);
            decorationSprites[row * AssemblyLoader.ccv(30329) + AssemblyLoader.ccv(30333)].TrySetSprite(collection, ScriptLoader.cda(19448));
            decorationSprites[row * AssemblyLoader.ccv(30337) + AssemblyLoader.ccv(30341)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30345), (float)AssemblyLoader.ccv(30349), AssemblyLoader.ccv(30353) * side, rowY + AssemblyLoader.ccv(30357)));
            depth = AssemblyLoader.uiy(30361);
            localPosition = decorationSprites[row * AssemblyLoader.ccv(30365) + AssemblyLoader.ccv(30369)].Cache.localPosition;
            localPosition.z = depth;
            decorationSprites[row * AssemblyLoader.ccv(30373) + AssemblyLoader.ccv(30377)].Cache.localPosition = localPosition;
            decorationSprites[row * AssemblyLoader.ccv(30381) + AssemblyLoader.ccv(30385)].SetScale(new Vector3(AssemblyLoader.ccv(30389) * side, (float)AssemblyLoader.ccv(30393), (float)AssemblyLoader.ccv(30397)));
            decorationSprites[row * AssemblyLoader.ccv(30401) + AssemblyLoader.ccv(30405)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30409) != 0);
            decorationSprites[row * AssemblyLoader.ccv(30413) + AssemblyLoader.ccv(30417)].TrySetSprite(collection, ScriptLoader.cda(19463));
            decorationSprites[row * AssemblyLoader.ccv(30421) + AssemblyLoader.ccv(30425)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30429), (float)AssemblyLoader.ccv(30433), AssemblyLoader.ccv(30437) * side, rowY + AssemblyLoader.ccv(30441)));
            depth = AssemblyLoader.uiy(30445);
            localPosition = decorationSprites[row * AssemblyLoader.ccv(30449) + AssemblyLoader.ccv(30453)].Cache.localPosition;
            localPosition.z = depth;
            decorationSprites[row * AssemblyLoader.ccv(30457) + AssemblyLoader.ccv(30461)].Cache.localPosition = localPosition;
        }
    }

    /// <summary>
    /// Draws the road with no stages, used when the payload has no road id. The remaining text and
    /// caps use constants, canvasPool receives empty lists, and a named child of the pool is moved
    /// to a fixed y.
    /// </summary>
    private void BuildEmptyRoad()
    {
        int used = AssemblyLoader.ccv(30469);
        int total = AssemblyLoader.ccv(30473);
        remainingText.SetText(RuntimeServices.op_Addition(RuntimeServices.op_Addition((object)(total - used), ScriptLoader.cda(360)), (object)total));
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(12170));
        topCapSprite.TrySetSprite(collection, ScriptLoader.cda(19269));
        topCapSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(30477), (float)AssemblyLoader.ccv(30481), (float)AssemblyLoader.ccv(30485)));
        Vector2 topSize = topCapSprite.__nbeead77994cf573341ec17b5();
        topCapSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30489), (float)AssemblyLoader.ccv(30493), (float)AssemblyLoader.ccv(30497), topSize.y / AssemblyLoader.uiy(30501)));
        bottomCapSprite.TrySetSprite(collection, ScriptLoader.cda(19278));
        bottomCapSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(30505), (float)AssemblyLoader.ccv(30509), (float)AssemblyLoader.ccv(30513)));
        Vector2 bottomSize = bottomCapSprite.__nbeead77994cf573341ec17b5();
        bottomCapSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30517), AssemblyLoader.uiy(30521), AssemblyLoader.ccv(30525), -bottomSize.y / AssemblyLoader.uiy(30529)));
        for (int i = AssemblyLoader.ccv(30533); i < decorationSprites.Length; i += AssemblyLoader.ccv(30541))
        {
            decorationSprites[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30537) != 0);
        }
        // Emptying both lists means SetupStageItem and ShowStageInfo have no stage data until
        // BuildRoad runs again.
        stageEnemies = new List<List<string>>();
        stageRewards = new List<Dictionary<string, object>[]>();
        List<Vector4> leftPositionArray = new List<Vector4>();
        List<Vector4> rightPositionArray = new List<Vector4>();
        List<Vector2> itemBgSize = new List<Vector2>();
        // The binder is still passed, but with empty lists the pool has no items for which to call
        // it.
        canvasPool.__nc82ba1f932f71647adf62538(leftPositionArray, rightPositionArray, itemBgSize, (ICallable)new ItemBinder(SetupStageItem));
        canvasPool.__n29c09a4c5ded301c20b8bd25((float)AssemblyLoader.ccv(30545));
        roadContent.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(30549), (float)AssemblyLoader.ccv(30553), (float)AssemblyLoader.ccv(30557), (float)AssemblyLoader.ccv(30561)));
        roadContent.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(30565), (float)AssemblyLoader.ccv(30569), (float)AssemblyLoader.ccv(30573), (float)AssemblyLoader.ccv(30577)));
        roadPathSprite.SetSpriteFromCollection(collection, ScriptLoader.cda(19395));
        roadPathSprite.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(30581), (float)AssemblyLoader.ccv(30585), (float)AssemblyLoader.ccv(30589), -topSize.y - bottomSize.y + AssemblyLoader.ccv(30593)));
        int tileCount = (int)(roadPathSprite.__nabaf3907d9d8ae0f0abff3e5().y / AssemblyLoader.ccv(30597));
        float tileScale = roadPathSprite.__nabaf3907d9d8ae0f0abff3e5().y / (AssemblyLoader.ccv(30601) * tileCount);
        roadPathSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(30605), AssemblyLoader.ccv(30609), AssemblyLoader.ccv(30613), topSize.y - AssemblyLoader.ccv(30617) + roadPathSprite.__nabaf3907d9d8ae0f0abff3e5().y / AssemblyLoader.uiy(30621)));
        roadPathSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(30625), AssemblyLoader.ccv(30629) * tileScale, (float)AssemblyLoader.ccv(30633)));
        roadPathSprite.SetUVRange(new Vector2((float)AssemblyLoader.ccv(30637), (float)AssemblyLoader.ccv(30641)), new Vector2((float)AssemblyLoader.ccv(30645), (float)tileCount));
        int new_y = AssemblyLoader.ccv(30649);
        Vector3 localPosition = canvasPool.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(19478)).Cache.localPosition;
        localPosition.y = new_y;
        // The named child is looked up twice, once to read its position and once to write the
        // changed copy back.
        canvasPool.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(19478)).Cache.localPosition = localPosition;
    }

    /// <summary>
    /// Binds one canvas item to a stage. It turns the item index into slotIndex by counting back
    /// from the end of stageEnemies, then sets the button state, the three state children, the
    /// enemy icon and the numbered title. The click handler captures slotIndex.
    /// </summary>
    private void SetupStageItem(int item_index, JObject item)
    {
        tk2dSpriteCollectionData data = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(12170));
        // This reverses the pool's order. The same formula appears in BuildRoad's lane
        // calculation, so item order and lanes stay consistent.
        int slotIndex = stageEnemies.Count - AssemblyLoader.ccv(30653) - item_index;
        DFButton2 dFButton = (DFButton2)item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19515));
        JSprite jSprite = (JSprite)dFButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JObject jObject = dFButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19528));
        JObject jObject2 = dFButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19545));
        JDynamicText jDynamicText = (JDynamicText)dFButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
        JSprite jSprite2 = (JSprite)dFButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19562));
        dFButton.__n0ce3940bebf2b22a5d2108ec(new Vector4((float)AssemblyLoader.ccv(30657), (float)AssemblyLoader.ccv(30661), (float)AssemblyLoader.ccv(30665), (float)AssemblyLoader.ccv(30669)));
        dFButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(() =>
        {
            ShowStageInfo(slotIndex);
            // Clicking shows the stage info, then asks lobbyMaster to run ResetAfterRefresh and
            // OnAssetsReady as its two callbacks.
            lobbyMaster.__n4ff41ff56dd37f40c7b22378((ICallable)new VoidCallback(ResetAfterRefresh), (ICallable)new ListCallback(OnAssetsReady));
        }));
        // Exactly one of the three comparisons below holds for any slot, so each item takes one of
        // three states: above, below or equal to currentStage.
        dFButton.__nf4419dbf1274a2c4edf174d1(slotIndex > currentStage);
        jObject.__naa885d1d2fc9879a4af1d726(slotIndex < currentStage);
        jObject2.__naa885d1d2fc9879a4af1d726(slotIndex == currentStage);
        jSprite.TrySetSprite(data, ScriptLoader.cda(19585));
        jSprite.SetScale(new Vector3((float)AssemblyLoader.ccv(30673), (float)AssemblyLoader.ccv(30677), (float)AssemblyLoader.ccv(30681)));
        jSprite.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(30685), (float)AssemblyLoader.ccv(30689), (float)AssemblyLoader.ccv(30693), (float)AssemblyLoader.ccv(30697)));
        // The icon name is a prefix plus one enemy name taken at a constant index, so each stage
        // needs at least that many enemies.
        jSprite2.TrySetSprite(RuntimeServices.op_Addition(ScriptLoader.cda(19616), stageEnemies[slotIndex][AssemblyLoader.ccv(30701)]));
        jSprite2.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(30705), (float)AssemblyLoader.ccv(30709), (float)AssemblyLoader.ccv(30713), (float)AssemblyLoader.ccv(30717)));
        jObject.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(30721), (float)AssemblyLoader.ccv(30725), (float)AssemblyLoader.ccv(30729), (float)AssemblyLoader.ccv(30733)));
        jObject2.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(30737), (float)AssemblyLoader.ccv(30741), (float)AssemblyLoader.ccv(30745), (float)AssemblyLoader.ccv(30749)));
        jObject2.__n7f5465b4bea12e7c94f8ff2e();
        if (slotIndex == currentStage)
        {
            // Only the current stage's marker gets an oscillator animation.
            jObject2.__ncde0a477c1bd5d1169068fae((AnimationBase)new JAnimatorOscillator(AssemblyLoader.ccv(30753), AssemblyLoader.uiy(30757)));
        }
        string txt = ScriptLoader.cda(19641);
        string[] messages = new string[AssemblyLoader.ccv(30761)];
        // The title number is slotIndex plus a constant, and ShowStageInfo uses the same
        // expression for its own title.
        messages[AssemblyLoader.ccv(30765)] = (slotIndex + AssemblyLoader.ccv(30769)).ToString();
        jDynamicText.SetCode(txt, messages);
        jDynamicText.__n9883f0e5243f679c63323ba7(new Vector4((float)AssemblyLoader.ccv(30773), (float)AssemblyLoader.ccv(30777), (float)AssemblyLoader.ccv(30781), (float)AssemblyLoader.ccv(30785)));
        dFButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(30789) != 0);
    }

    /// <summary>
    /// Fills stageInfoPanel for one stage. The status text and battle button depend on whether the
    /// stage is before, at or after currentStage. Enemy sprites and reward items are filled up to
    /// the data available, and the unused ones are flagged separately.
    /// </summary>
    private void ShowStageInfo(int item_index)
    {
        stageInfoPanel.__n7f5465b4bea12e7c94f8ff2e();
        stageInfoPanel.__n9883f0e5243f679c63323ba7(stageInfoPosition);
        // The three branches are exclusive and cover every int, so the status and button are
        // always set.
        if (item_index == currentStage)
        {
            stageStatusText.SetText(string.Empty);
            battleButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(30793) != 0);
        }
        else if (item_index < currentStage)
        {
            stageStatusText.SetCode(ScriptLoader.cda(19692));
            battleButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(30797) != 0);
        }
        else if (item_index > currentStage)
        {
            stageStatusText.SetCode(ScriptLoader.cda(19747));
            battleButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(30801) != 0);
        }
        string txt = ScriptLoader.cda(19641);
        string[] messages = new string[AssemblyLoader.ccv(30805)];
        messages[AssemblyLoader.ccv(30809)] = (item_index + AssemblyLoader.ccv(30813)).ToString();
        stageTitleText.SetCode(txt, messages);
        List<string> list = stageEnemies[item_index];
        Dictionary<string, object> dictionary = null;
        if (payload != null && payload.ContainsKey(ScriptLoader.cda(18805)))
        {
            dictionary = payload[ScriptLoader.cda(18805)] as Dictionary<string, object>;
        }
        Dictionary<string, object>[] array = null;
        if (dictionary != null && dictionary.ContainsKey(ScriptLoader.cda(19810)))
        {
            // Per-enemy state for the current stage, read from the progress dictionary. It is used
            // only when item_index equals currentStage.
            array = dictionary[ScriptLoader.cda(19810)] as Dictionary<string, object>[];
        }
        int num = AssemblyLoader.ccv(30817);
        while (num < Mathf.Min(enemySprites.Length, list.Count))
        {
            enemySprites[num].TrySetSprite(RuntimeServices.op_Addition(ScriptLoader.cda(19616), list[num]));
            enemySprites[num].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30821) != 0);
            if (item_index < currentStage)
            {
                enemySprites[num].SetColor(new Color(AssemblyLoader.uiy(30825), AssemblyLoader.uiy(30829), AssemblyLoader.uiy(30833)));
            }
            else if (item_index > currentStage)
            {
                enemySprites[num].SetColor(new Color((float)AssemblyLoader.ccv(30837), (float)AssemblyLoader.ccv(30841), (float)AssemblyLoader.ccv(30845)));
            }
            else
            {
                bool alive = AssemblyLoader.ccv(30849) != 0;
                // An enemy counts as not alive only when its state entry exists and its value
                // under that key converts to 0. Missing data keeps the constant default.
                if (array != null && num < array.Length && array[num] != null && array[num].ContainsKey(ScriptLoader.cda(19827)) && NullSettings.ToInt(array[num][ScriptLoader.cda(19827)]) == 0)
                {
                    alive = AssemblyLoader.ccv(30853) != 0;
                }
                if (alive)
                {
                    enemySprites[num].SetColor(new Color(AssemblyLoader.uiy(30857), AssemblyLoader.uiy(30861), AssemblyLoader.uiy(30865)));
                }
                else
                {
                    enemySprites[num].SetColor(new Color((float)AssemblyLoader.ccv(30869), (float)AssemblyLoader.ccv(30873), (float)AssemblyLoader.ccv(30877)));
                }
            }
            num += AssemblyLoader.ccv(30881);
        }
        // num continues from where the filled loop stopped. For example, with 3 enemies and 5
        // sprites, sprites 3 and 4 get the flag for unused sprites.
        for (; num < enemySprites.Length; num += AssemblyLoader.ccv(30889))
        {
            enemySprites[num].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30885) != 0);
        }
        Dictionary<string, object>[] array2 = stageRewards[item_index];
        for (num = AssemblyLoader.ccv(30893); num < Mathf.Min(rewardItems.Length, array2.Length); num += AssemblyLoader.ccv(30901))
        {
            rewardItems[num].__nbabbe814463230d8abf59ea5(array2[num]);
            rewardItems[num].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30897) != 0);
        }
        // Reward items past the stage's reward count are flagged the same way the unused enemy
        // sprites are.
        for (; num < rewardItems.Length; num += AssemblyLoader.ccv(30909))
        {
            rewardItems[num].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30905) != 0);
        }
        // Show, then the panel flag, then a new tween on bottomBar. HideStageInfo runs the same
        // order in reverse.
        Show();
        stageInfoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30913) != 0);
        bottomBar.__n7f5465b4bea12e7c94f8ff2e();
        bottomBar.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(new Vector4((float)AssemblyLoader.ccv(30917), (float)AssemblyLoader.ccv(30921), (float)AssemblyLoader.ccv(30925), (float)AssemblyLoader.ccv(30929)), AssemblyLoader.uiy(30933)), (float)AssemblyLoader.ccv(30937), AssemblyLoader.ccv(30941) != 0);
    }

    private void HideStageInfo()
    {
        Hide();
        stageInfoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30945) != 0);
        bottomBar.__n7f5465b4bea12e7c94f8ff2e();
        // bottomBar first has __n7f5465b4bea12e7c94f8ff2e called on it, then gets a tween to
        // another constant vector, matching the call pair used before each tween in this class.
        bottomBar.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(new Vector4((float)AssemblyLoader.ccv(30949), (float)AssemblyLoader.ccv(30953), (float)AssemblyLoader.ccv(30957), (float)AssemblyLoader.ccv(30961)), AssemblyLoader.uiy(30965)));
        bottomBar.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(30969) != 0);
    }

    /// <summary>
    /// Requires a non-empty party from the party panel; otherwise it shows a message and stops.
    /// Otherwise it clears the boost picks, redraws every boost button, slides the boost panel in
    /// from an offset, and registers a close callback with lobbyMaster that tweens both panels
    /// away.
    /// </summary>
    private void OpenBoostPanel()
    {
        DFPartySelectionPanel partyPanel = lobbyMaster.__n7ca19a2994e0f667ba5e504e();
        List<int> list = partyPanel.GetPartyIds();
        if (RuntimeServices.EqualityOperator(list, null) || list.Count == 0)
        {
            DFOverlay overlay = DFOverlay.GetInstance();
            string title = ScriptLoader.cda(19832);
            string[] messages = new string[AssemblyLoader.ccv(30973)];
            messages[AssemblyLoader.ccv(30977)] = ScriptLoader.cda(19877);
            overlay.ShowInfoMessage(title, messages, null);
        }
        else
        {
            boostCost = AssemblyLoader.ccv(30981);
            // Resetting boostCost and selectedBoosts together keeps the points text equal to the
            // session's points until a boost is picked.
            selectedBoosts = new List<int>();
            for (int num = AssemblyLoader.ccv(30985); num < boostButtons.Length; num += AssemblyLoader.ccv(30993))
            {
                UpdateBoostButton(boostButtons[num], AssemblyLoader.ccv(30989) != 0, num);
            }
            partyPanel.__n7f5465b4bea12e7c94f8ff2e();
            partyPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(new Vector4((float)AssemblyLoader.ccv(30997), (float)AssemblyLoader.ccv(31001), (float)AssemblyLoader.ccv(31005), (float)AssemblyLoader.ccv(31009)), AssemblyLoader.uiy(31013)));
            partyPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31017) != 0);
            partyConfirmButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31021) != 0);
            boostPanel.__n7f5465b4bea12e7c94f8ff2e();
            // The panel is placed at an offset and then tweened back to boostPanelPosition, so it
            // moves in from that offset.
            boostPanel.__n9883f0e5243f679c63323ba7(boostPanelPosition + new Vector4((float)AssemblyLoader.ccv(31025), (float)AssemblyLoader.ccv(31029), (float)AssemblyLoader.ccv(31033), (float)AssemblyLoader.ccv(31037)));
            boostPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(boostPanelPosition, AssemblyLoader.uiy(31041)));
            boostPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31045) != 0);
            lobbyMaster.__n4ff41ff56dd37f40c7b22378((ICallable)new VoidCallback(() =>
            {
                partyPanel.__n7f5465b4bea12e7c94f8ff2e();
                partyPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(new Vector4((float)AssemblyLoader.ccv(31557), (float)AssemblyLoader.ccv(31561), (float)AssemblyLoader.ccv(31565), (float)AssemblyLoader.ccv(31569)), AssemblyLoader.uiy(31573)));
                partyConfirmButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31577) != 0);
                boostPanel.__n7f5465b4bea12e7c94f8ff2e();
                // The close callback tweens the boost panel back toward the same offset it started
                // from. OnClaimAssetsLoaded then sets its final position and flags.
                boostPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(boostPanelPosition + new Vector4((float)AssemblyLoader.ccv(31581), (float)AssemblyLoader.ccv(31585), (float)AssemblyLoader.ccv(31589), (float)AssemblyLoader.ccv(31593)), AssemblyLoader.uiy(31597)));
            }), (ICallable)new ListCallback(OnClaimAssetsLoaded));
        }
    }

    /// <summary>
    /// Opens the party panel for the road. It loads partyIds and championStates with the level's
    /// party limit, wires ConfirmLevelUp as the clear callback, slides the stage info away and
    /// partyConfirmButton in, and registers callbacks that save the chosen party and restore the
    /// layout.
    /// </summary>
    private void OpenPartySelection()
    {
        // The party limit comes from championLevel, so after ConfirmLevelUp raises the level, the
        // next opening allows a larger party.
        int partyLimit = GameDataCache.GetInstance().__n91f2c23bfd965fd6fbf8c7b3(championLevel);
        DFPartySelectionPanel partyPanel = lobbyMaster.__n7ca19a2994e0f667ba5e504e();
        partyPanel.LoadParty(partyIds, championStates, partyLimit);
        partyPanel.SetClearCallback((ICallable)new VoidCallback(ConfirmLevelUp));
        int depth = AssemblyLoader.ccv(31049);
        Vector3 localPosition = partyPanel.Cache.localPosition;
        localPosition.z = depth;
        // z is set on a copy of the Vector3 and written back, because localPosition returns a
        // value.
        partyPanel.Cache.localPosition = localPosition;
        stageInfoPanel.__n7f5465b4bea12e7c94f8ff2e();
        stageInfoPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(stageInfoPosition + new Vector4((float)AssemblyLoader.ccv(31053), (float)AssemblyLoader.ccv(31057), (float)AssemblyLoader.ccv(31061), (float)AssemblyLoader.ccv(31065)), AssemblyLoader.uiy(31069)));
        stageInfoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31073) != 0);
        partyConfirmButton.__n7f5465b4bea12e7c94f8ff2e();
        partyConfirmButton.__n9883f0e5243f679c63323ba7(partyConfirmButtonPosition + new Vector4((float)AssemblyLoader.ccv(31077), (float)AssemblyLoader.ccv(31081), (float)AssemblyLoader.ccv(31085), (float)AssemblyLoader.ccv(31089)));
        partyConfirmButton.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(partyConfirmButtonPosition, AssemblyLoader.uiy(31093)));
        partyConfirmButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31097) != 0);
        lobbyMaster.__n4ff41ff56dd37f40c7b22378((ICallable)new VoidCallback(() =>
        {
            // The party the player chose is stored back into partyIds before the panels tween
            // away, so the next opening and StartBattle see it.
            partyIds = partyPanel.GetPartyIds();
            stageInfoPanel.__n7f5465b4bea12e7c94f8ff2e();
            stageInfoPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(stageInfoPosition, AssemblyLoader.uiy(31601)));
            partyConfirmButton.__n7f5465b4bea12e7c94f8ff2e();
            partyConfirmButton.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(partyConfirmButtonPosition + new Vector4((float)AssemblyLoader.ccv(31605), (float)AssemblyLoader.ccv(31609), (float)AssemblyLoader.ccv(31613), (float)AssemblyLoader.ccv(31617)), AssemblyLoader.uiy(31621)), (float)AssemblyLoader.ccv(31625), AssemblyLoader.ccv(31629) != 0);
            partyPanel.OnModeChanged(ScriptLoader.cda(20955));
        }), (ICallable)new ListCallback((collections, animations) =>
        {
            // The second callback only calls OnModeChanged with null. The first callback passes a
            // fixed mode string instead.
            partyPanel.OnModeChanged((string)null);
        }));
    }

    /// <summary>
    /// Sends the battle request. It checks the party, builds two stat lists for the session and a
    /// state map for the request, enforces the party limit, builds a StageData for the current
    /// stage, and adds the remaining count, item data and boost names. The reply either hands off
    /// to lobbyMaster or shows a message.
    /// </summary>
    private void StartBattle()
    {
        float num = AssemblyLoader.uiy(31101);
        if (!(GameDataCache.GetInstance().__n2200a331609a8a933b4c3205() < AssemblyLoader.ccv(31105)))
        {
            // The multiplier comes from GameDataCache when that value is not below the constant
            // threshold; otherwise the uiy default is used.
            num = GameDataCache.GetInstance().__n2200a331609a8a933b4c3205();
        }
        DFPartySelectionPanel dFPartySelectionPanel = lobbyMaster.__n7ca19a2994e0f667ba5e504e();
        List<int> list = dFPartySelectionPanel.GetPartyIds();
        if (RuntimeServices.EqualityOperator(list, null) || list.Count == 0)
        {
            DFOverlay overlay = DFOverlay.GetInstance();
            string title = ScriptLoader.cda(19832);
            string[] messages = new string[AssemblyLoader.ccv(31109)];
            messages[AssemblyLoader.ccv(31113)] = ScriptLoader.cda(19877);
            overlay.ShowInfoMessage(title, messages, null);
            return;
        }
        partyIds = list;
        List<float> list2 = new List<float>();
        List<float> list3 = new List<float>();
        for (int i = AssemblyLoader.ccv(31117); i < list.Count; i += AssemblyLoader.ccv(31125))
        {
            Dictionary<string, object> dictionary = null;
            if (championStates != null && championStates.ContainsKey(list[i]))
            {
                dictionary = championStates[list[i]] as Dictionary<string, object>;
            }
            LevelRecord champion = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n9652595f37edd08c51dfa265(list[i]);
            // Each champion's two stats default to a constant and to its record value times the
            // multiplier. Values in championStates, when present, replace them.
            float num3 = AssemblyLoader.ccv(31121);
            float num4 = champion.__n62c5e5f8411632eb7f39af42() * num;
            if (dictionary != null && dictionary.ContainsKey(ScriptLoader.cda(19827)))
            {
                num3 = NullSettings.ToFloat(dictionary[ScriptLoader.cda(19827)]);
            }
            if (dictionary != null && dictionary.ContainsKey(ScriptLoader.cda(19880)))
            {
                num4 = NullSettings.ToFloat(dictionary[ScriptLoader.cda(19880)]);
            }
            list2.Add(num3);
            list3.Add(num4);
        }
        // The party and the two stat lists are parallel, one entry per champion in party order.
        GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n5d9ae980408df9325fbc46da(list, list2, list3);
        Dictionary<int, object> dictionary2 = new Dictionary<int, object>();
        // count starts at every champion already in championStates. Only champions added in this
        // battle raise it.
        int count = championStates.Count;
        List<int> list4 = new List<int>();
        for (int j = AssemblyLoader.ccv(31129); j < list.Count; j += AssemblyLoader.ccv(31141))
        {
            LevelRecord champion = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n9652595f37edd08c51dfa265(list[j]);
            if (RuntimeServices.EqualityOperator(champion, null))
            {
                // Champions with no record are left out of both the request's list and the state
                // map.
                continue;
            }
            list4.Add(list[j]);
            if (championStates != null && !championStates.ContainsKey(list[j]))
            {
                count += AssemblyLoader.ccv(31133);
                Dictionary<string, float> dictionary3 = new Dictionary<string, float>();
                // A champion without stored state gets a fresh map holding the constant first stat
                // and its record value times the multiplier as the second.
                dictionary3[ScriptLoader.cda(19827)] = AssemblyLoader.uiy(31137);
                dictionary3[ScriptLoader.cda(19880)] = champion.__n62c5e5f8411632eb7f39af42() * num;
                dictionary2[list[j]] = dictionary3;
            }
            else
            {
                dictionary2[list[j]] = championStates[list[j]];
            }
        }
        int num5 = GameDataCache.GetInstance().__n91f2c23bfd965fd6fbf8c7b3(championLevel);
        // Checks stored plus new champions against the level's limit. For example, 4 stored
        // states, a party with 1 new champion and a limit of 4 gives 5, and the request is not
        // sent.
        if (count > num5)
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(19885), new string[AssemblyLoader.ccv(31145)], null);
            return;
        }
        int[] array = null;
        Dictionary<string, object> dictionary4 = null;
        if (payload != null && payload.ContainsKey(ScriptLoader.cda(18805)))
        {
            dictionary4 = payload[ScriptLoader.cda(18805)] as Dictionary<string, object>;
        }
        if (dictionary4 != null && dictionary4.ContainsKey(ScriptLoader.cda(19207)))
        {
            array = NullSettings.ToIntArray(dictionary4[ScriptLoader.cda(19207)]);
        }
        Dictionary<string, object>[] array2 = null;
        if (dictionary4 != null && dictionary4.ContainsKey(ScriptLoader.cda(19810)))
        {
            array2 = dictionary4[ScriptLoader.cda(19810)] as Dictionary<string, object>[];
        }
        int num6 = AssemblyLoader.ccv(31149);
        if (array != null && array.Length > currentStage)
        {
            // The enemy group for the current stage comes from the selected levels; without them
            // the constant group is used.
            num6 = array[currentStage];
        }
        StageData request = DataMarker.ChampionRoadStage(roadId, currentStage, num6, array2);
        if (RuntimeServices.EqualityOperator(request, null))
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(19926), new string[AssemblyLoader.ccv(31153)], null);
            return;
        }
        int num7 = AssemblyLoader.ccv(31157);
        if (payload != null && payload.ContainsKey(ScriptLoader.cda(19242)))
        {
            num7 = NullSettings.ToInt(payload[ScriptLoader.cda(19242)]);
        }
        int num8 = AssemblyLoader.ccv(31161);
        if (GameDataCache.GetInstance().__n97593e9d571686f39790eeee() >= AssemblyLoader.ccv(31165))
        {
            num8 = GameDataCache.GetInstance().__n97593e9d571686f39790eeee();
        }
        // The remaining count is computed as in BuildRoad: total, or the configured value when it
        // meets the threshold, minus used.
        request.__nffd2b38b328fe2e10d03587f(num8 - num7);
        Dictionary<string, object> itemData = GameDataCache.GetInstance().__n0ce3940bebf2b22a5d2108ec(roadId);
        int bundleQuantity = GameDataCache.GetInstance().__n05565904fe65aa6c49626e54();
        if (!RuntimeServices.EqualityOperator(itemData, null))
        {
            request.__nc79b932e1e1da3c0e098e5ad(bundleQuantity, itemData);
        }
        List<string> rewardNames = new List<string>();
        if (selectedBoosts != null)
        {
            for (int k = AssemblyLoader.ccv(31169); k < selectedBoosts.Count; k += AssemblyLoader.ccv(31177))
            {
                int num9 = selectedBoosts[k];
                // Indexes outside boostEntries are skipped, so a stale pick after boostEntries is
                // rebuilt adds nothing.
                if (num9 >= AssemblyLoader.ccv(31173) && num9 < boostEntries.Length)
                {
                    rewardNames.Add(boostEntries[num9][ScriptLoader.cda(17360)] as string);
                }
            }
        }
        // IncreaseCountdown is called before the request, and both message branches of the reply
        // call TickCountdown before showing their message.
        DFOverlay.GetInstance().IncreaseCountdown();
        DFNetwork.GetInstance().__na4189a3ea2a3a65ff645917d(list4, dictionary2, currentStage, rewardNames.ToArray(), DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new ResultCallback((message, code, data) =>
        {
            // A truthy message or a code other than the constant counts as failure, and the error
            // text comes from DFNetwork's own formatter.
            if (RuntimeServices.ToBool(message) || code != AssemblyLoader.ccv(31633))
            {
                DFOverlay.GetInstance().TickCountdown();
                DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(message, data), new string[AssemblyLoader.ccv(31637)], null);
            }
            else if (NullSettings.ToBool(data[ScriptLoader.cda(20972)]))
            {
                DFOverlay.GetInstance().TickCountdown();
                // When the reply's flag is set, the message's close callback is
                // StartRefreshCoroutine, which fetches fresh data and redraws the road.
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(21011), new string[AssemblyLoader.ccv(31641)], (ICallable)new CoroutineCallback(StartRefreshCoroutine));
            }
            else
            {
                GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
                boostPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31645) != 0);
                object battleValue = data[ScriptLoader.cda(21066)];
                if (!(battleValue is string))
                {
                    battleValue = RuntimeServices.Coerce(battleValue, typeof(string));
                }
                // The reply value is coerced to a string when needed. It is then set on the
                // request and passed with the boost names to lobbyMaster.
                string text = (string)battleValue;
                request.__ne77b9a9ae9e30b0dbdb6f510(text);
                lobbyMaster.__nbe6554d953b60391e44550af(request, text, rewardNames);
            }
        }));
    }

    /// <summary>
    /// Opens the shop. It sets overlayRoot's flag, slides shopPanel in from an offset, binds the
    /// buttons through RefreshShopButtons, sets each slot's ticket sprite, price text and icon,
    /// fills each reward slot from a matching bundle's config, and registers the close callbacks
    /// with lobbyMaster.
    /// </summary>
    private void OpenShop()
    {
        overlayRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31181) != 0);
        shopPanel.__n9883f0e5243f679c63323ba7(shopPanelPosition + new Vector4((float)AssemblyLoader.ccv(31185), (float)AssemblyLoader.ccv(31189), (float)AssemblyLoader.ccv(31193), (float)AssemblyLoader.ccv(31197)));
        shopPanel.__n7f5465b4bea12e7c94f8ff2e();
        shopPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(shopPanelPosition, AssemblyLoader.uiy(31201)));
        shopPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31205) != 0);
        RefreshShopButtons();
        AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(18898));
        Dictionary<string, object> dictionary = null;
        int num = 0;
        ItemRecord2 price = null;
        // shopSprites, ticketItemIds and shopCountTexts share the slot index, so ticketItemIds
        // must be at least as long as shopSprites.
        for (int i = AssemblyLoader.ccv(31209); i < shopSprites.Length; i += AssemblyLoader.ccv(31217))
        {
            num = ticketItemIds[i];
            if (num >= AssemblyLoader.ccv(31213))
            {
                price = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(num);
            }
            if (!RuntimeServices.EqualityOperator(price, null))
            {
                shopSprites[i].TrySetSprite(AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(18898)), RuntimeServices.op_Addition(ScriptLoader.cda(18935), price.__n2f0fd1e89b8de1d57292742e()));
                JDynamicText jDynamicText = shopSprites[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(1837)) as JDynamicText;
                jDynamicText.SetText(price.__n19d2caac5b173e21e7f0e6a7());
                JSprite jSprite = (JSprite)shopSprites[i].__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(19961));
                // The icon name is a different prefix plus the same name field of the price record
                // used for the main sprite.
                jSprite.TrySetSprite(RuntimeServices.op_Addition(ScriptLoader.cda(20032), price.__n2f0fd1e89b8de1d57292742e()));
            }
        }
        for (int i = AssemblyLoader.ccv(31221); i < shopRewardSlots.Length; i += AssemblyLoader.ccv(31245))
        {
            // Reads ticketItems[i] for every reward slot, so there must be at least as many ticket
            // events as slots, or the index throws.
            string text = ticketItems[i].__nca358758f6d27e6cf4527293();
            for (int num2 = AssemblyLoader.ccv(31225); num2 < bundleItems.Length; num2 += AssemblyLoader.ccv(31237))
            {
                dictionary = bundleItems[num2].__nf299791cddd3d6664f667084();
                bool flag = AssemblyLoader.ccv(31229) != 0;
                foreach (string text2 in new List<string>(dictionary.Keys))
                {
                    // A bundle matches when one of its config keys equals the ticket's
                    // __nca358758f6d27e6cf4527293 value. The search stops at the first matching
                    // bundle.
                    if (text == text2)
                    {
                        flag = AssemblyLoader.ccv(31233) != 0;
                        break;
                    }
                }
                if (flag)
                {
                    break;
                }
            }
            DFRewardItem dFRewardItem = (DFRewardItem)shopRewardSlots[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20059));
            // The reward item is filled with the config of the bundle where the search stopped.
            dFRewardItem.__nbabbe814463230d8abf59ea5(dictionary);
            dFRewardItem.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31241) != 0);
        }
        // OnProgressHidden tweens the shop away, and OnProgressAssetsLoaded adds the collection
        // used by the shop sprites to the caller's list.
        lobbyMaster.__n4ff41ff56dd37f40c7b22378((ICallable)new VoidCallback(OnProgressHidden), (ICallable)new ListCallback(OnProgressAssetsLoaded));
    }

    /// <summary>
    /// Redraws every shop button from the cost and the amount owned. In the first loop each slot
    /// compares its ticket's cost with the count the session holds for the slot's item id. In the
    /// second loop each slot gets up to two bundle buttons, each doing the same comparison for its
    /// bundle. Purchase calls it again so the counts update.
    /// </summary>
    private void RefreshShopButtons()
    {
        int num = 0;
        ItemRecord2 price = null;
        JDynamicText jDynamicText = null;
        DFButton2 dFButton = null;
        int num2 = AssemblyLoader.ccv(31249);
        int num3 = AssemblyLoader.ccv(31253);
        JSprite jSprite = null;
        Dictionary<string, object> dictionary = null;
        for (int i = AssemblyLoader.ccv(31257); i < shopSprites.Length; i += AssemblyLoader.ccv(31293))
        {
            num = ticketItemIds[i];
            if (num >= AssemblyLoader.ccv(31261))
            {
                price = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(num);
            }
            dFButton = shopSprites[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20068)) as DFButton2;
            jDynamicText = dFButton.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(2401)) as JDynamicText;
            num2 = (int)ticketItems[i].__n58f7b0780592032e4d8602a3();
            num3 = GameSession.GetInstance().__nf103e2441261d2d3dc3805f4(num);
            shopCountTexts[i].SetText(num3.ToString());
            jDynamicText.SetText(num2.ToString());
            // A cost above the owned count leaves the button wired to ShowLockedMessage. For
            // example, a cost of 3 with 2 owned takes this branch. A cost equal to or below the
            // owned count binds the purchase.
            if (num2 > num3)
            {
                jDynamicText.SetBaseColor(new Color((float)AssemblyLoader.ccv(31265), (float)AssemblyLoader.ccv(31269), (float)AssemblyLoader.ccv(31273)));
                dFButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(ShowLockedMessage));
                continue;
            }
            jDynamicText.SetBaseColor(new Color((float)AssemblyLoader.ccv(31277), (float)AssemblyLoader.ccv(31281), (float)AssemblyLoader.ccv(31285)));
            dFButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(31289) != 0);
            if (!RuntimeServices.EqualityOperator(price, null))
            {
                BindItemPurchase(dFButton, ticketItems[i], price);
            }
        }
        for (int i = AssemblyLoader.ccv(31297); i < shopRewardSlots.Length; i += AssemblyLoader.ccv(31373))
        {
            num = ticketItemIds[i];
            string text = ticketItems[i].__nca358758f6d27e6cf4527293();
            int num4 = AssemblyLoader.ccv(31301);
            for (int num5 = AssemblyLoader.ccv(31305); num5 < bundleItems.Length; num5 += AssemblyLoader.ccv(31369))
            {
                dictionary = bundleItems[num5].__nf299791cddd3d6664f667084();
                bool flag = AssemblyLoader.ccv(31309) != 0;
                foreach (string text2 in new List<string>(dictionary.Keys))
                {
                    if (text == text2)
                    {
                        flag = AssemblyLoader.ccv(31313) != 0;
                        break;
                    }
                }
                if (!flag)
                {
                    continue;
                }
                // The first matching bundle fills one button and the second fills the other. A
                // third match breaks out of the loop, so later bundles are never shown.
                if (num4 == 0)
                {
                    dFButton = (DFButton2)shopRewardSlots[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20068));
                    num4 += AssemblyLoader.ccv(31317);
                }
                else if (num4 == AssemblyLoader.ccv(31321))
                {
                    dFButton = (DFButton2)shopRewardSlots[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20089));
                    num4 += AssemblyLoader.ccv(31325);
                }
                else
                {
                    break;
                }
                jSprite = (JSprite)dFButton.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(20112));
                jDynamicText = (JDynamicText)dFButton.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(2401));
                // The bundle's product id comes from its name after a constant-length prefix.
                // Substring throws if the name is shorter than that prefix.
                int num6 = GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(bundleItems[num5].__nca358758f6d27e6cf4527293().Substring(AssemblyLoader.ccv(31329))).__nffe679bb831c95b67dc17819();
                num3 = GameSession.GetInstance().__nf103e2441261d2d3dc3805f4(num6);
                num2 = (int)bundleItems[num5].__n58f7b0780592032e4d8602a3();
                jSprite.TrySetSprite(RuntimeServices.op_Addition(ScriptLoader.cda(20161), bundleItems[num5].__nca358758f6d27e6cf4527293()));
                jDynamicText.SetText(num2.ToString());
                // The same rule as the ticket buttons: a cost above the owned count shows
                // ShowUnavailableMessage instead of a purchase.
                if (num2 > num3)
                {
                    jDynamicText.SetBaseColor(new Color((float)AssemblyLoader.ccv(31333), (float)AssemblyLoader.ccv(31337), (float)AssemblyLoader.ccv(31341)));
                    dFButton.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(ShowUnavailableMessage));
                }
                else
                {
                    jDynamicText.SetBaseColor(new Color((float)AssemblyLoader.ccv(31345), (float)AssemblyLoader.ccv(31349), (float)AssemblyLoader.ccv(31353)));
                    dFButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(31357) != 0);
                    CampaignEvent bundleItem = bundleItems[num5];
                    string txt = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(18981));
                    object[] array = new object[AssemblyLoader.ccv(31361)];
                    // The confirm text names the slot's ticket item, not the bundle. The localized
                    // format must take that single argument.
                    array[AssemblyLoader.ccv(31365)] = Localizer.GetInstance().__n8f11b05da785e43e713d0377(GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(num).__n2f0fd1e89b8de1d57292742e());
                    BindPurchaseConfirm(dFButton, bundleItem, string.Format(txt, array));
                }
            }
        }
    }

    /// <summary>
    /// Wraps a buy button so a click opens a two-choice overlay showing message. Confirming calls
    /// Purchase with the captured store item, and the second choice has no callback.
    /// </summary>
    private void BindPurchaseConfirm(DFButton2 buyBtn, CampaignEvent store_item, string message)
    {
        buyBtn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(() =>
        {
            DFOverlay overlay = DFOverlay.GetInstance();
            string title = ScriptLoader.cda(21085);
            string[] messages = new string[AssemblyLoader.ccv(31649)];
            messages[AssemblyLoader.ccv(31653)] = message;
            overlay.__n68bb2b3aada0988d8fa83885(title, messages, (ICallable)new VoidCallback(() => Purchase(store_item)), null);
        }));
    }

    /// <summary>
    /// Same flow as BindPurchaseConfirm, but the overlay argument is the price record's text read
    /// at click time.
    /// </summary>
    private void BindItemPurchase(DFButton2 buyBtn, CampaignEvent store_item, ItemRecord2 price)
    {
        buyBtn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(() =>
        {
            DFOverlay overlay = DFOverlay.GetInstance();
            string title = ScriptLoader.cda(21085);
            string[] messages = new string[AssemblyLoader.ccv(31657)];
            messages[AssemblyLoader.ccv(31661)] = price.__n19d2caac5b173e21e7f0e6a7();
            overlay.__n68bb2b3aada0988d8fa83885(title, messages, (ICallable)new VoidCallback(() => Purchase(store_item)), null);
        }));
    }

    /// <summary>
    /// Buys one store item. It closes the confirm overlay, sends the item id through DFNetwork, and
    /// on success records an event, updates the session, refreshes the lobby, shows the merged
    /// rewards and redraws the shop buttons. On failure it shows the error message.
    /// </summary>
    private void Purchase(CampaignEvent item)
    {
        DFOverlay.GetInstance().CloseMessage();
        // With no network instance the method returns before IncreaseCountdown, so the countdown
        // stays balanced.
        if (DFNetwork.GetInstance() == null)
        {
            return;
        }
        DFOverlay.GetInstance().IncreaseCountdown();
        DFNetwork.GetInstance().__nbd3dd7a61e34584edd374ac1(item.__nab897fbdedfa502b2d839b6a(), DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new ClaimCallback((message, code, data) =>
        {
            if (RuntimeServices.ToBool(message) || !RuntimeServices.EqualityOperator(code, (object)AssemblyLoader.ccv(31665)))
            {
                DFOverlay.GetInstance().TickCountdown();
                string text = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(message, data);
                // One specific error text returned by the formatter is swapped for another message
                // key before it is shown.
                if (text == ScriptLoader.cda(21130))
                {
                    text = ScriptLoader.cda(21167);
                }
                DFOverlay.GetInstance().ShowInfoMessage(text, new string[AssemblyLoader.ccv(31669)], null);
                return;
            }
            DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(21206), ScriptLoader.cda(21215), item.__nab897fbdedfa502b2d839b6a().ToString(), AssemblyLoader.ccv(31673));
            GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4(ScriptLoader.cda(21215));
            GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
            if (lobbyMaster)
            {
                lobbyMaster.RefreshDisplay();
            }
            DFOverlay.GetInstance().TickCountdown();
            // The event's config and the reply are merged, so the shown rewards include both.
            DFOverlay.GetInstance().HandleBatchResponse(MathUtil.MergeRewards(item.__nf299791cddd3d6664f667084(), data), ScriptLoader.cda(21232), null);
            // Redrawn last, after the session holds the reply, so owned counts and lock states
            // reflect the purchase.
            RefreshShopButtons();
        }));
    }

    public override void Show()
    {
        overlayRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31377) != 0);
        // Show and Hide set overlayRoot's flag and then call one canvasPool member each, and the
        // other panel methods pair with them.
        canvasPool.__n35ca2478f67de0b2fee087ba();
    }

    public virtual void Hide()
    {
        overlayRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31381) != 0);
        canvasPool.__n168ecebe5a48f35a3e7490a6();
    }

    public virtual void SetVisible()
    {
        // Passes a constant flag to this object's own __naa885d1d2fc9879a4af1d726, unlike Show,
        // which works on overlayRoot and canvasPool.
        __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31385) != 0);
    }

    /// <summary>
    /// Wires one boost button to toggle its entry in selectedBoosts, redraw the button in its new
    /// state, change boostCost by the entry's cost, and refresh the points text.
    /// </summary>
    private void BindBoostButton(DFButton2 buyBtn, int index, JDynamicText priceText)
    {
        buyBtn.__n92eba72bd612cf1d4846597b((ICallable)new VoidCallback(() =>
        {
            // A click on a button with no matching entry does nothing, matching
            // UpdateBoostButton's branch for a missing entry.
            if (boostEntries == null || boostEntries.Length <= index)
            {
                return;
            }
            Dictionary<string, object> dictionary = boostEntries[index];
            int num = NullSettings.ToInt(dictionary[ScriptLoader.cda(9663)]);
            if (selectedBoosts.Contains(index))
            {
                selectedBoosts.Remove(index);
                UpdateBoostButton(buyBtn, AssemblyLoader.ccv(31677) != 0, index);
                boostCost -= num;
            }
            else
            {
                selectedBoosts.Add(index);
                UpdateBoostButton(buyBtn, AssemblyLoader.ccv(31681) != 0, index);
                boostCost += num;
            }
            // The points shown are the session's points minus the running cost. For example, 50
            // points with picks costing 10 and 15 shows 25, and removing the 10 shows 35.
            priceText.SetText((GameSession.GetInstance().__nc555eab45d08845ae9f10d45() - boostCost).ToString());
        }));
    }

    /// <summary>
    /// Draws a boost button in the picked or unpicked look. With no matching entry the button is
    /// switched off.
    /// </summary>
    private void UpdateBoostButton(DFButton2 btn_item, bool need_eff, int index)
    {
        if (boostEntries == null || boostEntries.Length <= index)
        {
            btn_item.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31389) != 0);
            return;
        }
        btn_item.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31393) != 0);
        Dictionary<string, object> dictionary = boostEntries[index];
        JSprite jSprite = (JSprite)btn_item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19528));
        JSlicedSprite jSlicedSprite = (JSlicedSprite)btn_item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JDynamicText jDynamicText = (JDynamicText)btn_item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20168));
        JSprite jSprite2 = (JSprite)btn_item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20183));
        JDynamicText jDynamicText2 = (JDynamicText)btn_item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20198));
        // The field value is multiplied by a constant and then formatted as the only argument of a
        // text code built from a prefix plus the boost name.
        float num = NullSettings.ToFloat(dictionary[ScriptLoader.cda(20213)]) * AssemblyLoader.ccv(31397);
        string text = dictionary[ScriptLoader.cda(17360)] as string;
        string code = RuntimeServices.op_Addition(ScriptLoader.cda(20224), text);
        string[] args = new string[AssemblyLoader.ccv(31401)];
        args[AssemblyLoader.ccv(31405)] = num.ToString(ScriptLoader.cda(20255));
        jDynamicText2.SetCode(code, args);
        // The icon is chosen by comparing the boost name with four fixed names. Any other name
        // leaves the sprite from an earlier draw.
        if (text == ScriptLoader.cda(20260))
        {
            jSprite2.TrySetSprite(ScriptLoader.cda(20279));
        }
        else if (text == ScriptLoader.cda(20306))
        {
            jSprite2.TrySetSprite(ScriptLoader.cda(20327));
        }
        else if (text == ScriptLoader.cda(20366))
        {
            jSprite2.TrySetSprite(ScriptLoader.cda(20387));
        }
        else if (text == ScriptLoader.cda(20430))
        {
            jSprite2.TrySetSprite(ScriptLoader.cda(15976));
        }
        int num2 = NullSettings.ToInt(dictionary[ScriptLoader.cda(9663)]);
        jDynamicText.SetText(num2.ToString());
        // need_eff picks one of two sprite pairs and text colors. BindBoostButton passes opposite
        // constants when picking and unpicking.
        if (!need_eff)
        {
            jSprite.TrySetSprite(ScriptLoader.cda(20453));
            jSlicedSprite.TrySetSprite(ScriptLoader.cda(20494));
            jDynamicText2.SetBaseColor(new Color((float)AssemblyLoader.ccv(31409), (float)AssemblyLoader.ccv(31413), (float)AssemblyLoader.ccv(31417)));
        }
        else
        {
            jSprite.TrySetSprite(ScriptLoader.cda(20521));
            jSlicedSprite.TrySetSprite(ScriptLoader.cda(20560));
            jDynamicText2.SetBaseColor(new Color((float)AssemblyLoader.ccv(31421), (float)AssemblyLoader.ccv(31425), (float)AssemblyLoader.ccv(31429)));
        }
    }

    /// <summary>
    /// Offers to raise championLevel. When the level's cost is above the threshold it asks for
    /// confirmation and sends the request. On success it adds one to championLevel, shows the new
    /// level, updates the session and sets a new party limit. Otherwise it shows a message.
    /// </summary>
    private void ConfirmLevelUp()
    {
        int levelNumber = GameDataCache.GetInstance().__n91f2c23bfd965fd6fbf8c7b3(championLevel);
        int cost = GameDataCache.GetInstance().__nb4cc09a903fa62a167ff8ad0(championLevel);
        if (cost > AssemblyLoader.ccv(31433))
        {
            DFOverlay overlay = DFOverlay.GetInstance();
            string title = ScriptLoader.cda(20597);
            string[] messages = new string[AssemblyLoader.ccv(31437)];
            messages[AssemblyLoader.ccv(31441)] = cost.ToString();
            // The level number in the message is the current table value plus a constant. The
            // success branch uses the same expression for the new party limit.
            messages[AssemblyLoader.ccv(31445)] = (levelNumber + AssemblyLoader.ccv(31449)).ToString();
            overlay.__n68bb2b3aada0988d8fa83885(title, messages, (ICallable)new VoidCallback(() =>
            {
                DFOverlay.GetInstance().CloseMessage();
                DFOverlay.GetInstance().IncreaseCountdown();
                DFNetwork.GetInstance().__n959922c5ae9c15211d38f141(DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new ResultCallback((message, code, data) =>
                {
                    if (RuntimeServices.ToBool(message) || code != AssemblyLoader.ccv(31685))
                    {
                        DFOverlay.GetInstance().TickCountdown();
                        string error = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(message, data);
                        DFOverlay.GetInstance().ShowInfoMessage(error, new string[AssemblyLoader.ccv(31689)], (ICallable)new VoidCallback(CloseOverlayAfterError));
                    }
                    else
                    {
                        DFOverlay.GetInstance().TickCountdown();
                        // championLevel is updated locally only after the server accepts, so the
                        // next call to OpenPartySelection or StartBattle uses the new limit.
                        championLevel += AssemblyLoader.ccv(31693);
                        DFOverlay.GetInstance().PlayFireworks();
                        DFOverlay levelOverlay = DFOverlay.GetInstance();
                        string levelTitle = ScriptLoader.cda(21263);
                        string[] levelArgs = new string[AssemblyLoader.ccv(31697)];
                        levelArgs[AssemblyLoader.ccv(31701)] = (levelNumber + AssemblyLoader.ccv(31705)).ToString();
                        levelOverlay.ShowInfoMessage(levelTitle, levelArgs, (ICallable)new VoidCallback(CloseOverlayAfterLevelUp));
                        GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
                        if (lobbyMaster)
                        {
                            lobbyMaster.RefreshDisplay();
                        }
                        DFPartySelectionPanel dFPartySelectionPanel = lobbyMaster.__n7ca19a2994e0f667ba5e504e();
                        dFPartySelectionPanel.SetPartyLimit(levelNumber + AssemblyLoader.ccv(31709));
                    }
                }));
            }), (ICallable)new VoidCallback(HideOverlay));
        }
        else
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(20682), new string[AssemblyLoader.ccv(31453)], (ICallable)new VoidCallback(CloseOverlayOnConfirm));
        }
    }

    /// <summary>
    /// Shows a fixed wrapped message with an empty argument array and no callback.
    /// </summary>
    internal void ShowInfoOverlay()
    {
        DFOverlay.GetInstance().ShowWrappedMessage(ScriptLoader.cda(20759), new string[AssemblyLoader.ccv(31457)], null);
    }

    /// <summary>
    /// Opens the entry panel with a constant flag, then registers OnPartyRefreshed to hide it again
    /// when lobbyMaster calls back.
    /// </summary>
    internal void OnEnterClicked()
    {
        ShowEntryPanel(AssemblyLoader.ccv(31461) != 0);
        lobbyMaster.__n4ff41ff56dd37f40c7b22378((ICallable)new VoidCallback(OnPartyRefreshed), (ICallable)new ListCallback(OnPartyAssetsLoaded));
    }

    internal void OnPartyRefreshed()
    {
        HideEntryPanel();
    }

    internal void OnPartyAssetsLoaded(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void OnRewardClicked()
    {
        OpenPartySelection();
    }

    /// <summary>
    /// Runs when the entry is confirmed. It closes the overlay, starts the countdown and sends the
    /// entry request, and OnRequestComplete handles the reply.
    /// </summary>
    internal void OnRetryClicked()
    {
        DFOverlay.GetInstance().CloseMessage();
        DFOverlay.GetInstance().IncreaseCountdown();
        DFNetwork.GetInstance().__ne03a8233d0128c8a4c6cb905(DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new ResultCallback(OnRequestComplete));
    }

    /// <summary>
    /// On failure it shows the formatted error, with one known text replaced, and OnOverlayClosed
    /// reopens the entry panel. On success it calls lobbyMaster when the entry was not new, then
    /// redraws the road from the reply through RefreshRoutine.
    /// </summary>
    internal void OnRequestComplete(object message, int code, Dictionary<string, object> data)
    {
        if (RuntimeServices.ToBool(message) || code != AssemblyLoader.ccv(31465))
        {
            DFOverlay.GetInstance().TickCountdown();
            string text = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(message, data);
            if (text == ScriptLoader.cda(20808))
            {
                text = ScriptLoader.cda(20845);
            }
            DFOverlay.GetInstance().ShowInfoMessage(text, new string[AssemblyLoader.ccv(31469)], (ICallable)new VoidCallback(OnOverlayClosed));
        }
        else
        {
            if (!isNewEntry)
            {
                lobbyMaster.__n167fa3bd837a7c1db48f1fdd();
            }
            // The reply becomes the new payload, so a successful entry replaces road id, stages
            // and progress at once.
            StartCoroutine(RefreshRoutine(data));
        }
    }

    internal void OnOverlayClosed()
    {
        DFOverlay.GetInstance().HideMessagePanels();
        // Reopens the entry panel with the stored choice, so a failed request returns to the same
        // variant of the panel.
        ShowEntryPanel(isNewEntry);
    }

    internal void OnCancelClicked()
    {
        DFOverlay.GetInstance().CloseMessage();
        ShowEntryPanel(isNewEntry);
    }

    internal void ResetAfterRefresh()
    {
        HideStageInfo();
    }

    internal void OnAssetsReady(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
    }

    internal void OnClaimAssetsLoaded(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // Puts the boost panel back at its offset so the next OpenBoostPanel slides it in from the
        // same place.
        boostPanel.__n9883f0e5243f679c63323ba7(boostPanelPosition + new Vector4((float)AssemblyLoader.ccv(31473), (float)AssemblyLoader.ccv(31477), (float)AssemblyLoader.ccv(31481), (float)AssemblyLoader.ccv(31485)));
        boostPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31489) != 0);
        partyConfirmButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31493) != 0);
    }

    internal Coroutine StartRefreshCoroutine()
    {
        // Starts DFNetwork's refresh with a constant flag, and OnRefreshComplete handles the
        // reply.
        return DFNetwork.GetInstance().__n0356de000a28a7798a3e9289(AssemblyLoader.ccv(31497) != 0, DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new ResultCallback(OnRefreshComplete));
    }

    internal void OnRefreshComplete(object message, int code, Dictionary<string, object> data)
    {
        if (RuntimeServices.ToBool(message) || code != AssemblyLoader.ccv(31501))
        {
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(message, data), new string[AssemblyLoader.ccv(31505)], null);
        }
        // Runs after errors too. A null reply then keeps the stored payload, so the road is
        // redrawn from the last known state.
        StartCoroutine(RefreshRoutine(data));
    }

    /// <summary>
    /// Redraws the road from a server reply; a null reply redraws from the payload held.
    /// </summary>
    private System.Collections.IEnumerator RefreshRoutine(Dictionary<string, object> data)
    {
        // StartCoroutine runs a coroutine's first step at once, so ApplyPayload runs within the
        // StartCoroutine call rather than on a later frame.
        ApplyPayload(data);
        yield break;
    }

    internal void OnProgressHidden()
    {
        shopPanel.__n7f5465b4bea12e7c94f8ff2e();
        // Tweens the shop toward an offset from its layout position with two more arguments, and
        // then sets overlayRoot's flag.
        shopPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)new TintTween(shopPanelPosition + new Vector4((float)AssemblyLoader.ccv(31509), (float)AssemblyLoader.ccv(31513), (float)AssemblyLoader.ccv(31517), (float)AssemblyLoader.ccv(31521)), AssemblyLoader.uiy(31525)), (float)AssemblyLoader.ccv(31529), AssemblyLoader.ccv(31533) != 0);
        overlayRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31537) != 0);
    }

    internal void OnProgressAssetsLoaded(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        // The list belongs to the caller, and adding the shop's collection to it is how this panel
        // reports that collection.
        collections.Add(AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(18898)));
        shopPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31541) != 0);
        overlayRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31545) != 0);
    }

    internal void ShowLockedMessage()
    {
        // ShowLockedMessage and ShowUnavailableMessage pass the same message key, so ticket and
        // bundle buttons show the same text.
        DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(20902), new string[AssemblyLoader.ccv(31549)], null);
    }

    internal void ShowUnavailableMessage()
    {
        DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(20902), new string[AssemblyLoader.ccv(31553)], null);
    }

    internal void CloseOverlayAfterError()
    {
        DFOverlay.GetInstance().HideMessagePanels();
    }

    internal void CloseOverlayAfterLevelUp()
    {
        DFOverlay.GetInstance().HideMessagePanels();
    }

    internal void HideOverlay()
    {
        DFOverlay.GetInstance().CloseMessage();
    }

    internal void CloseOverlayOnConfirm()
    {
        DFOverlay.GetInstance().HideMessagePanels();
    }
}
