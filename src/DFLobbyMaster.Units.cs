/*
 * Runs the lobby's hero board, side panels and back-key handling. Public handlers such as
 * OnUnitSelected, OnListLoaded and ShowReward each start a coroutine. The coroutine's body lives
 * in a nested generator class that keeps the call's arguments and the owning DFLobbyMaster in
 * fields. Many of these bodies wait one frame (yield return null) before touching panels. Others
 * first yield on a nested coroutine such as LoadCollectedSprites, so their next step runs only
 * once it finishes. Panel-opening code registers a back-navigation pair through PushHandlers or
 * PushBackHandler, and OnUpdate polls refresh timers, scrolls progress sprites on one tab and
 * routes the back key through whichever panel is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Boo.Lang;
using Core;
using CompilerGenerated;

public partial class DFLobbyMaster : JObject {
    /// <summary>
    /// Lays one hero out as the board preview. It shows and places a BoardCharacters entry, dresses
    /// it and pins its depth. It then builds a one-member PlayerStats whose slot lists carry the
    /// hero's id, preloads the hero's animation, shows the stats on the entry and opens the preview
    /// panel on the record. ShowItem calls it at once; HeroPanelGenerator calls it one frame late.
    /// </summary>
    private void PlaceCharacterOnBoard(LevelRecord character) {
        previewPanel.RefreshLayout();
        // Comparing an AssemblyLoader int with zero turns it into a bool: any nonzero value shows
        // the entry and zero hides it. The same pattern sets every shown or active flag in this
        // file.
        BoardCharacters[AssemblyLoader.GetInt(135444)].SetShown(AssemblyLoader.GetInt(135448) != 0);
        // The placement is a Vector4 of four stored ints, so the entry's position and size come
        // from AssemblyLoader rather than from the hero.
        BoardCharacters[AssemblyLoader.GetInt(135452)].SetPlacement(new Vector4(AssemblyLoader.GetInt(135456), AssemblyLoader.GetInt(135460), AssemblyLoader.GetInt(135464), AssemblyLoader.GetInt(135468)));
        ApplyAppearance(character.GetPortrait(), character.GetOwner().GetSkinId());
        // Vector3 is a struct, so localPosition is read into a copy, its z is changed, and the
        // whole value is written back; assigning z on the property directly would not compile.
        int depth = AssemblyLoader.GetInt(135472);
        Vector3 position = BoardCharacters[AssemblyLoader.GetInt(135476)].cachedTransform.localPosition;
        position.z = depth;
        BoardCharacters[AssemblyLoader.GetInt(135480)].cachedTransform.localPosition = position;
        // PlayerStats is built from a list holding only this hero, so the stats describe a party
        // of one.
        var members = new List<LevelRecord>();
        members.Add(character);
        var stats = new PlayerStats(members);
        // The array's length comes from AssemblyLoader, and each index gets its own new List. The
        // hero's id is added at the index read next, so that index must be one of the lists just
        // created, or Add finds null and throws.
        var slots = new List<int>[AssemblyLoader.GetInt(135484)];
        slots[AssemblyLoader.GetInt(135488)] = new List<int>();
        slots[AssemblyLoader.GetInt(135492)].Add(character.GetId());
        slots[AssemblyLoader.GetInt(135496)] = new List<int>();
        slots[AssemblyLoader.GetInt(135500)] = new List<int>();
        // The slots and mode are set before ShowStats below, so the board entry receives a fully
        // set PlayerStats.
        stats.SetSlots(slots);
        stats.SetMode(AssemblyLoader.GetInt(135504));
        // Preload is asked for the hero's name and animation id before ShowStats, so the request
        // is already made when the entry shows the stats.
        AnimationLibrary.GetInstance().Preload(character.GetName(), character.GetAnimationId());
        BoardCharacters[AssemblyLoader.GetInt(135508)].ShowStats(stats, AssemblyLoader.GetInt(135512));
        previewPanel.SetShown(AssemblyLoader.GetInt(135516) != 0);
        previewPanel.SetDetailActive(AssemblyLoader.GetInt(135520) != 0);
        previewPanel.SetListActive(AssemblyLoader.GetInt(135524) != 0);
        // ShowRecord runs last, after the panel's shown, detail and list flags are set.
        previewPanel.ShowRecord(character);
    }
    /// <summary>
    /// Dresses the board's preview character in this look.
    /// </summary>
    private void ApplyAppearance(string name, int skinId) {
        // Reads key 135444, the same key PlaceCharacterOnBoard uses to show the entry, and puts
        // the skin named by the first argument on it.
        BoardCharacters[AssemblyLoader.GetInt(135444)].SetSkin(name);
    }
    /// <summary>
    /// The costume picked on the preview panel: its look goes on the board's preview character.
    /// </summary>
    public virtual void __n9121e263e00250c9ea36a82f(string name, string animation) {
        // Same body as ApplyAppearance: the name becomes the skin on the entry read by key 135444.
        BoardCharacters[AssemblyLoader.GetInt(135444)].SetSkin(name);
    }
    /// <summary>
    /// The item's character is shown on the board with the preview panel.
    /// </summary>
    public virtual void ShowItem(LevelRecord character) {
        // Places the hero in the same frame, unlike RefreshUnit, whose HeroPanelGenerator waits
        // one frame first.
        PlaceCharacterOnBoard(character);
    }
    /// <summary>
    /// ApplyUnitRoutine is public and can also be yielded by callers; here it is started directly
    /// and not awaited.
    /// </summary>
    public virtual void ApplyReward(LevelRecord character) {
        StartCoroutine_Auto(ApplyUnitRoutine(character));
    }
    /// <summary>
    /// Forwards the name and hero unchanged to EnterDungeon.
    /// </summary>
    public virtual void SubmitNamedItem(string name, LevelRecord character) {
        EnterDungeon(name, character);
    }
    /// <summary>
    /// Starts SetupBoardRoutine; the call returns before any sprite is loaded.
    /// </summary>
    public virtual void OnUnitSelected(LevelRecord character) {
        StartCoroutine_Auto(SelectUnitRoutine(character));
    }
    /// <summary>
    /// Building the generator runs only its constructor. C# starts an iterator body on the first
    /// MoveNext, so nothing inside runs until the coroutine is started. The same holds for every
    /// Routine method below.
    /// </summary>
    private IEnumerator SelectUnitRoutine(LevelRecord character) {
        return new SetupBoardRoutine(character, this).GetEnumerator();
    }
    /// <summary>
    /// Starts MissionRoutine without waiting; CheckStatusIterator instead yields on MissionRoutine
    /// so it waits for the missions page.
    /// </summary>
    private void StartMissionRoutine() {
        StartCoroutine_Auto(MissionRoutine());
    }
    private IEnumerator MissionRoutine() {
        return new MissionRoutineIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs PlayerCardGenerator, which loads the sprites an EntrySpriteCollector gathers and then
    /// calls ShowItem.
    /// </summary>
    public virtual void OnUnitRemoved(LevelRecord character) {
        StartCoroutine_Auto(RemoveUnitRoutine(character));
    }
    private IEnumerator RemoveUnitRoutine(LevelRecord character) {
        return new PlayerCardGenerator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Wraps ClearListGenerator, which nulls uniqueKeys and resets the idle board one frame later.
    /// </summary>
    private IEnumerator ReloadRoutine() {
        return new ClearListGenerator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs MoveUnitIterator, which loads sprites and then yields on whatever LoadStarter.StartLoad
    /// returns.
    /// </summary>
    public virtual void OnUnitMoved(LevelRecord character) {
        StartCoroutine_Auto(MoveUnitRoutine(character));
    }
    private IEnumerator MoveUnitRoutine(LevelRecord character) {
        return new MoveUnitIterator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Wraps PartyRefreshGenerator, which opens the preview panel on the hero after one frame.
    /// </summary>
    private IEnumerator ShowUnitRoutine(LevelRecord character) {
        return new PartyRefreshGenerator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Runs PartyStatGenerator: sprites first, then SelectedItemLoader.LoadSelection.
    /// </summary>
    public virtual void OnUnitUpdated(LevelRecord character) {
        StartCoroutine_Auto(UpdateUnitRoutine(character));
    }
    private IEnumerator UpdateUnitRoutine(LevelRecord character) {
        return new PartyStatGenerator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Deferred form of PlaceCharacterOnBoard: HeroPanelGenerator waits a frame before placing.
    /// </summary>
    private void RefreshUnit(LevelRecord character) {
        StartCoroutine_Auto(RefreshUnitRoutine(character));
    }
    private IEnumerator RefreshUnitRoutine(LevelRecord character) {
        return new HeroPanelGenerator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Runs ButtonStateGenerator, which loads sprites and then yields on
    /// RefreshStarter.StartRefresh.
    /// </summary>
    public virtual void OnUnitEquipped(LevelRecord character) {
        StartCoroutine_Auto(EquipUnitRoutine(character));
    }
    private IEnumerator EquipUnitRoutine(LevelRecord character) {
        return new ButtonStateGenerator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Wraps AnimatedPanelGenerator: one frame later the hero is dressed and shown, without the
    /// placement and stats PlaceCharacterOnBoard does.
    /// </summary>
    private IEnumerator UnequipUnitRoutine(LevelRecord character) {
        return new AnimatedPanelGenerator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Runs ReloadBoardIterator: the store closes, and the board resets a frame later.
    /// </summary>
    private void ReloadBoardStart() {
        StartCoroutine_Auto(ReloadBoardRoutine());
    }
    private IEnumerator ReloadBoardRoutine() {
        return new ReloadBoardIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs HideLobbyGenerator, which sets isOpen before yielding on RunEntryRoutine.
    /// </summary>
    public virtual void OnLobbyEntered() {
        StartCoroutine_Auto(LobbyEnterRoutine());
    }
    private IEnumerator LobbyEnterRoutine() {
        return new HideLobbyGenerator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs ClaimRewardIterator: the magic lab panel is deactivated and the header refreshes a
    /// frame later.
    /// </summary>
    private void ClaimRewardStart() {
        StartCoroutine_Auto(ClaimRewardRoutine());
    }
    private IEnumerator ClaimRewardRoutine() {
        return new ClaimRewardIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs CheckStatusIterator: the alert badge updates first, then MissionRoutine runs and is
    /// awaited.
    /// </summary>
    private void CheckStatusStart() {
        StartCoroutine_Auto(CheckStatusRoutine());
    }
    private IEnumerator CheckStatusRoutine() {
        return new CheckStatusIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs ConfirmIterator, which only deactivates the magic lab panel.
    /// </summary>
    private void ConfirmStart() {
        StartCoroutine_Auto(ConfirmRoutine());
    }
    private IEnumerator ConfirmRoutine() {
        return new ConfirmIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Hands all three arguments to DictionaryRefreshGenerator. Only a non-null data dictionary
    /// reaches the session, and the header and board refresh even when data is null.
    /// </summary>
    public virtual void OnListLoaded(Dictionary<string, object>[] entries, int code, Dictionary<string, object> data) {
        StartCoroutine_Auto(LoadListRoutine(entries, code, data));
    }
    private IEnumerator LoadListRoutine(Dictionary<string, object>[] entries, int code, Dictionary<string, object> data) {
        return new DictionaryRefreshGenerator(entries, code, data, this).GetEnumerator();
    }
    /// <summary>
    /// Runs RefreshIterator. The header request goes out at once, and RefreshDisplay follows a
    /// frame later, not when the reply arrives.
    /// </summary>
    public virtual void OnRefreshRequested() {
        StartCoroutine_Auto(RefreshRoutine());
    }
    private IEnumerator RefreshRoutine() {
        return new RefreshIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Raises the overlay countdown before the list request goes out. The request names a list by a
    /// ScriptLoader string, passes DFNetwork.EXCEPTION_CB for failures and sends the result to
    /// HandleLeaderboardResponse.
    /// </summary>
    private void ConnectLobby() {
        DFOverlay.GetInstance().IncreaseCountdown();
        DFNetwork.GetInstance().RequestList(ScriptLoader.GetString(166688), DFNetwork.EXCEPTION_CB, new ResultCallback(HandleLeaderboardResponse));
    }
    /// <summary>
    /// Shows leaderboardPanel with the string key 20955, the same key ShowTeamHeroes and
    /// ShowSoulDetail use.
    /// </summary>
    private void ShowChatPanel() {
        leaderboardPanel.Show(ScriptLoader.GetString(20955));
    }
    /// <summary>
    /// Same countdown-then-request pattern as ConnectLobby, but asks for the server time;
    /// HandleRefreshTimeResponse gets the result. RoomIterator calls this.
    /// </summary>
    private void ConnectRoom() {
        DFOverlay.GetInstance().IncreaseCountdown();
        DFNetwork.GetInstance().RequestServerTime(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleRefreshTimeResponse));
    }
    /// <summary>
    /// Wraps DictionaryEntryGenerator. Unlike DictionaryRefreshGenerator, it passes data to the
    /// session without a null test.
    /// </summary>
    private IEnumerator LoadRoomRoutine(Dictionary<string, object> data) {
        return new DictionaryEntryGenerator(data, this).GetEnumerator();
    }
    /// <summary>
    /// Runs CloseLobbyGenerator, which deactivates missionPanel and yields once.
    /// </summary>
    private void OpenFriendsPanel() {
        StartCoroutine_Auto(FriendsRoutine());
    }
    private IEnumerator FriendsRoutine() {
        return new CloseLobbyGenerator(this).GetEnumerator();
    }
    /// <summary>
    /// Opens the friends panel and then pushes its back-navigation pair: a VoidCallback and a
    /// ListCallback.
    /// </summary>
    private void ShowFriendsPanel() {
        friendsPanel.Open();
        PushBackHandler(new VoidCallback(RunOpenMagicLab), new ListCallback(RefreshFriendsList));
    }
    /// <summary>
    /// Only calls Close; this method makes no handler call.
    /// </summary>
    private void HideFriendsPanel() {
        friendsPanel.Close();
    }
    /// <summary>
    /// Same open-then-push pattern as ShowFriendsPanel, with the settings callbacks.
    /// </summary>
    private void ShowSettingsPanel() {
        settingsPanel.Open();
        PushBackHandler(new VoidCallback(RunRefreshLeaderboard), new ListCallback(RefreshSettings));
    }
    private void HideSettingsPanel() {
        settingsPanel.Close();
    }
    /// <summary>
    /// Same open-then-push pattern, with the mail callbacks.
    /// </summary>
    private void ShowMailPanel() {
        mailPanel.Open();
        PushBackHandler(new VoidCallback(RunRefreshFriendsList), new ListCallback(RefreshMail));
    }
    private void HideMailPanel() {
        mailPanel.Close();
    }
    /// <summary>
    /// Raises the overlay's column offset; OnStatusUpdated does the matching decrement. The soul
    /// detail panel is loaded with the wave before its view is reset. The status panel is hidden
    /// with key 115941 before the back pair is pushed.
    /// </summary>
    public virtual void OnEventReceived(WaveRecord wave) {
        DFOverlay.GetInstance().IncrementColumnOffset();
        soulDetailPanel.ShowSoul(wave);
        soulDetailPanel.ResetView(ScriptLoader.GetString(115941));
        statusPanel.Hide(ScriptLoader.GetString(115941));
        PushBackHandler(new VoidCallback(RefreshAllPanels), new ListCallback(OpenSoulDetail));
    }
    /// <summary>
    /// Reverses OnEventReceived: lowers the column offset, refreshes and restores the status panel,
    /// and notifies the soul detail panel with key 20955.
    /// </summary>
    public virtual void OnStatusUpdated() {
        DFOverlay.GetInstance().DecrementColumnOffset();
        statusPanel.Refresh();
        statusPanel.Restore();
        soulDetailPanel.OnPanelOpened(ScriptLoader.GetString(20955));
    }
    /// <summary>
    /// SetRecord comes before Show, so the record is already set when the status panel is shown.
    /// The team heroes panel is hidden and the back pair pushed first.
    /// </summary>
    public virtual void OnTeamUnitAdded(LevelRecord character) {
        teamHeroesPanel.Hide(ScriptLoader.GetString(115941));
        PushBackHandler(new VoidCallback(RunRefreshSettings), new ListCallback(RefreshStatusSummary));
        statusPanel.SetRecord(character);
        statusPanel.Show(ScriptLoader.GetString(115941));
    }
    /// <summary>
    /// Inverse of the add/remove handlers: the status panel is hidden with key 20955 and the team
    /// heroes panel shown with the same key.
    /// </summary>
    private void ShowTeamHeroes() {
        statusPanel.Hide(ScriptLoader.GetString(20955));
        teamHeroesPanel.Show(ScriptLoader.GetString(20955));
    }
    /// <summary>
    /// Same sequence as OnTeamUnitAdded, differing only in the back pair pushed: RunRefreshMail and
    /// RefreshStatusBadge.
    /// </summary>
    public virtual void OnTeamUnitRemoved(LevelRecord character) {
        teamHeroesPanel.Hide(ScriptLoader.GetString(115941));
        PushBackHandler(new VoidCallback(RunRefreshMail), new ListCallback(RefreshStatusBadge));
        statusPanel.SetRecord(character);
        statusPanel.Show(ScriptLoader.GetString(115941));
    }
    /// <summary>
    /// Hides the status panel with key 20955 and reloads the team heroes panel instead of showing
    /// it.
    /// </summary>
    private void ShowSoulDetail() {
        statusPanel.Hide(ScriptLoader.GetString(20955));
        teamHeroesPanel.Reload();
    }
    /// <summary>
    /// Same sequence as OnTeamUnitAdded, but guildBattlePanel.Hide takes no key.
    /// </summary>
    public virtual void OnGuildBattleUnitAdded(LevelRecord character) {
        guildBattlePanel.Hide();
        PushBackHandler(new VoidCallback(RunOpenSoulDetail), new ListCallback(RefreshStatusFull));
        statusPanel.SetRecord(character);
        statusPanel.Show(ScriptLoader.GetString(115941));
    }
    /// <summary>
    /// Hides the status panel and reloads the guild battle panel.
    /// </summary>
    private void ShowGuildBattle() {
        statusPanel.Hide(ScriptLoader.GetString(20955));
        guildBattlePanel.Reload();
    }
    /// <summary>
    /// Wraps one hero in an array whose length and index both come from AssemblyLoader. It then
    /// starts game.DispatchUnits with a stored limit, a stored flag and a null final string.
    /// </summary>
    public virtual void SendUnit(LevelRecord character) {
        var units = new LevelRecord[AssemblyLoader.GetInt(135528)];
        units[AssemblyLoader.GetInt(135532)] = character;
        StartCoroutine_Auto(game.DispatchUnits(units, AssemblyLoader.GetInt(135536), AssemblyLoader.GetInt(135540) != 0, (string)null));
    }
    /// <summary>
    /// Dispatches the caller's array as given, with its own pair of stored limit and flag values.
    /// </summary>
    public virtual void SendUnits(LevelRecord[] units) {
        StartCoroutine_Auto(game.DispatchUnits(units, AssemblyLoader.GetInt(135544), AssemblyLoader.GetInt(135548) != 0, (string)null));
    }
    /// <summary>
    /// A null or empty id array returns before anything is dispatched.
    /// </summary>
    public virtual void SendUnitIds(int[] ids) {
        if (ids == null || ids.Length == 0) return;
        var units = new LevelRecord[ids.Length];
        // The loop's start and step come from AssemblyLoader; any index it skips stays null in
        // units. Each visited id becomes a new LevelRecord built between two stored ints.
        for (int i = AssemblyLoader.GetInt(135552); i < ids.Length; i += AssemblyLoader.GetInt(135564)) {
            units[i] = new LevelRecord(AssemblyLoader.GetInt(135556), ids[i], AssemblyLoader.GetInt(135560));
        }
        StartCoroutine_Auto(game.DispatchUnits(units, AssemblyLoader.GetInt(135568), AssemblyLoader.GetInt(135572) != 0, (string)null));
    }
    /// <summary>
    /// The iterator calls DispatchUnits with limit before solo, matching the argument order
    /// SendUnits uses.
    /// </summary>
    public virtual IEnumerator SendUnitsRoutine(LevelRecord[] units, bool solo, int limit) {
        return new SendUnitsIterator(units, solo, limit, this).GetEnumerator();
    }
    /// <summary>
    /// Only solo decides the branch in MoveUnitsIterator. It chooses between PlayFusionFireworks
    /// and fusionPanel.Refresh, and RefreshDisplay runs in both cases.
    /// </summary>
    public virtual IEnumerator MoveUnitsRoutine(LevelRecord leader, LevelRecord[] units, int limit, bool solo, float spawnIn, GameObject go, GameObject titleLabel) {
        return new MoveUnitsIterator(leader, units, limit, solo, spawnIn, go, titleLabel, this).GetEnumerator();
    }
    /// <summary>
    /// All four lookups and casts happen before isAudioOn changes. A missing child or a wrong type
    /// therefore throws before the flag or any sprite is touched.
    /// </summary>
    public virtual void SetAutoMode(bool toggle) {
        JObject sideMenu = FireworksRoot.FindObject(ScriptLoader.GetString(171228));
        DFButton2 trainButton = (DFButton2)sideMenu.FindChild(ScriptLoader.GetString(14705));
        JSprite background = (JSprite)trainButton.FindChild(ScriptLoader.GetString(14728));
        DFButton2 cancelButton = (DFButton2)FireworksRoot.FindChild(ScriptLoader.GetString(171245));
        // The flag always takes the toggle. The sprite changes in both branches, but the cancel
        // button is pressed only when turning on.
        isAudioOn = toggle;
        if (toggle) {
            background.TrySetSprite(ScriptLoader.GetString(15096));
            cancelButton.Press();
        } else {
            background.TrySetSprite(ScriptLoader.GetString(15117));
        }
    }
    /// <summary>
    /// Returns a GenericGenerator&lt;object&gt; rather than one of Coroutine because the body
    /// yields a WaitForSeconds.
    /// </summary>
    public virtual IEnumerator BattleRoutine(LevelRecord attacker, LevelRecord defender, bool spawnIn, bool solo, float delay) {
        return new BattleIterator(attacker, defender, spawnIn, solo, delay, this).GetEnumerator();
    }
    /// <summary>
    /// isOpen is set true by HideLobbyGenerator when the lobby is entered.
    /// </summary>
    public override bool IsOpen() {
        return isOpen;
    }
    /// <summary>
    /// Starts OpenUnitIterator, which passes the hero to ShowStatus one frame later.
    /// </summary>
    private void OpenUnitStart(LevelRecord character, GameObject listener, GameObject failureListener) {
        StartCoroutine_Auto(OpenUnitRoutine(character, listener, failureListener));
    }
    private IEnumerator OpenUnitRoutine(LevelRecord character, GameObject listener, GameObject failureListener) {
        return new OpenUnitIterator(character, listener, failureListener, this).GetEnumerator();
    }
    /// <summary>
    /// Public so callers can yield on it; ApplyReward starts it without waiting.
    /// </summary>
    public virtual IEnumerator ApplyUnitRoutine(LevelRecord character) {
        return new ApplyUnitIterator(character, this).GetEnumerator();
    }
    /// <summary>
    /// Empties closeHandlers, panelStack and cancelHandlers in one call. closeHandlers.Count is
    /// what OnUpdate's back-key branch compares against a stored threshold.
    /// </summary>
    public virtual void ClearStacks() {
        closeHandlers.Clear();
        panelStack.Clear();
        cancelHandlers.Clear();
    }
    public virtual void OnUpdate(float dt) {
        // A new RefreshTimerData is made on every call, but it is only filled and handed on when
        // the cached check has expired.
        var timerData = new RefreshTimerData();
        // lastRefresh is reset before StartRefresh, so the next timed refresh waits a full
        // interval of the stored number of minutes.
        if ((DateTime.Now - lastRefresh).TotalMinutes > AssemblyLoader.GetInt(135576)) {
            lastRefresh = DateTime.Now;
            StartRefresh();
        }
        if (GameDataCache.GetInstance().IsExpired(lastCheck)) {
            // The previous lastCheck is saved into timerData before it is replaced. The
            // RefreshRequestData callback therefore receives the time of the earlier check, not
            // now.
            timerData.Timestamp = lastCheck;
            lastCheck = DateTime.Now;
            DFNetwork.GetInstance().RequestServerTime(DFNetwork.EXCEPTION_CB, new ResultCallback(new RefreshRequestData(this, timerData).AssignTimestamp));
        }
        // The scrolling below runs only while currentTab equals the ScriptLoader string for key
        // 7145.
        if (currentTab == ScriptLoader.GetString(7145)) {
            Vector2 size = GetScreenSize();
            // scrollOffset grows by frame time times a stored speed and wraps by whole screen
            // heights. For example, with height 800 and offset 790, adding 30 gives 820, which
            // wraps to 20. The while loop also handles jumps of several heights, and it relies on
            // a positive screen height.
            scrollOffset += Time.deltaTime * AssemblyLoader.GetInt(135580);
            while (scrollOffset >= size.y) scrollOffset -= size.y;
            // Each sprite's third coordinate is a float fraction of the screen height plus
            // scrollOffset. The three sprites therefore move together and jump back by one height
            // together when the offset wraps.
            progressSprites[AssemblyLoader.GetInt(135584)]
                .SetPlacement(new Vector4(AssemblyLoader.GetInt(135588), AssemblyLoader.GetInt(135592), size.y * AssemblyLoader.GetFloat(135596) + scrollOffset, AssemblyLoader.GetInt(135600)));
            progressSprites[AssemblyLoader.GetInt(135604)]
                .SetPlacement(new Vector4(AssemblyLoader.GetInt(135608), AssemblyLoader.GetInt(135612), size.y * AssemblyLoader.GetFloat(135616) + scrollOffset - AssemblyLoader.GetInt(135620), AssemblyLoader.GetInt(135624)));
            progressSprites[AssemblyLoader.GetInt(135628)]
                .SetPlacement(new Vector4(AssemblyLoader.GetInt(135632), AssemblyLoader.GetInt(135636), size.y * AssemblyLoader.GetFloat(135640) + scrollOffset - AssemblyLoader.GetInt(135644), AssemblyLoader.GetInt(135648)));
        }
        // When the session's timer end has passed, the child is set from one stored flag;
        // otherwise it is set from another.
        if (GameSession.GetInstance().GetTimerEnd() < DateTime.Now) {
            timerButton.FindChild(ScriptLoader.GetString(158006)).SetShown(AssemblyLoader.GetInt(135652) != 0);
        } else {
            timerButton.FindChild(ScriptLoader.GetString(158006)).SetShown(AssemblyLoader.GetInt(135656) != 0);
        }
        // Everything below runs only on the frame the stored KeyCode goes down, so one press is
        // handled once.
        if (!Input.GetKeyDown((KeyCode)AssemblyLoader.GetInt(135660))) return;
        // This block handles the back key while the overlay is not interactive and no tutorial
        // dialog is open. If a dialog is open and the overlay is not interactive, neither block
        // runs and the key does nothing.
        if (!DFOverlay.GetInstance().CanInteract() && DFUITutorial.GetInstance().GetCurrentDialog() == null) {
            // An open chat panel takes priority: it closes and consumes the key.
            if (DFChattingPanel.GetInstance() && DFChattingPanel.GetInstance().IsShown()) {
                DFChattingPanel.GetInstance().Close();
                return;
            }
            // While closeHandlers holds more than the stored count, the first match in this chain
            // handles the key. An enabled ProgressSlider comes first, then the fireworks cancel
            // button, the guild, guild battle, packages and mission panels.
            if (closeHandlers.Count > AssemblyLoader.GetInt(135664)) {
                if (TouchInput.IsEnabled(ProgressSlider)) {
                    GoBack();
                } else if (FireworksRoot.IsVisible()) {
                    DFButton2 cancelButton = (DFButton2)FireworksRoot.FindChild(ScriptLoader.GetString(171274));
                    // FindChild can return nothing, so the button is tested before it is pressed.
                    if (cancelButton && TouchInput.IsEnabled(cancelButton)) {
                        cancelButton.Press();
                    }
                } else if (guildPanel.IsVisible()) {
                    guildPanel.HandleBack();
                } else if (guildBattlePanel.IsVisible()) {
                    guildBattlePanel.HandleBack();
                } else if (packagesPanel.IsVisible()) {
                    packagesPanel.HandleClose();
                } else if (missionPanel.IsVisible()) {
                    missionPanel.HandleCloseClick();
                }
            } else if (accountSession != null) {
                // With an account session, the slider is pressed only while touch input is enabled
                // on it; otherwise the key is consumed with no effect.
                if (TouchInput.IsEnabled(ProgressSlider)) {
                    ProgressSlider.Press();
                }
            } else if (roulette.IsVisible()) {
                roulette.Close();
            } else if (packagesPanel.IsVisible()) {
                packagesPanel.SetShown(AssemblyLoader.GetInt(135668) != 0);
            } else {
                // With nothing else to close, a confirm dialog opens. Its args array has stored
                // length and only null entries, QuitGame is the first callback and
                // ShowLogoutOverlay the second.
                DFOverlay.GetInstance()
                    .ShowConfirm(ScriptLoader.GetString(171297),
                                 new string[AssemblyLoader.GetInt(135672)],
                                 new VoidCallback(QuitGame),
                                 new VoidCallback(ShowLogoutOverlay));
            }
            // Returns so the interactive-overlay block below is skipped on the same press.
            return;
        }
        if (DFOverlay.GetInstance().CanInteract()) {
            // With the soul detail panel visible and the slider enabled, GoBack handles the key;
            // otherwise the overlay's own back handling runs.
            if (soulDetailPanel.IsVisible() && TouchInput.IsEnabled(ProgressSlider)) {
                GoBack();
                return;
            }
            DFOverlay.GetInstance().HandleBackPressed();
        }
    }
    /// <summary>
    /// Runs MessageGenerator, which opens the overlay popup named by the screen string one frame
    /// later.
    /// </summary>
    public virtual void OnScreenRequested(string screen) {
        StartCoroutine_Auto(OpenScreenRoutine(screen));
    }
    private IEnumerator OpenScreenRoutine(string screen) {
        return new MessageGenerator(screen, this).GetEnumerator();
    }
    /// <summary>
    /// Runs LoadIterator: it waits for GetRoutine, then resets the idle board.
    /// </summary>
    public virtual void OnLoadRequested() {
        StartCoroutine_Auto(LoadRoutine());
    }
    private IEnumerator LoadRoutine() {
        return new LoadIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs DetailIterator, which opens the skill tree on this hero.
    /// </summary>
    public virtual void OnDetailRequested(LevelRecord character) {
        StartCoroutine_Auto(DetailRoutine(character));
    }
    private IEnumerator DetailRoutine(LevelRecord character) {
        return new DetailIterator(character, this).GetEnumerator();
    }
    /// <summary>
    /// The parameterless overload yields on ShopRoutine(Color.white), so it ends when the tint
    /// routine ends.
    /// </summary>
    public virtual IEnumerator ShopRoutine() {
        return new ColorResetGenerator(this).GetEnumerator();
    }
    public virtual IEnumerator ShopRoutine(Color color) {
        return new ColorFadeGenerator(color, this).GetEnumerator();
    }
    /// <summary>
    /// Runs ShowShopOverlay and ends a frame later.
    /// </summary>
    public virtual IEnumerator ShopCoroutine() {
        return new ShopCoroutineIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs PurchaseIterator: after one frame the header and fusion panel refresh.
    /// </summary>
    public virtual void OnPurchase() {
        StartCoroutine_Auto(PurchaseRoutine());
    }
    private IEnumerator PurchaseRoutine() {
        return new PurchaseIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Wraps OpenTabIterator, which sets currentTab and then calls RefreshLayout(true).
    /// </summary>
    private IEnumerator OpenTabRoutine(string tab) {
        return new OpenTabIterator(tab, this).GetEnumerator();
    }
    /// <summary>
    /// Also resets lastRefresh, pushing OnUpdate's next timed StartRefresh back a full interval.
    /// </summary>
    public virtual void SetToggleButton(bool toggle) {
        HeaderButton.FindChild(ScriptLoader.GetString(158006)).SetShown(toggle);
        lastRefresh = DateTime.Now;
    }
    public virtual void SetSuspended(bool toggle) { isSuspended = toggle; }
    /// <summary>
    /// Forwards to SetSuspended unchanged.
    /// </summary>
    public virtual void __n8698e368cbabe386561902bb(bool toggle) { SetSuspended(toggle); }
    /// <summary>
    /// The reply goes to HandleHeaderResponse. OnUpdate's timer and RefreshIterator both call this.
    /// </summary>
    public virtual void StartRefresh() { DFNetwork.GetInstance().RequestRefresh(DFNetwork.EXCEPTION_CB, new ResultCallback(HandleHeaderResponse)); }
    private void UpdateAlertSprite() {
        // Alerts and pending items are added together before the comparison. For example, with 2
        // alerts and 1 pending, the test is 3 against the stored threshold.
        if (GameSession.GetInstance().GetAlertCount() + GameSession.GetInstance().GetPendingCount() > AssemblyLoader.GetInt(135676)) {
            alertSprite.SetShown(AssemblyLoader.GetInt(135680) != 0);
        } else {
            alertSprite.SetShown(AssemblyLoader.GetInt(135684) != 0);
        }
    }
    public virtual void ShowReward(RewardDescriptor reward) {
        // A null reward starts no routine.
        if (reward == null) return;
        // The kind is compared with two ScriptLoader strings. A match on the first starts
        // ChatRoutine, a match on the second starts NotifyRoutine, and any other kind starts
        // MessageRoutine.
        if (reward.GetKind() == ScriptLoader.GetString(119064)) {
            StartCoroutine_Auto(ChatRoutine(reward));
        } else if (reward.GetKind() == ScriptLoader.GetString(119091)) {
            StartCoroutine_Auto(NotifyRoutine(reward));
        } else {
            StartCoroutine_Auto(MessageRoutine(reward));
        }
    }
    private IEnumerator MessageRoutine(RewardDescriptor reward) {
        return new MessageIterator(reward, this).GetEnumerator();
    }
    private IEnumerator ChatRoutine(RewardDescriptor reward) {
        return new ChatIterator(reward, this).GetEnumerator();
    }
    private IEnumerator NotifyRoutine(RewardDescriptor reward) {
        return new NotifyIterator(reward, this).GetEnumerator();
    }
    private void ShowBatteryNotice() {
        // The notice is allocated before the checks, and nothing is shown when there is no account
        // session.
        var notice = new BatteryNoticeData();
        if (accountSession == null) {
            return;
        }
        notice.Code = accountSession.GetCode();
        // A code at or below the stored threshold returns without a dialog.
        if (notice.Code <= AssemblyLoader.GetInt(135688)) {
            return;
        }
        // The account name goes into the args array at a stored index, and the dialog text comes
        // from a ScriptLoader string. The confirm callback is ReportError on a handler that holds
        // the notice with its code, and the second callback is null.
        var args = new string[AssemblyLoader.GetInt(135692)];
        args[AssemblyLoader.GetInt(135696)] = accountSession.GetName();
        DFOverlay.GetInstance()
          .ShowConfirm(
              ScriptLoader.GetString(171334),
              args,
              new VoidCallback(new BatteryNoticeHandler(notice, this).ReportError),
              (ICallable)null);
    }
    /// <summary>
    /// Runs DialogIterator, which calls RefreshLayout(false) one frame after the dialog closes.
    /// </summary>
    public virtual void OnDialogClosed() {
        StartCoroutine_Auto(DialogRoutine());
    }
    private IEnumerator DialogRoutine() {
        return new DialogIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs GuildBattleStatusIterator: the guild battle panel reloads and a back pair is pushed.
    /// </summary>
    private void ShowGuildBattleStatus() {
        StartCoroutine_Auto(GuildBattleStatusRoutine());
    }
    private IEnumerator GuildBattleStatusRoutine() {
        return new GuildBattleStatusIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs RoomIterator, which calls ConnectRoom; the room itself follows from the server-time
    /// reply.
    /// </summary>
    public virtual void OnRoomChanged() {
        StartCoroutine_Auto(RoomRoutine());
    }
    private IEnumerator RoomRoutine() {
        return new RoomIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs RoomStatusIterator, which activates accountStatsPanel and pushes a back pair.
    /// </summary>
    private void ShowRoomStatus() {
        StartCoroutine_Auto(RoomStatusRoutine());
    }
    private IEnumerator RoomStatusRoutine() {
        return new RoomStatusIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs ShutdownIterator, which also activates accountStatsPanel but pushes a different back
    /// pair. ShowEventPanel sets this method as the event panel's click handler.
    /// </summary>
    public virtual void OnShutdown() {
        StartCoroutine_Auto(ShutdownRoutine());
    }
    private IEnumerator ShutdownRoutine() {
        return new ShutdownIterator(this).GetEnumerator();
    }
    /// <summary>
    /// Runs EventListIterator, which deactivates eventMap.
    /// </summary>
    private void ShowEventList() {
        StartCoroutine_Auto(EventListRoutine());
    }
    private IEnumerator EventListRoutine() {
        return new EventListIterator(this).GetEnumerator();
    }
    private bool CanOpenTutorial() {
        // && stops early, so HasFlag is only asked once the data cache reports it is loaded.
        return GameDataCache.GetInstance().IsLoaded()
            && GameSession.GetInstance().HasFlag(ScriptLoader.GetString(105196));
    }
    private void ShowEventPanel(bool switched) {
        // All four conditions must hold. While MessageIterator holds a pending message, or an
        // action or tutorial dialog is pending, the panel takes the hide branch below.
        if (CanOpenTutorial()
            && DFUITutorial.GetInstance().GetCurrentDialog() == null
            && pendingAction == null
            && pendingMessage == null) {
            // The click handler is set to OnShutdown before the panel is shown and refreshed.
            eventPanel.SetClickHandler(new VoidCallback(OnShutdown));
            eventPanel.SetShown(AssemblyLoader.GetInt(135700) != 0);
            eventPanel.Reset();
            eventPanel.Refresh();
            if (switched) {
                // On a switch, the panel is first placed at eventOffset plus a stored Vector4. A
                // TintTween built with eventOffset and a stored float is then played; otherwise
                // the panel sits at eventOffset directly.
                eventPanel.SetPlacement(eventOffset + new Vector4(AssemblyLoader.GetInt(135704), AssemblyLoader.GetInt(135708), AssemblyLoader.GetInt(135712), AssemblyLoader.GetInt(135716)));
                eventPanel.PlayAnimation(new TintTween(eventOffset, AssemblyLoader.GetFloat(135720)));
            } else {
                eventPanel.SetPlacement(eventOffset);
            }
            return;
        }
        // The hide branch clears the click handler first, so the hidden panel keeps no OnShutdown
        // handler.
        eventPanel.SetClickHandler((ICallable)null);
        eventPanel.SetShown(AssemblyLoader.GetInt(135724) != 0);
    }
    /// <summary>
    /// Loads, behind the loading overlay, the sprites the collector gathers into new lists.
    /// </summary>
    private IEnumerator LoadCollectedSprites(Action<List<tk2dSpriteCollectionData>, List<tk2dSpriteAnimation>> collect) {
        // Fresh lists are made per call, so no collector sees entries from another load.
        var collections = new List<tk2dSpriteCollectionData>();
        var animations = new List<tk2dSpriteAnimation>();
        // collect runs at once, before LoadSpriteAssets is called, so both lists are already
        // filled when they are passed on.
        collect(collections, animations);
        return LoadSpriteAssets(collections, animations, true);
    }
    /// <summary>
    /// Loads the hero's animations and its equipment's, then shows the hero on the board.
    /// </summary>
    [Serializable]
    internal sealed class SetupBoardRoutine : GenericGenerator<Coroutine> {
        /// <summary>
        /// Constructor arguments live in internal fields because the iterator body runs later. It
        /// reads these fields when enumeration reaches each step.
        /// </summary>
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public SetupBoardRoutine(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The same ItemData instance goes to both ItemSpriteCollector and ItemRefresher, so
            // whatever the collector stores on it is visible to RefreshItem.
            var item = new ItemData();
            item.Record = character;
            // Yielding the started coroutine makes this routine wait until loading finishes before
            // the refresh below.
            yield return owner.StartCoroutine(owner.LoadCollectedSprites(new ItemSpriteCollector(owner, item).CollectItemSprites));
            new ItemRefresher(owner, item).RefreshItem();
        }
    }
    /// <summary>
    /// Opens the missions page; going back runs the friends routine.
    /// </summary>
    [Serializable]
    internal sealed class MissionRoutineIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public MissionRoutineIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The panel is shown before the back pair is pushed, and the routine ends one frame
            // later.
            owner.missionPanel.ShowPanel();
            owner.PushHandlers(new VoidCallback(owner.RunOpenStoreList), new ListCallback(owner.OpenMissions));
            yield return null;
        }
    }
    /// <summary>
    /// Loads the hero's own animation, then shows the hero on the board.
    /// </summary>
    [Serializable]
    internal sealed class PlayerCardGenerator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public PlayerCardGenerator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // EntryData is shared by the collector and this routine. ShowItem runs only after the
            // sprite load finishes and receives the original hero, not the entry.
            var entry = new EntryData();
            entry.Record = character;
            yield return owner.StartCoroutine(owner.LoadCollectedSprites(new EntrySpriteCollector(owner, entry).CollectEntrySprites));
            owner.ShowItem(character);
        }
    }
    /// <summary>
    /// Forgets the heroes seen so far and lays the board out again one frame later.
    /// </summary>
    [Serializable]
    internal sealed class ClearListGenerator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ClearListGenerator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // uniqueKeys is nulled a frame before ResetIdleBoard, so the board is rebuilt with it
            // null.
            owner.uniqueKeys = null;
            yield return null;
            owner.ResetIdleBoard();
        }
    }
    /// <summary>
    /// Loads the equipment's animations with the preview cleared, then runs the hero's preview.
    /// </summary>
    [Serializable]
    internal sealed class MoveUnitIterator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public MoveUnitIterator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // One ItemHolder is shared by the collector and LoadStarter, so the start step sees
            // what the collector stored.
            var holder = new ItemHolder();
            holder.Record = character;
            yield return owner.StartCoroutine(owner.LoadCollectedSprites(new LoadedSpriteCollector(holder, owner).CollectLoadedSprites));
            // Whatever StartLoad returns is yielded, so this routine ends only when Unity finishes
            // waiting on it.
            yield return new LoadStarter(holder, owner).StartLoad();
        }
    }
    /// <summary>
    /// Shows the hero on the preview panel one frame later.
    /// </summary>
    [Serializable]
    internal sealed class PartyRefreshGenerator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public PartyRefreshGenerator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The one-frame wait means ShowRecord runs on the frame after the coroutine starts.
            yield return null;
            owner.previewPanel.ShowRecord(character);
        }
    }
    /// <summary>
    /// Loads the hero's animations with the preview cleared, then refreshes the hero.
    /// </summary>
    [Serializable]
    internal sealed class PartyStatGenerator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public PartyStatGenerator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // One LoadRequest carries the hero from the collector to SelectedItemLoader, whose
            // LoadSelection runs only after the sprite load finishes.
            var request = new LoadRequest();
            request.Record = character;
            yield return owner.StartCoroutine(owner.LoadCollectedSprites(new LoadSpriteCollector(owner, request).CollectLoadSprites));
            new SelectedItemLoader(owner, request).LoadSelection();
        }
    }
    /// <summary>
    /// Places the hero on the board one frame later.
    /// </summary>
    [Serializable]
    internal sealed class HeroPanelGenerator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public HeroPanelGenerator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Waiting a frame before PlaceCharacterOnBoard is the only difference from ShowItem.
            yield return null;
            owner.PlaceCharacterOnBoard(character);
        }
    }
    /// <summary>
    /// Loads the hero's animations with the preview cleared, then runs its new look.
    /// </summary>
    [Serializable]
    internal sealed class ButtonStateGenerator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public ButtonStateGenerator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // One ButtonView is shared by the collector and RefreshStarter, and the routine yields
            // on StartRefresh's result after the load.
            var view = new ButtonView();
            view.Record = character;
            yield return owner.StartCoroutine(owner.LoadCollectedSprites(new RefreshSpriteCollector(owner, view).CollectRefreshSprites));
            yield return new RefreshStarter(owner, view).StartRefresh();
        }
    }
    /// <summary>
    /// Dresses the board's preview character and shows the hero on the preview panel.
    /// </summary>
    [Serializable]
    internal sealed class AnimatedPanelGenerator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public AnimatedPanelGenerator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            yield return null;
            // Repeats the dressing and ShowRecord steps of PlaceCharacterOnBoard without its
            // placement or stats.
            owner.ApplyAppearance(character.GetPortrait(), character.GetOwner().GetSkinId());
            owner.previewPanel.ShowRecord(character);
        }
    }
    /// <summary>
    /// Closes the store and lays the board out again.
    /// </summary>
    [Serializable]
    internal sealed class ReloadBoardIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ReloadBoardIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The store closes in the current frame; the board is reset on the next.
            owner.storePanel.Close();
            yield return null;
            owner.ResetIdleBoard();
        }
    }
    /// <summary>
    /// Marks the lobby open and runs its entry.
    /// </summary>
    [Serializable]
    internal sealed class HideLobbyGenerator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public HideLobbyGenerator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // isOpen is set before the entry routine runs, so IsOpen already reports true while
            // the entry is in progress.
            owner.isOpen = true;
            yield return owner.StartCoroutine(owner.RunEntryRoutine());
        }
    }
    /// <summary>
    /// Closes the magic lab and shows the header with what was claimed.
    /// </summary>
    [Serializable]
    internal sealed class ClaimRewardIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ClaimRewardIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The panel is deactivated at once and the header redraws a frame later.
            owner.magicLabPanel.SetActive(false);
            yield return null;
            owner.RefreshDisplay();
        }
    }
    /// <summary>
    /// Updates the alert badge and runs the missions page.
    /// </summary>
    [Serializable]
    internal sealed class CheckStatusIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public CheckStatusIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The badge updates before the missions page opens, and this routine waits for
            // MissionRoutine to finish.
            owner.UpdateAlertSprite();
            yield return owner.StartCoroutine(owner.MissionRoutine());
        }
    }
    /// <summary>
    /// Closes the magic lab page.
    /// </summary>
    [Serializable]
    internal sealed class ConfirmIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ConfirmIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Deactivates the panel, then yields once so the routine ends a frame later.
            owner.magicLabPanel.SetActive(false);
            yield return null;
        }
    }
    /// <summary>
    /// Feeds the loaded list reply to the session, then shows the header and board again.
    /// </summary>
    [Serializable]
    internal sealed class DictionaryRefreshGenerator : GenericGenerator<Coroutine> {
        internal Dictionary<string, object>[] entries;
        internal int code;
        internal Dictionary<string, object> data;
        internal DFLobbyMaster owner;
        public DictionaryRefreshGenerator(Dictionary<string, object>[] entries, int code, Dictionary<string, object> data, DFLobbyMaster owner) {
            this.entries = entries;
            this.code = code;
            this.data = data;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            yield return null;
            // Only a non-null data dictionary is given to the session. RefreshDisplay then runs
            // before ResetIdleBoard.
            if (data != null) GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(data);
            owner.RefreshDisplay();
            owner.ResetIdleBoard();
        }
    }
    /// <summary>
    /// Asks for the header data again and shows the header a frame later.
    /// </summary>
    [Serializable]
    internal sealed class RefreshIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public RefreshIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // RefreshDisplay runs one frame after the request, not when the reply arrives;
            // HandleHeaderResponse gets the reply.
            owner.StartRefresh();
            yield return null;
            owner.RefreshDisplay();
        }
    }
    /// <summary>
    /// Feeds the reply to the session and opens the store on the free sale; going back lays the board out again.
    /// </summary>
    [Serializable]
    internal sealed class DictionaryEntryGenerator : GenericGenerator<Coroutine> {
        internal Dictionary<string, object> data;
        internal DFLobbyMaster owner;
        public DictionaryEntryGenerator(Dictionary<string, object> data, DFLobbyMaster owner) {
            this.data = data;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // data goes to the session without a null test. The store is then opened, and its back
            // pair pushed after it.
            GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(data);
            owner.storePanel.Open();
            owner.PushHandlers(new VoidCallback(owner.RunOpenQuestsOnShow), new ListCallback(owner.OpenStoreList));
            yield return null;
        }
    }
    /// <summary>
    /// Closes the missions page.
    /// </summary>
    [Serializable]
    internal sealed class CloseLobbyGenerator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public CloseLobbyGenerator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Deactivates missionPanel and ends one frame later.
            owner.missionPanel.SetActive(false);
            yield return null;
        }
    }
    /// <summary>
    /// Sends the heroes through the game's dispatch.
    /// </summary>
    [Serializable]
    internal sealed class SendUnitsIterator : GenericGenerator<Coroutine> {
        internal LevelRecord[] units;
        internal bool solo;
        internal int limit;
        internal DFLobbyMaster owner;
        public SendUnitsIterator(LevelRecord[] units, bool solo, int limit, DFLobbyMaster owner) {
            this.units = units;
            this.solo = solo;
            this.limit = limit;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // limit is passed before solo, the order DispatchUnits takes, and the final string is
            // null.
            yield return owner.StartCoroutine(owner.game.DispatchUnits(units, limit, solo, (string)null));
        }
    }
    /// <summary>
    /// After the tributes moved into the hero: fireworks on success, else the fusion panel refreshed; the header shows the new values.
    /// </summary>
    [Serializable]
    internal sealed class MoveUnitsIterator : GenericGenerator<Coroutine> {
        internal LevelRecord leader;
        internal LevelRecord[] units;
        internal int limit;
        internal bool solo;
        internal float spawnIn;
        internal GameObject go;
        internal GameObject titleLabel;
        internal DFLobbyMaster owner;
        public MoveUnitsIterator(LevelRecord leader, LevelRecord[] units, int limit, bool solo, float spawnIn, GameObject go, GameObject titleLabel, DFLobbyMaster owner) {
            this.leader = leader;
            this.units = units;
            this.limit = limit;
            this.solo = solo;
            this.spawnIn = spawnIn;
            this.go = go;
            this.titleLabel = titleLabel;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // After one frame, solo picks fireworks or a fusion panel refresh; the header redraws
            // either way.
            yield return null;
            if (solo) owner.PlayFusionFireworks(null, null);
            else owner.fusionPanel.Refresh();
            owner.RefreshDisplay();
        }
    }
    /// <summary>
    /// After the delay the fusion ends: fireworks on success, else the fusion panel refreshed.
    /// </summary>
    [Serializable]
    internal sealed class BattleIterator : GenericGenerator<object> {
        internal LevelRecord attacker;
        internal LevelRecord defender;
        internal bool spawnIn;
        internal bool solo;
        internal float delay;
        internal DFLobbyMaster owner;
        public BattleIterator(LevelRecord attacker, LevelRecord defender, bool spawnIn, bool solo, float delay, DFLobbyMaster owner) {
            this.attacker = attacker;
            this.defender = defender;
            this.spawnIn = spawnIn;
            this.solo = solo;
            this.delay = delay;
            this.owner = owner;
        }
        public override IEnumerator<object> GetEnumerator() {
            // Waits delay seconds of Unity's scaled time before the same solo branch and header
            // redraw that MoveUnitsIterator uses.
            yield return new WaitForSeconds(delay);
            if (solo) owner.PlayFusionFireworks(null, null);
            else owner.fusionPanel.Refresh();
            owner.RefreshDisplay();
        }
    }
    /// <summary>
    /// Opens the hero's status; the badge goes off once it shows.
    /// </summary>
    [Serializable]
    internal sealed class OpenUnitIterator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal GameObject listener;
        internal GameObject failureListener;
        internal DFLobbyMaster owner;
        public OpenUnitIterator(LevelRecord character, GameObject listener, GameObject failureListener, DFLobbyMaster owner) {
            this.character = character;
            this.listener = listener;
            this.failureListener = failureListener;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // isOpeningUnit stays true across the frame wait and ShowStatus, and is cleared
            // afterwards.
            owner.isOpeningUnit = true;
            yield return null;
            owner.ShowStatus(character);
            // Only failureListener is touched, and only when it is set.
            if (failureListener != null) failureListener.SetActive(false);
            owner.isOpeningUnit = false;
        }
    }
    /// <summary>
    /// Shows the header and the hero's status with its new values one frame later.
    /// </summary>
    [Serializable]
    internal sealed class ApplyUnitIterator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public ApplyUnitIterator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The header redraws before the status panel refreshes with the hero.
            yield return null;
            owner.RefreshDisplay();
            owner.statusPanel.RefreshUI(character);
        }
    }
    /// <summary>
    /// Shows the popup linked to the screen one frame later.
    /// </summary>
    [Serializable]
    internal sealed class MessageGenerator : GenericGenerator<Coroutine> {
        internal string screen;
        internal DFLobbyMaster owner;
        public MessageGenerator(string screen, DFLobbyMaster owner) {
            this.screen = screen;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            yield return null;
            // The popup is looked up by the screen string one frame after the request.
            DFOverlay.GetInstance().ShowPopupByName(screen);
        }
    }
    /// <summary>
    /// Loads the board heroes' animations and lays the board out again.
    /// </summary>
    [Serializable]
    internal sealed class LoadIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public LoadIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // ResetIdleBoard waits for GetRoutine to finish.
            yield return owner.StartCoroutine(owner.GetRoutine());
            owner.ResetIdleBoard();
        }
    }
    /// <summary>
    /// Opens the skill tree page on the hero; going back sets the board and runs the missions page.
    /// </summary>
    [Serializable]
    internal sealed class DetailIterator : GenericGenerator<Coroutine> {
        internal LevelRecord character;
        internal DFLobbyMaster owner;
        public DetailIterator(LevelRecord character, DFLobbyMaster owner) {
            this.character = character;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The record is set before the skill tree activates and before the back pair is
            // pushed.
            owner.statusPanel.SetRecord(character);
            owner.skillTreePanel.SetActive(true);
            owner.PushHandlers(new VoidCallback(owner.ShowBoardsThenDungeon), new ListCallback(owner.OpenSkillTreeList));
            yield return null;
        }
    }
    /// <summary>
    /// Sets the lobby's colour back to white.
    /// </summary>
    [Serializable]
    internal sealed class ColorResetGenerator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ColorResetGenerator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Yields on the Color overload with white, so this routine ends when that one does.
            yield return owner.StartCoroutine(owner.ShopRoutine(Color.white));
        }
    }
    /// <summary>
    /// Tints the lobby with the colour and gives it a frame.
    /// </summary>
    [Serializable]
    internal sealed class ColorFadeGenerator : GenericGenerator<Coroutine> {
        internal Color color;
        internal DFLobbyMaster owner;
        public ColorFadeGenerator(Color color, DFLobbyMaster owner) {
            this.color = color;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // SetColor runs at once, and the routine ends after one more frame.
            owner.SetColor(color);
            yield return null;
        }
    }
    /// <summary>
    /// Asks for the shop data; its reply shows it.
    /// </summary>
    [Serializable]
    internal sealed class ShopCoroutineIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ShopCoroutineIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The overlay is shown in the current frame, and the routine ends a frame later.
            owner.ShowShopOverlay();
            yield return null;
        }
    }
    /// <summary>
    /// After a purchase the header and the fusion panel show the new values.
    /// </summary>
    [Serializable]
    internal sealed class PurchaseIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public PurchaseIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // The header redraws before the fusion panel refreshes, both one frame after the
            // purchase.
            yield return null;
            owner.RefreshDisplay();
            owner.fusionPanel.Refresh();
        }
    }
    /// <summary>
    /// Makes the tab current and lays the lobby out at once.
    /// </summary>
    [Serializable]
    internal sealed class OpenTabIterator : GenericGenerator<Coroutine> {
        internal string tab;
        internal DFLobbyMaster owner;
        public OpenTabIterator(string tab, DFLobbyMaster owner) {
            this.tab = tab;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // currentTab changes at once, so OnUpdate's tab check sees it before the layout is
            // refreshed. RefreshLayout is called with true here, while MessageIterator and
            // DialogIterator pass false.
            owner.currentTab = tab;
            yield return null;
            owner.RefreshLayout(true);
        }
    }
    /// <summary>
    /// Holds the reward as the pending message for a frame, so the lobby keeps its panels back, then lays it out again.
    /// </summary>
    [Serializable]
    internal sealed class MessageIterator : GenericGenerator<Coroutine> {
        internal RewardDescriptor reward;
        internal DFLobbyMaster owner;
        public MessageIterator(RewardDescriptor reward, DFLobbyMaster owner) {
            this.reward = reward;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // pendingMessage is non-null for exactly one frame, and ShowEventPanel takes its hide
            // branch meanwhile. It is cleared before RefreshLayout(false), so the layout runs with
            // no pending message.
            owner.pendingMessage = reward;
            yield return null;
            owner.pendingMessage = null;
            owner.RefreshLayout(false);
        }
    }
    /// <summary>
    /// Shows the reward in the chat panel, when there is one.
    /// </summary>
    [Serializable]
    internal sealed class ChatIterator : GenericGenerator<Coroutine> {
        internal RewardDescriptor reward;
        internal DFLobbyMaster owner;
        public ChatIterator(RewardDescriptor reward, DFLobbyMaster owner) {
            this.reward = reward;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            yield return null;
            // The chat panel is activated only when an instance exists; RefreshDisplay runs either
            // way.
            if (DFChattingPanel.GetInstance()) DFChattingPanel.GetInstance().SetActive(true);
            owner.RefreshDisplay();
        }
    }
    /// <summary>
    /// Shows the header and the alert badge with the reward counted.
    /// </summary>
    [Serializable]
    internal sealed class NotifyIterator : GenericGenerator<Coroutine> {
        internal RewardDescriptor reward;
        internal DFLobbyMaster owner;
        public NotifyIterator(RewardDescriptor reward, DFLobbyMaster owner) {
            this.reward = reward;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            yield return null;
            // The header redraws before the alert badge is recounted.
            owner.RefreshDisplay();
            owner.UpdateAlertSprite();
        }
    }
    /// <summary>
    /// Lays the lobby out again one frame after the dialog closed.
    /// </summary>
    [Serializable]
    internal sealed class DialogIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public DialogIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            yield return null;
            // Waiting a frame lets the dialog's own close finish before the layout is refreshed.
            owner.RefreshLayout(false);
        }
    }
    /// <summary>
    /// Opens the guild battle page; going back asks for the shop.
    /// </summary>
    [Serializable]
    internal sealed class GuildBattleStatusIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public GuildBattleStatusIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Reloads the panel first, then pushes RunResetIdleQuest and RefreshGuildBattle as the
            // back pair.
            owner.guildBattlePanel.Reload();
            owner.PushHandlers(new VoidCallback(owner.RunResetIdleQuest), new ListCallback(owner.RefreshGuildBattle));
            yield return null;
        }
    }
    /// <summary>
    /// Asks for the server time; its reply opens the room.
    /// </summary>
    [Serializable]
    internal sealed class RoomIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public RoomIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // ConnectRoom only sends the server-time request; this routine ends a frame later
            // without waiting for the reply.
            owner.ConnectRoom();
            yield return null;
        }
    }
    /// <summary>
    /// Opens the account stats page; going back opens the guild battle page.
    /// </summary>
    [Serializable]
    internal sealed class RoomStatusIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public RoomStatusIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Activates the account stats panel and pushes RunRefreshStatusFull with
            // OpenAccountStats.
            owner.accountStatsPanel.SetActive(true);
            owner.PushHandlers(new VoidCallback(owner.RunRefreshStatusFull), new ListCallback(owner.OpenAccountStats));
            yield return null;
        }
    }
    /// <summary>
    /// Opens the account stats details; going back opens the account stats page.
    /// </summary>
    [Serializable]
    internal sealed class ShutdownIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public ShutdownIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Same activation as RoomStatusIterator, but pushes RunOpenStoreOverview with
            // OpenAccountStatsDetail.
            owner.accountStatsPanel.SetActive(true);
            owner.PushHandlers(new VoidCallback(owner.RunOpenStoreOverview), new ListCallback(owner.OpenAccountStatsDetail));
            yield return null;
        }
    }
    /// <summary>
    /// Closes the event map.
    /// </summary>
    [Serializable]
    internal sealed class EventListIterator : GenericGenerator<Coroutine> {
        internal DFLobbyMaster owner;
        public EventListIterator(DFLobbyMaster owner) {
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            // Deactivates eventMap and ends one frame later.
            owner.eventMap.SetActive(false);
            yield return null;
        }
    }
}
