/*
 * A lobby panel for one stage. BindPanelControls wires child controls and button callbacks.
 * ApplyDungeonData then stores the StageConfig and mode in data_ and selected_mode_, fills the
 * header, and calls SelectMode and RefreshList, which fills normal_mainlist_ through BindListItem.
 * Row buttons lead either to LoadFriends, the friend list and EnterDungeon, or to
 * ShowPartyPanel/ShowSlotPanel and LoadQuest; both paths end in a DFNetwork request answered by a
 * nested handler object. Nested State and Context objects carry per-row or per-request values that
 * several handler objects share. SetLobbyMaster and BindPanelControls must run first, since most
 * paths read master_ or the bound fields.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using JsonFx.Json;
using UnityScript.Lang;
using Core;
[System.Serializable]
public class DFDungeonPanel : JObject
{
    private JObject mainContainer_;
    private JObject dungeon_info_;
    private DFButton2 swapNormalButton_;
    /// <summary>
    /// List that BindListItem fills for the selected mode; its item_size_ changes with the mode and
    /// its margin_ with whether a user name was passed to ApplyDungeonData.
    /// </summary>
    private DFObjectPool normal_mainlist_;
    private JDynamicText txtStatusMessage1_;
    private DFLobbyMaster master_;
    private JDynamicText txtStageName1_;
    private JSprite img_stageFloor_;
    private JDynamicText txtStageFloorInfo_;
    /// <summary>
    /// Stage whose rows are listed; set only in ApplyDungeonData and read by the mode selectors and
    /// every price calculation, so ApplyDungeonData must have run before any of those.
    /// </summary>
    private StageConfig data_;
    /// <summary>
    /// Item count last passed to normal_mainlist_.Populate; in the modes other than cda(115792),
    /// BindListItem counts rows down from it.
    /// </summary>
    private int load_index_;
    /// <summary>
    /// Mode string behind the list and the prices; whenever it equals ScriptLoader.cda(115792), row
    /// data is read under cda(101820) instead and prices are multiplied by GameRules'
    /// __nc79b932e1e1da3c0e098e5ad.
    /// </summary>
    private string selected_mode_;
    /// <summary>
    /// Set by SetFilterEnabled; when true, LoadFriends skips GameSession's cached list and
    /// RequestFriends builds a local list instead of calling DFNetwork.
    /// </summary>
    private System.Boolean init_;
    private JObject dungeon_quest_;
    /// <summary>
    /// Friend list filled from quests_ through BindFriendItem by LoadFriends, RequestFriends and
    /// OnFriendListLoaded.
    /// </summary>
    private DFObjectPool quest_mainlist_;
    private JDynamicText txtMessage_;
    private DFButton2 swapQuestButton_;
    /// <summary>
    /// Friend entries bound by index in BindFriendItem; set to null by BindPanelControls and
    /// SetFilterEnabled and reassigned before each population, because OnFriendListLoaded appends
    /// to the fresh list RequestFriends creates.
    /// </summary>
    private System.Collections.Generic.List<ScheduledEvent> quests_;
    /// <summary>
    /// Row chosen by the last buy tap in RewardBuyHandler; OnQuestButton and FriendSelectHandler
    /// both enter the dungeon with it, so it is written before the friend list opens.
    /// </summary>
    private int SELECTED_NORMAL_INDEX;
    private int SELECTED_QUEST_INDEX;
    /// <summary>
    /// Star sprites looked up by a shared name prefix plus index; ApplyDungeonData lights them from
    /// three stage values.
    /// </summary>
    private JSprite[] jk_star_;
    private DFPartyHPMeter party_hpMeter_;
    /// <summary>
    /// Set in ApplyDungeonData by whether a user name was passed; BindListItem compares it with ccv
    /// flags for each item's own state and for its buy button.
    /// </summary>
    private System.Boolean is_message_visible_;
    /// <summary>
    /// Used only in the cda(115792) mode: stage rows whose comment lookup in GameDataCache was
    /// non-null, in row order, while visible_quest_comments_ holds the matching arrays at the same
    /// positions.
    /// </summary>
    private System.Collections.Generic.List<int> visible_quest_index_;
    private System.Collections.Generic.List<System.String[]> visible_quest_comments_;
    /// <summary>
    /// Name set through __n1b660866f12d0bbf96a8dbde; a reward entry whose name equals it gets a
    /// different animation flag in BindListItem.
    /// </summary>
    private string recent_user_for_comments_;
    /// <summary>
    /// Starts from a ccv flag and is overwritten when the friend-list response carries key
    /// cda(117316); BindFriendItem reads it for entries whose __nbeead77994cf573341ec17b5 is true.
    /// </summary>
    private System.Boolean displayKarmaComments;
    private DFButton2 btn_promotion_;
    [System.NonSerialized]
    private static float SWITCHING_TIME = AssemblyLoader.ccv(71590);
    /// <summary>
    /// SELECTED_NORMAL_INDEX gets a starting value here, so OnQuestButton has a row to enter with
    /// even before any buy tap has stored one.
    /// </summary>
    public DFDungeonPanel()
    {
        SELECTED_NORMAL_INDEX = AssemblyLoader.ccv(71578);
        SELECTED_QUEST_INDEX = AssemblyLoader.ccv(71582);
        displayKarmaComments = AssemblyLoader.ccv(71586) != 0;
    }
    /// <summary>
    /// The panel's controls are bound when it starts.
    /// </summary>
    public override void Initialize()
    {
        // Binding must finish before ApplyDungeonData or any button callback runs, because those
        // read the fields assigned here without null checks.
        BindPanelControls();
    }
    /// <summary>
    /// Finds each child by name under the panel, mainContainer_ or dungeon_info_, keeps the ones
    /// other methods use and hands callbacks to the buttons. Lookups go through two finders,
    /// __nf2b7ac36c085b4414e994c3a and __n25537ca1b3e6d7e7066c7690, and each line keeps the finder
    /// it uses. SelectMode looks the four mode buttons up again by the same names, so both places
    /// must keep those names in step.
    /// </summary>
    public virtual void BindPanelControls()
    {
        mainContainer_ = ((JObject)this).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114897));
        dungeon_info_ = mainContainer_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114924));
        DFButton2 defaultModeButton = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114951));
        DFButton2 modeAButton = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114986));
        DFButton2 modeBButton = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115027));
        DFButton2 modeCButton = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115058));
        // The four mode buttons call SelectDefaultMode, SelectModeA, SelectModeB and SelectModeC;
        // only the last three check an unlock condition before switching.
        defaultModeButton.__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(SelectDefaultMode)));
        modeAButton.__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(SelectModeA)));
        modeBButton.__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(SelectModeB)));
        modeCButton.__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(SelectModeC)));
        txtStageName1_ = (JDynamicText)(object)dungeon_info_.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115099));
        txtStageFloorInfo_ = (JDynamicText)(object)dungeon_info_.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115154));
        img_stageFloor_ = (JSprite)(object)dungeon_info_.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115207));
        // This child is not stored; only its callback, OpenQuestPanel, is handed over.
        dungeon_info_.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115242)).__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(OpenQuestPanel)));
        party_hpMeter_ = (DFPartyHPMeter)(object)dungeon_info_.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115297));
        // Array length and loop start and step come from ccv; each slot is filled with the child
        // named cda(115354) followed by its index, so the child names must follow that
        // prefix-plus-number pattern.
        jk_star_ = new JSprite[AssemblyLoader.ccv(70470)];
        for (int i = AssemblyLoader.ccv(70474); i < ((System.Array)jk_star_).Length; i += AssemblyLoader.ccv(70478))
        {
            jk_star_[i] = (JSprite)(object)dungeon_info_.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115354) + (object)i);
        }
        normal_mainlist_ = (DFObjectPool)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115391));
        // The status text is looked up under normal_mainlist_, not dungeon_info_, and
        // ApplyDungeonData sets its text and flag.
        txtStatusMessage1_ = (JDynamicText)(object)((JObject)normal_mainlist_).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115404));
        dungeon_quest_ = ((JObject)this).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115463));
        quest_mainlist_ = (DFObjectPool)(object)((JObject)this).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115502));
        txtMessage_ = (JDynamicText)(object)((JObject)this).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(115615));
        // Dropped so the friend list is rebuilt on first use; LoadFriends and RequestFriends
        // assign a new list before anything reads it.
        quests_ = null;
        swapQuestButton_ = (DFButton2)(object)dungeon_quest_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115702));
        // The quest button enters the dungeon for SELECTED_NORMAL_INDEX after clearing the stored
        // ScheduledEvent, see OnQuestButton.
        swapQuestButton_.__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(OnQuestButton)));
        btn_promotion_ = (DFButton2)(object)mainContainer_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115757));
        btn_promotion_.__n92eba72bd612cf1d4846597b((ICallable)(new CompilerGenerated.VoidCallback(OpenPromotionPage)));
        ((JObject)btn_promotion_).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70482) != 0);
    }
    /// <summary>
    /// Runs the entry checks for row a of the current stage and, when all pass, sends the entry
    /// request, whose result goes to EntryResultHandler with the PurchaseState built here. Each
    /// failing check shows its own overlay and returns, so only the first failure is reported.
    /// LoadQuest runs the same checks in the same order.
    /// </summary>
    private void EnterDungeon(int a)
    {
        DFDungeonPanel.PurchaseState purchase = new DFDungeonPanel.PurchaseState();
        purchase.entryIndex = a;
        // Price for the row; in the cda(115792) mode the row is read under cda(101820) and then
        // multiplied by GameRules' __nc79b932e1e1da3c0e098e5ad, so a row price of 20 with a
        // multiplier of 3 needs 60.
        int index = data_.__ne52d9c508c502347344d8c07(purchase.entryIndex, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            index *= GameRules.GetInstance().__nc79b932e1e1da3c0e098e5ad();
        }
        // GameSession's __n6f8e3f8a2ed1bae0b2916b0d comes first; the daily check below only
        // applies when GameRules' __nad9ae260ecf269e84d4fa79c is true.
        if (GameSession.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d())
        {
            DFOverlay.GetInstance().ShowCharacterRequest();
            return;
        }
        if (GameRules.GetInstance().__nad9ae260ecf269e84d4fa79c())
        {
            if (GameSession.GetInstance().__nf4078feff3099697b696ac32())
            {
                DFOverlay.GetInstance().ShowDailyRequest();
                return;
            }
        }
        // GameSession's __n5ef358b2b0d9ec7733f53e68 must reach the price; an exactly equal value
        // passes.
        if (GameSession.GetInstance().__n5ef358b2b0d9ec7733f53e68() < index)
        {
            DFOverlay.GetInstance().ShowThirdHint();
            return;
        }
        // The mini party's id is tested with GameSession's object before being passed to
        // __n0c5490ca2f6d61c2d410e790 below; a true result stops the entry with message
        // cda(115811).
        if (GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n92eba72bd612cf1d4846597b(master_.__n67df21b268fabeed13b2f2e4().__n730cf5cef8fe9097fe1f450c()))
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(115811), new string[AssemblyLoader.ccv(70486)], null);
            return;
        }
        GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0c5490ca2f6d61c2d410e790(master_.__n67df21b268fabeed13b2f2e4().__n730cf5cef8fe9097fe1f450c());
        purchase.pendingRequest = null;
        // Tutorial cases: row 0 of the stage keyed cda(106705) without GameSession flag
        // cda(11454), or row 0 of the stage keyed cda(106570) without flag cda(16837), sets a
        // tutorial StageData and passes null to the same setter FriendSelectHandler fills.
        // Otherwise pendingRequest stays null, which is what EntryResultHandler tests.
        if (data_.__n084fed08b978af4d7d196a74() == ScriptLoader.cda(106705) && purchase.entryIndex == 0 && !GameSession.GetInstance().__n9b72cde5046c103643401df8(ScriptLoader.cda(11454)))
        {
            purchase.pendingRequest = DataMarker.FirstTutorialStage();
            GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a((ScheduledEvent)null);
        }
        else
        {
            if (data_.__n084fed08b978af4d7d196a74() == ScriptLoader.cda(106570) && purchase.entryIndex == 0)
            {
                if (!GameSession.GetInstance().__n9b72cde5046c103643401df8(ScriptLoader.cda(16837)))
                {
                    purchase.pendingRequest = DataMarker.SecondTutorialStage();
                    GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a((ScheduledEvent)null);
                }
            }
        }
        // choiceIndex is the row's id; it is sent with the request, reused by ConfirmBoost on a
        // cda(114247) failure and saved to PlayerPrefs on success.
        purchase.choiceIndex = data_.__n7cb7c4547cf2653590d7a9ac(purchase.entryIndex, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        purchase.targetFriend = GameSession.GetInstance().__n1f18d650d205d71d934c3646();
        // Defaults come from ccv and are replaced by the chosen entry's two values when
        // GameSession returns one.
        int accuracy;
        accuracy = AssemblyLoader.ccv(70490);
        System.Boolean miss_floor;
        miss_floor = AssemblyLoader.ccv(70494) != 0;
        if (purchase.targetFriend != null)
        {
            accuracy = purchase.targetFriend.__nffe679bb831c95b67dc17819();
            miss_floor = purchase.targetFriend.__nbeead77994cf573341ec17b5();
        }
        System.Boolean is_test_flag_on;
        // PlayerPrefs key cda(112788) can force this flag; only when it does not is GameSession's
        // __nd8c50d6282a1ba47f0a23430 for the row id consulted.
        is_test_flag_on = UnityEngine.PlayerPrefs.GetInt(ScriptLoader.cda(112788), AssemblyLoader.ccv(70498)) == AssemblyLoader.ccv(70502);
        if (!is_test_flag_on)
        {
            is_test_flag_on = (GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(purchase.choiceIndex) ? 1 : 0) == AssemblyLoader.ccv(70506);
        }
        System.Boolean is_multiple_cleared;
        is_multiple_cleared = is_test_flag_on;
        // The countdown raised here is ticked by EntryResultHandler when the request fails.
        DFOverlay.GetInstance().IncreaseCountdown();
        UnityEngine.Coroutine c;
        // The mode flag is true only in cda(115792). The callback object keeps this panel and the
        // PurchaseState, so the handler reads data_ and selected_mode_ as they are when the
        // response arrives, not as they were when it was sent.
        c = DFNetwork.GetInstance().__nae592fea7a46588094901044(purchase.choiceIndex, accuracy, miss_floor, AssemblyLoader.ccv(70510) != 0, selected_mode_ == ScriptLoader.cda(115792), (string[])null, is_multiple_cleared, DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)(new CompilerGenerated.ResultCallback(
    new DFDungeonPanel.EntryResultHandler
(this, purchase).HandleEntryResult)));
    }
    /// <summary>
    /// Stores the name BindListItem compares with reward entry names; the change shows only after
    /// the next RefreshList.
    /// </summary>
    public virtual void __n1b660866f12d0bbf96a8dbde(string comments_user)
    {
        recent_user_for_comments_ = comments_user;
    }
    /// <summary>
    /// Opens confirmation cda(115876) with one argument, GameRules' __n3d73c0c831c942c1996ca667 of
    /// GameSession's __nc1d7ee327f42fac60c033cf6 for dungeonId. On confirm, RetryStarter sends the
    /// request and RetryResultHandler calls ok_action on success. BindListItem's price button shows
    /// the same derived number, since it uses the same pair of calls.
    /// </summary>
    private void ConfirmBoost(int dungeonId, ICallable ok_action)
    {
        DFDungeonPanel.RetryState retry = new DFDungeonPanel.RetryState();
        retry.dungeonIndex = dungeonId;
        retry.onDone = ok_action;
        // totalCost is kept in RetryState because RetryResultHandler chooses its failure message
        // by whether it is zero.
        retry.totalCost = GameSession.GetInstance().__nc1d7ee327f42fac60c033cf6(retry.dungeonIndex);
        int remain_time;
        remain_time = GameSession.GetInstance().__na5d1bfc41f7c667e3904d7c6();
        int decrease_minute;
        decrease_minute = GameRules.GetInstance().__n3d73c0c831c942c1996ca667(retry.totalCost);
        string[] args = new string[AssemblyLoader.ccv(70514)];
        args[AssemblyLoader.ccv(70518)] = decrease_minute.ToString();
        DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(115876), args, (ICallable)(new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.RetryStarter
(retry, this).StartRetry)), null);
    }
    /// <summary>
    /// Opens the master's mini party panel for row floor with the price, a miss rate and a usable
    /// flag, and hands it four callbacks that all end in LoadQuest for this row, differing only in
    /// the cost and is_ok they pass. One PartyContext is shared by those four and the two master
    /// callbacks, so they all act on the same row and panel.
    /// </summary>
    private void ShowPartyPanel(int floor)
    {
        DFDungeonPanel.PartyContext party = new DFDungeonPanel.PartyContext();
        party.slotIndex = floor;
        // mainContainer_ gets Message cda(5326), as in OpenQuestPanel; PartyRefreshHandler later
        // sends cda(5349) when the master calls it back.
        mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
        mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5326)));
        party.miniParty = master_.__n67df21b268fabeed13b2f2e4();
        int price_result;
        // Same price formula as EnterDungeon, including the cda(115792) multiplier.
        price_result = data_.__ne52d9c508c502347344d8c07(party.slotIndex, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            price_result *= GameRules.GetInstance().__nc79b932e1e1da3c0e098e5ad();
        }
        // Outside cda(115792) the flag keeps its ccv default; inside it, GameSession's
        // __n067ed4c6df693296a14bf61f for the row id decides it.
        int usable_flag;
        usable_flag = AssemblyLoader.ccv(70522);
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            int dungeonID;
            dungeonID = data_.__n7cb7c4547cf2653590d7a9ac(party.slotIndex, ScriptLoader.cda(101820));
            usable_flag = GameSession.GetInstance().__n067ed4c6df693296a14bf61f(dungeonID);
        }
        // The rate is GameRules' __ndee797400aead4c2408f98cb, or __n04d66e3f47fcaa662e219a5d in
        // cda(115792); LoadQuest picks the same way and uses it when is_ok is false.
        int default_miss_rate;
        default_miss_rate = GameRules.GetInstance().__ndee797400aead4c2408f98cb();
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            default_miss_rate = GameRules.GetInstance().__n04d66e3f47fcaa662e219a5d();
        }
        // PartyAutoHandler and PartyZeroHandler pass fixed ccv values for cost and is_ok, while
        // the two IntCallback2 handlers pass on the cost the mini party gives them.
        party.miniParty.__n50cff72c8e550546d661ec23(price_result, default_miss_rate, usable_flag, ScriptLoader.cda(115941), (ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.PartyAutoHandler(this, party).OnPartyAuto), (ICallable)new CompilerGenerated.IntCallback2(new DFDungeonPanel.PartyAmountChosenHandler(this, party).OnPartyAmount), (ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.PartyZeroHandler(party, this).OnPartyCancel), (ICallable)new CompilerGenerated.IntCallback2(new DFDungeonPanel.PartyAmountPickedHandler(this, party).OnPartyPicked));
        // The first master callback rebuilds the list and brings mainContainer_ back; the second
        // only sets the mini party's flag when it receives the sprite collections and animations.
        master_.__n4ff41ff56dd37f40c7b22378((ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.PartyRefreshHandler(party, this).RefreshPartyAfterLoad), (ICallable)new CompilerGenerated.ListCallback(new DFDungeonPanel.PartyLoadedHandler(party).OnPartyDataLoaded));
    }
    /// <summary>
    /// Computes the total for row index and sends it with DFNetwork.__n556fc67dccaa745d4770d698,
    /// after the same checks as EnterDungeon plus one on cost. When is_ok is false, the unit price
    /// is multiplied by the rate and reduced by GameSession's __n23262ad17bb267f2cdb7101d before
    /// the cost multiply: price 20, rate 3, reduction 10 and cost 2 give (20*3-10)*2 = 100. With
    /// is_ok true it is price*cost.
    /// </summary>
    private void LoadQuest(int index, int cost, System.Boolean is_ok)
    {
        DFDungeonPanel.FusionState fusion = new DFDungeonPanel.FusionState();
        fusion.rowIndex = index;
        int base_price;
        base_price = data_.__ne52d9c508c502347344d8c07(fusion.rowIndex, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        int decrease_time;
        decrease_time = GameRules.GetInstance().__ndee797400aead4c2408f98cb();
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            base_price *= GameRules.GetInstance().__nc79b932e1e1da3c0e098e5ad();
            decrease_time = GameRules.GetInstance().__n04d66e3f47fcaa662e219a5d();
        }
        // The reduction is taken once per unit before the multiply by cost, so it scales with cost
        // as well.
        if (!is_ok)
        {
            base_price *= decrease_time;
            base_price -= GameSession.GetInstance().__n23262ad17bb267f2cdb7101d();
        }
        base_price *= cost;
        // Same gate order as EnterDungeon: character request, daily request, then funds against
        // the computed total.
        if (GameSession.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d())
        {
            DFOverlay.GetInstance().ShowCharacterRequest();
            return;
        }
        if (GameRules.GetInstance().__nad9ae260ecf269e84d4fa79c())
        {
            if (GameSession.GetInstance().__nf4078feff3099697b696ac32())
            {
                DFOverlay.GetInstance().ShowDailyRequest();
                return;
            }
        }
        if (GameSession.GetInstance().__n5ef358b2b0d9ec7733f53e68() < base_price)
        {
            DFOverlay.GetInstance().ShowThirdHint();
            return;
        }
        // Only when is_ok is true must GameSession's __nf5ced90fd1be73a76a863237 cover cost;
        // otherwise message cda(115956) stops the request.
        if (GameSession.GetInstance().__nf5ced90fd1be73a76a863237() < cost && is_ok != false)
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(115956), new string[AssemblyLoader.ccv(70526)], null);
            return;
        }
        if (GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n92eba72bd612cf1d4846597b(master_.__n67df21b268fabeed13b2f2e4().__n730cf5cef8fe9097fe1f450c()))
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(115811), new string[AssemblyLoader.ccv(70530)], null);
            return;
        }
        // partyId is kept in FusionState because FusionResultHandler passes it back to the mini
        // party on both outcomes.
        fusion.partyId = master_.__n67df21b268fabeed13b2f2e4().__n730cf5cef8fe9097fe1f450c();
        GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0c5490ca2f6d61c2d410e790(fusion.partyId);
        fusion.entryId = data_.__n7cb7c4547cf2653590d7a9ac(fusion.rowIndex, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        // FusionResultHandler calls TickCountdown first on every response.
        DFOverlay.GetInstance().IncreaseCountdown();
        DFNetwork.GetInstance().__n556fc67dccaa745d4770d698(fusion.entryId, fusion.partyId, cost, is_ok, selected_mode_ == ScriptLoader.cda(115792), DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new CompilerGenerated.ResultCallback(new DFDungeonPanel.FusionResultHandler(fusion, this).HandleFusionResult));
    }
    /// <summary>
    /// Takes the same inputs as ShowPartyPanel and sends them to the mini party's
    /// __n5b0c964725be1293c4c096a5, with SlotState-based callbacks that also end in LoadQuest.
    /// Unlike ShowPartyPanel, it leaves mainContainer_ and the master callbacks alone.
    /// FusionResultHandler and FusionRefreshHandler call it to show the row again after a result.
    /// </summary>
    private void ShowSlotPanel(int freespaceCount)
    {
        DFDungeonPanel.SlotState slot = new DFDungeonPanel.SlotState();
        slot.slotNumber = freespaceCount;
        int req_level;
        // req_level is the row's id, the value ShowPartyPanel calls dungeonID; it only feeds the
        // usable flag in cda(115792).
        req_level = data_.__n7cb7c4547cf2653590d7a9ac(slot.slotNumber, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        int usable_flag_2;
        usable_flag_2 = AssemblyLoader.ccv(70534);
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            usable_flag_2 = GameSession.GetInstance().__n067ed4c6df693296a14bf61f(req_level);
        }
        int price_result;
        price_result = data_.__ne52d9c508c502347344d8c07(slot.slotNumber, !(selected_mode_ == ScriptLoader.cda(115792)) ? selected_mode_ : ScriptLoader.cda(101820));
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            price_result *= GameRules.GetInstance().__nc79b932e1e1da3c0e098e5ad();
        }
        int default_miss_rate;
        default_miss_rate = GameRules.GetInstance().__ndee797400aead4c2408f98cb();
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            default_miss_rate = GameRules.GetInstance().__n04d66e3f47fcaa662e219a5d();
        }
        DFMiniPartyPanel party;
        party = master_.__n67df21b268fabeed13b2f2e4();
        party.__n5b0c964725be1293c4c096a5(price_result, default_miss_rate, usable_flag_2, ScriptLoader.cda(115941), (ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.SlotRecruitHandler(slot, this).OnSlotAuto), (ICallable)new CompilerGenerated.IntCallback2(new DFDungeonPanel.SlotAmountHandler(slot, this).OnSlotAmount), (ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.SlotCancelHandler(slot, this).OnSlotCancel), (ICallable)new CompilerGenerated.IntCallback2(new DFDungeonPanel.SlotPickHandler(slot, this).OnSlotPick));
    }
    /// <summary>
    /// Must run before any action that opens the mini party, quest or friend panels or handles a
    /// network result, as all of those go through master_.
    /// </summary>
    public override void SetLobbyMaster(DFLobbyMaster _)
    {
        master_ = _;
    }
    /// <summary>
    /// Moves mainContainer_ to Message.AsidePosition and sends Message cda(5349), the reverse of
    /// the ShownPosition step at the end of ApplyDungeonData.
    /// </summary>
    public virtual void OnDeactivated()
    {
        mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
        mainContainer_.__n9883f0e5243f679c63323ba7(Message.AsidePosition);
        mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5349)));
        ((JObject)this).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70538) != 0);
    }
    /// <summary>
    /// Fills the header from _ before storing it, then sets data_ and selected_mode_ and rebuilds
    /// the list. RefreshList reads data_, so the assignment must stay ahead of it. btn_promotion_
    /// gets its flag first so the last sprite-collection branch below can change it.
    /// </summary>
    public virtual void ApplyDungeonData(StageConfig _, System.String mode, int __karma, System.String user)
    {
        ((JObject)btn_promotion_).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70542) != 0);
        // A non-empty user shows the status text with the localized cda(102654)+user and uses one
        // margin for normal_mainlist_; otherwise the other margin is used. is_message_visible_
        // follows the same branch and takes effect per item through BindListItem.
        if (!string.IsNullOrEmpty(user))
        {
            ((JObject)txtStatusMessage1_).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70546) != 0);
            JDynamicText statusText = txtStatusMessage1_;
            string code = ScriptLoader.cda(116011);
            string[] args = new string[AssemblyLoader.ccv(70550)];
            args[AssemblyLoader.ccv(70554)] = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(102654) + user);
            statusText.SetCode(code, args);
            normal_mainlist_.margin_ = new UnityEngine.Vector2(AssemblyLoader.ccv(70558), AssemblyLoader.ccv(70562));
            is_message_visible_ = AssemblyLoader.ccv(70566) != 0;
        }
        else
        {
            ((JObject)txtStatusMessage1_).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70570) != 0);
            normal_mainlist_.margin_ = new UnityEngine.Vector2(AssemblyLoader.ccv(70574), AssemblyLoader.ccv(70578));
            is_message_visible_ = AssemblyLoader.ccv(70582) != 0;
        }
        // Two stage keys are remapped before use as localization keys under prefix cda(102654);
        // any other key is used unchanged.
        System.String currency_t = _.__n084fed08b978af4d7d196a74();
        if (currency_t == ScriptLoader.cda(7111))
        {
            currency_t = ScriptLoader.cda(116060);
        }
        else
        {
            if (currency_t == ScriptLoader.cda(7092))
            {
                currency_t = ScriptLoader.cda(116075);
            }
        }
        txtStageName1_.SetCode(ScriptLoader.cda(102654) + currency_t);
        string[] floorArgs = new string[AssemblyLoader.ccv(70586)];
        // The floor text shows the stage's __nef6cbd2161eaea7943ce8693 plus a ccv offset;
        // BindListItem builds its row labels from the same sum.
        floorArgs[AssemblyLoader.ccv(70590)] = (_.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(70594)).ToString();
        txtStageFloorInfo_.SetCode(ScriptLoader.cda(116088), floorArgs);
        tk2dSpriteCollectionData tk_collection_data;
        tk_collection_data = null;
        // The collection depends on the stage's __nab897fbdedfa502b2d839b6a: 0 and two ccv values
        // each pick a collection, and any other value picks cda(116169) and also sets
        // btn_promotion_'s flag again.
        if (_.__nab897fbdedfa502b2d839b6a() == 0)
        {
            tk_collection_data = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(113701));
        }
        else
        {
            if (_.__nab897fbdedfa502b2d839b6a() == AssemblyLoader.ccv(70598))
            {
                tk_collection_data = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(116127));
            }
            else
            {
                if (_.__nab897fbdedfa502b2d839b6a() == AssemblyLoader.ccv(70602))
                {
                    tk_collection_data = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(116148));
                }
                else
                {
                    tk_collection_data = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(116169));
                    ((JObject)btn_promotion_).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70606) != 0);
                }
            }
        }
        // Sprite name is prefix cda(116200) followed by the stage's __n2f0fd1e89b8de1d57292742e,
        // looked up in the collection chosen above.
        img_stageFloor_.TrySetSprite(tk_collection_data, ScriptLoader.cda(116200) + _.__n2f0fd1e89b8de1d57292742e());
        ((JMeter)party_hpMeter_).__n907fc8ee5625eb4ce539e155(AssemblyLoader.ccv(70610));
        ((JMeter)party_hpMeter_).__ne707bb0255363ce4af4d59c8(_.__nf5ced90fd1be73a76a863237(), AssemblyLoader.ccv(70614));
        // Star 0 is lit when __nbd4fc42a21f1f860a1030e6e reaches its ccv threshold, and stars
        // ccv(70626) and ccv(70634) use __ndbc1b4c900ffe48d575b5da5 and
        // __n8655173af1ec080de2dae0c6 the same way, with a value equal to the threshold counting
        // as reached. Other indexes and lower values get sprite cda(116266), and each star in the
        // loop has its scale set.
        for (int i = AssemblyLoader.ccv(70618); i < AssemblyLoader.ccv(70658); i += AssemblyLoader.ccv(70654))
        {
            JSprite star = jk_star_[i];
            if (i == 0 && !(_.__nbd4fc42a21f1f860a1030e6e() < AssemblyLoader.ccv(70622)))
            {
                star.TrySetSprite(ScriptLoader.cda(116221));
            }
            else if (i == AssemblyLoader.ccv(70626) && !(_.__ndbc1b4c900ffe48d575b5da5() < AssemblyLoader.ccv(70630)))
            {
                star.TrySetSprite(ScriptLoader.cda(116221));
            }
            else if (i == AssemblyLoader.ccv(70634) && !(_.__n8655173af1ec080de2dae0c6() < AssemblyLoader.ccv(70638)))
            {
                star.TrySetSprite(ScriptLoader.cda(116221));
            }
            else
            {
                star.TrySetSprite(ScriptLoader.cda(116266));
            }
            star.SetScale(new UnityEngine.Vector3(AssemblyLoader.ccv(70642), AssemblyLoader.ccv(70646), AssemblyLoader.ccv(70650)));
        }
        // Animates the header to Message.ShownPosition, the counterpart of OnDeactivated.
        mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
        mainContainer_.__n9883f0e5243f679c63323ba7(Message.ShownPosition);
        mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(116311)));
        mainContainer_.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70662) != 0);
        dungeon_quest_.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70666) != 0);
        // data_ is assigned only here, after the header is built from the argument, and must
        // precede SelectMode and RefreshList.
        data_ = _;
        selected_mode_ = mode;
        // SelectMode sets selected_mode_ again and highlights a button; RefreshList then rebuilds
        // the rows for that mode.
        SelectMode(mode);
        RefreshList();
        ((JObject)this).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70670) != 0);
    }
    /// <summary>
    /// Highlights one mode button and sets selected_mode_. It finds the four buttons by the names
    /// BindPanelControls uses and reads each one's sliced sprite child cda(15265) and text child
    /// cda(10237). Mode cda(101801), cda(101820) and cda(115792) each map to a ccv index; any other
    /// string keeps the starting index from ccv(70714).
    /// </summary>
    private void SelectMode(string mode)
    {
        DFButton2 b1 = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114951));
        JSlicedSprite s1 = (JSlicedSprite)(object)((JObject)b1).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JDynamicText t1 = (JDynamicText)(object)((JObject)b1).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
        DFButton2 b2 = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(114986));
        JSlicedSprite s2 = (JSlicedSprite)(object)((JObject)b2).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JDynamicText t2 = (JDynamicText)(object)((JObject)b2).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
        DFButton2 b3 = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115027));
        JSlicedSprite s3 = (JSlicedSprite)(object)((JObject)b3).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JDynamicText t3 = (JDynamicText)(object)((JObject)b3).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
        DFButton2 b4 = (DFButton2)(object)dungeon_info_.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(115058));
        JSlicedSprite s4 = (JSlicedSprite)(object)((JObject)b4).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JDynamicText t4 = (JDynamicText)(object)((JObject)b4).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
        JSlicedSprite[] slices = new JSlicedSprite[AssemblyLoader.ccv(70674)];
        slices[AssemblyLoader.ccv(70678)] = s1;
        slices[AssemblyLoader.ccv(70682)] = s2;
        slices[AssemblyLoader.ccv(70686)] = s3;
        slices[AssemblyLoader.ccv(70690)] = s4;
        JDynamicText[] txt = new JDynamicText[AssemblyLoader.ccv(70694)];
        txt[AssemblyLoader.ccv(70698)] = t1;
        txt[AssemblyLoader.ccv(70702)] = t2;
        txt[AssemblyLoader.ccv(70706)] = t3;
        txt[AssemblyLoader.ccv(70710)] = t4;
        selected_mode_ = mode;
        int index;
        index = AssemblyLoader.ccv(70714);
        if (mode == ScriptLoader.cda(101801))
        {
            index = AssemblyLoader.ccv(70718);
        }
        else
        {
            if (mode == ScriptLoader.cda(101820))
            {
                index = AssemblyLoader.ccv(70722);
            }
            else
            {
                if (mode == ScriptLoader.cda(115792))
                {
                    index = AssemblyLoader.ccv(70726);
                }
            }
        }
        // The button at index gets sprite cda(116316) and one text colour, all others cda(116357)
        // and the other colour, so an index matching no slot leaves all four unhighlighted.
        for (int i = AssemblyLoader.ccv(70730); i < ((System.Array)slices).Length; i += AssemblyLoader.ccv(70758))
        {
            if (i == index)
            {
                slices[i].TrySetSprite(ScriptLoader.cda(116316));
                txt[i].SetBaseColor(new UnityEngine.Color(AssemblyLoader.uiy(70734), AssemblyLoader.uiy(70738), AssemblyLoader.uiy(70742)));
                continue;
            }
            slices[i].TrySetSprite(ScriptLoader.cda(116357));
            txt[i].SetBaseColor(new UnityEngine.Color(AssemblyLoader.uiy(70746), AssemblyLoader.uiy(70750), AssemblyLoader.uiy(70754)));
        }
    }
    /// <summary>
    /// Hides mainContainer_ with Message cda(5326), opens the master's quest panel with data_ and a
    /// value derived from the y-to-x ratio of the master's __nabaf3907d9d8ae0f0abff3e5, and
    /// registers QuestClosedHandler to undo the hide.
    /// </summary>
    private void OpenQuestPanel()
    {
        float ratio, temp;
        DFDungeonPanel.QuestContext quest = new DFDungeonPanel.QuestContext();
        mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
        mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5326)));
        quest.questPanel = master_.__n4c989e7b0bdd8d9c81d6e18d().__ne95c1453fdd9f6e5a90ab8c3();
        // This is a floating-point division, so an x of zero gives an infinity or NaN rather than
        // an exception.
        ratio = ((JObject)master_).__nabaf3907d9d8ae0f0abff3e5().y / ((JObject)master_).__nabaf3907d9d8ae0f0abff3e5().x;
        temp = AssemblyLoader.ccv(70762);
        // There are three bands: above uiy(70766) gives ccv(70770), below uiy(70774) gives
        // ccv(70778), and in between the ratio is mapped linearly. NaN fails every comparison and
        // lands in the first band; negative infinity lands in the second.
        if (!(ratio <= AssemblyLoader.uiy(70766)))
        {
            temp = AssemblyLoader.ccv(70770);
        }
        else
        {
            if (!(ratio >= AssemblyLoader.uiy(70774)))
            {
                temp = AssemblyLoader.ccv(70778);
            }
            else
            {
                temp = (ratio - AssemblyLoader.uiy(70782)) / AssemblyLoader.uiy(70786) * AssemblyLoader.ccv(70790) - AssemblyLoader.ccv(70794);
            }
        }
        quest.questPanel.__nccbc7e295b64b8522d1a9776(data_, ScriptLoader.cda(115941), temp);
        master_.__n4ff41ff56dd37f40c7b22378((ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.QuestClosedHandler(quest, this).OnQuestClosed), null);
    }
    /// <summary>
    /// After three calls on the panel, an origin equal to cda(20955), the string
    /// QuestClosedHandler, PartyRefreshHandler and QuestPanelHandler pass to their panels, animates
    /// mainContainer_ with Message cda(5309) and calls HideSelf when it finishes. Any other origin
    /// sets the panel's flag at once.
    /// </summary>
    public virtual void HandleViewChange(string origin)
    {
        ((JObject)this).__n65d0cdc55364cc2d9439ebcf();
        ((JObject)this).__n17fe3a39eabb7d60ae4c9e76();
        ((JObject)this).__nf0f639189843668f480629df();
        if (origin == ScriptLoader.cda(20955))
        {
            mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
            mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5309)), AssemblyLoader.ccv(70798), AssemblyLoader.ccv(70802) != 0, (ICallable)new CompilerGenerated.VoidCallback(HideSelf));
        }
        else
        {
            ((JObject)this).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70806) != 0);
        }
    }
    /// <summary>
    /// Rebuilds normal_mainlist_ for data_ and selected_mode_. The item count is GameSession's
    /// accepted index for this stage and mode plus a ccv offset, clamped to the row count; an index
    /// below ccv(70822) uses a fixed ccv count instead. In cda(115792) the accepted index is a ccv
    /// constant and the rows are first filtered into visible_quest_index_.
    /// </summary>
    private void RefreshList()
    {
        int accepted_index;
        accepted_index = default(int);
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            accepted_index = AssemblyLoader.ccv(70810);
        }
        else
        {
            accepted_index = GameSession.GetInstance().__n9c85ae29c8bdc4831e0bebe9(data_.__n084fed08b978af4d7d196a74(), selected_mode_);
        }
        int data_len;
        data_len = default(int);
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            // Filter for cda(115792): a row is kept only when GameDataCache returns a non-null
            // array for its id, and its index and array are appended together so BindListItem can
            // read both at one position.
            visible_quest_index_ = new System.Collections.Generic.List<int>();
            visible_quest_comments_ = new System.Collections.Generic.List<System.String[]>();
            for (int i = AssemblyLoader.ccv(70814); i < data_.__nca358758f6d27e6cf4527293(ScriptLoader.cda(101820)); i += AssemblyLoader.ccv(70818))
            {
                int t_requirement;
                t_requirement = data_.__n7cb7c4547cf2653590d7a9ac(i, ScriptLoader.cda(101820));
                System.String[] comments;
                comments = GameDataCache.GetInstance().__nd8c50d6282a1ba47f0a23430(t_requirement);
                if (comments != null)
                {
                    visible_quest_index_.Add(i);
                    visible_quest_comments_.Add(comments);
                }
            }
            data_len = visible_quest_index_.Count;
        }
        else
        {
            data_len = data_.__nca358758f6d27e6cf4527293(selected_mode_);
        }
        int start_position;
        start_position = default(int);
        // Mathf.Min keeps the count within data_len; for example, an accepted index of 7 on a
        // stage with 5 rows gives 5 items for any non-negative offset.
        if (accepted_index < AssemblyLoader.ccv(70822))
        {
            start_position = AssemblyLoader.ccv(70826);
        }
        else
        {
            start_position = UnityEngine.Mathf.Min(accepted_index + AssemblyLoader.ccv(70830), data_len);
        }
        // load_index_ must be set before Populate, because BindListItem maps item numbers to rows
        // from it.
        load_index_ = start_position;
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            // Item size differs between cda(115792) and the other modes, matching the different
            // layouts BindListItem applies.
            normal_mainlist_.item_size_ = new UnityEngine.Vector2(AssemblyLoader.ccv(70834), AssemblyLoader.ccv(70838));
        }
        else
        {
            normal_mainlist_.item_size_ = new UnityEngine.Vector2(AssemblyLoader.ccv(70842), AssemblyLoader.ccv(70846));
        }
        normal_mainlist_.Populate(start_position, (ICallable)new CompilerGenerated.ItemBinder2(BindListItem));
        normal_mainlist_.SetScrollPosition(AssemblyLoader.ccv(70850));
    }
    /// <summary>
    /// Binds list item b for item number num. Numbers count down: in normal modes the row is
    /// load_index_ - num - ccv(70862), and in cda(115792) it is visible_quest_index_[Count - num -
    /// ccv(70858)], so item 0 shows the highest row. It fills the label, comment icons, reward
    /// entries, buy and slot buttons and the mode layout. A fresh RewardState is shared by every
    /// callback made here, so each item's buttons act on its own row.
    /// </summary>
    private void BindListItem(int num, DFButton2 b)
    {
        DFDungeonPanel.RewardState reward = new DFDungeonPanel.RewardState();
        // Set on each bind from is_message_visible_, so every item follows the flag from the
        // latest ApplyDungeonData.
        b.__n8aabab9ba98811ca008e8883((is_message_visible_ ? 1 : 0) == AssemblyLoader.ccv(70854));
        StageConfig data;
        data = data_;
        reward.rewardIndex = default(int);
        reward.rewardCost = default(int);
        System.Boolean is_mp_usable;
        is_mp_usable = default(bool);
        System.String[] tmp_comment;
        tmp_comment = null;
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            // rewardCost already includes the __nc79b932e1e1da3c0e098e5ad multiplier here,
            // matching the price checks in EnterDungeon and LoadQuest.
            reward.rewardIndex = visible_quest_index_[visible_quest_index_.Count - num - AssemblyLoader.ccv(70858)];
            reward.rewardCost = data.__ne52d9c508c502347344d8c07(reward.rewardIndex, ScriptLoader.cda(101820)) * GameRules.GetInstance().__nc79b932e1e1da3c0e098e5ad();
            is_mp_usable = GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(data.__n7cb7c4547cf2653590d7a9ac(reward.rewardIndex, ScriptLoader.cda(101820)));
            tmp_comment = data.__n01ba4719c80b6fe911b091a7(reward.rewardIndex, ScriptLoader.cda(101820));
        }
        else
        {
            // With load_index_ at 5, item 0 shows row 5 minus ccv(70862), and each following item
            // shows the row below.
            reward.rewardIndex = load_index_ - num - AssemblyLoader.ccv(70862);
            reward.rewardCost = data.__ne52d9c508c502347344d8c07(reward.rewardIndex, selected_mode_);
            is_mp_usable = GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(data.__n7cb7c4547cf2653590d7a9ac(reward.rewardIndex, selected_mode_));
            tmp_comment = data.__n01ba4719c80b6fe911b091a7(reward.rewardIndex, selected_mode_);
        }
        JDynamicText t1;
        t1 = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116398)) as JDynamicText;
        JDynamicText t2;
        t2 = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116415)) as JDynamicText;
        // The label is the stage's __nef6cbd2161eaea7943ce8693 plus a ccv offset, separator
        // cda(441), then the row plus another ccv offset.
        t2.SetText((data.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(70866)) + ScriptLoader.cda(441) + (reward.rewardIndex + AssemblyLoader.ccv(70870)));
        System.String[] comment_text;
        // Each comment id becomes a sprite suffix through GameDataCache's
        // __nc555eab45d08845ae9f10d45(...).__nbeead77994cf573341ec17b5.
        comment_text = new System.String[tmp_comment.Length];
        for (int i = AssemblyLoader.ccv(70874); i < tmp_comment.Length; i += AssemblyLoader.ccv(70878))
        {
            comment_text[i] = GameDataCache.GetInstance().__nc555eab45d08845ae9f10d45(tmp_comment[i]).__nbeead77994cf573341ec17b5();
        }
        int k;
        // At most ccv(70914) icons are set, from children named cda(116440) plus k plus a ccv
        // offset; when sprite cda(19616)+suffix is missing, a warning is logged and cda(116488) is
        // shown instead.
        for (k = AssemblyLoader.ccv(70882); k < UnityEngine.Mathf.Min(comment_text.Length, AssemblyLoader.ccv(70914)); k += AssemblyLoader.ccv(70910))
        {
            JSprite tmp_comment_icon;
            tmp_comment_icon = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116440) + (k + AssemblyLoader.ccv(70886))) as JSprite;
            ((JObject)tmp_comment_icon).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70890) != 0);
            if (!tmp_comment_icon.TrySetSprite(ScriptLoader.cda(19616) + comment_text[k]))
            {
                UnityEngine.Debug.LogWarning(ScriptLoader.cda(19616) + comment_text[k] + ScriptLoader.cda(116465));
                tmp_comment_icon.TrySetSprite(ScriptLoader.cda(116488));
            }
            if (selected_mode_ == ScriptLoader.cda(115792))
            {
                ((JObject)tmp_comment_icon).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(70894), AssemblyLoader.ccv(70898)));
            }
            else
            {
                ((JObject)tmp_comment_icon).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(70902), AssemblyLoader.ccv(70906)));
            }
        }
        // Slots from the full comment count up to ccv(70930) get the ccv(70922) flag, so this
        // range starts at the number of comments, not the number of icons shown.
        k = comment_text.Length;
        for (; k < AssemblyLoader.ccv(70930); k += AssemblyLoader.ccv(70926))
        {
            ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116440) + (k + AssemblyLoader.ccv(70918))).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70922) != 0);
        }
        // shown_rewards counts the entries set below, and the loop after them starts from that
        // count; outside cda(115792) it starts at the ccv(70934) value.
        int shown_rewards = AssemblyLoader.ccv(70934);
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            // The array at the same filtered position as the row, taken from
            // visible_quest_comments_.
            System.String[] reward_names = visible_quest_comments_[visible_quest_index_.Count - num - AssemblyLoader.ccv(70938)];
            k = AssemblyLoader.ccv(70942);
            while (k < UnityEngine.Mathf.Min(reward_names.Length, AssemblyLoader.ccv(70994)))
            {
                DFRewardItem reward_item = (DFRewardItem)(object)((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9652) + (object)k);
                ((JObject)reward_item).__n7f5465b4bea12e7c94f8ff2e();
                // The entry whose name equals recent_user_for_comments_ gets the other animation
                // flag; each entry's placement shifts by k times ccv(70978) in the third
                // component.
                if (reward_names[k] == recent_user_for_comments_)
                {
                    reward_item.SetAnimationEnabled(AssemblyLoader.ccv(70946) != 0);
                }
                else
                {
                    reward_item.SetAnimationEnabled(AssemblyLoader.ccv(70950) != 0);
                }
                ((JObject)reward_item).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70954) != 0);
                reward_item.__n69c0a7b036db48a1cedce877(reward_names[k], AssemblyLoader.ccv(70958), AssemblyLoader.ccv(70962) != 0);
                ((JObject)reward_item).__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(70966), AssemblyLoader.ccv(70970), AssemblyLoader.ccv(70974) - AssemblyLoader.ccv(70978) * k, AssemblyLoader.ccv(70982)));
                shown_rewards += AssemblyLoader.ccv(70986);
                k += AssemblyLoader.ccv(70990);
            }
        }
        k = shown_rewards;
        for (; k < AssemblyLoader.ccv(71006); k += AssemblyLoader.ccv(71002))
        {
            ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9652) + (object)k).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(70998) != 0);
        }
        // The price text is cda(98767) followed by rewardCost; RewardBuyHandler checks funds and
        // opens the friend list for this row.
        DFButton2 buy_button = (DFButton2)(object)((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116523));
        JDynamicText buy_price = (JDynamicText)(object)((JObject)buy_button).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116542));
        buy_price.SetText(ScriptLoader.cda(98767) + (object)reward.rewardCost);
        buy_button.__n92eba72bd612cf1d4846597b((ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.RewardBuyHandler(reward, this).OnRewardBuy));
        ((JObject)buy_button).__naa885d1d2fc9879a4af1d726((is_message_visible_ ? 1 : 0) == AssemblyLoader.ccv(71010));
        ((JObject)buy_button).__nab34c342b3b99152861b162b((ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.RewardRefreshHandler(this, reward).RefreshRewards));
        DFButton2 slot_button = (DFButton2)(object)((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116563));
        // The slot button is used only when GameSession's __nd8c50d6282a1ba47f0a23430 for the row
        // id is true; otherwise the buy button takes the other placement and the slot button gets
        // a null callback.
        if (is_mp_usable)
        {
            JDynamicText slot_price = (JDynamicText)(object)((JObject)slot_button).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116542));
            JSprite slot_icon = (JSprite)(object)((JObject)slot_button).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(1938));
            int rate = GameRules.GetInstance().__ndee797400aead4c2408f98cb();
            if (selected_mode_ == ScriptLoader.cda(115792))
            {
                rate = GameRules.GetInstance().__n04d66e3f47fcaa662e219a5d();
            }
            // Without GameSession flag cda(116580), the price is hidden and icon cda(116589) is
            // shown; in that state RewardSlotHandler opens popup cda(116580) instead of the party
            // panel.
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(116580)))
            {
                ((JObject)slot_price).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71014) != 0);
                slot_icon.TrySetSprite(ScriptLoader.cda(116589));
                slot_icon.SetColor(new UnityEngine.Color(AssemblyLoader.uiy(71018), AssemblyLoader.uiy(71022), AssemblyLoader.uiy(71026)));
                slot_icon.SetScale(new UnityEngine.Vector3(AssemblyLoader.ccv(71030), AssemblyLoader.ccv(71034), AssemblyLoader.ccv(71038)));
                ((JObject)slot_icon).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71042), AssemblyLoader.ccv(71046)));
            }
            else
            {
                slot_icon.TrySetSprite(ScriptLoader.cda(116620));
                slot_icon.SetColor(new UnityEngine.Color(AssemblyLoader.ccv(71050), AssemblyLoader.ccv(71054), AssemblyLoader.ccv(71058)));
                slot_icon.SetScale(new UnityEngine.Vector3(AssemblyLoader.ccv(71062), AssemblyLoader.ccv(71066), AssemblyLoader.ccv(71070)));
                ((JObject)slot_icon).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71074), AssemblyLoader.ccv(71078)));
                ((JObject)slot_price).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71082) != 0);
                // Shown price is rewardCost * rate - GameSession's __n23262ad17bb267f2cdb7101d,
                // the unit LoadQuest uses when is_ok is false; cost 30, rate 2 and reduction 10
                // show 50.
                slot_price.SetText(ScriptLoader.cda(98767) + (object)(reward.rewardCost * rate - GameSession.GetInstance().__n23262ad17bb267f2cdb7101d()));
            }
            ((JObject)slot_button).__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(71086), AssemblyLoader.uiy(71090), AssemblyLoader.ccv(71094), AssemblyLoader.ccv(71098)));
            ((JObject)buy_button).__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(71102), AssemblyLoader.uiy(71106), AssemblyLoader.ccv(71110), AssemblyLoader.ccv(71114)));
            ((JObject)slot_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71118) != 0);
            slot_button.__n92eba72bd612cf1d4846597b((ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.RewardSlotHandler(this, reward).OnRewardSlotClicked));
        }
        else
        {
            ((JObject)buy_button).__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(71122), AssemblyLoader.uiy(71126), AssemblyLoader.ccv(71130), AssemblyLoader.ccv(71134)));
            ((JObject)slot_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71138) != 0);
            slot_button.__n92eba72bd612cf1d4846597b((ICallable)null);
        }
        JObject diary_bg;
        diary_bg = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17030));
        JObject diary;
        diary = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17043));
        JObject temp_normal;
        temp_normal = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17062));
        JDynamicText txt;
        txt = (JDynamicText)(object)((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116661));
        DFButton2 price_button;
        price_button = (DFButton2)(object)((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116698));
        // The cda(115792) layout places the children differently and adds the price button and
        // status text; the else branch lays out the normal modes.
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            diary_bg.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71142), AssemblyLoader.ccv(71146)));
            diary.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71150) != 0);
            temp_normal.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71154), AssemblyLoader.ccv(71158)));
            ((JObject)t2).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71162), AssemblyLoader.ccv(71166)));
            ((JObject)t1).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71170), AssemblyLoader.ccv(71174)));
            ((JObject)buy_button).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71178), AssemblyLoader.ccv(71182)));
            ((JObject)slot_button).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71186), AssemblyLoader.ccv(71190)));
            // usable and rewardKind come from GameSession for the row id, and the price button
            // shows GameRules' __n3d73c0c831c942c1996ca667 of rewardKind, the number ConfirmBoost
            // puts in its dialog.
            reward.rewardId = data.__n7cb7c4547cf2653590d7a9ac(reward.rewardIndex, ScriptLoader.cda(101820));
            int usable;
            usable = GameSession.GetInstance().__n067ed4c6df693296a14bf61f(reward.rewardId);
            reward.rewardKind = GameSession.GetInstance().__nc1d7ee327f42fac60c033cf6(reward.rewardId);
            int remain_time;
            remain_time = GameSession.GetInstance().__na5d1bfc41f7c667e3904d7c6();
            int debt_gold;
            debt_gold = GameRules.GetInstance().__n3d73c0c831c942c1996ca667(reward.rewardKind);
            int last_floor;
            last_floor = GameSession.GetInstance().__nfe5cf5195cdb009f63dc7c78();
            JDynamicText price_num;
            price_num = (JDynamicText)(object)((JObject)price_button).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(2401));
            price_num.SetText(debt_gold.ToString());
            // When usable is 0, price_button takes over from buy and slot. If GameSession's
            // __nfe5cf5195cdb009f63dc7c78 equals rewardKind, a tap only shows a message through
            // RewardCollectHandler; otherwise it goes to ConfirmBoost with RefreshList as the
            // success action.
            if (usable == 0)
            {
                ((JObject)buy_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71194) != 0);
                ((JObject)slot_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71198) != 0);
                ((JObject)price_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71202) != 0);
                if (last_floor == reward.rewardKind)
                {
                    price_button.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(71206) != 0);
                    price_button.__n92eba72bd612cf1d4846597b((ICallable)new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.RewardCollectHandler
(reward).OnRewardCollect));
                }
                else
                {
                    price_button.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(71210) != 0);
                    price_button.__n92eba72bd612cf1d4846597b((ICallable)new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.RewardRetryHandler
(reward, this).OnRewardRetry));
                }
            }
            else
            {
                ((JObject)price_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71214) != 0);
            }
            ((JObject)txt).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71218) != 0);
            JDynamicText txt_missrate;
            txt_missrate = txt;
            string missrate_code = ScriptLoader.cda(116723);
            string[] missrate_args = new string[AssemblyLoader.ccv(71222)];
            // The status text shows usable and GameRules' __nf5ced90fd1be73a76a863237 as its two
            // arguments.
            missrate_args[AssemblyLoader.ccv(71226)] = usable.ToString();
            missrate_args[AssemblyLoader.ccv(71230)] = GameRules.GetInstance().__nf5ced90fd1be73a76a863237().ToString();
            txt_missrate.SetCode(missrate_code, missrate_args);
        }
        else
        {
            diary_bg.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71234), AssemblyLoader.ccv(71238)));
            diary.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71242) != 0);
            temp_normal.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71246), AssemblyLoader.ccv(71250)));
            ((JObject)t2).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71254), AssemblyLoader.ccv(71258)));
            ((JObject)t1).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71262), AssemblyLoader.ccv(71266)));
            ((JObject)buy_button).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71270), AssemblyLoader.ccv(71274)));
            ((JObject)slot_button).__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(AssemblyLoader.ccv(71278), AssemblyLoader.ccv(71282)));
            ((JObject)txt).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71286) != 0);
            ((JObject)price_button).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71290) != 0);
        }
        JObject available;
        available = ((JObject)b).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(116782));
        if (selected_mode_ == ScriptLoader.cda(115792))
        {
            // In cda(115792), a present available child gets its flag and the method ends here.
            if (available)
            {
                available.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71294) != 0);
                return;
            }
        }
        // In other modes, the flag follows GameRules' __nb66a097e998ed718a95d7da0 for the row id
        // read under selected_mode_.
        if (available != null)
        {
            reward.rewardId = data.__n7cb7c4547cf2653590d7a9ac(reward.rewardIndex, selected_mode_);
            if (GameRules.GetInstance().__nb66a097e998ed718a95d7da0(reward.rewardId))
            {
                available.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71298) != 0);
            }
            else
            {
                available.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71302) != 0);
            }
        }
    }
    /// <summary>
    /// Shows the friend list. It tints mainContainer_ with a TintTween, prepares the master's mini
    /// party panel with cda(115941), places and tints dungeon_quest_ in, and registers
    /// QuestPanelHandler and QuestLoadedHandler with the master; one PanelState carries the panel
    /// to both.
    /// </summary>
    private void ShowFriendPanel()
    {
        DFDungeonPanel.PanelState panel = new DFDungeonPanel.PanelState();
        mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
        mainContainer_.__ncde0a477c1bd5d1169068fae(new TintTween(new UnityEngine.Vector4(AssemblyLoader.ccv(71306), AssemblyLoader.ccv(71310), AssemblyLoader.ccv(71314), AssemblyLoader.ccv(71318)), AssemblyLoader.uiy(71322)), AssemblyLoader.ccv(71326), AssemblyLoader.ccv(71330) != 0);
        panel.overviewPanel = master_.__n67df21b268fabeed13b2f2e4();
        panel.overviewPanel.__n57a811f1ed181bb2fd2786c1(ScriptLoader.cda(115941));
        dungeon_quest_.__n7f5465b4bea12e7c94f8ff2e();
        dungeon_quest_.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(71334), AssemblyLoader.ccv(71338), AssemblyLoader.ccv(71342), AssemblyLoader.ccv(71346)));
        dungeon_quest_.__ncde0a477c1bd5d1169068fae(new TintTween(new UnityEngine.Vector4(AssemblyLoader.ccv(71350), AssemblyLoader.ccv(71354), AssemblyLoader.ccv(71358), AssemblyLoader.ccv(71362)), AssemblyLoader.uiy(71366)));
        dungeon_quest_.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71370) != 0);
        master_.__n4ff41ff56dd37f40c7b22378((ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.QuestPanelHandler(panel, this).ShowQuestPanelContent), (ICallable)new CompilerGenerated.ListCallback(new DFDungeonPanel.QuestLoadedHandler(panel).OnQuestPanelLoaded));
    }
    /// <summary>
    /// Uses GameSession's cached list only when it is non-null, longer than ccv(71374), init_ is
    /// false and GameSession's __nf299791cddd3d6664f667084 is false; every other case goes to
    /// RequestFriends.
    /// </summary>
    private void LoadFriends()
    {
        if (GameSession.GetInstance().__n4d7b3ef7300acf70c892d832() != null)
        {
            if (GameSession.GetInstance().__n4d7b3ef7300acf70c892d832().Count > AssemblyLoader.ccv(71374) && !init_)
            {
                if (!GameSession.GetInstance().__nf299791cddd3d6664f667084())
                {
                    // The list is copied into a new one before sorting, so the sort does not
                    // reorder GameSession's own list.
                    System.Collections.Generic.List<ScheduledEvent> temp_parties_;
                    temp_parties_ = GameSession.GetInstance().__n4d7b3ef7300acf70c892d832();
                    System.Collections.Generic.List<ScheduledEvent> parties;
                    parties = new System.Collections.Generic.List<ScheduledEvent>();
                    for (int i = AssemblyLoader.ccv(71378); i < temp_parties_.Count; i += AssemblyLoader.ccv(71382))
                    {
                        parties.Add(temp_parties_[i]);
                    }
                    quests_ = parties;
                    quests_.Sort(CompilerGenerated.AhxComparisonAdapter.Adapt(new CompilerGenerated.FriendComparer(CompareFriends)));
                    quest_mainlist_.Populate(quests_.Count, (ICallable)new CompilerGenerated.FriendBinder(BindFriendItem));
                    ShowFriendPanel();
                    return;
                }
            }
        }
        RequestFriends();
    }
    /// <summary>
    /// With init_ set, builds quests_ locally from two parallel string tables, one ScheduledEvent
    /// per entry of levels, without any network call; names needs at least as many entries as
    /// levels. Otherwise it starts quests_ empty and asks DFNetwork, and OnFriendListLoaded appends
    /// to that list.
    /// </summary>
    private void RequestFriends()
    {
        if (init_)
        {
            quests_ = new System.Collections.Generic.List<ScheduledEvent>();
            System.String[] names;
            names = new System.String[AssemblyLoader.ccv(71386)];
            names[AssemblyLoader.ccv(71390)] = ScriptLoader.cda(116799);
            names[AssemblyLoader.ccv(71394)] = ScriptLoader.cda(116812);
            names[AssemblyLoader.ccv(71398)] = ScriptLoader.cda(116839);
            names[AssemblyLoader.ccv(71402)] = ScriptLoader.cda(116854);
            names[AssemblyLoader.ccv(71406)] = ScriptLoader.cda(116871);
            System.String[] levels;
            levels = new System.String[AssemblyLoader.ccv(71410)];
            levels[AssemblyLoader.ccv(71414)] = ScriptLoader.cda(116884);
            levels[AssemblyLoader.ccv(71418)] = ScriptLoader.cda(106451);
            levels[AssemblyLoader.ccv(71422)] = ScriptLoader.cda(116903);
            levels[AssemblyLoader.ccv(71426)] = ScriptLoader.cda(108856);
            levels[AssemblyLoader.ccv(71430)] = ScriptLoader.cda(108715);
            for (int i = AssemblyLoader.ccv(71434); i < levels.Length; i += AssemblyLoader.ccv(71482))
            {
                System.String level_name;
                level_name = levels[i];
                int floor = AssemblyLoader.ccv(71438);
                LevelRecord l1;
                l1 = new LevelRecord(AssemblyLoader.ccv(71442), GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(level_name).__nab897fbdedfa502b2d839b6a(), floor, AssemblyLoader.ccv(71446), AssemblyLoader.ccv(71450), AssemblyLoader.ccv(71454));
                System.String n1;
                n1 = names[i];
                System.Boolean a5;
                a5 = AssemblyLoader.ccv(71458) != 0;
                System.DateTime t;
                t = System.DateTime.Now;
                System.DateTime dt;
                // Each local entry's time is now minus uiy(71462) days and a random fraction of a
                // day from UnityEngine.Random.value, which lies in [0, 1].
                dt = t.AddDays(-(AssemblyLoader.uiy(71462) + UnityEngine.Random.value));
                System.TimeSpan ts;
                ts = System.TimeSpan.FromSeconds(AssemblyLoader.ccv(71466));
                quests_.Add(new ScheduledEvent(l1, n1, a5, dt, dt, AssemblyLoader.ccv(71470), ts, AssemblyLoader.ccv(71474), AssemblyLoader.ccv(71478)));
            }
            quest_mainlist_.Populate(quests_.Count, (ICallable)new CompilerGenerated.FriendBinder(BindFriendItem));
            ShowFriendPanel();
        }
        else
        {
            quests_ = new System.Collections.Generic.List<ScheduledEvent>();
            DFOverlay.GetInstance().IncreaseCountdown();
            // The countdown raised just above is ticked at the start of OnFriendListLoaded.
            DFNetwork.GetInstance().__nca358758f6d27e6cf4527293(DFNetwork.EXCEPTION_CB, (ICallable)new CompilerGenerated.ResultCallback(OnFriendListLoaded));
        }
    }
    /// <summary>
    /// Comparison for quests_: entries are split first by __n58f7b0780592032e4d8602a3, then by
    /// __nbeead77994cf573341ec17b5, with one ccv result when only x has the key and another when
    /// only y has it. Entries equal on both keys get ccv(71502).
    /// </summary>
    private int CompareFriends(ScheduledEvent x, ScheduledEvent y)
    {
        int result;
        if (x.__n58f7b0780592032e4d8602a3() && !y.__n58f7b0780592032e4d8602a3())
        {
            result = AssemblyLoader.ccv(71486);
        }
        else if (!x.__n58f7b0780592032e4d8602a3() && y.__n58f7b0780592032e4d8602a3())
        {
            result = AssemblyLoader.ccv(71490);
        }
        else if (x.__nbeead77994cf573341ec17b5() && !y.__nbeead77994cf573341ec17b5())
        {
            result = AssemblyLoader.ccv(71494);
        }
        else
        {
            result = !(!x.__nbeead77994cf573341ec17b5() && y.__nbeead77994cf573341ec17b5()) ? AssemblyLoader.ccv(71502) : AssemblyLoader.ccv(71498);
        }
        return result;
    }
    /// <summary>
    /// Binds friend row i from quests_, so quests_ must hold at least as many entries as the count
    /// given to Populate. FriendState keeps the entry for FriendSelectHandler.
    /// </summary>
    private void BindFriendItem(int i, DFSelectFriendItem party)
    {
        DFDungeonPanel.FriendState friendState = new DFDungeonPanel.FriendState();
        friendState.friend = quests_[i];
        (((JObject)party).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(116920)) as DFButton2).__n1e41fa5a397c649fafed65ef();
        ((JObject)party).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(116955)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71506) != 0);
        // Child cda(116955) was set above before the branches, so each bind starts from the same
        // state.
        System.String description_tag;
        description_tag = string.Empty;
        // Entries with __nbeead77994cf573341ec17b5 true add no prefix and, when
        // displayKarmaComments is false, set cda(116955)'s flag; the rest get the localized
        // cda(116990) and separator cda(438).
        if (friendState.friend.__nbeead77994cf573341ec17b5())
        {
            if (!displayKarmaComments)
            {
                ((JObject)party).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(116955)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71510) != 0);
            }
        }
        else
        {
            description_tag += Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(116990)) + ScriptLoader.cda(438);
        }
        // The description ends with cda(117041), the entry's __n68aa2e2ee5dff96e3355e6c7 plus a
        // ccv offset, the separator and the entry's __n2f0fd1e89b8de1d57292742e.
        description_tag += ScriptLoader.cda(117041) + (friendState.friend.__n68aa2e2ee5dff96e3355e6c7() + AssemblyLoader.ccv(71514)) + ScriptLoader.cda(438) + friendState.friend.__n2f0fd1e89b8de1d57292742e();
        party.__n85c86101e6397fdc6ebb39cc(description_tag);
        party.__n7eb3666dad6a4825161cdcbb(friendState.friend.__ne52d9c508c502347344d8c07().__n58f7b0780592032e4d8602a3());
        party.__n4a64a107f0cb32536e5bce6c(Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(117048)), string.Empty, friendState.friend.__n7cb7c4547cf2653590d7a9ac());
        // Entries whose __n58f7b0780592032e4d8602a3 is false get no selection callback from this
        // bind; the rest get FriendSelectHandler, which stores the entry and enters the dungeon.
        if (!friendState.friend.__n58f7b0780592032e4d8602a3())
        {
            party.__nbed52485ac5a4352bc4838d2(AssemblyLoader.ccv(71518) != 0);
            party.__nc69d2be8450f575be0316e2d(AssemblyLoader.ccv(71522) != 0);
            ((JObject)party).__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(116955)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71526) != 0);
        }
        else
        {
            party.__nbed52485ac5a4352bc4838d2(AssemblyLoader.ccv(71530) != 0);
            party.__nc69d2be8450f575be0316e2d(AssemblyLoader.ccv(71534) != 0);
            party.__n8d7f7d4d96368539325e532f((ICallable)new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.FriendSelectHandler
(friendState, this).ReselectFriend));
        }
    }
    /// <summary>
    /// Passes null to the setter FriendSelectHandler fills, then enters the row RewardBuyHandler
    /// stored, or the constructor's default.
    /// </summary>
    private void OnQuestButton()
    {
        GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a((ScheduledEvent)null);
        EnterDungeon(SELECTED_NORMAL_INDEX);
    }
    /// <summary>
    /// Dropping quests_ makes the next friend list be rebuilt under the new init_ value, since
    /// LoadFriends and RequestFriends reassign it on each path.
    /// </summary>
    public virtual void SetFilterEnabled(System.Boolean isSelectedQuest)
    {
        init_ = isSelectedQuest;
        quests_ = null;
    }
    private void HoldEntry(int index)
    {}
    /// <summary>
    /// No unlock check here. SelectModeA, SelectModeB and SelectModeC each ask GameSession's
    /// __nf2b7ac36c085b4414e994c3a with the stage key and the mode the previous button selects, and
    /// show a message without switching when it returns false.
    /// </summary>
    internal void SelectDefaultMode()
    {
        SelectMode(ScriptLoader.cda(7514));
        RefreshList();
    }
    internal void SelectModeA()
    {
        if (!GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(data_.__n084fed08b978af4d7d196a74(), ScriptLoader.cda(7514)))
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117089), new string[AssemblyLoader.ccv(71538)], null);
            return;
        }
        SelectMode(ScriptLoader.cda(101801));
        RefreshList();
    }
    internal void SelectModeB()
    {
        if (!GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(data_.__n084fed08b978af4d7d196a74(), ScriptLoader.cda(101801)))
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117142), new string[AssemblyLoader.ccv(71542)], null);
            return;
        }
        SelectMode(ScriptLoader.cda(101820));
        RefreshList();
    }
    /// <summary>
    /// Needs two passes: the GameSession check with cda(101820), then GameDataCache's
    /// __nf2b7ac36c085b4414e994c3a for the stage key, each with its own message.
    /// </summary>
    internal void SelectModeC()
    {
        if (!GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(data_.__n084fed08b978af4d7d196a74(), ScriptLoader.cda(101820)))
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117201), new string[AssemblyLoader.ccv(71546)], null);
        }
        else
        {
            if (!GameDataCache.GetInstance().__nf2b7ac36c085b4414e994c3a(data_.__n084fed08b978af4d7d196a74()))
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117250), new string[AssemblyLoader.ccv(71550)], null);
            }
            else
            {
                SelectMode(ScriptLoader.cda(115792));
                RefreshList();
            }
        }
    }
    /// <summary>
    /// btn_promotion_ callback; passes the fixed key cda(117303) to HiveBinder.show_promotion.
    /// </summary>
    internal void OpenPromotionPage()
    {
        HiveBinder.show_promotion(ScriptLoader.cda(117303));
    }
    /// <summary>
    /// Success action of ConfirmBoost when an entry request answers cda(114247); it rebuilds the
    /// list.
    /// </summary>
    internal void OnCardsChanged()
    {
        RefreshList();
    }
    /// <summary>
    /// Completion action of the cda(117672) message in RewardClaimHandler; CloseOverlayAndExit does
    /// the same for RewardDismissHandler.
    /// </summary>
    internal void CloseOverlayAndReturn()
    {
        DFOverlay.GetInstance().HideMessagePanels();
        master_.__nd10c8375d0a88efd1bb0fa1a();
    }
    internal void CloseOverlayAndExit()
    {
        DFOverlay.GetInstance().HideMessagePanels();
        master_.__nd10c8375d0a88efd1bb0fa1a();
    }
    /// <summary>
    /// Completion callback of the cda(5309) animation started in HandleViewChange.
    /// </summary>
    internal void HideSelf()
    {
        ((JObject)this).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71554) != 0);
    }
    /// <summary>
    /// Completion callback of dungeon_quest_'s TintTween in QuestPanelHandler.
    /// </summary>
    internal void HideFooter()
    {
        dungeon_quest_.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71558) != 0);
    }
    /// <summary>
    /// Answers RequestFriends. The body is applied to GameSession only when res equals ccv(71562),
    /// but the comment flag update, append, sort, population and ShowFriendPanel run for any res,
    /// using whatever list GameSession holds; a null list leaves quests_ empty and shows an empty
    /// list.
    /// </summary>
    internal void OnFriendListLoaded(object req, int res, System.Collections.Generic.Dictionary<string, object> body)
    {
        DFOverlay.GetInstance().TickCountdown();
        if (res == AssemblyLoader.ccv(71562))
        {
            System.Boolean updated;
            updated = GameSession.GetInstance().__n01ba4719c80b6fe911b091a7(body, AssemblyLoader.ccv(71566) != 0);
        }
        if (body.ContainsKey(ScriptLoader.cda(117316)))
        {
            displayKarmaComments = NullSettings.ToBool(body[ScriptLoader.cda(117316)]);
        }
        System.Collections.Generic.List<ScheduledEvent> temp_quests;
        temp_quests = GameSession.GetInstance().__n4d7b3ef7300acf70c892d832();
        if (temp_quests != null)
        {
            for (int i = AssemblyLoader.ccv(71570); i < temp_quests.Count; i += AssemblyLoader.ccv(71574))
            {
                quests_.Add(temp_quests[i]);
            }
            quests_.Sort(CompilerGenerated.AhxComparisonAdapter.Adapt(new CompilerGenerated.FriendComparer(CompareFriends)));
        }
        quest_mainlist_.Populate(quests_.Count, (ICallable)new CompilerGenerated.FriendBinder(BindFriendItem));
        ShowFriendPanel();
    }
    /// <summary>
    /// Per-entry values EnterDungeon hands to EntryResultHandler: row, row id, chosen entry and
    /// tutorial stage.
    /// </summary>
    [System.Serializable]
    internal sealed class PurchaseState
    {
        /// <summary>
        /// Non-null only for the tutorial rows; EntryResultHandler then opens this stage instead of
        /// the one built from the response.
        /// </summary>
        internal StageData pendingRequest;
        internal int choiceIndex;
        internal ScheduledEvent targetFriend;
        internal int entryIndex;
        public PurchaseState()
        {}
    }
    /// <summary>
    /// Shared by RetryStarter and RetryResultHandler for one ConfirmBoost: the id sent, the number
    /// behind the dialog and the success action.
    /// </summary>
    [System.Serializable]
    internal sealed class RetryState
    {
        internal int totalCost;
        internal int dungeonIndex;
        internal ICallable onDone;
        public RetryState()
        {}
    }
    /// <summary>
    /// Row and mini party shared by the four mini party callbacks and the two master callbacks
    /// ShowPartyPanel creates.
    /// </summary>
    [System.Serializable]
    internal sealed class PartyContext
    {
        internal DFMiniPartyPanel miniParty;
        internal int slotIndex;
        public PartyContext()
        {}
    }
    /// <summary>
    /// Values LoadQuest records for FusionResultHandler and, through it, FusionRefreshHandler.
    /// </summary>
    [System.Serializable]
    internal sealed class FusionState
    {
        internal int partyId;
        internal int entryId;
        internal int rowIndex;
        public FusionState()
        {}
    }
    /// <summary>
    /// Row shared by the four callbacks ShowSlotPanel creates.
    /// </summary>
    [System.Serializable]
    internal sealed class SlotState
    {
        internal int slotNumber;
        public SlotState()
        {}
    }
    /// <summary>
    /// Keeps the quest panel for QuestClosedHandler.
    /// </summary>
    [System.Serializable]
    internal sealed class QuestContext
    {
        internal DFDungeonQuestPanel questPanel;
        public QuestContext()
        {}
    }
    /// <summary>
    /// One per bound list item; its handlers read it when tapped, so they see rewardId and
    /// rewardKind as BindListItem last wrote them.
    /// </summary>
    [System.Serializable]
    internal sealed class RewardState
    {
        internal int rewardIndex;
        internal int rewardCost;
        /// <summary>
        /// rewardId is written in the cda(115792) block and again for the available check;
        /// RewardRetryHandler reads it.
        /// </summary>
        internal int rewardId;
        /// <summary>
        /// In cda(115792), GameSession's __nc1d7ee327f42fac60c033cf6 for the row id, the same value
        /// ConfirmBoost stores as totalCost.
        /// </summary>
        internal int rewardKind;
        public RewardState()
        {}
    }
    /// <summary>
    /// Keeps the overview panel for QuestPanelHandler and QuestLoadedHandler.
    /// </summary>
    [System.Serializable]
    internal sealed class PanelState
    {
        internal DFMiniPartyPanel overviewPanel;
        public PanelState()
        {}
    }
    /// <summary>
    /// Keeps the bound entry for FriendSelectHandler.
    /// </summary>
    [System.Serializable]
    internal sealed class FriendState
    {
        internal ScheduledEvent friend;
        public FriendState()
        {}
    }
    /// <summary>
    /// Values FusionResultHandler reads around applying a response, passed on to the claim, gold
    /// and dismiss handlers.
    /// </summary>
    [System.Serializable]
    internal sealed class GoldState
    {
        /// <summary>
        /// goldBefore and goldAfter are GameSession's
        /// __ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a before and after the body is
        /// applied.
        /// </summary>
        internal int goldBefore;
        internal int goldAfter;
        /// <summary>
        /// GameSession's __n067ed4c6df693296a14bf61f for the entry id after the response; zero in
        /// cda(115792) triggers message cda(117672).
        /// </summary>
        internal int claimedAmount;
        public GoldState()
        {}
    }
    [System.Serializable]
    internal sealed class EntryResultHandler
    {
        internal DFDungeonPanel panel;
        internal DFDungeonPanel.PurchaseState purchase;
        public EntryResultHandler(DFDungeonPanel a, DFDungeonPanel.PurchaseState b)
        {
            panel = a;
            purchase = b;
        }
        /// <summary>
        /// A response succeeds only when req is falsy and res equals ccv(71594). On failure the tag
        /// is cda(117371) when req is set, otherwise the body's cda(23047) entry. Tag cda(112745)
        /// shows the third hint, cda(114247) opens ConfirmBoost for the row id with OnCardsChanged,
        /// and any other tag is shown as a message.
        /// </summary>
        public void HandleEntryResult(object req, int res, System.Collections.Generic.Dictionary<string, object> body)
        {
            if (RuntimeServices.ToBool(req) || res != AssemblyLoader.ccv(71594))
            {
                DFOverlay.GetInstance().TickCountdown();
                System.String msg_tag;
                msg_tag = !RuntimeServices.ToBool(req) ? body[ScriptLoader.cda(23047)] as System.String : ScriptLoader.cda(117371);
                if (msg_tag == ScriptLoader.cda(112745))
                {
                    DFOverlay.GetInstance().ShowThirdHint();
                }
                else
                {
                    if (msg_tag == ScriptLoader.cda(114247))
                    {
                        panel.ConfirmBoost(purchase.choiceIndex, (ICallable)new CompilerGenerated.VoidCallback(panel.OnCardsChanged));
                    }
                    else
                    {
                        DFOverlay.GetInstance().ShowInfoMessage(msg_tag, new string[AssemblyLoader.ccv(71598)], null);
                    }
                }
            }
            else
            {
                // On success the row id is saved under PlayerPrefs cda(114302), the body is
                // applied to GameSession and the master refreshed before the stage is built, and
                // the chosen entry gets the current time.
                UnityEngine.PlayerPrefs.SetInt(ScriptLoader.cda(114302), purchase.choiceIndex);
                System.Collections.Generic.List<LevelRecord> new_reward;
                new_reward = GameSession.GetInstance().__n3d73c0c831c942c1996ca667(body);
                panel.master_.RefreshDisplay();
                if (purchase.targetFriend != null)
                {
                    purchase.targetFriend.__n8f11b05da785e43e713d0377(System.DateTime.Now);
                }
                object tmp_result_obj;
                // The body's cda(21066) value is coerced to string when it is not one already.
                tmp_result_obj = body[ScriptLoader.cda(21066)];
                if (!(tmp_result_obj is string))
                {
                    tmp_result_obj = RuntimeServices.Coerce(tmp_result_obj, typeof(string));
                }
                System.String tmp_result;
                tmp_result = (System.String)tmp_result_obj;
                StageData e;
                // Built from the panel's current data_ and mode, with cda(115792) mapped to
                // cda(101820) as in EnterDungeon; that mode also sets a ccv flag on the stage.
                e = new StageData(panel.data_, !(panel.selected_mode_ == ScriptLoader.cda(115792)) ? panel.selected_mode_ : ScriptLoader.cda(101820), purchase.entryIndex, tmp_result, body);
                if (panel.selected_mode_ == ScriptLoader.cda(115792))
                {
                    e.__n68aa2e2ee5dff96e3355e6c7(AssemblyLoader.ccv(71602) != 0);
                }
                // On the tutorial path, the built stage and result go to GameSession and the
                // master opens the tutorial stage with no result; otherwise the master opens the
                // built stage with the result.
                if (purchase.pendingRequest != null)
                {
                    GameSession.GetInstance().__na36cc2b5c7a3836a2e96e973(e, tmp_result);
                    panel.master_.__nbe6554d953b60391e44550af(purchase.pendingRequest, (string)null, (System.Collections.Generic.List<string>)null);
                }
                else
                {
                    panel.master_.__nbe6554d953b60391e44550af(e, tmp_result, (System.Collections.Generic.List<string>)null);
                }
            }
        }
    }
    [System.Serializable]
    internal sealed class RetryResultHandler
    {
        internal DFDungeonPanel.RetryState retry;
        internal DFDungeonPanel owner;
        public RetryResultHandler(DFDungeonPanel.RetryState a, DFDungeonPanel b)
        {
            retry = a;
            owner = b;
        }
        /// <summary>
        /// TickCountdown runs first for any response. On a failure tagged cda(117394),
        /// GameSession's __n0356de000a28a7798a3e9289 below ccv(71610) shows cda(117463); otherwise
        /// zero totalCost shows a wrapped message with that value plus an offset, and nonzero shows
        /// cda(117394) with totalCost and the value. RewardCollectHandler chooses among the same
        /// three messages.
        /// </summary>
        public void HandleRetryResult(object req, int res, System.Collections.Generic.Dictionary<string, object> body)
        {
            DFOverlay.GetInstance().TickCountdown();
            if (RuntimeServices.ToBool(req) || res != AssemblyLoader.ccv(71606))
            {
                System.String msg_tag;
                msg_tag = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(req, body);
                if (msg_tag == ScriptLoader.cda(117394))
                {
                    int val;
                    val = GameSession.GetInstance().__n0356de000a28a7798a3e9289();
                    if (val < AssemblyLoader.ccv(71610))
                    {
                        DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117463), new string[AssemblyLoader.ccv(71614)], null);
                    }
                    else
                    {
                        if (retry.totalCost == 0)
                        {
                            string[] args = new string[AssemblyLoader.ccv(71618)];
                            args[AssemblyLoader.ccv(71622)] = (val + AssemblyLoader.ccv(71626)).ToString();
                            DFOverlay.GetInstance().ShowWrappedMessage(ScriptLoader.cda(117528), args, null);
                        }
                        else
                        {
                            string[] args = new string[AssemblyLoader.ccv(71630)];
                            args[AssemblyLoader.ccv(71634)] = retry.totalCost.ToString();
                            args[AssemblyLoader.ccv(71638)] = (val + AssemblyLoader.ccv(71642)).ToString();
                            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117394), args, null);
                        }
                    }
                }
                else
                {
                    DFOverlay.GetInstance().ShowInfoMessage(msg_tag, new string[AssemblyLoader.ccv(71646)], null);
                }
            }
            else
            {
                // Success applies the body, refreshes the master, runs onDone when set, then plays
                // fireworks and shows cda(117607).
                System.Collections.Generic.List<LevelRecord> new_reward;
                new_reward = GameSession.GetInstance().__n3d73c0c831c942c1996ca667(body);
                owner.master_.RefreshDisplay();
                if (retry.onDone != null)
                {
                    object o;
                    o = retry.onDone.Call(new object[AssemblyLoader.ccv(71650)]);
                }
                DFOverlay.GetInstance().PlayFireworks();
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117607), new string[AssemblyLoader.ccv(71654)], null);
            }
        }
    }
    [System.Serializable]
    internal sealed class RetryStarter
    {
        internal DFDungeonPanel.RetryState retryState;
        internal DFDungeonPanel host;
        public RetryStarter(DFDungeonPanel.RetryState a, DFDungeonPanel b)
        {
            retryState = a;
            host = b;
        }
        /// <summary>
        /// Confirm callback of ConfirmBoost's dialog: closes it, raises the countdown
        /// RetryResultHandler ticks, and sends the request for dungeonIndex.
        /// </summary>
        public void StartRetry()
        {
            DFOverlay.GetInstance().CloseMessage();
            DFOverlay.GetInstance().IncreaseCountdown();
            UnityEngine.Coroutine c;
            c = DFNetwork.GetInstance().__nba3f41a0f9a89d07b7bfb26e(retryState.dungeonIndex, DFNetwork.EXCEPTION_YESNO_RESET, (ICallable)new CompilerGenerated.ResultCallback(new DFDungeonPanel.RetryResultHandler(retryState, host).HandleRetryResult));
        }
    }
    [System.Serializable]
    internal sealed class PartyAutoHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.PartyContext partyState;
        public PartyAutoHandler(DFDungeonPanel a, DFDungeonPanel.PartyContext b)
        {
            host = a;
            partyState = b;
        }
        public void OnPartyAuto()
        {
            // Fixed cost and is_ok from ccv for the row in PartyContext.
            host.LoadQuest(partyState.slotIndex, AssemblyLoader.ccv(71658), AssemblyLoader.ccv(71662) != 0);
        }
    }
    [System.Serializable]
    internal sealed class PartyAmountChosenHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.PartyContext partyState;
        public PartyAmountChosenHandler(DFDungeonPanel a, DFDungeonPanel.PartyContext b)
        {
            host = a;
            partyState = b;
        }
        public void OnPartyAmount(int cost)
        {
            // Passes on the cost chosen in the mini party with a ccv is_ok.
            host.LoadQuest(partyState.slotIndex, cost, AssemblyLoader.ccv(71666) != 0);
        }
    }
    [System.Serializable]
    internal sealed class PartyZeroHandler
    {
        internal DFDungeonPanel.PartyContext partyState;
        internal DFDungeonPanel host;
        public PartyZeroHandler(DFDungeonPanel.PartyContext a, DFDungeonPanel b)
        {
            partyState = a;
            host = b;
        }
        public void OnPartyCancel()
        {
            // Like PartyAutoHandler, uses fixed ccv values for cost and is_ok.
            host.LoadQuest(partyState.slotIndex, AssemblyLoader.ccv(71670), AssemblyLoader.ccv(71674) != 0);
        }
    }
    [System.Serializable]
    internal sealed class PartyAmountPickedHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.PartyContext partyState;
        public PartyAmountPickedHandler(DFDungeonPanel a, DFDungeonPanel.PartyContext b)
        {
            host = a;
            partyState = b;
        }
        public void OnPartyPicked(int cost)
        {
            // Passes on the picked cost with its own ccv is_ok.
            host.LoadQuest(partyState.slotIndex, cost, AssemblyLoader.ccv(71678) != 0);
        }
    }
    [System.Serializable]
    internal sealed class PartyRefreshHandler
    {
        internal DFDungeonPanel.PartyContext partyState;
        internal DFDungeonPanel host;
        public PartyRefreshHandler(DFDungeonPanel.PartyContext a, DFDungeonPanel b)
        {
            partyState = a;
            host = b;
        }
        /// <summary>
        /// Master callback after ShowPartyPanel: sends cda(20955) to the mini party, rebuilds the
        /// list, and repeats OnDeactivated's AsidePosition and cda(5349) steps on mainContainer_
        /// with its flag set.
        /// </summary>
        public void RefreshPartyAfterLoad()
        {
            partyState.miniParty.__n5ef358b2b0d9ec7733f53e68(ScriptLoader.cda(20955));
            host.RefreshList();
            host.mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
            host.mainContainer_.__n9883f0e5243f679c63323ba7(Message.AsidePosition);
            host.mainContainer_.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71682) != 0);
            host.mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5349)));
        }
    }
    [System.Serializable]
    internal sealed class PartyLoadedHandler
    {
        internal DFDungeonPanel.PartyContext partyState;
        public PartyLoadedHandler(DFDungeonPanel.PartyContext a)
        {
            partyState = a;
        }
        /// <summary>
        /// Only sets the mini party's flag; the lists it receives are not used.
        /// </summary>
        public void OnPartyDataLoaded(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
        {
            ((JObject)partyState.miniParty).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71686) != 0);
        }
    }
    [System.Serializable]
    internal sealed class FusionRefreshHandler
    {
        internal DFDungeonPanel.FusionState fusionState;
        internal DFDungeonPanel host;
        public FusionRefreshHandler(DFDungeonPanel.FusionState a, DFDungeonPanel b)
        {
            fusionState = a;
            host = b;
        }
        /// <summary>
        /// Success action of a boost confirmed after a failed LoadQuest request: shows the slot
        /// panel for the same row again.
        /// </summary>
        public void ReopenFusionPanel()
        {
            host.ShowSlotPanel(fusionState.rowIndex);
        }
    }
    [System.Serializable]
    internal sealed class RewardClaimHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.GoldState goldState;
        public RewardClaimHandler(DFDungeonPanel a, DFDungeonPanel.GoldState b)
        {
            host = a;
            goldState = b;
        }
        /// <summary>
        /// Runs after the batch reward display: in cda(115792) with claimedAmount 0, shows
        /// cda(117672) and then CloseOverlayAndReturn hands control back to the master.
        /// </summary>
        public void OnRewardClaimed()
        {
            DFOverlay.GetInstance().HideMessagePanels();
            if (host.selected_mode_ == ScriptLoader.cda(115792))
            {
                if (goldState.claimedAmount == 0)
                {
                    DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117672), new string[AssemblyLoader.ccv(71690)], (ICallable)new CompilerGenerated.VoidCallback(host.CloseOverlayAndReturn));
                }
            }
        }
    }
    [System.Serializable]
    internal sealed class RewardDismissHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.GoldState goldState;
        public RewardDismissHandler(DFDungeonPanel a, DFDungeonPanel.GoldState b)
        {
            host = a;
            goldState = b;
        }
        /// <summary>
        /// Same check as RewardClaimHandler, ending in CloseOverlayAndExit; reached only through
        /// GoldRewardHandler's batch.
        /// </summary>
        public void OnRewardDismissed()
        {
            DFOverlay.GetInstance().HideMessagePanels();
            if (host.selected_mode_ == ScriptLoader.cda(115792))
            {
                if (goldState.claimedAmount == 0)
                {
                    DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117672), new string[AssemblyLoader.ccv(71694)], (ICallable)new CompilerGenerated.VoidCallback(host.CloseOverlayAndExit));
                }
            }
        }
    }
    [System.Serializable]
    internal sealed class GoldRewardHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.GoldState goldState;
        public GoldRewardHandler(DFDungeonPanel a, DFDungeonPanel.GoldState b)
        {
            host = a;
            goldState = b;
        }
        /// <summary>
        /// Follows message cda(117808) when the response had no reward dictionary. Only a rise from
        /// goldBefore to goldAfter shows a batch, holding just the difference under cda(117725), so
        /// 120 to 150 shows 30; no rise means no batch and no dismiss step.
        /// </summary>
        public void OnGoldRewardClaimed()
        {
            DFOverlay.GetInstance().HideMessagePanels();
            if (goldState.goldAfter > goldState.goldBefore)
            {
                System.Collections.Generic.Dictionary<string, object> options;
                options = new System.Collections.Generic.Dictionary<string, object>();
                options[ScriptLoader.cda(117725)] = goldState.goldAfter - goldState.goldBefore;
                DFOverlay.GetInstance().HandleBatchResponse(options, ScriptLoader.cda(21232), (ICallable)new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.RewardDismissHandler
(host, goldState).OnRewardDismissed));
            }
        }
    }
    [System.Serializable]
    internal sealed class FusionResultHandler
    {
        internal DFDungeonPanel.FusionState fusionState;
        internal DFDungeonPanel host;
        public FusionResultHandler(DFDungeonPanel.FusionState a, DFDungeonPanel b)
        {
            fusionState = a;
            host = b;
        }
        /// <summary>
        /// Failure, meaning anything other than a null req with res equal to ccv(71698), hands
        /// partyId back to the mini party. Tag cda(114247) then opens ConfirmBoost for the entry
        /// id, which shows this row's slot panel on success; any other tag is shown as a message.
        /// </summary>
        public void HandleFusionResult(object req, int res, System.Collections.Generic.Dictionary<string, object> body)
        {
            DFDungeonPanel.GoldState merit;
            merit = new DFDungeonPanel.GoldState();
            DFOverlay.GetInstance().TickCountdown();
            if (!(req == null && res == AssemblyLoader.ccv(71698)))
            {
                host.master_.__n67df21b268fabeed13b2f2e4().__n09320d54661bf27727577dd2(fusionState.partyId);
                System.String msg_tag;
                msg_tag = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(req, body);
                if (msg_tag == ScriptLoader.cda(114247))
                {
                    host.ConfirmBoost(fusionState.entryId, (ICallable)new CompilerGenerated.VoidCallback(new DFDungeonPanel.FusionRefreshHandler(fusionState, host).ReopenFusionPanel));
                }
                else
                {
                    DFOverlay.GetInstance().ShowInfoMessage(msg_tag, new string[AssemblyLoader.ccv(71702)], null);
                }
                return;
            }
            // Order matters on success: goldBefore is read before the body is applied and
            // goldAfter after, so their difference is what this response added, and claimedAmount
            // is read after the body too.
            UnityEngine.PlayerPrefs.SetInt(ScriptLoader.cda(114302), fusionState.entryId);
            merit.goldBefore = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a();
            GameSession.GetInstance().__n2d37035d29adb13da1bc43a5(ScriptLoader.cda(13650));
            System.Collections.Generic.List<LevelRecord> new_reward;
            new_reward = GameSession.GetInstance().__n3d73c0c831c942c1996ca667(body);
            host.master_.RefreshDisplay();
            host.master_.__n67df21b268fabeed13b2f2e4().__nf622c8e6c553a3bb0d8dde86();
            merit.goldAfter = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a();
            merit.claimedAmount = GameSession.GetInstance().__n067ed4c6df693296a14bf61f(fusionState.entryId);
            host.master_.__n67df21b268fabeed13b2f2e4().__n09320d54661bf27727577dd2(fusionState.partyId);
            // The slot panel is reopened before any reward display, whichever branch follows.
            host.ShowSlotPanel(fusionState.rowIndex);
            // With a dictionary under cda(117752), its optional cda(117773) dictionary goes to
            // GameSession, a positive difference is written under cda(117725), and the merged
            // result is shown with RewardClaimHandler. A missing or non-dictionary entry falls
            // through to message cda(117808).
            if (body.ContainsKey(ScriptLoader.cda(117752)))
            {
                System.Collections.Generic.Dictionary<string, object> reward_data;
                reward_data = body[ScriptLoader.cda(117752)] as System.Collections.Generic.Dictionary<string, object>;
                if (reward_data != null)
                {
                    if (reward_data.ContainsKey(ScriptLoader.cda(117773)))
                    {
                        System.Collections.Generic.Dictionary<string, object> rltbl_info;
                        rltbl_info = reward_data[ScriptLoader.cda(117773)] as System.Collections.Generic.Dictionary<string, object>;
                        if (rltbl_info != null)
                        {
                            GameSession.GetInstance().__n2aebe12132ddb192f4a5160f(rltbl_info);
                        }
                    }
                    if (merit.goldBefore < merit.goldAfter)
                    {
                        reward_data[ScriptLoader.cda(117725)] = merit.goldAfter - merit.goldBefore;
                    }
                    DFOverlay.GetInstance().HandleBatchResponse(MathUtil.MergeRewards(reward_data, body), ScriptLoader.cda(21232), (ICallable)new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.RewardClaimHandler
(host, merit).OnRewardClaimed));
                    return;
                }
            }
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117808), new string[AssemblyLoader.ccv(71706)], (ICallable)new CompilerGenerated.VoidCallback(
    new DFDungeonPanel.GoldRewardHandler
(host, merit).OnGoldRewardClaimed));
        }
    }
    [System.Serializable]
    internal sealed class SlotRecruitHandler
    {
        internal DFDungeonPanel.SlotState slotState;
        internal DFDungeonPanel host;
        public SlotRecruitHandler(DFDungeonPanel.SlotState a, DFDungeonPanel b)
        {
            slotState = a;
            host = b;
        }
        public void OnSlotAuto()
        {
            // Fixed ccv cost and is_ok, as in PartyAutoHandler.
            host.LoadQuest(slotState.slotNumber, AssemblyLoader.ccv(71710), AssemblyLoader.ccv(71714) != 0);
        }
    }
    [System.Serializable]
    internal sealed class SlotAmountHandler
    {
        internal DFDungeonPanel.SlotState slotState;
        internal DFDungeonPanel host;
        public SlotAmountHandler(DFDungeonPanel.SlotState a, DFDungeonPanel b)
        {
            slotState = a;
            host = b;
        }
        public void OnSlotAmount(int cost)
        {
            // Passes on the chosen cost with a ccv is_ok.
            host.LoadQuest(slotState.slotNumber, cost, AssemblyLoader.ccv(71718) != 0);
        }
    }
    [System.Serializable]
    internal sealed class SlotCancelHandler
    {
        internal DFDungeonPanel.SlotState slotState;
        internal DFDungeonPanel host;
        public SlotCancelHandler(DFDungeonPanel.SlotState a, DFDungeonPanel b)
        {
            slotState = a;
            host = b;
        }
        public void OnSlotCancel()
        {
            // Fixed ccv cost and is_ok, as in PartyZeroHandler.
            host.LoadQuest(slotState.slotNumber, AssemblyLoader.ccv(71722), AssemblyLoader.ccv(71726) != 0);
        }
    }
    [System.Serializable]
    internal sealed class SlotPickHandler
    {
        internal DFDungeonPanel.SlotState slotState;
        internal DFDungeonPanel host;
        public SlotPickHandler(DFDungeonPanel.SlotState a, DFDungeonPanel b)
        {
            slotState = a;
            host = b;
        }
        public void OnSlotPick(int cost)
        {
            // Passes on the picked cost with its own ccv is_ok.
            host.LoadQuest(slotState.slotNumber, cost, AssemblyLoader.ccv(71730) != 0);
        }
    }
    [System.Serializable]
    internal sealed class QuestClosedHandler
    {
        internal DFDungeonPanel.QuestContext questContext;
        internal DFDungeonPanel host;
        public QuestClosedHandler(DFDungeonPanel.QuestContext a, DFDungeonPanel b)
        {
            questContext = a;
            host = b;
        }
        /// <summary>
        /// Undoes OpenQuestPanel's hide with Message cda(5349) and sends cda(20955) to the quest
        /// panel.
        /// </summary>
        public void OnQuestClosed()
        {
            host.mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
            host.mainContainer_.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5349)));
            questContext.questPanel.__n5ef358b2b0d9ec7733f53e68(ScriptLoader.cda(20955));
        }
    }
    [System.Serializable]
    internal sealed class RewardBuyHandler
    {
        internal DFDungeonPanel.RewardState rewardState;
        internal DFDungeonPanel host;
        public RewardBuyHandler(DFDungeonPanel.RewardState a, DFDungeonPanel b)
        {
            rewardState = a;
            host = b;
        }
        /// <summary>
        /// Compares funds with rewardCost as EnterDungeon does; on success it stores the row in
        /// SELECTED_NORMAL_INDEX for FriendSelectHandler and OnQuestButton, then opens the friend
        /// list.
        /// </summary>
        public void OnRewardBuy()
        {
            int val;
            val = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n77adfc95029e73b173f60e55(AssemblyLoader.ccv(71734));
            if (GameSession.GetInstance().__n5ef358b2b0d9ec7733f53e68() < rewardState.rewardCost)
            {
                DFOverlay.GetInstance().ShowThirdHint();
            }
            else
            {
                host.SELECTED_NORMAL_INDEX = rewardState.rewardIndex;
                host.LoadFriends();
            }
        }
    }
    [System.Serializable]
    internal sealed class RewardRefreshHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.RewardState rewardState;
        public RewardRefreshHandler(DFDungeonPanel a, DFDungeonPanel.RewardState b)
        {
            host = a;
            rewardState = b;
        }
        public void RefreshRewards()
        {
            host.HoldEntry(rewardState.rewardIndex);
        }
    }
    [System.Serializable]
    internal sealed class RewardSlotHandler
    {
        internal DFDungeonPanel host;
        internal DFDungeonPanel.RewardState rewardState;
        public RewardSlotHandler(DFDungeonPanel a, DFDungeonPanel.RewardState b)
        {
            host = a;
            rewardState = b;
        }
        /// <summary>
        /// Without GameSession flag cda(116580), the popup of that name opens instead of the party
        /// panel, matching the slot icon BindListItem shows in that state.
        /// </summary>
        public void OnRewardSlotClicked()
        {
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(116580)))
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(116580));
                return;
            }
            host.ShowPartyPanel(rewardState.rewardIndex);
        }
    }
    [System.Serializable]
    internal sealed class RewardCollectHandler
    {
        internal DFDungeonPanel.RewardState rewardState;
        public RewardCollectHandler(DFDungeonPanel.RewardState a)
        {
            rewardState = a;
        }
        /// <summary>
        /// Shows a message only and sends no request: the same choice as RetryResultHandler's
        /// cda(117394) failure, with rewardKind in place of totalCost.
        /// </summary>
        public void OnRewardCollect()
        {
            int remain_time;
            remain_time = GameSession.GetInstance().__n0356de000a28a7798a3e9289();
            if (remain_time < AssemblyLoader.ccv(71738))
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117463), new string[AssemblyLoader.ccv(71742)], null);
            }
            else
            {
                if (rewardState.rewardKind == 0)
                {
                    string[] args = new string[AssemblyLoader.ccv(71746)];
                    args[AssemblyLoader.ccv(71750)] = (remain_time + AssemblyLoader.ccv(71754)).ToString();
                    DFOverlay.GetInstance().ShowWrappedMessage(ScriptLoader.cda(117528), args, null);
                }
                else
                {
                    string[] args = new string[AssemblyLoader.ccv(71758)];
                    args[AssemblyLoader.ccv(71762)] = rewardState.rewardKind.ToString();
                    args[AssemblyLoader.ccv(71766)] = (remain_time + AssemblyLoader.ccv(71770)).ToString();
                    DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117394), args, null);
                }
            }
        }
    }
    [System.Serializable]
    internal sealed class RewardRetryHandler
    {
        internal DFDungeonPanel.RewardState rewardState;
        internal DFDungeonPanel host;
        public RewardRetryHandler(DFDungeonPanel.RewardState a, DFDungeonPanel b)
        {
            rewardState = a;
            host = b;
        }
        /// <summary>
        /// ConfirmBoost for the row id, with RefreshList rebuilding the list on success.
        /// </summary>
        public void OnRewardRetry()
        {
            host.ConfirmBoost(rewardState.rewardId, (ICallable)new CompilerGenerated.VoidCallback(host.RefreshList));
        }
    }
    [System.Serializable]
    internal sealed class QuestPanelHandler
    {
        internal DFDungeonPanel.PanelState panelState;
        internal DFDungeonPanel host;
        public QuestPanelHandler(DFDungeonPanel.PanelState a, DFDungeonPanel b)
        {
            panelState = a;
            host = b;
        }
        /// <summary>
        /// Master callback for ShowFriendPanel: fades dungeon_quest_ out with HideFooter at the
        /// end, brings mainContainer_ back with another TintTween, and sends cda(20955) to the
        /// overview panel.
        /// </summary>
        public void ShowQuestPanelContent()
        {
            host.dungeon_quest_.__n7f5465b4bea12e7c94f8ff2e();
            host.dungeon_quest_.__ncde0a477c1bd5d1169068fae(new TintTween(new UnityEngine.Vector4(AssemblyLoader.ccv(71774), AssemblyLoader.ccv(71778), AssemblyLoader.ccv(71782), AssemblyLoader.ccv(71786)), AssemblyLoader.uiy(71790), (ICallable)new CompilerGenerated.VoidCallback(host.HideFooter)));
            host.mainContainer_.__n7f5465b4bea12e7c94f8ff2e();
            host.mainContainer_.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71794) != 0);
            host.mainContainer_.__ncde0a477c1bd5d1169068fae(new TintTween(new UnityEngine.Vector4(AssemblyLoader.ccv(71798), AssemblyLoader.ccv(71802), AssemblyLoader.ccv(71806), AssemblyLoader.ccv(71810)), AssemblyLoader.uiy(71814)));
            panelState.overviewPanel.__n5ef358b2b0d9ec7733f53e68(ScriptLoader.cda(20955));
        }
    }
    [System.Serializable]
    internal sealed class QuestLoadedHandler
    {
        internal DFDungeonPanel.PanelState panelState;
        public QuestLoadedHandler(DFDungeonPanel.PanelState a)
        {
            panelState = a;
        }
        /// <summary>
        /// Only sets the overview panel's flag; the lists it receives are not used.
        /// </summary>
        public void OnQuestPanelLoaded(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
        {
            ((JObject)panelState.overviewPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(71818) != 0);
        }
    }
    [System.Serializable]
    internal sealed class FriendSelectHandler
    {
        internal DFDungeonPanel.FriendState friendState;
        internal DFDungeonPanel host;
        public FriendSelectHandler(DFDungeonPanel.FriendState a, DFDungeonPanel b)
        {
            friendState = a;
            host = b;
        }
        /// <summary>
        /// Stores the tapped entry through __ne7cf46a078fed4fafd0b5e3a, then enters the row stored
        /// by RewardBuyHandler, so EnterDungeon finds a chosen entry.
        /// </summary>
        public void ReselectFriend()
        {
            GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a(friendState.friend);
            host.EnterDungeon(host.SELECTED_NORMAL_INDEX);
        }
    }
}
