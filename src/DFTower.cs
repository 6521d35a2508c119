/*
 * Drives a scrollable screen for picking a tower floor. SelectTower loads the stage configs for a
 * tower type, the player's rank and the scheduled events. It then fills a pooled list whose rows
 * are bound by show_tower(int, DFButton2), and scrolls so the current floor is in view. Clicking a
 * row makes it current_ and redraws the detail area through show_tower(). Confirming runs limit
 * and party checks, may open a point-picking panel for one tower type, then asks the network for a
 * battle, and its result updates the session and hands off to the lobby master. InitializeView and
 * SetLobby must run before SelectTower, because SelectTower reads the bound views and master_.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Boo.Lang.Runtime;
using CompilerGenerated;
using Core;

[Serializable]
public class DFTower : JObject {
  /// <summary>
  /// Lobby owner set by SetLobby. The party bar, mini party panel, load callbacks and battle start
  /// all go through it, so it must be set before SelectTower or any confirm or start handler runs.
  /// </summary>
  DFLobbyMaster master_;
  /// <summary>
  /// Pooled scroll list that creates and recycles floor rows. The floor markers and the name
  /// tooltip are found under it, not under this object.
  /// </summary>
  DFObjectPool pool_;
  JObject content_;
  /// <summary>
  /// Prize image slots for the selected floor; show_tower() fills as many as the stage lists and
  /// hides the rest.
  /// </summary>
  JSprite[] images_;
  JDynamicText tower_title_;

  /// <summary>
  /// Countdown that SelectTower turns on or off by comparing the session's current time with its
  /// reset time; while it is shown, it targets the reset date.
  /// </summary>
  JTimer attacker_timer_;
  DFRewardItem[] rewards_;

  DFButton2 prev_button_;
  JDynamicText page_text_;

  /// <summary>
  /// Tooltip popup listing the names of scheduled entries on a clicked floor; its height is
  /// recomputed from its text each time it is shown.
  /// </summary>
  JObject my_tp_;
  JDynamicText my_tp_text_;
  DFAccountBar partybar_;

  /// <summary>
  /// Marker sprites placed beside floor rows, one per entry kept from the sorted scheduled events.
  /// The number kept is capped by this array's length, so index i here matches index i in the name,
  /// point and sign lists. miniviking_sprites_[i] is a child sprite of miniparty_sprites_[i].
  /// </summary>
  JSprite[] miniparty_sprites_;
  JSprite[] miniviking_sprites_;
  [NonSerialized]
  static int HEADER_ROWS = AssemblyLoader.GetInt(218497);
  [NonSerialized]
  static int FOOTER_ROWS = AssemblyLoader.GetInt(218501);

  JObject userpage_;
  JDynamicText user_text_;
  /// <summary>
  /// Three parallel lists built in SelectTower from the same sorted entries: leader ids, tower
  /// ranks and nicknames. All three are null when no entry qualifies, and the point list's null
  /// check guards reads of the other two.
  /// </summary>
  List<string> attacker_signs_;
  List<int> attacker_points_;
  List<string> attacker_names_;

  /// <summary>
  /// Stage index shown in the detail area and marked in the list. SelectTower sets it from the
  /// user's rank and OnFloorClick replaces it with the clicked floor; it must stay a valid index
  /// into datas_.
  /// </summary>
  int current_;
  /// <summary>
  /// The player's tower rank for type_. It separates cleared floors from later ones and is the
  /// reference point when sorting scheduled entries.
  /// </summary>
  int user_current_;
  /// <summary>
  /// Stage configs for type_, indexed by stage.
  /// </summary>
  StageConfig[] datas_;
  string type_;

  /// <summary>
  /// SelectTower copies one of the two per-type values below into last_floor_; OnBattleResult
  /// overwrites the per-type value with current_ after a successful request.
  /// </summary>
  int last_floor_;
  int last_normal_floor_;
  int last_tower_floor_;

  JObject tp_panel_;
  DFButton2 my_tp_button_;
  /// <summary>
  /// Rect of the tp panel captured once at bind time. Every later move or tween adds an offset to
  /// this base, so opening the panel again does not drift.
  /// </summary>
  Vector4 tp_panel_pos_;
  DFButton2[] tps_;
  /// <summary>
  /// Indices into GameRules' party member data picked in the tp panel. An index is added only when
  /// absent, so none repeats. OnMyTpClick and OnConfirmClick reset it to a new empty list, and it
  /// must be non-null before a tp button is pressed.
  /// </summary>
  List<int> pick_positions_;
  /// <summary>
  /// Sum of the scores of the picked slots; the pagination label shows the session's tower power
  /// minus this value.
  /// </summary>
  int pick_current_;

  /// <summary>
  /// Sets the starting per-type floors; SelectTower later copies one of them into last_floor_
  /// depending on type.
  /// </summary>
  public DFTower() {
    last_floor_ = AssemblyLoader.GetInt(218485);
    last_normal_floor_ = AssemblyLoader.GetInt(218489);
    last_tower_floor_ = AssemblyLoader.GetInt(218493);
  }

  /// <summary>
  /// The tower's view is bound when it starts.
  /// </summary>
  public override void Initialize() { InitializeView(); }

  /// <summary>
  /// Resolves every child component by name once. Image, reward and marker slots are looked up by a
  /// base name with the slot index appended, plus a fixed offset for images and markers. Buttons
  /// get their handlers here, and the tp panel's rect is cached before the panel is set to its
  /// initial active state.
  /// </summary>
  public virtual void InitializeView() {
    pool_ = (DFObjectPool)this.GetComponentFromChildren(ScriptLoader.GetString(255217));
    images_ = new JSprite[AssemblyLoader.GetInt(217589)];
    rewards_ = new DFRewardItem[AssemblyLoader.GetInt(217593)];

    attacker_timer_ = (JTimer)this.GetComponentFromChildren(ScriptLoader.GetString(255252));
    tower_title_ = (JDynamicText)this.GetComponentFromChildren(ScriptLoader.GetString(255293));
    int i = AssemblyLoader.GetInt(217597);
    for (; i < images_.Length; i += AssemblyLoader.GetInt(217605)) images_[i] = (JSprite)this.GetComponentFromChildren(ScriptLoader.GetString(255328) + (i + AssemblyLoader.GetInt(217601)));
    i = AssemblyLoader.GetInt(217609);
    for (; i < rewards_.Length; i += AssemblyLoader.GetInt(217613)) rewards_[i] = (DFRewardItem)this.GetComponentFromChildren(ScriptLoader.GetString(255389) + i);

    content_ = this.FindChild(ScriptLoader.GetString(255436));
    prev_button_ = (DFButton2)this.GetComponentFromChildren(ScriptLoader.GetString(255457));
    prev_button_.SetEventHandler(new VoidCallback(OnPrev));
    prev_button_.AddActionHandler(new VoidCallback(OnPrevPress));
    page_text_ = (JDynamicText)this.GetComponentFromChildren(ScriptLoader.GetString(255490));

    userpage_ = this.GetComponentFromChildren(ScriptLoader.GetString(255529));
    user_text_ = (JDynamicText)userpage_.FindChild(ScriptLoader.GetString(10237));
    partybar_ = (DFAccountBar)this.GetComponentFromChildren(ScriptLoader.GetString(255564));

    miniparty_sprites_ = new JSprite[AssemblyLoader.GetInt(217617)];
    miniviking_sprites_ = new JSprite[AssemblyLoader.GetInt(217621)];
    i = AssemblyLoader.GetInt(217625);
    for (; i < miniparty_sprites_.Length; i += AssemblyLoader.GetInt(217633)) {
      miniparty_sprites_[i] = (JSprite)pool_.GetComponentFromChildren(ScriptLoader.GetString(255609) + (i + AssemblyLoader.GetInt(217629)));
      // Each marker owns a child sprite that later shows the leader's icon; the two arrays share
      // indices.
      miniviking_sprites_[i] = (JSprite)miniparty_sprites_[i].FindChild(ScriptLoader.GetString(1820));
    }

    my_tp_ = pool_.GetComponentFromChildren(ScriptLoader.GetString(255662));
    my_tp_text_ = (JDynamicText)my_tp_.FindChild(ScriptLoader.GetString(10237));

    tp_panel_ = this.FindChild(ScriptLoader.GetString(18470));
    // Cached before any animation moves the panel, since all later placements are offsets from
    // this rect.
    tp_panel_pos_ = tp_panel_.GetRect();
    my_tp_button_ = (DFButton2)tp_panel_.GetComponentFromChildren(ScriptLoader.GetString(18304));
    my_tp_button_.SetEventHandler(new VoidCallback(OnStartClick));
    tp_panel_.SetActive(AssemblyLoader.GetInt(217637) != 0);
  }
  public override void SetLobby(DFLobbyMaster master) { this.master_ = master; }

  /// <summary>
  /// Resets the screen for a tower type in a fixed order. It loads configs and rank, lays out the
  /// user page and party bar for the type, and picks the starting floor. It then collects nearby
  /// scheduled entries, draws the detail area, repopulates the list, sets up the countdown,
  /// animates in for the given label, scrolls to current_, and for one type rebinds the tp buttons.
  /// type_ and user_current_ are assigned before the sort because compare reads both.
  /// </summary>
  public virtual void SelectTower(string label, string type) {
    this.StopAnimation();
    this.SetActive(AssemblyLoader.GetInt(217641) != 0);
    my_tp_.StopAnimation();
    my_tp_.SetActive(AssemblyLoader.GetInt(217645) != 0);

    datas_ = GameDataCache.GetInstance().GetStageConfigs(type);
    type_ = type;
    user_current_ = GameSession.GetInstance().GetTowerRank(type);

    // This type's branch also refreshes and shows the party bar, which needs master_ to be set.
    if (type == ScriptLoader.GetString(102438)) {
      user_text_.SetCode(ScriptLoader.GetString(255735));
      userpage_.SetLocalPosition(new Vector2(AssemblyLoader.GetInt(217649), AssemblyLoader.GetInt(217653)));
      content_.SetLocalPosition(new Vector2(AssemblyLoader.GetInt(217657), AssemblyLoader.GetInt(217661)));
      partybar_.SetActive(AssemblyLoader.GetInt(217665) != 0);
      partybar_.SetLobby(master_);
      partybar_.UpdateView();
      last_floor_ = last_tower_floor_;
    }
    else {
      user_text_.SetCode(ScriptLoader.GetString(255792));
      userpage_.SetLocalPosition(new Vector2(AssemblyLoader.GetInt(217669), AssemblyLoader.GetInt(217673)));
      content_.SetLocalPosition(new Vector2(AssemblyLoader.GetInt(217677), AssemblyLoader.GetInt(217681)));
      partybar_.SetActive(AssemblyLoader.GetInt(217685) != 0);
      last_floor_ = last_normal_floor_;
    }

    // The starting floor is offset from the user's rank and capped near the end of datas_, so
    // show_tower() can index it even when the rank is at or past the last stage.
    current_ = user_current_ + AssemblyLoader.GetInt(217689);
    if (current_ >= datas_.Length) current_ = datas_.Length - AssemblyLoader.GetInt(217693);
    pool_.margin_ = new Vector2(AssemblyLoader.GetInt(217697), AssemblyLoader.GetInt(217701));

    // Hides every marker first; the row binder shows only markers whose floor is drawn, so none
    // stay from a previous type.
    for (int i = AssemblyLoader.GetInt(217705); i < miniparty_sprites_.Length; i += AssemblyLoader.GetInt(217713)) miniparty_sprites_[i].SetActive(AssemblyLoader.GetInt(217709) != 0);

    #region Attacker TP
      // Cleared so that a type with no qualifying entries leaves the lists null, which the row
      // binder and OnFloorClick check.
      attacker_signs_ = null;
      attacker_points_ = null;
      attacker_names_ = null;
      List<ScheduledEvent> attackers = new List<ScheduledEvent>();
      List<ScheduledEvent> attacker_datas = GameSession.GetInstance().GetScheduledEvents();

      if (attacker_datas != null && attacker_datas.Count > AssemblyLoader.GetInt(217717)) {
        // Keeps only entries that are active and whose rank for this tower type is at or above a
        // threshold.
        for (int i = AssemblyLoader.GetInt(217721); i < attacker_datas.Count; i += AssemblyLoader.GetInt(217729))
          if (attacker_datas[i].GetTowerRank(type_) >= AssemblyLoader.GetInt(217725) && attacker_datas[i].IsActive()) attackers.Add(attacker_datas[i]);
        if (attackers.Count > AssemblyLoader.GetInt(217733)) {
          // Orders entries by how far each rank is from the user's rank (see compare), then keeps
          // at most one entry per marker sprite, so that order decides which markers appear.
          attackers.Sort(compare);
          attacker_signs_ = new List<string>();
          attacker_points_ = new List<int>();
          attacker_names_ = new List<string>();

          for (int i = AssemblyLoader.GetInt(217737); i < Mathf.Min(attackers.Count, miniparty_sprites_.Length); i += AssemblyLoader.GetInt(217741)) {
            attacker_names_.Add(attackers[i].GetNickname());
            attacker_points_.Add(attackers[i].GetTowerRank(type_));
            attacker_signs_.Add(attackers[i].GetLeaderId());
          }
        }
      }
      // The detail area is drawn before Populate, so rewards and page text already match current_
      // when the list appears.
      show_tower();

      // The row count covers every stage plus the filler rows. The method group binds to the
      // two-argument show_tower overload, which the pool calls for each row it shows.
      pool_.Populate(datas_.Length + HEADER_ROWS + FOOTER_ROWS, new ItemBinder2(show_tower));
    #endregion

    // timer
    int now = GameSession.GetInstance().GetCurrentTime();
    // The title shows the raw current time and reset time joined by a separator.
    int expire = GameSession.GetInstance().GetResetTime();
    tower_title_.SetText(now + ScriptLoader.GetString(360) + expire);
    // Once the reset time has passed, the countdown is toggled and the title takes one rect;
    // otherwise the countdown targets the reset date and both get their own rects.
    if (now >= expire) {
      attacker_timer_.SetActive(AssemblyLoader.GetInt(217745) != 0);
      tower_title_.SetRect(new Vector4(AssemblyLoader.GetFloat(217749), AssemblyLoader.GetFloat(217753), AssemblyLoader.GetInt(217757), AssemblyLoader.GetFloat(217761)));
    } else {
      attacker_timer_.SetActive(AssemblyLoader.GetInt(217765) != 0);
      attacker_timer_.SetTargetTime(GameSession.GetInstance().GetResetDate());
      tower_title_.SetRect(new Vector4(AssemblyLoader.GetFloat(217769), AssemblyLoader.GetFloat(217773), AssemblyLoader.GetInt(217777), AssemblyLoader.GetFloat(217781)));
      attacker_timer_.SetRect(new Vector4(AssemblyLoader.GetFloat(217785), AssemblyLoader.GetFloat(217789), AssemblyLoader.GetInt(217793), AssemblyLoader.GetFloat(217797)));
    }

    this.StopAnimation();
    // The entry label chooses between a start rect with an animated tint and a plain rect with no
    // animation.
    if (label == ScriptLoader.GetString(115941)) {
      this.SetRect(new Vector4(AssemblyLoader.GetInt(217801), AssemblyLoader.GetInt(217805), AssemblyLoader.GetInt(217809), AssemblyLoader.GetInt(217813)));
      this.PlayAnimation(new TintTween(new Vector4(AssemblyLoader.GetInt(217817), AssemblyLoader.GetInt(217821), AssemblyLoader.GetInt(217825), AssemblyLoader.GetInt(217829)), AssemblyLoader.GetFloat(217833)));
    }
    else
      this.SetRect(new Vector4(AssemblyLoader.GetInt(217837), AssemblyLoader.GetInt(217841), AssemblyLoader.GetInt(217845), AssemblyLoader.GetInt(217849)));

    // Turns current_'s pixel offset into a fraction of the scrollable range, which is the height
    // of all rows minus the visible height. For example, with 100-pixel rows, 20 rows in all and a
    // 500-pixel view, the range is 1500, so an offset of 600 gives 0.4.
    float position_y = scroll_offset(current_) / (pool_.item_size_.y * (datas_.Length + FOOTER_ROWS + HEADER_ROWS) - this.validSize().y);
    // Written as negated comparisons, so a NaN ratio from a zero range fails the first test and is
    // replaced too.
    if (!(position_y <= AssemblyLoader.GetInt(217853))) position_y = AssemblyLoader.GetInt(217857);
    if (!(position_y >= AssemblyLoader.GetInt(217861))) position_y = AssemblyLoader.GetInt(217865);
    pool_.SetScrollPosition(position_y);

    DFGA.GetInstance().Send(ScriptLoader.GetString(255827));

    // For this tower type only, a fresh tp button array is resolved. Each button is bound to its
    // slot index and the shared pagination label, which starts at the full tower power.
    if (type_ == ScriptLoader.GetString(102438)) {
      JDynamicText lbl_pagenation = (JDynamicText)tp_panel_.GetComponentFromChildren(ScriptLoader.GetString(18491));

      tps_ = new DFButton2[AssemblyLoader.GetInt(217869)];
      for (int i = AssemblyLoader.GetInt(217873); i < tps_.Length; i += AssemblyLoader.GetInt(217877)) {
        tps_[i] = (DFButton2)tp_panel_.GetComponentFromChildren(ScriptLoader.GetString(18518) + i);
        bind_tp_button(tps_[i], i, lbl_pagenation);
      }
      lbl_pagenation.SetText(GameSession.GetInstance().GetTowerPower().ToString());
    }
  }

  /// <summary>
  /// Compares two entries by the absolute difference between their tower rank for type_ and
  /// user_current_, returning one of three values for equal, smaller or larger distance. For
  /// example, with user_current_ 5, ranks 7 and 4 give d 2 and u 1, which takes the d-greater
  /// branch.
  /// </summary>
  int compare(ScheduledEvent a, ScheduledEvent b) {
    int d = Mathf.Abs(a.GetTowerRank(type_) - user_current_);
    int u = Mathf.Abs(b.GetTowerRank(type_) - user_current_);
    return d <= u ? (u <= d ? AssemblyLoader.GetInt(217889) : AssemblyLoader.GetInt(217885)) : AssemblyLoader.GetInt(217881);
  }

  /// <summary>
  /// The size of the visible tower view, which the floor rows scroll behind.
  /// </summary>
  Vector2 validSize() {
    return this.GetSize();
  }

  /// <summary>
  /// Pixel offset for a stage row. It counts the rows from index to the last stage plus the footer
  /// rows, subtracts fixed fractions of the view height and of one row height, and truncates to
  /// int. Rows run in reverse stage order, so a higher index gives a smaller offset.
  /// </summary>
  int scroll_offset(int index) {
    float item_size_y = pool_.item_size_.y;
    float total = item_size_y * (datas_.Length - index + FOOTER_ROWS) - this.validSize().y / AssemblyLoader.GetFloat(217893) - item_size_y / AssemblyLoader.GetFloat(217897);
    return (int)total;
  }

  /// <summary>
  /// Redraws the detail area for current_. It fills reward slots from the stage's rewards and sets
  /// prize images from campaign icons. It then enables or disables the prev button by comparing
  /// current_ with the user's rank and sets the page text to a floor number derived from current_.
  /// </summary>
  void show_tower() {
    Dictionary<string, object>[] data = datas_[current_].GetRewards(AssemblyLoader.GetInt(217901), ScriptLoader.GetString(7514));
    int i = AssemblyLoader.GetInt(217905);
    // Floors the user has already cleared swap the configured rewards for one synthesized entry
    // whose amount grows linearly with the floor index.
    if (current_ <= user_current_) {
      var empty = new Dictionary<string, object>();
      empty[ScriptLoader.GetString(9663)] = (current_ + AssemblyLoader.GetInt(217909)) * AssemblyLoader.GetInt(217913);
      Dictionary<string, object>[] list = new Dictionary<string, object>[AssemblyLoader.GetInt(217917)];
      list[AssemblyLoader.GetInt(217921)] = empty;
      data = list;
    }
    // Data entries beyond the slot count are skipped. After the fill loop i equals data.Length, so
    // only slots past the data are hidden; when data is null, i keeps its start value and the next
    // loop hides every slot.
    if (data != null) {
      for (; i < data.Length; i += AssemblyLoader.GetInt(217929)) {
        if (i >= rewards_.Length) continue;
        rewards_[i].SetData(data[i]);
        rewards_[i].SetActive(AssemblyLoader.GetInt(217925) != 0);
      }
    }
    for (; i < rewards_.Length; i += AssemblyLoader.GetInt(217937)) rewards_[i].SetActive(AssemblyLoader.GetInt(217933) != 0);

    string[] images = datas_[current_].GetPrizeImages(AssemblyLoader.GetInt(217941), ScriptLoader.GetString(7514));
    for (i = AssemblyLoader.GetInt(217945); i < images.Length; i += AssemblyLoader.GetInt(217953)) {
      if (i >= images_.Length) continue;
      images_[i].SetActive(AssemblyLoader.GetInt(217949) != 0);
      CampaignDefinition j = GameDataCache.GetInstance().GetCampaign(images[i]);
      // A missing campaign, or an icon that fails to load, logs a warning and then tries a fixed
      // fallback sprite.
      if (j == null) {
        Debug.LogWarning(images[i] + ScriptLoader.GetString(116465));
        images_[i].TrySetSprite(ScriptLoader.GetString(116488));
      } else {
        string path = ScriptLoader.GetString(19616) + j.GetIconName();
        if (!images_[i].TrySetSprite(path)) {
          Debug.LogWarning(path + ScriptLoader.GetString(116465));
          images_[i].TrySetSprite(ScriptLoader.GetString(116488));
        }
      }
    }
    for (; i < images_.Length; i += AssemblyLoader.GetInt(217961)) images_[i].SetActive(AssemblyLoader.GetInt(217957) != 0);

    if (current_ <= user_current_ + AssemblyLoader.GetInt(217965)) prev_button_.SetEnabled(AssemblyLoader.GetInt(217969) != 0);
    else prev_button_.SetEnabled(AssemblyLoader.GetInt(217973) != 0);
    string[] args = new string[AssemblyLoader.GetInt(217977)];
    args[AssemblyLoader.GetInt(217981)] = (current_ + AssemblyLoader.GetInt(217985)).ToString();
    page_text_.SetCode(ScriptLoader.GetString(255848), args);
  }

  /// <summary>
  /// Binds one recycled list row, so every branch sets the background, reward, mark, text and
  /// enabled state again. Row index minus HEADER_ROWS gives a position. Positions outside the stage
  /// range become disabled filler rows, and the rest are reversed into stage indices.
  /// </summary>
  void show_tower(int index, DFButton2 item) {
    int floor = index - HEADER_ROWS;

    JDynamicText floor_text = (JDynamicText)item.FindChild(ScriptLoader.GetString(255883));
    JSprite background_ = (JSprite)item.FindChild(ScriptLoader.GetString(15265));
    JSprite frame_ = (JSprite)item.FindChild(ScriptLoader.GetString(255900));
    DFRewardItem reward_ = (DFRewardItem)item.FindChild(ScriptLoader.GetString(20059));
    JSprite mark_ = (JSprite)item.FindChild(ScriptLoader.GetString(179610));

    if (type_ == ScriptLoader.GetString(102438)) frame_.TrySetSprite(ScriptLoader.GetString(255909));
    else frame_.TrySetSprite(ScriptLoader.GetString(255942));

    // Filler rows above or below the stages show only the plain background, with reward, mark and
    // text turned off and the row disabled.
    if (floor < AssemblyLoader.GetInt(217989) || floor >= datas_.Length) {
      if (type_ == ScriptLoader.GetString(102438)) background_.TrySetSprite(ScriptLoader.GetString(255971));
      else background_.TrySetSprite(ScriptLoader.GetString(256004));
      reward_.SetActive(AssemblyLoader.GetInt(217993) != 0);
      mark_.SetActive(AssemblyLoader.GetInt(217997) != 0);
      floor_text.SetActive(AssemblyLoader.GetInt(218001) != 0);
      item.SetEnabled(AssemblyLoader.GetInt(218005) != 0);
    } else {
      // Reverses row order into stage order, so each row further down shows a lower stage. The
      // click handler below captures this reversed value.
      floor = datas_.Length - AssemblyLoader.GetInt(218009) - floor;
      item.SetEnabled(AssemblyLoader.GetInt(218013) != 0);
      background_.SetScale(new Vector3(AssemblyLoader.GetInt(218017), AssemblyLoader.GetInt(218021), AssemblyLoader.GetInt(218025)));
      background_.SetRect(new Vector4(AssemblyLoader.GetInt(218029), AssemblyLoader.GetInt(218033), AssemblyLoader.GetInt(218037), AssemblyLoader.GetInt(218041)));
      string[] args = new string[AssemblyLoader.GetInt(218045)];
      args[AssemblyLoader.GetInt(218049)] = (floor + AssemblyLoader.GetInt(218053)).ToString();
      floor_text.SetCode(ScriptLoader.GetString(255848), args);
      floor_text.SetActive(AssemblyLoader.GetInt(218057) != 0);

      // The selected floor gets its own text color and background; every other floor gets the
      // plain ones.
      if (floor == current_) {
        floor_text.SetBaseColor(new Color(AssemblyLoader.GetInt(218061), AssemblyLoader.GetInt(218065), AssemblyLoader.GetInt(218069)));
        if (type_ == ScriptLoader.GetString(102438)) background_.TrySetSprite(ScriptLoader.GetString(256033));
        else background_.TrySetSprite(ScriptLoader.GetString(256082));
      } else {
        floor_text.SetBaseColor(new Color(AssemblyLoader.GetInt(218073), AssemblyLoader.GetInt(218077), AssemblyLoader.GetInt(218081)));
        if (type_ == ScriptLoader.GetString(102438)) background_.TrySetSprite(ScriptLoader.GetString(255971));
        else background_.TrySetSprite(ScriptLoader.GetString(256004));
      }

      // A row shows only the floor's first reward, and a floor with none hides the reward widget.
      Dictionary<string, object>[] data = datas_[floor].GetRewards(AssemblyLoader.GetInt(218085), ScriptLoader.GetString(7514));
      if (data != null && data.Length > AssemblyLoader.GetInt(218089)) {
        reward_.SetData(data[AssemblyLoader.GetInt(218093)]);
        reward_.SetActive(AssemblyLoader.GetInt(218097) != 0);
      }
      else reward_.SetActive(AssemblyLoader.GetInt(218101) != 0);

      // Three cases by the user's rank: cleared floors, the floor at a fixed offset above the
      // rank, and all later floors. Each case has its own mark and highlight. For later floors the
      // highlight is on only when a base flag is set and the floor's selected state matches a set
      // value.
      if (floor <= user_current_) {
        mark_.SetActive(AssemblyLoader.GetInt(218105) != 0);
        item.SetHighlighted(AssemblyLoader.GetInt(218109) != 0);
      } else if (floor == user_current_ + AssemblyLoader.GetInt(218113)) {
        mark_.SetActive(AssemblyLoader.GetInt(218117) != 0);
        item.SetHighlighted(AssemblyLoader.GetInt(218121) != 0);
      } else {
        mark_.SetActive(AssemblyLoader.GetInt(218125) != 0);
        bool highlighted = AssemblyLoader.GetInt(218129) != 0;
        if (highlighted) highlighted = (floor == current_ ? 1 : 0) == AssemblyLoader.GetInt(218133);
        item.SetHighlighted(highlighted);
      }

      // The lambda captures floor after the reversal above, so a click passes the stage index, not
      // the row index.
      item.SetEventHandler(new VoidCallback(() => { OnFloorClick(floor, item); }));

      // Each kept entry whose rank equals this floor has its marker moved beside the row. shown
      // counts markers already placed on this floor, so each next one shifts right, with an extra
      // jump once shown passes a set count.
      if (attacker_points_ != null) {
        int shown = AssemblyLoader.GetInt(218137);
        for (int i = AssemblyLoader.GetInt(218141); i < attacker_points_.Count; i += AssemblyLoader.GetInt(218249)) {
          if (attacker_points_[i] != floor) continue;
          miniparty_sprites_[i].SetActive(AssemblyLoader.GetInt(218145) != 0);
          int x = AssemblyLoader.GetInt(218149) + shown * AssemblyLoader.GetInt(218153);
          if (shown > AssemblyLoader.GetInt(218157)) x += AssemblyLoader.GetInt(218161);
          miniparty_sprites_[i].SetRect(item.GetRect() + new Vector4(AssemblyLoader.GetInt(218165), AssemblyLoader.GetInt(218169), x, AssemblyLoader.GetInt(218173)));

          Vector3 party_position = miniparty_sprites_[i].cachedTransform.localPosition;
          // z grows linearly with shown, so markers on the same row sit at distinct depths.
          party_position.z = AssemblyLoader.GetFloat(218177) + AssemblyLoader.GetFloat(218181) * shown;
          miniparty_sprites_[i].cachedTransform.localPosition = party_position;

          // The first marker on a floor uses a different frame sprite and inner rect from the ones
          // after it.
          if (shown == 0) {
            miniparty_sprites_[i].TrySetSprite(ScriptLoader.GetString(256127));
            miniviking_sprites_[i].SetRect(new Vector4(AssemblyLoader.GetInt(218185), AssemblyLoader.GetInt(218189), AssemblyLoader.GetInt(218193), AssemblyLoader.GetInt(218197)));
          } else {
            miniparty_sprites_[i].TrySetSprite(ScriptLoader.GetString(256182));
            miniviking_sprites_[i].SetRect(new Vector4(AssemblyLoader.GetInt(218201), AssemblyLoader.GetInt(218205), AssemblyLoader.GetInt(218209), AssemblyLoader.GetInt(218213)));
          }
          miniparty_sprites_[i].SetScale(new Vector3(AssemblyLoader.GetInt(218217), AssemblyLoader.GetInt(218221), AssemblyLoader.GetInt(218225)));
          miniviking_sprites_[i].SetScale(new Vector3(AssemblyLoader.GetInt(218229), AssemblyLoader.GetInt(218233), AssemblyLoader.GetInt(218237)));

          Vector3 viking_position = miniviking_sprites_[i].cachedTransform.localPosition;
          viking_position.z = AssemblyLoader.GetFloat(218241);
          miniviking_sprites_[i].cachedTransform.localPosition = viking_position;

          // The leader id selects an item record whose sprite name sets the inner icon; an unknown
          // id falls back to a fixed sprite in the same collection.
          ItemRecord2 record = GameDataCache.GetInstance().GetItemRecord(attacker_signs_[i]);
          if (record != null) miniviking_sprites_[i].TrySetSprite(AnimationLibrary.GetInstance().GetCollection(), record.GetSpriteName());
          else miniviking_sprites_[i].TrySetSprite(AnimationLibrary.GetInstance().GetCollection(), ScriptLoader.GetString(4067));
          shown += AssemblyLoader.GetInt(218245);
        }
      }
    }
  }

  /// <summary>
  /// Makes the clicked floor current and redraws the detail area. When entries exist, it joins the
  /// names of all entries on that floor with a separator and shows them in a tooltip placed from
  /// the row's rect, with a fade.
  /// </summary>
  void OnFloorClick(int floor, DFButton2 item) {
    current_ = floor;
    show_tower();
    pool_.ResetScroll();
    if (attacker_points_ == null) return;

    string names = string.Empty;
    for (int i = AssemblyLoader.GetInt(218505); i < attacker_points_.Count; i += AssemblyLoader.GetInt(218585)) {
      if (attacker_points_[i] == floor) {
        if (names.Length > AssemblyLoader.GetInt(218509)) names = names + ScriptLoader.GetString(146666);
        names = names + attacker_names_[i];
      }
      // This block sits inside the loop, so once the gathered text is long enough it is rebuilt on
      // every later pass; after the last pass the tooltip holds every matching name.
      if (names.Length > AssemblyLoader.GetInt(218513)) {
        my_tp_text_.SetText(names);
        string text = my_tp_text_.GetText();
        char[] separators = new char[AssemblyLoader.GetInt(218517)];
        separators[AssemblyLoader.GetInt(218521)] = ScriptLoader.GetString(4)[AssemblyLoader.GetInt(218525)];
        // Tooltip height is a base plus a per-line amount times the number of pieces the displayed
        // text splits into on one separator character.
        int lines = text.Split(separators).Length;
        my_tp_.SetBounds(new Vector4(AssemblyLoader.GetInt(218529), AssemblyLoader.GetInt(218533), AssemblyLoader.GetInt(218537), AssemblyLoader.GetInt(218541) + AssemblyLoader.GetInt(218545) * lines));
        my_tp_.SetAlpha(AssemblyLoader.GetInt(218549));
        my_tp_.SetActive(AssemblyLoader.GetInt(218553) != 0);
        my_tp_.SetRect(item.GetRect() + new Vector4(AssemblyLoader.GetInt(218557), AssemblyLoader.GetInt(218561), AssemblyLoader.GetInt(218565), AssemblyLoader.GetInt(218569)));
        my_tp_.StopAnimation();
        my_tp_.PlayAnimation(new FadeTween(AssemblyLoader.GetInt(218573), AssemblyLoader.GetInt(218577), AssemblyLoader.GetFloat(218581)));
      }
    }
  }

  /// <summary>
  /// DFGA's Play is called first, only when visible_ is set. Closing with one label tints the
  /// screen out with an animation; any other label deactivates it at once.
  /// </summary>
  public virtual void OnClosed(string label) {
    if (visible_) DFGA.GetInstance().Play();
    this.StopAnimation();
    if (label == ScriptLoader.GetString(20955)) this.PlayAnimation(new TintTween(new Vector4(AssemblyLoader.GetInt(218253), AssemblyLoader.GetInt(218257), AssemblyLoader.GetInt(218261), AssemblyLoader.GetInt(218265)), AssemblyLoader.GetFloat(218269)));
    else this.SetActive(AssemblyLoader.GetInt(218273) != 0);
  }

  /// <summary>
  /// Shifts the tp panel from its cached rect, tints this screen, registers OnConfirmClick on the
  /// mini party panel and asks master_ to load. Of the two callbacks, one closes the panel and
  /// restores the tint. The list callback, given the loaded sprite data and animations, activates
  /// the panel.
  /// </summary>
  void OnPrev() {
    tp_panel_.SetRect(tp_panel_pos_ + new Vector4(AssemblyLoader.GetInt(218277), AssemblyLoader.GetInt(218281), AssemblyLoader.GetInt(218285), AssemblyLoader.GetInt(218289)));
    this.StopAnimation();
    this.PlayAnimation(new TintTween(new Vector4(AssemblyLoader.GetInt(218293), AssemblyLoader.GetInt(218297), AssemblyLoader.GetInt(218301), AssemblyLoader.GetInt(218305)), AssemblyLoader.GetFloat(218309)));

    DFMiniPartyPanel panel = master_.GetMiniPartyPanel();
    panel.AddButtonHandler(ScriptLoader.GetString(115941), new VoidCallback(OnConfirmClick));
    master_.OnLoadComplete(new VoidCallback(() => {
      panel.OnClosed(ScriptLoader.GetString(20955));
      this.StopAnimation();
      this.PlayAnimation(new TintTween(new Vector4(AssemblyLoader.GetInt(218589), AssemblyLoader.GetInt(218593), AssemblyLoader.GetInt(218597), AssemblyLoader.GetInt(218601)), AssemblyLoader.GetFloat(218605)));
    }), new ListCallback((sprite_datas, animations) => { panel.SetActive(AssemblyLoader.GetInt(218609) != 0); }));
  }

  void OnPrevPress() {
  }

  /// <summary>
  /// Opens the tp picker. It clears picks, redraws every tp button with the same state flag, closes
  /// the mini party panel, and sets the tp panel at an offset from its cached rect with a tween.
  /// After loading, OnConfirmClick is bound on the mini party panel and the tp panel tweens again;
  /// the list callback is HidePanel. tps_ exists only for the type that reaches this method through
  /// OnConfirmClick.
  /// </summary>
  void OnMyTpClick() {
    pick_current_ = AssemblyLoader.GetInt(218313);
    pick_positions_ = new List<int>();
    for (int i = AssemblyLoader.GetInt(218317); i < tps_.Length; i += AssemblyLoader.GetInt(218325)) show_tp_button(tps_[i], AssemblyLoader.GetInt(218321) != 0, i);

    DFMiniPartyPanel panel = master_.GetMiniPartyPanel();
    panel.OnClosed(ScriptLoader.GetString(115941));
    tp_panel_.StopAnimation();
    tp_panel_.SetRect(tp_panel_pos_ + new Vector4(AssemblyLoader.GetInt(218329), AssemblyLoader.GetInt(218333), AssemblyLoader.GetInt(218337), AssemblyLoader.GetInt(218341)));
    tp_panel_.PlayAnimation(new TintTween(tp_panel_pos_ + new Vector4(AssemblyLoader.GetInt(218345), AssemblyLoader.GetInt(218349), AssemblyLoader.GetInt(218353), AssemblyLoader.GetInt(218357)), AssemblyLoader.GetFloat(218361)));
    tp_panel_.SetActive(AssemblyLoader.GetInt(218365) != 0);
    master_.OnLoadComplete(new VoidCallback(() => {
      panel.StopAnimation();
      panel.AddButtonHandler(ScriptLoader.GetString(20955), new VoidCallback(OnConfirmClick));
      tp_panel_.StopAnimation();
      tp_panel_.PlayAnimation(new TintTween(tp_panel_pos_ + new Vector4(AssemblyLoader.GetInt(218613), AssemblyLoader.GetInt(218617), AssemblyLoader.GetInt(218621), AssemblyLoader.GetInt(218625)), AssemblyLoader.GetFloat(218629)));
    }), new ListCallback(HidePanel));
  }

  /// <summary>
  /// Checks the character limit, then the daily limit (only when the rules enable it), then party
  /// validity, and shows an overlay for the first that fails. Otherwise it saves the mini party
  /// panel's party and either opens the tp picker or starts the battle. The choice depends on
  /// type_, current_ and the user's rank, like the default-stage test in OnStartClick.
  /// </summary>
  void OnConfirmClick() {
    // Picks are cleared here too, so a start that skips the picker sends an empty party list.
    pick_current_ = AssemblyLoader.GetInt(218369);
    pick_positions_ = new List<int>();

    if (GameSession.GetInstance().IsCharacterLimitReached()) DFOverlay.GetInstance().ShowCharacterRequest();
    else if (GameRules.GetInstance().IsDailyLimitEnabled() && GameSession.GetInstance().IsDailyLimitReached()) DFOverlay.GetInstance().ShowDailyRequest();
    else if (GameSession.GetInstance().GetPartyManager().IsPartyInvalid(master_.GetMiniPartyPanel().GetParty())) DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(115811), new string[AssemblyLoader.GetInt(218373)], null);
    else {
      GameSession.GetInstance().GetPartyManager().SaveParty(master_.GetMiniPartyPanel().GetParty());
      if (type_ == ScriptLoader.GetString(102438) && (current_ != 0 || user_current_ >= AssemblyLoader.GetInt(218377))) {
        OnMyTpClick();
        return;
      }
      OnStartClick();
    }
  }

  /// <summary>
  /// Chooses the battle setup. For one tower type at stage index 0 with a rank below a threshold,
  /// it uses the default stage and no party. Otherwise, for that type, it maps each picked slot to
  /// the member's string field, skipping indices outside the member array. The overlay countdown is
  /// raised before the request, and the callback carries stage and party into OnBattleResult.
  /// </summary>
  void OnStartClick() {
    StageData stage = null;
    List<string> party = new List<string>();

    if (type_ == ScriptLoader.GetString(102438) && current_ == 0 && user_current_ < AssemblyLoader.GetInt(218381)) {
      stage = DataMarker.GetDefault();
    } else if (type_ == ScriptLoader.GetString(102438)) {
      Dictionary<string, object>[] partydata = GameRules.GetInstance().GetPartyMembers();
      if (pick_positions_ != null) {
        for (int i = AssemblyLoader.GetInt(218385); i < pick_positions_.Count; i += AssemblyLoader.GetInt(218393)) {
          int position = pick_positions_[i];
          if (position >= AssemblyLoader.GetInt(218389) && position < partydata.Length) party.Add(partydata[position][ScriptLoader.GetString(17360)] as string);
        }
      }
    }

    // The stage id always comes from datas_[current_], even when the default stage was chosen.
    int stage_id = datas_[current_].GetStageId(AssemblyLoader.GetInt(218397), ScriptLoader.GetString(7514));
    GameSession.GetInstance().SetScheduledEvent(null);
    DFOverlay.GetInstance().IncreaseCountdown();
    DFNetwork.GetInstance().RequestBattle(stage_id, AssemblyLoader.GetInt(218401), AssemblyLoader.GetInt(218405) != 0, AssemblyLoader.GetInt(218409) != 0, AssemblyLoader.GetInt(218413) != 0, party.ToArray(), AssemblyLoader.GetInt(218417) != 0, DFNetwork.EXCEPTION_YESNO_RESET,
      new ResultCallback((error, code, response) => { OnBattleResult(error, code, response, stage, party); }));
  }

  /// <summary>
  /// On an error or an unexpected code, ticks the overlay countdown and shows the network's error
  /// text. On success, it reads a key from the response (converted to string through Boo's runtime
  /// when needed) and builds the result stage from datas_[current_]. It then records current_ as
  /// this type's last floor, applies the response and refreshes the lobby.
  /// </summary>
  void OnBattleResult(object error, int code, Dictionary<string, object> response, StageData stage, List<string> party) {
    if (RuntimeServices.ToBool(error) || code != AssemblyLoader.GetInt(218633)) {
      DFOverlay.GetInstance().TickCountdown();
      string message = DFNetwork.GetInstance().GetErrorMessage(error, response);
      DFOverlay.GetInstance().ShowInfoMessage(message, new string[AssemblyLoader.GetInt(218637)], null);
      return;
    }

    object value = response[ScriptLoader.GetString(21066)];
    if (!(value is string)) value = RuntimeServices.Coerce(value, typeof(string));
    string key = (string)value;
    StageData result = new StageData(datas_[current_], ScriptLoader.GetString(7514), AssemblyLoader.GetInt(218641), key, response);
    if (type_ == ScriptLoader.GetString(102438)) last_tower_floor_ = current_;
    else last_normal_floor_ = current_;
    GameSession.GetInstance().ApplyResult(response);
    master_.RefreshDisplay();
    // With a default stage, the result is stored as pending and the battle starts on the default
    // stage; otherwise it starts on the result with the key and the picked party.
    if (stage != null) {
      GameSession.GetInstance().SetPendingStage(result, key);
      master_.StartBattle(stage, null, null);
    }
    else master_.StartBattle(result, key, party);
  }

  /// <summary>
  /// Captures the button, its slot index and the shared label in a closure, so each tp button
  /// toggles its own slot.
  /// </summary>
  void bind_tp_button(DFButton2 item, int button_index, JDynamicText lbl_pagenation) {
    item.SetEventHandler(new VoidCallback(() => { OnPrevMyTpPress(item, button_index, lbl_pagenation); }));
  }

  /// <summary>
  /// Toggles slot l in the picks, moves pick_current_ by that slot's score, and shows the remaining
  /// power. For example, with tower power 100, picking a slot scored 30 shows 70, and picking it
  /// again restores 100. Slots with no party data are ignored.
  /// </summary>
  void OnPrevMyTpPress(DFButton2 button, int l, JDynamicText lbl_pagenation) {
    Dictionary<string, object>[] partydata = GameRules.GetInstance().GetPartyMembers();
    if (partydata == null || partydata.Length <= l) return;

    int score = NullSettings.ToInt(partydata[l][ScriptLoader.GetString(9663)]);
    if (pick_positions_.Contains(l)) {
      pick_positions_.Remove(l);
      show_tp_button(button, AssemblyLoader.GetInt(218645) != 0, l);
      pick_current_ = pick_current_ - score;
    } else {
      pick_positions_.Add(l);
      show_tp_button(button, AssemblyLoader.GetInt(218649) != 0, l);
      pick_current_ = pick_current_ + score;
    }
    lbl_pagenation.SetText((GameSession.GetInstance().GetTowerPower() - pick_current_).ToString());
  }

  /// <summary>
  /// Draws one party slot. It shows a power value (a float field scaled and formatted) and a rank
  /// label code built from a prefix plus the slot's string field. A rank sprite is picked by
  /// matching that field against four values and left as is when none match. The score is shown,
  /// and sprites and color follow isActived.
  /// </summary>
  void show_tp_button(DFButton2 item, bool isActived, int button_index) {
    Dictionary<string, object>[] partydata = GameRules.GetInstance().GetPartyMembers();
    // When the slot has no party data, this button is switched off and the slot is not drawn.
    if (partydata == null || partydata.Length <= button_index) {
      item.SetActive(AssemblyLoader.GetInt(218421) != 0);
      return;
    }
    item.SetActive(AssemblyLoader.GetInt(218425) != 0);

    var partyData = partydata[button_index];
    var img_party_ = (JSprite)item.FindChild(ScriptLoader.GetString(19528));
    var img_bg = (JSlicedSprite)item.FindChild(ScriptLoader.GetString(15265));
    var lbl_my_tp_ = (JDynamicText)item.FindChild(ScriptLoader.GetString(20168));
    var img_tp_rank_ = (JSprite)item.FindChild(ScriptLoader.GetString(20183));
    var lbl_rank_ = (JDynamicText)item.FindChild(ScriptLoader.GetString(20198));

    float power = NullSettings.ToFloat(partyData[ScriptLoader.GetString(20213)]) * AssemblyLoader.GetInt(218429);
    string castle_ = partyData[ScriptLoader.GetString(17360)] as string;
    string[] args = new string[AssemblyLoader.GetInt(218433)];
    args[AssemblyLoader.GetInt(218437)] = power.ToString(ScriptLoader.GetString(20255));
    lbl_rank_.SetCode(ScriptLoader.GetString(20224) + castle_, args);
    if (castle_ == ScriptLoader.GetString(20260)) img_tp_rank_.TrySetSprite(ScriptLoader.GetString(20279));
    else if (castle_ == ScriptLoader.GetString(20306)) img_tp_rank_.TrySetSprite(ScriptLoader.GetString(20327));
    else if (castle_ == ScriptLoader.GetString(20430)) img_tp_rank_.TrySetSprite(ScriptLoader.GetString(15976));
    else if (castle_ == ScriptLoader.GetString(112117)) img_tp_rank_.TrySetSprite(ScriptLoader.GetString(149055));

    int partyScore = NullSettings.ToInt(partyData[ScriptLoader.GetString(9663)]);
    lbl_my_tp_.SetText(partyScore.ToString());

    if (!isActived) {
      img_party_.TrySetSprite(ScriptLoader.GetString(20453));
      img_bg.TrySetSprite(ScriptLoader.GetString(20494));
      lbl_rank_.SetBaseColor(new Color(AssemblyLoader.GetInt(218441), AssemblyLoader.GetInt(218445), AssemblyLoader.GetInt(218449)));
    } else {
      img_party_.TrySetSprite(ScriptLoader.GetString(20521));
      img_bg.TrySetSprite(ScriptLoader.GetString(20560));
      lbl_rank_.SetBaseColor(new Color(AssemblyLoader.GetInt(218453), AssemblyLoader.GetInt(218457), AssemblyLoader.GetInt(218461)));
    }
  }

  /// <summary>
  /// Moves the tp panel to an offset of its cached rect and sets its active state.
  /// </summary>
  internal void HidePanel(List<tk2dSpriteCollectionData> sprite_datas, List<tk2dSpriteAnimation> animations) {
    tp_panel_.SetRect(tp_panel_pos_ + new Vector4(AssemblyLoader.GetInt(218465), AssemblyLoader.GetInt(218469), AssemblyLoader.GetInt(218473), AssemblyLoader.GetInt(218477)));
    tp_panel_.SetActive(AssemblyLoader.GetInt(218481) != 0);
  }
}
