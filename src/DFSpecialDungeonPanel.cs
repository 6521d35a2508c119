/*
 * Drives a lobby panel for a special dungeon that rotates over time. It binds its child controls,
 * works out from a cycle clock which stage is current, shows that stage's figures and reward icons
 * for the chosen difficulty, and starts a dungeon run over the network. BindControls must run
 * first, because every later method reads container_ and the controls it fetched. BeginCycle seeds
 * the clock fields that Index_now_ and Time_to_next_ read when ShowDungeon picks dungeon_index_
 * and the timer target. SelectDifficulty sets dungeon_run_type_, which run_dungeon_ sends with its
 * request and, on success, saves to PlayerPrefs so that ShowDungeon can restore it.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class DFSpecialDungeonPanel : JObject
{
    /// <summary>
    /// Set only by SetLobbyMaster. openPremiumDungeonEntry and run_dungeon_ both dereference it, so
    /// it must be set before either runs.
    /// </summary>
    private DFLobbyMaster lobby_master_;
    
    /// <summary>
    /// Root of every child lookup in this class. BindControls assigns it, and ShowDungeon,
    /// SelectDifficulty, OnPanelAction and openPremiumDungeonEntry all use it afterwards.
    /// </summary>
    private JObject container_;
    
    private JDynamicText dungeon_name_;
    
    /// <summary>
    /// Matches the stage-key list by index. SelectDifficulty fills slot i from the rewards of stage
    /// key i, so this array must not be longer than that key list.
    /// </summary>
    private DFRewardItem[] boss_loot_icons;
    
    private JDynamicText boss_loot_label_;
    
    private DFButton2 premium_switch_button_;
    
    private JSprite dungeon_icon_;
    
    private JDynamicText minimum_level_text_;
    
    private JDynamicText level_cap_text_;
    
    private JDynamicText gem_cost_text_;
    
    private JDynamicText gold_cost_text_;
    
    private JDynamicText dungeon_energy_cost_text_;
    
    private JTimer timer_;
    
    /// <summary>
    /// Holds one of the run-type strings that SelectDifficulty recognises. Any other value is
    /// replaced with the default that the first button selects.
    /// </summary>
    private string dungeon_run_type_;
    
    /// <summary>
    /// Set in ShowDungeon to the current rotation slot. It keeps its default value until
    /// ShowDungeon has run, so a difficulty chosen before then reads slot 0.
    /// </summary>
    private int dungeon_index_;
    
    /// <summary>
    /// Stage config for the current slot, looked up in ShowDungeon. run_dungeon_ refuses to start
    /// while it is null.
    /// </summary>
    private Core.StageConfig town_data;
    
    /// <summary>
    /// Assigned only in BeginCycle. While it is false, both clock helpers return fixed values
    /// instead of reading the clock.
    /// </summary>
    private bool timer_set_;
    
    private int start_index_;
    
    private float time_offset_;
    
    /// <summary>
    /// Taken from DateTime.Now, which is local time. A change to the system clock therefore shifts
    /// every elapsed value computed from it.
    /// </summary>
    private System.DateTime start_time_;
    
    public DFSpecialDungeonPanel()
    {
    }
    
    public override void BindControls()
    {
        // Fetches container_ first because all later lookups in this method go through it.
        this.container_ = ((JObject)this).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(2090)));
        DFButton2 first_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(114951)));
        DFButton2 second_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(114986)));
        DFButton2 third_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(115027)));
        DFButton2 fourth_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(238740)));
        // The callbacks are only wired here; they run later on a press, after the fields below
        // have been bound.
        first_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate() {
            this.SelectDifficulty(((string)Core.ScriptLoader.cda(7514)));
        }));
        second_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate() {
            this.SelectDifficulty(((string)Core.ScriptLoader.cda(101801)));
        }));
        third_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate() {
            this.SelectDifficulty(((string)Core.ScriptLoader.cda(101820)));
        }));
        fourth_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate() {
            // The fourth difficulty is gated. The same string serves as the session check key, as
            // the name of the popup shown when the check fails, and as the run type passed on when
            // it passes.
            bool unlocked = Core.GameSession.GetInstance().__na21b15937d09462bef92a1f7(((string)Core.ScriptLoader.cda(185457)));
            if (!unlocked)
            {
                DFOverlay.GetInstance().ShowPopupByName(((string)Core.ScriptLoader.cda(185457)));
            }
            else
            {
                this.SelectDifficulty(((string)Core.ScriptLoader.cda(185457)));
            }
        }));
        // The icon slots are named by appending a shifted index to a base string.
        // RuntimeServices.op_Addition joins the string and the int, so slot index looks up the
        // name built from index + ccv(206373).
        this.boss_loot_icons = new DFRewardItem[((int)Core.AssemblyLoader.ccv(206365))];
        for (int index = (int)Core.AssemblyLoader.ccv(206369); index < ((System.Array)this.boss_loot_icons).Length; index += (int)Core.AssemblyLoader.ccv(206377))
        {
            this.boss_loot_icons[index] = (DFRewardItem)this.container_.__n25537ca1b3e6d7e7066c7690(RuntimeServices.op_Addition(Core.ScriptLoader.cda(238781), index + (int)Core.AssemblyLoader.ccv(206373)));
        }
        this.dungeon_icon_ = (JSprite)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238806)));
        this.boss_loot_label_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238837)));
        this.premium_switch_button_ = (DFButton2)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238862)));
        this.premium_switch_button_.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate() {
            this.openPremiumDungeonEntry();
        }));
        this.dungeon_name_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238893)));
        this.minimum_level_text_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238906)));
        this.level_cap_text_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238935)));
        this.gem_cost_text_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238966)));
        this.gold_cost_text_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(238995)));
        this.dungeon_energy_cost_text_ = (JDynamicText)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(239022)));
        this.timer_ = (JTimer)this.container_.__n25537ca1b3e6d7e7066c7690(((string)Core.ScriptLoader.cda(239057)));
    }
    
    /// <summary>
    /// Reports timer_set_, which only BeginCycle assigns. The panel therefore never counts as
    /// active before the cycle has been started.
    /// </summary>
    public override bool IsActive()
    {
        return this.timer_set_;
    }
    
    /// <summary>
    /// Records the cycle origin. start_index_ is the slot at the moment of the call, time_offset_
    /// is the wait before the first step, and start_time_ is the instant that later elapsed times
    /// are measured from.
    /// </summary>
    public virtual void BeginCycle(int start_index, float time_offset)
    {
        this.start_index_ = start_index;
        this.time_offset_ = time_offset;
        this.start_time_ = System.DateTime.Now;
        this.timer_set_ = Core.AssemblyLoader.ccv(206381) != 0;
    }
    
    /// <summary>
    /// Derives the current slot from the time elapsed since BeginCycle. Once time_offset_ has
    /// passed, the offset is removed and one step is added. Each further full period then adds
    /// another step, and the result is shifted down and wrapped when it falls below a bound. For
    /// example, with a time_offset_ of 30 and 100 seconds elapsed, 70 seconds are left to be
    /// divided into periods.
    /// </summary>
    private int Index_now_()
    {
        int result;
        if (!this.timer_set_)
        {
            result = (int)Core.AssemblyLoader.ccv(206385);
        }
        else
        {
            int count = this.start_index_;
            // The TotalSeconds double is cast to float, so precision drops over very long cycles.
            float totalSeconds = (float)(System.DateTime.Now - this.start_time_).TotalSeconds;
            if (!(totalSeconds < this.time_offset_))
            {
                totalSeconds -= this.time_offset_;
                count += (int)Core.AssemblyLoader.ccv(206389);
            }
            // Repeated subtraction stands in for a division here. The loop count grows with the
            // elapsed time divided by the period.
            for (; totalSeconds >= (int)Core.AssemblyLoader.ccv(206401); count += (int)Core.AssemblyLoader.ccv(206397))
            {
                totalSeconds -= (int)Core.AssemblyLoader.ccv(206393);
            }
            // The wrap below keeps the result from going negative before ShowDungeon takes its
            // modulo, because a negative index would fail on stage_keys.
            count -= (int)Core.AssemblyLoader.ccv(206405);
            if (count < (int)Core.AssemblyLoader.ccv(206409))
            {
                count += (int)Core.AssemblyLoader.ccv(206413);
            }
            result = count;
        }
        return result;
    }
    
    /// <summary>
    /// Gives the seconds until the next rotation step, using the same elapsed time as Index_now_.
    /// It returns time_offset_ unchanged while the first offset is still running. After that, it
    /// reduces the remainder by periods and returns the period constant minus what is left.
    /// </summary>
    private float Time_to_next_()
    {
        float result;
        if (!this.timer_set_)
        {
            result = (int)Core.AssemblyLoader.ccv(206417);
        }
        else
        {
            float elapsed = (float)(System.DateTime.Now - this.start_time_).TotalSeconds;
            if (!(elapsed < this.time_offset_))
            {
                elapsed -= this.time_offset_;
            }
            else
            {
                result = this.time_offset_;
                return result;
            }
            // The loop has an empty body. All of its work is done in the increment clause, which
            // subtracts a period on each pass.
            for (; elapsed >= (int)Core.AssemblyLoader.ccv(206425); elapsed -= (int)Core.AssemblyLoader.ccv(206421))
            {
            }
            result = (int)Core.AssemblyLoader.ccv(206429) - elapsed;
        }
        return result;
    }
    
    /// <summary>
    /// Must be called before the panel can open the premium entry or start a run.
    /// </summary>
    public override void SetLobbyMaster(DFLobbyMaster lobby_master)
    {
        this.lobby_master_ = lobby_master;
    }
    
    /// <summary>
    /// Called to open the panel. It resets container_ and places it, picks the current stage by
    /// rotation, points the timer at the next switch, fills in the level and cost texts, and
    /// restores the last saved difficulty.
    /// </summary>
    public virtual void ShowDungeon(string mode)
    {
        this.container_.__n7f5465b4bea12e7c94f8ff2e();
        // The mode string cda(115941) is the one openPremiumDungeonEntry passes to the party
        // panel. Any other mode places the container at a fixed Vector4 instead of the shown
        // position.
        if (mode == ((string)Core.ScriptLoader.cda(115941)))
        {
            this.container_.__n9883f0e5243f679c63323ba7(Core.Message.ShownPosition);
            this.container_.__ncde0a477c1bd5d1169068fae(new Core.Message(((string)Core.ScriptLoader.cda(115941))));
        }
        else
        {
            this.container_.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4((float)Core.AssemblyLoader.ccv(206433), (float)Core.AssemblyLoader.ccv(206437), (float)Core.AssemblyLoader.ccv(206441), (float)Core.AssemblyLoader.ccv(206445)));
        }
        this.container_.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(206449) != 0);
        ((JObject)this).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(206453) != 0);
        // Seven keys are written into this array, and SelectDifficulty builds the same list in the
        // same order. Both lists must stay in step, because dungeon_index_ indexes each of them.
        string[] stage_keys = new string[(int)Core.AssemblyLoader.ccv(206457)];
        stage_keys[(int)Core.AssemblyLoader.ccv(206461)] = ((string)Core.ScriptLoader.cda(239082));
        stage_keys[(int)Core.AssemblyLoader.ccv(206465)] = ((string)Core.ScriptLoader.cda(239095));
        stage_keys[(int)Core.AssemblyLoader.ccv(206469)] = ((string)Core.ScriptLoader.cda(239110));
        stage_keys[(int)Core.AssemblyLoader.ccv(206473)] = ((string)Core.ScriptLoader.cda(239129));
        stage_keys[(int)Core.AssemblyLoader.ccv(206477)] = ((string)Core.ScriptLoader.cda(239146));
        stage_keys[(int)Core.AssemblyLoader.ccv(206481)] = ((string)Core.ScriptLoader.cda(239159));
        stage_keys[(int)Core.AssemblyLoader.ccv(206485)] = ((string)Core.ScriptLoader.cda(239176));
        // The modulo keeps the slot within the key list, provided Index_now_ is not negative,
        // which its wrap step guards.
        this.dungeon_index_ = this.Index_now_() % (int)Core.AssemblyLoader.ccv(206489);
        this.town_data = Core.GameDataCache.GetInstance().__n873003201bf934ec46e1bb3e(stage_keys[this.dungeon_index_]);
        // The timer target is now plus the seconds until the next rotation step, so the countdown
        // ends when the stage would change.
        this.timer_.SetTargetTime(System.DateTime.Now.AddSeconds((double)this.Time_to_next_()));
        // Copies a value from the boss loot icon in the current slot onto dungeon_icon_. This
        // needs boss_loot_icons to be longer than dungeon_index_.
        this.dungeon_icon_.__n9883f0e5243f679c63323ba7(((JObject)this.boss_loot_icons[this.dungeon_index_]).__n37421fb83261f3ac6e20752a());
        this.minimum_level_text_.SetText(Core.GameSession.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(((string)Core.ScriptLoader.cda(224300))).ToString());
        this.level_cap_text_.SetText(Core.GameSession.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(((string)Core.ScriptLoader.cda(224374))).ToString());
        this.gem_cost_text_.SetText(Core.GameSession.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(((string)Core.ScriptLoader.cda(224452))).ToString());
        this.gold_cost_text_.SetText(Core.GameSession.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(((string)Core.ScriptLoader.cda(224528))).ToString());
        this.dungeon_energy_cost_text_.SetText(Core.GameSession.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(((string)Core.ScriptLoader.cda(224604))).ToString());
        // Restores the difficulty saved under cda(239189) by a successful run, falling back to the
        // first button's run type. SelectDifficulty then also refreshes the reward icons and the
        // label.
        this.SelectDifficulty(UnityEngine.PlayerPrefs.GetString(((string)Core.ScriptLoader.cda(239189)), ((string)Core.ScriptLoader.cda(7514))));
        DFGA.GetInstance().__ne52d9c508c502347344d8c07(((string)Core.ScriptLoader.cda(239248)));
    }
    
    /// <summary>
    /// The buttons and their frame and label children are looked up again on every call rather than
    /// cached. Each call therefore works only after BindControls has set container_.
    /// </summary>
    public virtual void SelectDifficulty(string run_type)
    {
        DFButton2 first_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(114951)));
        JSlicedSprite first_frame = (JSlicedSprite)((JObject)first_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(15265)));
        JDynamicText first_label = (JDynamicText)((JObject)first_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(10237)));
        DFButton2 second_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(114986)));
        JSlicedSprite second_frame = (JSlicedSprite)((JObject)second_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(15265)));
        JDynamicText second_label = (JDynamicText)((JObject)second_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(10237)));
        DFButton2 third_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(115027)));
        JSlicedSprite third_frame = (JSlicedSprite)((JObject)third_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(15265)));
        JDynamicText third_label = (JDynamicText)((JObject)third_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(10237)));
        DFButton2 fourth_button = (DFButton2)this.container_.__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(238740)));
        JSlicedSprite fourth_frame = (JSlicedSprite)((JObject)fourth_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(15265)));
        JDynamicText fourth_label = (JDynamicText)((JObject)fourth_button).__nf2b7ac36c085b4414e994c3a(((string)Core.ScriptLoader.cda(10237)));
        JSlicedSprite[] frames = new JSlicedSprite[(int)Core.AssemblyLoader.ccv(206493)];
        frames[(int)Core.AssemblyLoader.ccv(206497)] = first_frame;
        frames[(int)Core.AssemblyLoader.ccv(206501)] = second_frame;
        frames[(int)Core.AssemblyLoader.ccv(206505)] = third_frame;
        frames[(int)Core.AssemblyLoader.ccv(206509)] = fourth_frame;
        JDynamicText[] labels = new JDynamicText[(int)Core.AssemblyLoader.ccv(206513)];
        labels[(int)Core.AssemblyLoader.ccv(206517)] = first_label;
        labels[(int)Core.AssemblyLoader.ccv(206521)] = second_label;
        labels[(int)Core.AssemblyLoader.ccv(206525)] = third_label;
        labels[(int)Core.AssemblyLoader.ccv(206529)] = fourth_label;
        this.dungeon_run_type_ = run_type;
        // The starting value of selected applies to the default run type. Each recognised string
        // below moves the highlight to its own button.
        int selected = (int)Core.AssemblyLoader.ccv(206533);
        if (run_type == ((string)Core.ScriptLoader.cda(101801)))
        {
            selected = (int)Core.AssemblyLoader.ccv(206537);
        }
        else if (run_type == ((string)Core.ScriptLoader.cda(101820)))
        {
            selected = (int)Core.AssemblyLoader.ccv(206541);
        }
        else if (run_type == ((string)Core.ScriptLoader.cda(185457)))
        {
            selected = (int)Core.AssemblyLoader.ccv(206545);
        }
        else
        {
            // Any unrecognised run type, including a stale value from PlayerPrefs, falls back to
            // the default string. Later steps then always see a known type.
            this.dungeon_run_type_ = ((string)Core.ScriptLoader.cda(7514));
        }
        int index = (int)Core.AssemblyLoader.ccv(206549);
        // Exactly one frame and label get the highlighted sprite and colour, and all others get
        // the plain pair. This assumes selected is one of the indices used for the four frames.
        while (index < ((System.Array)frames).Length)
        {
            if (index == selected)
            {
                frames[index].TrySetSprite(((string)Core.ScriptLoader.cda(116316)));
                labels[index].SetBaseColor(new UnityEngine.Color(Core.AssemblyLoader.uiy(206553), Core.AssemblyLoader.uiy(206557), Core.AssemblyLoader.uiy(206561)));
            }
            else
            {
                frames[index].TrySetSprite(((string)Core.ScriptLoader.cda(116357)));
                labels[index].SetBaseColor(new UnityEngine.Color(Core.AssemblyLoader.uiy(206565), Core.AssemblyLoader.uiy(206569), Core.AssemblyLoader.uiy(206573)));
            }
            index += (int)Core.AssemblyLoader.ccv(206577);
        }
        this.dungeon_name_.SetText(Core.GameSession.GetInstance().__ne707bb0255363ce4af4d59c8(this.dungeon_run_type_).ToString());
        // These two lists are built in parallel, one entry per stage key, in the same order as
        // stage_keys.
        System.Collections.Generic.List<int> boss_items = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>> reward_lists = new System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>>();
        string[] stage_keys = new string[(int)Core.AssemblyLoader.ccv(206581)];
        stage_keys[(int)Core.AssemblyLoader.ccv(206585)] = ((string)Core.ScriptLoader.cda(239082));
        stage_keys[(int)Core.AssemblyLoader.ccv(206589)] = ((string)Core.ScriptLoader.cda(239095));
        stage_keys[(int)Core.AssemblyLoader.ccv(206593)] = ((string)Core.ScriptLoader.cda(239110));
        stage_keys[(int)Core.AssemblyLoader.ccv(206597)] = ((string)Core.ScriptLoader.cda(239129));
        stage_keys[(int)Core.AssemblyLoader.ccv(206601)] = ((string)Core.ScriptLoader.cda(239146));
        stage_keys[(int)Core.AssemblyLoader.ccv(206605)] = ((string)Core.ScriptLoader.cda(239159));
        stage_keys[(int)Core.AssemblyLoader.ccv(206609)] = ((string)Core.ScriptLoader.cda(239176));
        index = (int)Core.AssemblyLoader.ccv(206613);
        while (index < ((System.Array)stage_keys).Length)
        {
            Core.StageConfig stage = Core.GameDataCache.GetInstance().__n873003201bf934ec46e1bb3e(stage_keys[index]);
            // Reward entries are fetched per stage for the chosen run type, so switching
            // difficulty changes every slot's icon.
            System.Collections.Generic.Dictionary<string, object>[] entries = stage.__n452ba1ddef80246c48be7690(((int)Core.AssemblyLoader.ccv(206617)), this.dungeon_run_type_);
            // Keeps its starting value when no entry carries the key cda(9681). The display code
            // below compares it against a threshold to choose between the two ways of showing a
            // slot.
            int boss_item = (int)Core.AssemblyLoader.ccv(206621);
            System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> other_rewards = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();
            if (entries != null)
            {
                for (int i = (int)Core.AssemblyLoader.ccv(206625); i < ((System.Array)entries).Length; i += (int)Core.AssemblyLoader.ccv(206637))
                {
                    System.Collections.Generic.Dictionary<string, object> entry = entries[i];
                    if (entry != null)
                    {
                        // An entry carrying cda(9681) supplies only its first id as the boss item
                        // and is left out of other_rewards by the continue.
                        if (entry.ContainsKey(((string)Core.ScriptLoader.cda(9681))))
                        {
                            int[] item_ids = Core.NullSettings.ToIntArray(entry[((string)Core.ScriptLoader.cda(9681))]);
                            if (item_ids != null)
                            {
                                if (((System.Array)item_ids).Length > (int)Core.AssemblyLoader.ccv(206629))
                                {
                                    boss_item = item_ids[(int)Core.AssemblyLoader.ccv(206633)];
                                }
                            }
                            continue;
                        }
                    }
                    other_rewards.Add(entry);
                }
            }
            boss_items.Add(boss_item);
            reward_lists.Add(other_rewards);
            index += (int)Core.AssemblyLoader.ccv(206641);
        }
        index = (int)Core.AssemblyLoader.ccv(206645);
        // A slot with a boss item at or above the threshold shows that item. Otherwise it shows
        // the last of that slot's other rewards, which then must not be empty.
        while (index < ((System.Array)this.boss_loot_icons).Length)
        {
            if (boss_items[index] >= (int)Core.AssemblyLoader.ccv(206649))
            {
                this.boss_loot_icons[index].ShowItem(boss_items[index]);
            }
            else
            {
                this.boss_loot_icons[index].__nbabbe814463230d8abf59ea5(reward_lists[index][reward_lists[index].Count - (int)Core.AssemblyLoader.ccv(206653)]);
            }
            index += (int)Core.AssemblyLoader.ccv(206657);
        }
        // Only the current slot's rewards feed the label text. Each of the first three entries is
        // serialised to JSON when present and stays an empty string otherwise.
        System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> current_rewards = reward_lists[this.dungeon_index_];
        string first_reward = string.Empty;
        string second_reward = string.Empty;
        string third_reward = string.Empty;
        if (current_rewards.Count > (int)Core.AssemblyLoader.ccv(206661))
        {
            first_reward = Core.MathUtil.ToJson(current_rewards[(int)Core.AssemblyLoader.ccv(206665)]);
        }
        if (current_rewards.Count > (int)Core.AssemblyLoader.ccv(206669))
        {
            second_reward = Core.MathUtil.ToJson(current_rewards[(int)Core.AssemblyLoader.ccv(206673)]);
        }
        if (current_rewards.Count > (int)Core.AssemblyLoader.ccv(206677))
        {
            third_reward = Core.MathUtil.ToJson(current_rewards[(int)Core.AssemblyLoader.ccv(206681)]);
        }
        // With a boss item, the label's first argument is the item's text from a LevelRecord,
        // followed by two rewards. Without one, three rewards fill the arguments. The same label
        // code serves both cases.
        if (boss_items[this.dungeon_index_] >= (int)Core.AssemblyLoader.ccv(206685))
        {
            Core.LevelRecord boss_record = new Core.LevelRecord(((int)Core.AssemblyLoader.ccv(206689)), boss_items[this.dungeon_index_], ((int)Core.AssemblyLoader.ccv(206693)));
            string[] label_args = new string[(int)Core.AssemblyLoader.ccv(206697)];
            label_args[(int)Core.AssemblyLoader.ccv(206701)] = boss_record.__n77adfc95029e73b173f60e55();
            label_args[(int)Core.AssemblyLoader.ccv(206705)] = first_reward;
            label_args[(int)Core.AssemblyLoader.ccv(206709)] = second_reward;
            this.boss_loot_label_.SetCode(((string)Core.ScriptLoader.cda(239285)), label_args);
        }
        else
        {
            string[] label_args = new string[(int)Core.AssemblyLoader.ccv(206713)];
            label_args[(int)Core.AssemblyLoader.ccv(206717)] = first_reward;
            label_args[(int)Core.AssemblyLoader.ccv(206721)] = second_reward;
            label_args[(int)Core.AssemblyLoader.ccv(206725)] = third_reward;
            this.boss_loot_label_.SetCode(((string)Core.ScriptLoader.cda(239285)), label_args);
        }
    }
    
    /// <summary>
    /// Closes the panel. For action cda(20955), the visibility change is passed as a callback to
    /// the container message, so it runs when that message finishes. Any other action applies it at
    /// once.
    /// </summary>
    public virtual void OnPanelAction(string action)
    {
        // visible_ is inherited state and is checked before the DFGA call is made.
        if (this.visible_)
        {
            DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
        }
        if (action == ((string)Core.ScriptLoader.cda(20955)))
        {
            this.container_.__n7f5465b4bea12e7c94f8ff2e();
            this.container_.__ncde0a477c1bd5d1169068fae(new Core.Message(((string)Core.ScriptLoader.cda(5309))), (float)Core.AssemblyLoader.ccv(206729), Core.AssemblyLoader.ccv(206733) != 0, new CompilerGenerated.VoidCallback(delegate()
            {
                ((JObject)this).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(206765) != 0);
            }));
        }
        else
        {
            ((JObject)this).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(206737) != 0);
        }
    }
    
    /// <summary>
    /// Opens the party panel in premium mode. Its confirm callback starts run_dungeon_ with the
    /// flag from ccv(206769), and it carries the current dungeon_run_type_.
    /// </summary>
    private void openPremiumDungeonEntry()
    {
        this.container_.__n7f5465b4bea12e7c94f8ff2e();
        this.container_.__ncde0a477c1bd5d1169068fae(new Core.Message(((string)Core.ScriptLoader.cda(5326))));
        DFMiniPartyPanel party = this.lobby_master_.__n67df21b268fabeed13b2f2e4();
        party.__nddc33e37775dda87f02e504e(((string)Core.ScriptLoader.cda(115941)), new CompilerGenerated.VoidCallback(delegate()
        {
            this.run_dungeon_(Core.AssemblyLoader.ccv(206769) != 0);
        }), this.dungeon_run_type_);
        // Registers two callbacks with the lobby master. The first sends cda(20955) to the party
        // panel and moves container_ to the aside position with a new message. The second ignores
        // the sprite collection and animation lists it receives and only sets the party panel's
        // visibility.
        this.lobby_master_.__n4ff41ff56dd37f40c7b22378(new CompilerGenerated.VoidCallback(delegate()
        {
            party.__n5ef358b2b0d9ec7733f53e68(((string)Core.ScriptLoader.cda(20955)));
            this.container_.__n7f5465b4bea12e7c94f8ff2e();
            this.container_.__n9883f0e5243f679c63323ba7(Core.Message.AsidePosition);
            this.container_.__ncde0a477c1bd5d1169068fae(new Core.Message(((string)Core.ScriptLoader.cda(5349))));
        }), new CompilerGenerated.ListCallback(delegate(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
        {
            ((JObject)party).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(206777) != 0);
        }));
    }
    
    /// <summary>
    /// Starts a run after several checks in order: the stage config must exist, the session
    /// character check must pass, and the daily check applies when the rules enable it. Each
    /// failure shows its own overlay and returns without a request.
    /// </summary>
    private void run_dungeon_(bool use_premium)
    {
        if (RuntimeServices.EqualityOperator(this.town_data, null))
        {
            DFOverlay.GetInstance().ShowInfoMessage(((string)Core.ScriptLoader.cda(19926)), null, null);
        }
        else if (Core.GameSession.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d())
        {
            DFOverlay.GetInstance().ShowCharacterRequest();
        }
        else
        {
            if (Core.GameRules.GetInstance().__nad9ae260ecf269e84d4fa79c())
            {
                if (Core.GameSession.GetInstance().__nf4078feff3099697b696ac32())
                {
                    DFOverlay.GetInstance().ShowDailyRequest();
                    return;
                }
            }
            // A value taken from the party panel is checked against a session collection before
            // the run. A match shows an info message. Otherwise the value is recorded before the
            // request is made.
            if (Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n92eba72bd612cf1d4846597b(this.lobby_master_.__n67df21b268fabeed13b2f2e4().__n730cf5cef8fe9097fe1f450c()))
            {
                DFOverlay.GetInstance().ShowInfoMessage(((string)Core.ScriptLoader.cda(115811)), new string[(int)Core.AssemblyLoader.ccv(206741)], null);
            }
            else
            {
                Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0c5490ca2f6d61c2d410e790(this.lobby_master_.__n67df21b268fabeed13b2f2e4().__n730cf5cef8fe9097fe1f450c());
                int stage_code = this.town_data.__n7cb7c4547cf2653590d7a9ac((int)Core.AssemblyLoader.ccv(206745), this.dungeon_run_type_);
                int entry_mode = (int)Core.AssemblyLoader.ccv(206749);
                bool skip_sm_animation = Core.AssemblyLoader.ccv(206753) != 0;
                Core.GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a(null);
                // The countdown raised here is ticked back on the failure path of the callback.
                DFOverlay.GetInstance().IncreaseCountdown();
                UnityEngine.Coroutine coroutine = DFNetwork.GetInstance().__nae592fea7a46588094901044(stage_code, entry_mode, skip_sm_animation, use_premium, Core.AssemblyLoader.ccv(206757) != 0, null, Core.AssemblyLoader.ccv(206761) != 0, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(delegate(object error, int status, System.Collections.Generic.Dictionary<string, object> dict)
                {
                    // A run fails when error is truthy or the status differs from ccv(206781).
                    // Both cases share the same handling.
                    if (RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(206781))
                    {
                        DFOverlay.GetInstance().TickCountdown();
                        string text = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, dict);
                        // One specific error text, and only for a non-premium attempt, turns into
                        // a confirmation built from the localised run-type name and a rules value.
                        // Confirming it calls ConfirmEnterDungeon, which retries the run.
                        if (text == ((string)Core.ScriptLoader.cda(239344)) && !use_premium)
                        {
                            string[] message_args = new string[(int)Core.AssemblyLoader.ccv(206785)];
                            message_args[(int)Core.AssemblyLoader.ccv(206789)] = Core.Localizer.GetInstance().__n8f11b05da785e43e713d0377(RuntimeServices.op_Addition(((string)Core.ScriptLoader.cda(102625)), this.dungeon_run_type_));
                            message_args[(int)Core.AssemblyLoader.ccv(206793)] = Core.GameRules.GetInstance().__n0356de000a28a7798a3e9289(this.dungeon_run_type_).ToString();
                            DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(((string)Core.ScriptLoader.cda(239415)), message_args, new CompilerGenerated.VoidCallback(this.ConfirmEnterDungeon), null);
                        }
                        else
                        {
                            DFOverlay.GetInstance().ShowInfoMessage(text, new string[(int)Core.AssemblyLoader.ccv(206797)], null);
                        }
                    }
                    else
                    {
                        // On success the response is parsed into session records and the lobby
                        // display is refreshed before the stage data is built.
                        System.Collections.Generic.List<Core.LevelRecord> records = Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667(dict);
                        this.lobby_master_.RefreshDisplay();
                        // The indexer throws KeyNotFoundException if the response lacks this key.
                        // A value that is not a string is coerced with RuntimeServices before the
                        // cast.
                        object obj = dict[((string)Core.ScriptLoader.cda(21066))];
                        if (!(obj is string))
                        {
                            obj = RuntimeServices.Coerce(obj, typeof(string));
                        }
                        string town_uuid_ = (string)obj;
                        Core.StageData stage_data = new Core.StageData(this.town_data, this.dungeon_run_type_, (int)Core.AssemblyLoader.ccv(206801), town_uuid_, dict);
                        this.lobby_master_.__nbe6554d953b60391e44550af(stage_data, town_uuid_, null);
                        // Saving the run type here is what lets ShowDungeon restore the same
                        // difficulty on the next open.
                        UnityEngine.PlayerPrefs.SetString(((string)Core.ScriptLoader.cda(239189)), this.dungeon_run_type_);
                    }
                }));
            }
        }
    }
    
    /// <summary>
    /// Closes the confirmation message, then retries run_dungeon_ with the use_premium flag from
    /// ccv(206773).
    /// </summary>
    internal void ConfirmEnterDungeon()
    {
        DFOverlay.GetInstance().CloseMessage();
        this.run_dungeon_(Core.AssemblyLoader.ccv(206773) != 0);
    }
}
