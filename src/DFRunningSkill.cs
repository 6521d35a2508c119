/*
 * Runs one board skill for a character. Initialize reads a LevelRecord from a PlayerStats, matches
 * its name against a chain of substrings and calls one setup method. That method parses a level
 * from the name, takes effect objects from AnimationLibrary and binds start, tick, finish and hit
 * handlers. Tick, Finish, OnHit and OnProgress just forward to their handlers. PlayRoutine runs
 * the start handler's coroutine, whose enumerator schedules damage per target cell through
 * DFMaster and then waits out the hit timing. Reset returns the pooled objects and clears every
 * handler, so Initialize must run again before the skill is reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core;

[Serializable]
public partial class DFRunningSkill : JObject {
    /// <summary>
    /// Board owner set through __nfaed07d98482fa52db5fdef1. Every tick, hit and damage helper
    /// reaches characters, the tile grid, targets and controllers through it, so it must be set
    /// before any bound handler runs.
    /// </summary>
    private DFBoardMaster DFMaster;
    /// <summary>
    /// Stats of the acting player. Its list from __n37421fb83261f3ac6e20752a is indexed by
    /// source_battle_n to get the LevelRecord that each setup method and damage helper reads.
    /// </summary>
    private PlayerStats source_battle;
    private int source_battle_n;
    /// <summary>
    /// Initialize sets source_battle_n and target_battle_n to the same value. target_battle_n picks
    /// the board character that the tick, finish and routine code looks up and animates.
    /// </summary>
    private int target_battle_n;
    /// <summary>
    /// Parsed from the record's name by the setup methods. It picks the size branch in hitAura and
    /// the ring asset in setupRing and setupMultiAura, becomes the per-cell hit_count in the
    /// Passive routine, and goes to every damage helper as bonus_level.
    /// </summary>
    private int level;
    /// <summary>
    /// Returned by GetStrength and passed as the scale argument to the damage helpers, so bonus
    /// values are multiplied by time * speed. setupSegments overrides the value Initialize sets.
    /// </summary>
    private float speed;
    /// <summary>
    /// Returned by GetReach and passed as the time argument to the damage helpers, the other factor
    /// of the bonus multiplier.
    /// </summary>
    private float time;
    /// <summary>
    /// Returned by GetLabel. Initialize clears it, and only setupSegments assigns it.
    /// </summary>
    private string type;
    /// <summary>
    /// Effect object shared by the Aura and MultiAura styles, with n_fires1 and n_fires2 as its
    /// particle emitters found by child name. cleanupAura releases it for either style.
    /// </summary>
    private GameObject normalmagic;
    private ParticleEmitter n_fires1;
    private ParticleEmitter n_fires2;
    private bool isUp;
    /// <summary>
    /// Effect object shared by Burst, BurstAlt and MultiAura, with su_fires1 and su_fires2 as its
    /// emitters. cleanupBurst releases it and nulls the field, so cleanupBurstAlt then finds
    /// nothing left to release.
    /// </summary>
    private GameObject successmagic;
    private ParticleEmitter su_fires1;
    private ParticleEmitter su_fires2;
    /// <summary>
    /// Ring effect objects used by the Ring and MultiAura styles. The Animator and the named child
    /// transform of each slot sit at the same index in the two arrays below, and cleanupRing
    /// releases every slot.
    /// </summary>
    private GameObject[] fireHead_ForwardMari;
    private Animator[] fireHead_ForwardMari_anim;
    private Transform[] fireHead_Forward_fires;
    /// <summary>
    /// Chooses between the two layouts in hitRing. setupRing takes it from a fixed slice of the
    /// name, while setupMultiAura takes it from a loaded value.
    /// </summary>
    private bool isFire_HeadForward_Mari;
    /// <summary>
    /// Emitter object used by Segments and MultiAura, with ff_i_fires1 and ff_i_fires2 as its
    /// particle children. cleanupSegments hands it back to AnimationLibrary.
    /// </summary>
    private GameObject fireHead_Forward_firesEmitter;
    private ParticleEmitter ff_i_fires1;
    private ParticleEmitter ff_i_fires2;
    /// <summary>
    /// Behaviour bound by the chosen setup method. tickHandler drives Tick, finishHandler drives
    /// Finish, startHandler is the coroutine that PlayRoutine starts, progressHandler drives
    /// OnProgress and hitHandler drives OnHit. Reset clears all five, and a null handler makes its
    /// entry point do nothing.
    /// </summary>
    private CompilerGenerated.VoidCallback tickHandler;
    private CompilerGenerated.VoidCallback finishHandler;
    private CompilerGenerated.SkillStartCallback startHandler;
    private CompilerGenerated.ProgressCallback progressHandler;
    private CompilerGenerated.HitCallback hitHandler;
    /// <summary>
    /// Read by the hit handlers to pick one of two branches. The Aura, Burst, BurstAlt, Segments,
    /// Ring, MultiAura and Charge hit handlers recompute it after each call by comparing its
    /// current value with a loaded value. hitPassive and hitPulse leave it as it is. Initialize
    /// resets it.
    /// </summary>
    private bool isFlipped;
    /// <summary>
    /// The indices, level and speed start from AssemblyLoader.ccv values. Initialize overwrites the
    /// indices and speed, but level keeps this value when setupDefault is chosen, because only the
    /// other setup methods parse it.
    /// </summary>
    public DFRunningSkill() {
        source_battle_n = AssemblyLoader.ccv(199481);
        target_battle_n = AssemblyLoader.ccv(199485);
        level = AssemblyLoader.ccv(199489);
        speed = AssemblyLoader.ccv(199493);
    }
    /// <summary>
    /// Stores the board owner. The handlers and damage helpers all dereference DFMaster, so this
    /// call has to come before any of them run.
    /// </summary>
    public override void __nfaed07d98482fa52db5fdef1(DFBoardMaster DFMaster) {
        this.DFMaster = DFMaster;
    }
    /// <summary>
    /// Chooses and prepares the skill's style from the LevelRecord at index target_battle_n. Speed,
    /// time, type and isFlipped are reset before the dispatch so that values from an earlier use do
    /// not carry into the new style. The setup methods read source_battle and source_battle_n,
    /// which is why both are stored first.
    /// </summary>
    public virtual void Initialize(PlayerStats source_battle, int target_battle_n) {
        // The record is read here only for its name. Each setup method fetches it again through
        // source_battle_n, which is assigned the same index just below.
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[target_battle_n];
        this.source_battle = source_battle;
        this.source_battle_n = target_battle_n;
        this.target_battle_n = target_battle_n;
        speed = AssemblyLoader.ccv(198425);
        time = AssemblyLoader.ccv(198429);
        type = null;
        // isFlipped starts each use from the loaded value, so the first hit takes the same branch
        // whatever state the previous use ended in.
        isFlipped = AssemblyLoader.ccv(198433) != 0;
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        if (name != null) {
            // The tests run in this order and the first substring found wins, so a name containing
            // more than one of them takes the earliest branch. A name with none of them, like a
            // null name, gets setupDefault.
            if (name.IndexOf(ScriptLoader.cda(180611)) >= AssemblyLoader.ccv(198437)) {
                setupAura();
            } else if (name.IndexOf(ScriptLoader.cda(206928)) >= AssemblyLoader.ccv(198441)) {
                setupBurst();
            } else if (name.IndexOf(ScriptLoader.cda(206988)) >= AssemblyLoader.ccv(198445)) {
                setupBurstAlt();
            } else if (name.IndexOf(ScriptLoader.cda(180844)) >= AssemblyLoader.ccv(198449)) {
                setupRing();
            } else if (name.IndexOf(ScriptLoader.cda(180649)) >= AssemblyLoader.ccv(198453)) {
                setupSegments();
            } else if (name.IndexOf(ScriptLoader.cda(180624)) >= AssemblyLoader.ccv(198457)) {
                setupPassive();
            } else if (name.IndexOf(ScriptLoader.cda(11437)) >= AssemblyLoader.ccv(198461)) {
                setupMultiAura();
            } else if (name.IndexOf(ScriptLoader.cda(207162)) >= AssemblyLoader.ccv(198465)) {
                setupPulse();
            } else if (name.IndexOf(ScriptLoader.cda(207230)) >= AssemblyLoader.ccv(198469)) {
                setupCharge();
            } else {
                setupDefault();
            }
        } else {
            setupDefault();
        }
        // Called after the dispatch, so the flag it receives reflects whether a progress handler
        // is bound once the chosen setup has run.
        __nee9040f65c341855e070ff43(progressHandler != null);
    }
    /// <summary>
    /// Fallback style in which only Tick has an effect. This method binds no start, finish or hit
    /// handler.
    /// </summary>
    private void setupDefault() {
        tickHandler = new CompilerGenerated.VoidCallback(tickDefault);
    }
    /// <summary>
    /// Every cleanup method runs whatever style was set up, since each touches only its own fields
    /// and skips objects that are already null. The empty cleanups belong to styles that spawn
    /// nothing (Passive, Pulse, Charge) or whose objects sit in fields that cleanupAura,
    /// cleanupBurst, cleanupRing and cleanupSegments release (MultiAura).
    /// </summary>
    public override void Reset() {
        cleanupAura();
        cleanupRing();
        cleanupSegments();
        cleanupBurst();
        cleanupBurstAlt();
        cleanupPassive();
        cleanupMultiAura();
        cleanupPulse();
        cleanupCharge();
        // The cleanups above finish before the indices and handlers are cleared, so the next
        // Initialize starts with no handler bound.
        source_battle_n = AssemblyLoader.ccv(198473);
        target_battle_n = AssemblyLoader.ccv(198477);
        startHandler = null;
        tickHandler = null;
        finishHandler = null;
        progressHandler = null;
        hitHandler = null;
    }
    /// <summary>
    /// Entry point called from the base class. Each style's tick handler looks the board character
    /// up by target_battle_n and calls its animation methods.
    /// </summary>
    public override void Tick() {
        if (tickHandler != null) {
            // The bound callback is invoked through Call with an empty argument list.
            tickHandler.Call(new object[0]);
        }
    }
    public virtual void Finish() {
        if (finishHandler != null) {
            finishHandler.Call(new object[0]);
        }
    }
    /// <summary>
    /// Dispatches to the style's hit handler, which shows or hides its effect and calls animation
    /// methods on the character. The style routines call this at their start with the character
    /// found by target_battle_n.
    /// </summary>
    public virtual void OnHit(DFBoardCharacter target) {
        if (hitHandler != null) {
            hitHandler(target);
        }
    }
    public virtual bool IsFlipped() {
        return isFlipped;
    }
    /// <summary>
    /// Wraps the style's start handler in a coroutine, and the returned enumerator finishes only
    /// after that handler's own routine does. The last argument, named pitch, reaches the style
    /// routines as their end delay. Burst and BurstAlt are the exception and drop it.
    /// </summary>
    public virtual IEnumerator PlayRoutine(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new PlayRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Forwards the value to the progress handler when one is bound.
    /// </summary>
    public virtual void OnProgress(float pitch) {
        if (progressHandler != null) {
            progressHandler(pitch);
        }
    }
    /// <summary>
    /// GetStrength and GetReach expose the two factors that the routines pass to the damage helpers
    /// as scale and time.
    /// </summary>
    public virtual float GetStrength() {
        return speed;
    }
    public virtual float GetReach() {
        return time;
    }
    public override string GetLabel() {
        return type;
    }
    /// <summary>
    /// Aura style. It parses the level, picks one of four effect assets by the record's
    /// __n4d7b3ef7300acf70c892d832 value, collects the asset's two emitters and binds the aura
    /// handlers.
    /// </summary>
    private void setupAura() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        // The level is the number after a fixed-length prefix of the name. Substring skips the
        // prefix length read from AssemblyLoader.ccv, and parseInt turns the rest into an int.
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(198481)));
        level = Num;
        isUp = AssemblyLoader.ccv(198485) != 0;
        // The first three values each choose their own asset. Any other value falls through to the
        // last asset, which also gets its own isUp value.
        if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11504)) normalmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222281), Cache); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(15633)) normalmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222316), Cache); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11526)) normalmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222353), Cache); else {
            normalmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222388), Cache);
            isUp = AssemblyLoader.ccv(198489) != 0;
        }
        // The child whose name matches the loaded name becomes n_fires1, and every other child is
        // stored in n_fires2. With more than two children, n_fires2 ends up as the last
        // non-matching one in transform order.
        foreach (Transform child_in in normalmagic.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                n_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                n_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        // The object starts in the state given by the loaded flag. hitAura and finishAura change
        // it later.
        normalmagic.SetActive(AssemblyLoader.ccv(198493) != 0);
        startHandler = new CompilerGenerated.SkillStartCallback(playAura);
        tickHandler = new CompilerGenerated.VoidCallback(tickAura);
        finishHandler = new CompilerGenerated.VoidCallback(finishAura);
        hitHandler = new CompilerGenerated.HitCallback(hitAura);
    }
    /// <summary>
    /// Drops the emitter references and returns normalmagic to AnimationLibrary through Cache. The
    /// test uses Unity's object truthiness, so a destroyed object is skipped as well as a null one.
    /// </summary>
    private void cleanupAura() {
        n_fires1 = null;
        n_fires2 = null;
        if (normalmagic) AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(normalmagic, Cache);
        normalmagic = null;
    }
    /// <summary>
    /// Looks the character up afresh on every tick instead of keeping a reference, so it follows
    /// whatever DFMaster returns for target_battle_n at that moment.
    /// </summary>
    private void tickAura() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__naf2c6f1512d1cabedeaf129e();
    }
    private void finishAura() {
        normalmagic.SetActive(AssemblyLoader.ccv(198497) != 0);
    }
    /// <summary>
    /// Aura hit. It sizes both emitters by level, then either places and shows the aura with reset
    /// particle energy or only applies the other active state, depending on isFlipped.
    /// </summary>
    private void hitAura(DFBoardCharacter target) {
        float ff_min = AssemblyLoader.uiy(198501);
        float ff_max = AssemblyLoader.uiy(198505);
        // Levels below the loaded threshold scale the particle sizes from ff_min and all others
        // from ff_max. Each bound is a loaded factor times the chosen base.
        if (level < AssemblyLoader.ccv(198509)) {
            n_fires1.maxSize = AssemblyLoader.ccv(198513) * ff_min;
            n_fires1.minSize = AssemblyLoader.ccv(198517) * ff_min;
        } else {
            n_fires1.maxSize = AssemblyLoader.ccv(198521) * ff_max;
            n_fires1.minSize = AssemblyLoader.ccv(198525) * ff_max;
        }
        // n_fires2 is sized only when the aura has a second child. n_fires1 is written without a
        // check, so the asset needs a child matching the emitter name.
        if (n_fires2) if (level < AssemblyLoader.ccv(198529)) {
            n_fires2.maxSize = AssemblyLoader.ccv(198533) * ff_min;
            n_fires2.minSize = AssemblyLoader.ccv(198537) * ff_min;
        } else {
            n_fires2.maxSize = AssemblyLoader.ccv(198541) * ff_max;
            n_fires2.minSize = AssemblyLoader.ccv(198545) * ff_max;
        }
        // When not flipped, the aura moves to a fixed local position, and both emitters get one
        // energy value for min and max before the object's state is set.
        if (!isFlipped) {
            float ff_zero = AssemblyLoader.ccv(198549);
            normalmagic.transform.localPosition = new Vector3(AssemblyLoader.ccv(198553), AssemblyLoader.ccv(198557), AssemblyLoader.uiy(198561));
            if (n_fires2) {
                n_fires2.minEnergy = ff_zero;
                n_fires2.maxEnergy = ff_zero;
            }
            n_fires1.minEnergy = ff_zero;
            n_fires1.maxEnergy = ff_zero;
            normalmagic.SetActive(AssemblyLoader.ccv(198565) != 0);
        } else normalmagic.SetActive(AssemblyLoader.ccv(198569) != 0);
        // Compares the current flag, as 0 or 1, with a loaded value and stores the result as the
        // new flag. Whether successive hits alternate therefore depends on that value.
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(198573);
    }
    /// <summary>
    /// Aura start handler. Its routine sends every point through damageCell, one interval apart.
    /// </summary>
    private IEnumerator playAura(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new AuraRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Schedules damage for one cell. A cell outside the grid, a grid value below the loaded
    /// threshold, or a target for which __n929f712bdbcee4ef549745c0 is true ends the call with no
    /// effect. Otherwise the source's bonus data for bonus_type and bonus_level is scaled by time *
    /// scale and passed to DFMaster together with delay_time.
    /// </summary>
    private void damageCell(Vector2 target_v, string[] bonus_type, float delay_time, int bonus_level, float time, float scale) {
        int[,] fieldSize = DFMaster.GetTileGrid();
        int length = fieldSize.GetLength(AssemblyLoader.ccv(198577));
        int length2 = fieldSize.GetLength(AssemblyLoader.ccv(198581));
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        // Both coordinates are tested before the (int) casts index the grid, which keeps the
        // lookup within the lengths read from fieldSize. The !(x < length) form also rejects NaN,
        // since every comparison with NaN is false.
        if (target_v.x < AssemblyLoader.ccv(198585) || !(target_v.x < length)) return;
        if (target_v.y < AssemblyLoader.ccv(198589) || !(target_v.y < length2)) return;
        int target_n = fieldSize[(int)target_v.x, (int)target_v.y];
        // The grid holds target indices, and values below the threshold are never used to index
        // GetTargets.
        if (target_n < AssemblyLoader.ccv(198593)) return;
        DFTarget target = DFMaster.GetTargets()[target_n];
        if (target.__n929f712bdbcee4ef549745c0()) return;
        bool df_effect = source_battle.__nb7f4dfed0517abf9be1f8880(source_battle_n);
        int[] bonus_f = source_battle.__nb0dc5c381a7c21a3fa9fdc2b(source_battle_n, bonus_type, bonus_level);
        Dictionary<string, int> bonus_d = source_battle.__nbd3dd7a61e34584edd374ac1(source_battle_n, bonus_type, bonus_level);
        float power = source_battle.__n078518fe2a4de331183b7ea3(source_battle_n);
        // Multiplies the bonus entries the loop visits by time * scale and truncates toward zero.
        // 25 with time 1.5 and scale 2 becomes 75, 7 with a factor of 0.5 becomes 3, and a factor
        // of zero zeroes every visited entry.
        if (bonus_f != null) for (int n = AssemblyLoader.ccv(198597); n < bonus_f.Length; n += AssemblyLoader.ccv(198601)) bonus_f[n] = (int)(bonus_f[n] * (time * scale));
        // Only keys listed in GameRules.StatNames are rescaled. Any other key in the dictionary reaches
        // the damage call unchanged, and a listed key that is absent is skipped rather than added.
        if (bonus_d != null) for (int n = AssemblyLoader.ccv(198605); n < GameRules.StatNames.Length; n += AssemblyLoader.ccv(198609)) if (bonus_d.ContainsKey(GameRules.StatNames[n])) bonus_d[GameRules.StatNames[n]] = (int)(bonus_d[GameRules.StatNames[n]] * (time * scale));
        // Both bonus collections go to DFMaster after scaling, and a null bonus_f or bonus_d is
        // passed on as null.
        DFMaster.__n216aad30ea7f64d1050f8268(ScriptLoader.cda(228050), bonus_f, bonus_d, df_effect, power, target_n, delay_time);
    }
    /// <summary>
    /// Burst style. It uses one successmagic object whose emitters are found as in setupAura, and
    /// its asset does not depend on the record's __n4d7b3ef7300acf70c892d832 value.
    /// </summary>
    private void setupBurst() {
        successmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222413), Cache);
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(198613)));
        level = Num;
        foreach (Transform child_in in successmagic.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                su_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                su_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        successmagic.SetActive(AssemblyLoader.ccv(198617) != 0);
        startHandler = new CompilerGenerated.SkillStartCallback(playBurst);
        tickHandler = new CompilerGenerated.VoidCallback(tickBurst);
        finishHandler = new CompilerGenerated.VoidCallback(finishBurst);
        hitHandler = new CompilerGenerated.HitCallback(hitBurst);
    }
    private void cleanupBurst() {
        su_fires1 = null;
        su_fires2 = null;
        if (successmagic) AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(successmagic, Cache);
        successmagic = null;
    }
    /// <summary>
    /// Calls the two character animation methods in this order on every tick, the same pair
    /// tickBurstAlt uses.
    /// </summary>
    private void tickBurst() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n5d35afa8160ff7c78041b274();
        target.__n7845cbb5ec4799754c2dc06c();
    }
    /// <summary>
    /// Burst hit. When not flipped, it places successmagic, sets both emitters' energy, applies one
    /// active state and calls __n7845cbb5ec4799754c2dc06c on the target. Otherwise it applies the
    /// other state and calls __nf1833f8544fdcd7c59e04a15, the same call finishBurst makes. Both
    /// emitters are written without a check, so the asset must have two children.
    /// </summary>
    private void hitBurst(DFBoardCharacter target) {
        if (!isFlipped) {
            float ff_zero = AssemblyLoader.ccv(198621);
            successmagic.transform.localPosition = new Vector3(AssemblyLoader.ccv(198625), AssemblyLoader.ccv(198629), AssemblyLoader.uiy(198633));
            su_fires2.minEnergy = ff_zero;
            su_fires2.maxEnergy = ff_zero;
            su_fires1.minEnergy = ff_zero;
            su_fires1.maxEnergy = ff_zero;
            successmagic.SetActive(AssemblyLoader.ccv(198637) != 0);
            target.__n7845cbb5ec4799754c2dc06c();
        } else {
            successmagic.SetActive(AssemblyLoader.ccv(198641) != 0);
            target.__nf1833f8544fdcd7c59e04a15();
        }
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(198645);
    }
    /// <summary>
    /// Ends the burst by applying the loaded state to successmagic and making the same character
    /// call as the flipped branch of hitBurst.
    /// </summary>
    private void finishBurst() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        successmagic.SetActive(AssemblyLoader.ccv(198649) != 0);
        target.__nf1833f8544fdcd7c59e04a15();
    }
    /// <summary>
    /// The Burst routine takes a single delay and no end delay, so the pitch argument goes nowhere.
    /// </summary>
    private IEnumerator playBurst(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new BurstRoutineGenerator(target_a, bonus_type, delay_time, this).GetEnumerator();
    }
    /// <summary>
    /// Uses the same asset and emitter lookup as setupBurst. Only the handlers differ: its routine
    /// damages through damageCellAlt and waits out the delay.
    /// </summary>
    private void setupBurstAlt() {
        successmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222413), Cache);
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(198653)));
        level = Num;
        foreach (Transform child_in in successmagic.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                su_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                su_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        successmagic.SetActive(AssemblyLoader.ccv(198657) != 0);
        startHandler = new CompilerGenerated.SkillStartCallback(playBurstAlt);
        tickHandler = new CompilerGenerated.VoidCallback(tickBurstAlt);
        finishHandler = new CompilerGenerated.VoidCallback(finishBurstAlt);
        hitHandler = new CompilerGenerated.HitCallback(hitBurstAlt);
    }
    private void cleanupBurstAlt() {
        su_fires1 = null;
        su_fires2 = null;
        if (successmagic) AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(successmagic, Cache);
        successmagic = null;
    }
    private void tickBurstAlt() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n5d35afa8160ff7c78041b274();
        target.__n7845cbb5ec4799754c2dc06c();
    }
    private void finishBurstAlt() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        successmagic.SetActive(AssemblyLoader.ccv(198661) != 0);
        target.__nf1833f8544fdcd7c59e04a15();
    }
    /// <summary>
    /// Same sequence as hitBurst, with its own loaded position and state values.
    /// </summary>
    private void hitBurstAlt(DFBoardCharacter target) {
        if (!isFlipped) {
            float ff_zero = AssemblyLoader.ccv(198665);
            successmagic.transform.localPosition = new Vector3(AssemblyLoader.ccv(198669), AssemblyLoader.ccv(198673), AssemblyLoader.uiy(198677));
            su_fires2.minEnergy = ff_zero;
            su_fires2.maxEnergy = ff_zero;
            su_fires1.minEnergy = ff_zero;
            su_fires1.maxEnergy = ff_zero;
            successmagic.SetActive(AssemblyLoader.ccv(198681) != 0);
            target.__n7845cbb5ec4799754c2dc06c();
        } else {
            successmagic.SetActive(AssemblyLoader.ccv(198685) != 0);
            target.__nf1833f8544fdcd7c59e04a15();
        }
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(198689);
    }
    private IEnumerator playBurstAlt(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new BurstAltRoutineGenerator(target_a, bonus_type, delay_time, this).GetEnumerator();
    }
    /// <summary>
    /// Segments style. Besides the level, it fixes speed (the damage scale) and the label returned
    /// by GetLabel, then takes the emitter object and binds the segment handlers.
    /// </summary>
    private void setupSegments() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(198693)));
        level = Num;
        // Replaces the speed Initialize set, so Segments damage is scaled by time times this
        // loaded value.
        speed = AssemblyLoader.uiy(198697);
        type = ScriptLoader.cda(8731);
        fireHead_Forward_firesEmitter = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222738), Cache);
        foreach (Transform child_in in fireHead_Forward_firesEmitter.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                ff_i_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                ff_i_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        fireHead_Forward_firesEmitter.SetActive(AssemblyLoader.ccv(198701) != 0);
        startHandler = new CompilerGenerated.SkillStartCallback(playSegments);
        tickHandler = new CompilerGenerated.VoidCallback(tickSegments);
        finishHandler = new CompilerGenerated.VoidCallback(finishSegments);
        hitHandler = new CompilerGenerated.HitCallback(hitSegments);
    }
    /// <summary>
    /// Drops the emitter references and hands the emitter object back to AnimationLibrary through
    /// Cache.
    /// </summary>
    private void cleanupSegments() {
        ff_i_fires1 = null;
        ff_i_fires2 = null;
        if (fireHead_Forward_firesEmitter) AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(fireHead_Forward_firesEmitter, Cache);
    }
    private void tickSegments() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n7845cbb5ec4799754c2dc06c();
        target.__n5d35afa8160ff7c78041b274();
    }
    private void finishSegments() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__nf1833f8544fdcd7c59e04a15();
    }
    /// <summary>
    /// Same shape as hitBurst, acting on the emitter object and its two particle children.
    /// </summary>
    private void hitSegments(DFBoardCharacter target) {
        if (!isFlipped) {
            float ff_zero = AssemblyLoader.ccv(198705);
            fireHead_Forward_firesEmitter.transform.localPosition = new Vector3(AssemblyLoader.ccv(198709), AssemblyLoader.ccv(198713), AssemblyLoader.uiy(198717));
            ff_i_fires2.minEnergy = ff_zero;
            ff_i_fires2.maxEnergy = ff_zero;
            ff_i_fires1.minEnergy = ff_zero;
            ff_i_fires1.maxEnergy = ff_zero;
            fireHead_Forward_firesEmitter.SetActive(AssemblyLoader.ccv(198721) != 0);
            target.__n7845cbb5ec4799754c2dc06c();
        } else {
            fireHead_Forward_firesEmitter.SetActive(AssemblyLoader.ccv(198725) != 0);
            target.__nf1833f8544fdcd7c59e04a15();
        }
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(198729);
    }
    /// <summary>
    /// Its routine fires a projectile between each pair of consecutive points through launchToCell.
    /// </summary>
    private IEnumerator playSegments(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new SegmentsRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Fires one projectile at the target on target_v, schedules its damage and returns the landing
    /// offset measured from time2. target_targeted is shared across one routine, and a cell already
    /// in it gets no second projectile or damage. Each new shot is staggered by an amount that
    /// grows with the list's count. Off-grid cells, empty cells and targets for which
    /// __n929f712bdbcee4ef549745c0 is true return a loaded value with no side effects.
    /// </summary>
    private float launchToCell(Vector2 source_v, Vector2 target_v, string[] bonus_type, float delay_time, float time2, int bonus_level, List<Vector2> target_targeted, float time, float scale) {
        int[,] fieldSize = DFMaster.GetTileGrid();
        int length = fieldSize.GetLength(AssemblyLoader.ccv(198733));
        int length2 = fieldSize.GetLength(AssemblyLoader.ccv(198737));
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        float ret;
        // Each early exit stores a loaded value in ret instead of returning, so the single return
        // at the end covers every path.
        if (target_v.x < AssemblyLoader.ccv(198741) || !(target_v.x < length)) ret = AssemblyLoader.ccv(198745); else if (target_v.y < AssemblyLoader.ccv(198749) || !(target_v.y < length2)) ret = AssemblyLoader.ccv(198753); else {
            int target_n = fieldSize[(int)target_v.x, (int)target_v.y];
            if (target_n < AssemblyLoader.ccv(198757)) ret = AssemblyLoader.ccv(198761); else {
                DFTarget target = DFMaster.GetTargets()[target_n];
                if (target.__n929f712bdbcee4ef549745c0()) ret = AssemblyLoader.ccv(198765); else {
                    bool df_effect = source_battle.__nb7f4dfed0517abf9be1f8880(source_battle_n);
                    int[] bonus_f = source_battle.__nb0dc5c381a7c21a3fa9fdc2b(source_battle_n, bonus_type, bonus_level);
                    Dictionary<string, int> bonus_d = source_battle.__nbd3dd7a61e34584edd374ac1(source_battle_n, bonus_type, bonus_level);
                    float power = source_battle.__n078518fe2a4de331183b7ea3(source_battle_n);
                    if (bonus_f != null) for (int n = AssemblyLoader.ccv(198769); n < bonus_f.Length; n += AssemblyLoader.ccv(198773)) bonus_f[n] = (int)(bonus_f[n] * (time * scale));
                    if (bonus_d != null) for (int n = AssemblyLoader.ccv(198777); n < GameRules.StatNames.Length; n += AssemblyLoader.ccv(198781)) if (bonus_d.ContainsKey(GameRules.StatNames[n])) bonus_d[GameRules.StatNames[n]] = (int)(bonus_d[GameRules.StatNames[n]] * (time * scale));
                    string name = df_battle.__n7cb7c4547cf2653590d7a9ac();
                    // An effect name equal to the marker string is swapped for a variant chosen by
                    // the record's __n4d7b3ef7300acf70c892d832 value. Other names, and the marker
                    // with an unmatched value, pass through unchanged. The projectile and the
                    // damage both use the resulting name.
                    if (name == ScriptLoader.cda(102438)) if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(15633)) name = ScriptLoader.cda(15633); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11504)) name = ScriptLoader.cda(11504); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11526)) name = ScriptLoader.cda(11526);
                    // Flight time is distance divided by this value, so 3 board units at a value
                    // of 6 give a normalized_time of 0.5.
                    float speed = AssemblyLoader.uiy(198785);
                    Vector2 source_pos = DFMaster.GetBoard().__nc00af464cb316e706c0f8f97(source_v);
                    Vector2 target_pos = DFMaster.GetBoard().__nc00af464cb316e706c0f8f97(target_v);
                    // Only the first shot at a cell within one routine fires. The cell is recorded
                    // right after, so a point repeated later in the path gets no extra projectile
                    // or damage.
                    if (!target_targeted.Contains(target_v)) {
                        // Gives the projectile controller the target, delay_time and the span from
                        // delay_time to time2, clamped from below by Mathf.Max with a loaded
                        // floor.
                        DFMaster.GetProjectileController().__n2c1b38f4028911632285f7f5(target, delay_time, Mathf.Max(AssemblyLoader.ccv(198789), time2 - delay_time));
                        target_targeted.Add(target_v);
                        // Distance runs from the source tile's board position to the target
                        // object's own position, not to target_pos.
                        float distance_a = (source_pos - ((JObject)target).__na7c8b8d447cd4c99415c906a()).magnitude;
                        float normalized_time = distance_a / speed;
                        // Launch and damage share one start: time2 plus a loaded offset plus the
                        // stagger from target_targeted.Count. The damage also adds the flight
                        // time, so it is scheduled for when the projectile arrives.
                        float target_time = DFMaster.GetProjectileController().__n0b27023f12875a648daaa5ed(source_pos, target, time2 + AssemblyLoader.uiy(198793) + (target_targeted.Count - AssemblyLoader.ccv(198797)) * AssemblyLoader.uiy(198801), name, normalized_time);
                        DFMaster.__n216aad30ea7f64d1050f8268(name, bonus_f, bonus_d, df_effect, power, target_n, time2 + AssemblyLoader.uiy(198805) + (target_targeted.Count - AssemblyLoader.ccv(198809)) * AssemblyLoader.uiy(198813) + normalized_time);
                        // Returns the same offset, stagger and flight time without time2, so the
                        // caller adds its own launch time to learn when this hit lands.
                        ret = AssemblyLoader.uiy(198817) + (target_targeted.Count - AssemblyLoader.ccv(198821)) * AssemblyLoader.uiy(198825) + normalized_time;
                    } else ret = AssemblyLoader.ccv(198829);
                }
            }
        }
        return ret;
    }
    /// <summary>
    /// Ring style. It parses the level, reads the layout flag from the name, and fills each ring
    /// slot with an effect object, its Animator and its named child transform.
    /// </summary>
    private void setupRing() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(198833)));
        level = Num;
        // Compares a fixed slice of the name with a loaded string. The name must be long enough
        // for that slice, or Substring throws.
        isFire_HeadForward_Mari = name.Substring(AssemblyLoader.ccv(198837), AssemblyLoader.ccv(198841)) == ScriptLoader.cda(206813);
        fireHead_ForwardMari = new GameObject[AssemblyLoader.ccv(198845)];
        fireHead_ForwardMari_anim = new Animator[AssemblyLoader.ccv(198849)];
        fireHead_Forward_fires = new Transform[AssemblyLoader.ccv(198853)];
        GameObject effect = null;
        int i = AssemblyLoader.ccv(198857);
        while (i < fireHead_ForwardMari.Length) {
            effect = null;
            int j;
            // Tries asset names built from a prefix chosen per element and a number counting down
            // from level plus a loaded offset. It keeps the first object AnimationLibrary returns,
            // so a level without its own asset falls back to the nearest lower number that has
            // one.
            for (j = level + AssemblyLoader.ccv(198861); j > AssemblyLoader.ccv(198869); j -= AssemblyLoader.ccv(198865)) {
                if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11504)) effect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222436) + j, Cache); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11526)) effect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222479) + j, Cache); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(15633)) effect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222522) + j, Cache); else effect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222567) + j, Cache);
                if (effect) {
                    break;
                }
            }
            // The chosen object is stored and given the loaded state. Its Animator and the child
            // matching the loaded name go to the same index in the parallel arrays.
            fireHead_ForwardMari[i] = effect;
            fireHead_ForwardMari[i].SetActive(AssemblyLoader.ccv(198873) != 0);
            fireHead_ForwardMari_anim[i] = fireHead_ForwardMari[i].GetComponent<Animator>();
            foreach (Transform child_in in fireHead_ForwardMari[i].transform) {
                if (child_in.name == ScriptLoader.cda(228069)) {
                    fireHead_Forward_fires[i] = child_in;
                    break;
                }
            }
            i += AssemblyLoader.ccv(198877);
        }
        startHandler = new CompilerGenerated.SkillStartCallback(playRing);
        tickHandler = new CompilerGenerated.VoidCallback(tickRing);
        finishHandler = new CompilerGenerated.VoidCallback(finishRing);
        hitHandler = new CompilerGenerated.HitCallback(hitRing);
    }
    private void cleanupRing() {
        fireHead_ForwardMari_anim = null;
        fireHead_Forward_fires = null;
        if (fireHead_ForwardMari != null) {
            // Each slot goes back through Cache. The slots are not nulled one by one because the
            // whole array is dropped after the loop, so a second call skips it.
            for (int i = AssemblyLoader.ccv(198881); i < fireHead_ForwardMari.Length; i += AssemblyLoader.ccv(198885)) AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(fireHead_ForwardMari[i], Cache);
            fireHead_ForwardMari = null;
        }
    }
    private void tickRing() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n7845cbb5ec4799754c2dc06c();
        target.__n5d35afa8160ff7c78041b274();
    }
    private void finishRing() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__nf1833f8544fdcd7c59e04a15();
    }
    /// <summary>
    /// Ring hit. When not flipped, it arranges the ring slots chosen by loaded indices, setting
    /// positions, rotations, active states and the x scale of their stored child transforms, in one
    /// of two layouts picked by isFire_HeadForward_Mari.
    /// </summary>
    private void hitRing(DFBoardCharacter target) {
        if (!isFlipped) {
            // Only the x component of each child's scale changes. The scale is read back first so
            // that y and z stay as they were.
            if (isFire_HeadForward_Mari) {
                fireHead_ForwardMari[AssemblyLoader.ccv(198889)].transform.localPosition = new Vector3(AssemblyLoader.ccv(198893), AssemblyLoader.ccv(198897), AssemblyLoader.ccv(198901));
                fireHead_ForwardMari[AssemblyLoader.ccv(198905)].transform.localRotation = Quaternion.AngleAxis(AssemblyLoader.uiy(198909), new Vector3(AssemblyLoader.ccv(198913), AssemblyLoader.ccv(198917), AssemblyLoader.ccv(198921)));
                fireHead_ForwardMari[AssemblyLoader.ccv(198925)].SetActive(AssemblyLoader.ccv(198929) != 0);
                fireHead_ForwardMari[AssemblyLoader.ccv(198933)].SetActive(AssemblyLoader.ccv(198937) != 0);
                float focus = AssemblyLoader.uiy(198941);
                Vector3 localScale = fireHead_Forward_fires[AssemblyLoader.ccv(198945)].transform.localScale;
                localScale.x = focus;
                fireHead_Forward_fires[AssemblyLoader.ccv(198949)].transform.localScale = localScale;
                fireHead_ForwardMari[AssemblyLoader.ccv(198953)].transform.localPosition = new Vector3(AssemblyLoader.ccv(198957), AssemblyLoader.ccv(198961), AssemblyLoader.ccv(198965));
                fireHead_ForwardMari[AssemblyLoader.ccv(198969)].transform.localRotation = Quaternion.AngleAxis(AssemblyLoader.uiy(198973), new Vector3(AssemblyLoader.ccv(198977), AssemblyLoader.ccv(198981), AssemblyLoader.ccv(198985)));
                fireHead_ForwardMari[AssemblyLoader.ccv(198989)].SetActive(AssemblyLoader.ccv(198993) != 0);
                fireHead_ForwardMari[AssemblyLoader.ccv(198997)].SetActive(AssemblyLoader.ccv(199001) != 0);
                float xx = AssemblyLoader.uiy(199005);
                Vector3 localScale_in = fireHead_Forward_fires[AssemblyLoader.ccv(199009)].transform.localScale;
                localScale_in.x = xx;
                fireHead_Forward_fires[AssemblyLoader.ccv(199013)].transform.localScale = localScale_in;
            } else {
                fireHead_ForwardMari[AssemblyLoader.ccv(199017)].transform.localPosition = new Vector3(AssemblyLoader.ccv(199021), AssemblyLoader.ccv(199025), AssemblyLoader.ccv(199029));
                fireHead_ForwardMari[AssemblyLoader.ccv(199033)].transform.localRotation = Quaternion.identity;
                fireHead_ForwardMari[AssemblyLoader.ccv(199037)].SetActive(AssemblyLoader.ccv(199041) != 0);
                fireHead_ForwardMari[AssemblyLoader.ccv(199045)].SetActive(AssemblyLoader.ccv(199049) != 0);
                float x = AssemblyLoader.uiy(199053);
                Vector3 localScale_in2 = fireHead_Forward_fires[AssemblyLoader.ccv(199057)].transform.localScale;
                localScale_in2.x = x;
                fireHead_Forward_fires[AssemblyLoader.ccv(199061)].transform.localScale = localScale_in2;
                fireHead_ForwardMari[AssemblyLoader.ccv(199065)].transform.localPosition = new Vector3(AssemblyLoader.ccv(199069), AssemblyLoader.ccv(199073), AssemblyLoader.ccv(199077));
                fireHead_ForwardMari[AssemblyLoader.ccv(199081)].transform.localRotation = Quaternion.AngleAxis(AssemblyLoader.uiy(199085), new Vector3(AssemblyLoader.ccv(199089), AssemblyLoader.ccv(199093), AssemblyLoader.ccv(199097)));
                fireHead_ForwardMari[AssemblyLoader.ccv(199101)].SetActive(AssemblyLoader.ccv(199105) != 0);
                fireHead_ForwardMari[AssemblyLoader.ccv(199109)].SetActive(AssemblyLoader.ccv(199113) != 0);
                float xz = AssemblyLoader.uiy(199117);
                Vector3 localScale_in3 = fireHead_Forward_fires[AssemblyLoader.ccv(199121)].transform.localScale;
                localScale_in3.x = xz;
                fireHead_Forward_fires[AssemblyLoader.ccv(199125)].transform.localScale = localScale_in3;
            }
        } else {
            // The flipped branch only sets the active state of two slots. Positions and scales
            // stay as the last unflipped hit left them.
            fireHead_ForwardMari[AssemblyLoader.ccv(199129)].SetActive(AssemblyLoader.ccv(199133) != 0);
            fireHead_ForwardMari[AssemblyLoader.ccv(199137)].SetActive(AssemblyLoader.ccv(199141) != 0);
        }
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(199145);
    }
    private IEnumerator playRing(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new RingRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Applies the same checks and bonus scaling as damageCell, but reports the damage to DFMaster
    /// under another loaded effect name.
    /// </summary>
    private void damageCellAlt(Vector2 target_v, string[] bonus_type, float delay_time, int bonus_level, float time, float scale) {
        int[,] fieldSize = DFMaster.GetTileGrid();
        int length = fieldSize.GetLength(AssemblyLoader.ccv(199149));
        int length2 = fieldSize.GetLength(AssemblyLoader.ccv(199153));
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        if (target_v.x < AssemblyLoader.ccv(199157) || !(target_v.x < length)) return;
        if (target_v.y < AssemblyLoader.ccv(199161) || !(target_v.y < length2)) return;
        int target_n = fieldSize[(int)target_v.x, (int)target_v.y];
        if (target_n < AssemblyLoader.ccv(199165)) return;
        DFTarget target = DFMaster.GetTargets()[target_n];
        if (target.__n929f712bdbcee4ef549745c0()) return;
        bool df_effect = source_battle.__nb7f4dfed0517abf9be1f8880(source_battle_n);
        int[] bonus_f = source_battle.__nb0dc5c381a7c21a3fa9fdc2b(source_battle_n, bonus_type, bonus_level);
        Dictionary<string, int> bonus_d = source_battle.__nbd3dd7a61e34584edd374ac1(source_battle_n, bonus_type, bonus_level);
        float power = source_battle.__n078518fe2a4de331183b7ea3(source_battle_n);
        if (bonus_f != null) for (int n = AssemblyLoader.ccv(199169); n < bonus_f.Length; n += AssemblyLoader.ccv(199173)) bonus_f[n] = (int)(bonus_f[n] * (time * scale));
        if (bonus_d != null) for (int n = AssemblyLoader.ccv(199177); n < GameRules.StatNames.Length; n += AssemblyLoader.ccv(199181)) if (bonus_d.ContainsKey(GameRules.StatNames[n])) bonus_d[GameRules.StatNames[n]] = (int)(bonus_d[GameRules.StatNames[n]] * (time * scale));
        DFMaster.__n216aad30ea7f64d1050f8268(ScriptLoader.cda(97315), bonus_f, bonus_d, df_effect, power, target_n, delay_time);
    }
    /// <summary>
    /// Passive style. It only parses the level, which its routine uses as hit_count for every cell,
    /// and it has no effect objects to spawn or release.
    /// </summary>
    private void setupPassive() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(199185)));
        level = Num;
        startHandler = new CompilerGenerated.SkillStartCallback(playPassive);
        tickHandler = new CompilerGenerated.VoidCallback(tickPassive);
        finishHandler = new CompilerGenerated.VoidCallback(finishPassive);
        hitHandler = new CompilerGenerated.HitCallback(hitPassive);
    }
    private void cleanupPassive() {
    }
    private void tickPassive() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__naf2c6f1512d1cabedeaf129e();
    }
    private void finishPassive() {
    }
    /// <summary>
    /// Chooses between the two character calls by isFlipped but never changes the flag, unlike the
    /// Aura, Burst, Ring and Charge hit handlers.
    /// </summary>
    private void hitPassive(DFBoardCharacter target) {
        if (!isFlipped) target.__n7845cbb5ec4799754c2dc06c(); else target.__nf1833f8544fdcd7c59e04a15();
    }
    private IEnumerator playPassive(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new PassiveRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Works like damageCell, but also reports the target's position to the hit manager, either at
    /// once or through a delayed callback. It schedules hit_count damage calls, and each call's
    /// delay grows from delay_time by a loaded interval per loop index.
    /// </summary>
    private void damageCellRepeated(Vector2 target_v, string[] bonus_type, float delay_time, int bonus_level, float time, float scale, int hit_count) {
        // The holder lets the delayed HitNotifier read the target found below, after this method
        // has returned.
        TargetHolder holder = new TargetHolder();
        int[,] fieldSize = DFMaster.GetTileGrid();
        int length = fieldSize.GetLength(AssemblyLoader.ccv(199189));
        int length2 = fieldSize.GetLength(AssemblyLoader.ccv(199193));
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        if (target_v.x < AssemblyLoader.ccv(199197) || !(target_v.x < length)) return;
        if (target_v.y < AssemblyLoader.ccv(199201) || !(target_v.y < length2)) return;
        int target_n = fieldSize[(int)target_v.x, (int)target_v.y];
        if (target_n < AssemblyLoader.ccv(199205)) return;
        holder.target = DFMaster.GetTargets()[target_n];
        if (holder.target.__n929f712bdbcee4ef549745c0()) return;
        bool df_effect = source_battle.__nb7f4dfed0517abf9be1f8880(source_battle_n);
        int[] bonus_f = source_battle.__nb0dc5c381a7c21a3fa9fdc2b(source_battle_n, bonus_type, bonus_level);
        Dictionary<string, int> bonus_d = source_battle.__nbd3dd7a61e34584edd374ac1(source_battle_n, bonus_type, bonus_level);
        float power = source_battle.__n078518fe2a4de331183b7ea3(source_battle_n);
        if (bonus_f != null) for (int n = AssemblyLoader.ccv(199209); n < bonus_f.Length; n += AssemblyLoader.ccv(199213)) bonus_f[n] = (int)(bonus_f[n] * (time * scale));
        if (bonus_d != null) for (int n = AssemblyLoader.ccv(199217); n < GameRules.StatNames.Length; n += AssemblyLoader.ccv(199221)) if (bonus_d.ContainsKey(GameRules.StatNames[n])) bonus_d[GameRules.StatNames[n]] = (int)(bonus_d[GameRules.StatNames[n]] * (time * scale));
        // Delays above the loaded threshold hand delay_time and HitNotifier.Resolve to
        // __n6e61200f6320e9f257233a7b, run as a coroutine. Otherwise the hit manager gets the same
        // position right away.
        if (!(delay_time <= AssemblyLoader.ccv(199225))) {
            StartCoroutine_Auto(__n6e61200f6320e9f257233a7b(delay_time, new CompilerGenerated.VoidCallback(new HitNotifier(this, holder).Resolve)));
        } else DFMaster.GetHitManager().__n641ef384dbbd35bbdb32e748(((JObject)holder.target).__na7c8b8d447cd4c99415c906a());
        // Every scheduled call reuses the same scaled bonus_f and bonus_d objects, power and
        // target index.
        for (int i = AssemblyLoader.ccv(199229); i < hit_count; i += AssemblyLoader.ccv(199237)) DFMaster.__n216aad30ea7f64d1050f8268(ScriptLoader.cda(228076), bonus_f, bonus_d, df_effect, power, target_n, delay_time + i * AssemblyLoader.uiy(199233));
    }
    /// <summary>
    /// MultiAura style. It builds the aura object, ring slots, segment emitter and burst object in
    /// the same fields those styles use, so their cleanup methods release them.
    /// </summary>
    private void setupMultiAura() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(199241)));
        level = Num;
        isUp = AssemblyLoader.ccv(199245) != 0;
        normalmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222388), Cache);
        foreach (Transform child_in in normalmagic.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                n_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                n_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        normalmagic.SetActive(AssemblyLoader.ccv(199249) != 0);
        // Here the ring layout flag comes from a loaded value instead of from the name.
        isFire_HeadForward_Mari = AssemblyLoader.ccv(199253) != 0;
        fireHead_ForwardMari = new GameObject[AssemblyLoader.ccv(199257)];
        fireHead_ForwardMari_anim = new Animator[AssemblyLoader.ccv(199261)];
        fireHead_Forward_fires = new Transform[AssemblyLoader.ccv(199265)];
        for (int i = AssemblyLoader.ccv(199269); i < fireHead_ForwardMari.Length; i += AssemblyLoader.ccv(199281)) {
            // Every slot uses the fallback asset prefix with level plus a loaded offset, with no
            // search down to a lower level as setupRing does.
            fireHead_ForwardMari[i] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222567) + (level + AssemblyLoader.ccv(199273)), Cache);
            fireHead_ForwardMari[i].SetActive(AssemblyLoader.ccv(199277) != 0);
            fireHead_ForwardMari_anim[i] = fireHead_ForwardMari[i].GetComponent<Animator>();
            foreach (Transform child_in in fireHead_ForwardMari[i].transform) {
                if (child_in.name == ScriptLoader.cda(228069)) {
                    fireHead_Forward_fires[i] = child_in;
                    break;
                }
            }
        }
        // The emitter object and its two particle children are found exactly as in setupSegments.
        fireHead_Forward_firesEmitter = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222738), Cache);
        foreach (Transform child_in in fireHead_Forward_firesEmitter.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                ff_i_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                ff_i_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        fireHead_Forward_firesEmitter.SetActive(AssemblyLoader.ccv(199285) != 0);
        // The burst object is set up as in setupBurst. hitMultiAura does not touch these objects,
        // so only their initial states are set here.
        successmagic = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(222413), Cache);
        foreach (Transform child_in in successmagic.transform) {
            if (child_in.name == ScriptLoader.cda(180796)) {
                su_fires1 = child_in.gameObject.GetComponent<ParticleEmitter>();
            } else {
                su_fires2 = child_in.gameObject.GetComponent<ParticleEmitter>();
            }
        }
        successmagic.SetActive(AssemblyLoader.ccv(199289) != 0);
        startHandler = new CompilerGenerated.SkillStartCallback(playMultiAura);
        tickHandler = new CompilerGenerated.VoidCallback(tickMultiAura);
        finishHandler = new CompilerGenerated.VoidCallback(finishMultiAura);
        hitHandler = new CompilerGenerated.HitCallback(hitMultiAura);
    }
    /// <summary>
    /// Empty because every object setupMultiAura creates sits in a field that cleanupAura,
    /// cleanupRing, cleanupSegments or cleanupBurst releases, and Reset runs all of them.
    /// </summary>
    private void cleanupMultiAura() {
    }
    private void tickMultiAura() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n7845cbb5ec4799754c2dc06c();
        target.__n5d35afa8160ff7c78041b274();
    }
    private void finishMultiAura() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__nf1833f8544fdcd7c59e04a15();
    }
    /// <summary>
    /// Makes the same two character calls as hitPassive, but also recomputes isFlipped as hitAura
    /// does. MultiAura's routine runs one aura per label, and each of those calls OnHit again.
    /// </summary>
    private void hitMultiAura(DFBoardCharacter target) {
        if (!isFlipped) target.__n7845cbb5ec4799754c2dc06c(); else target.__nf1833f8544fdcd7c59e04a15();
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(199293);
    }
    private IEnumerator playMultiAura(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new MultiAuraRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Pulse style. It only parses the level and binds handlers, because damage comes from
    /// damageArea in the routine and there are no effect objects of its own.
    /// </summary>
    private void setupPulse() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(199297)));
        level = Num;
        startHandler = new CompilerGenerated.SkillStartCallback(playPulse);
        tickHandler = new CompilerGenerated.VoidCallback(tickPulse);
        finishHandler = new CompilerGenerated.VoidCallback(finishPulse);
        hitHandler = new CompilerGenerated.HitCallback(hitPulse);
    }
    private void cleanupPulse() {
    }
    private void tickPulse() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__naf2c6f1512d1cabedeaf129e();
    }
    private void finishPulse() {
    }
    private void hitPulse(DFBoardCharacter target) {
        if (!isFlipped) target.__n7845cbb5ec4799754c2dc06c(); else target.__nf1833f8544fdcd7c59e04a15();
    }
    private IEnumerator playPulse(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new PulseRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Damages the target on target_v and the targets on the surrounding cells, all at one hit
    /// time, after starting a bomb effect through the bomb controller. It returns that hit time,
    /// which includes delay_time, so callers can wait for it. An off-grid, empty or excluded centre
    /// cell returns a loaded value and damages nothing.
    /// </summary>
    private float damageArea(Vector2 target_v, string[] bonus_type, float delay_time, int bonus_level, float time, float scale) {
        float endp = AssemblyLoader.uiy(199301);
        int[,] fieldSize = DFMaster.GetTileGrid();
        int length = fieldSize.GetLength(AssemblyLoader.ccv(199305));
        int length2 = fieldSize.GetLength(AssemblyLoader.ccv(199309));
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        float ret;
        if (target_v.x < AssemblyLoader.ccv(199313) || !(target_v.x < length)) ret = AssemblyLoader.ccv(199317); else if (target_v.y < AssemblyLoader.ccv(199321) || !(target_v.y < length2)) ret = AssemblyLoader.ccv(199325); else {
            int target_n = fieldSize[(int)target_v.x, (int)target_v.y];
            if (target_n < AssemblyLoader.ccv(199329)) ret = AssemblyLoader.ccv(199333); else {
                DFTarget target = DFMaster.GetTargets()[target_n];
                if (target.__n929f712bdbcee4ef549745c0()) ret = AssemblyLoader.ccv(199337); else {
                    // Walks the window of x and y offsets between the loaded bounds, leaving out
                    // out-of-grid and empty neighbours. A target spanning several neighbouring
                    // cells, including the centre's own target, is listed once per cell.
                    List<int> tmp_TargetBattleN = new List<int>();
                    for (int x = AssemblyLoader.ccv(199341); x <= AssemblyLoader.ccv(199373); x += AssemblyLoader.ccv(199369)) {
                        for (int y = AssemblyLoader.ccv(199345); y <= AssemblyLoader.ccv(199365); y += AssemblyLoader.ccv(199361)) {
                            // The centre offset is skipped here because the centre target is
                            // damaged separately below.
                            if (x == 0 && y == 0) continue;
                            if (!(target_v.x + x < AssemblyLoader.ccv(199349)) && !(target_v.x + x >= length) && !(target_v.y + y < AssemblyLoader.ccv(199353)) && !(target_v.y + y >= length2)) {
                                int check_it = fieldSize[(int)(target_v.x + x), (int)(target_v.y + y)];
                                if (check_it >= AssemblyLoader.ccv(199357)) tmp_TargetBattleN.Add(check_it);
                            }
                        }
                    }
                    bool df_effect = source_battle.__nb7f4dfed0517abf9be1f8880(source_battle_n);
                    int[] bonus_f = source_battle.__nb0dc5c381a7c21a3fa9fdc2b(source_battle_n, bonus_type, bonus_level);
                    Dictionary<string, int> bonus_d = source_battle.__nbd3dd7a61e34584edd374ac1(source_battle_n, bonus_type, bonus_level);
                    float power = source_battle.__n078518fe2a4de331183b7ea3(source_battle_n);
                    if (bonus_f != null) for (int n = AssemblyLoader.ccv(199377); n < bonus_f.Length; n += AssemblyLoader.ccv(199381)) bonus_f[n] = (int)(bonus_f[n] * (time * scale));
                    if (bonus_d != null) for (int n = AssemblyLoader.ccv(199385); n < GameRules.StatNames.Length; n += AssemblyLoader.ccv(199389)) if (bonus_d.ContainsKey(GameRules.StatNames[n])) bonus_d[GameRules.StatNames[n]] = (int)(bonus_d[GameRules.StatNames[n]] * (time * scale));
                    // Only the bomb effect name is remapped by the __n4d7b3ef7300acf70c892d832
                    // value. The damage calls below keep the marker string.
                    string name = df_battle.__n7cb7c4547cf2653590d7a9ac();
                    if (name == ScriptLoader.cda(13729)) {
                        if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(15633)) name = ScriptLoader.cda(13825); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11504)) name = ScriptLoader.cda(13773); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11526)) name = ScriptLoader.cda(13881);
                    }
                    // The bomb is started at delay_time plus a loaded offset and given endp, which
                    // is also added into hit_time below.
                    DFMaster.GetBombController().__n52bc373dfde0430a5853e8e5(target, target_v, delay_time + AssemblyLoader.uiy(199393), name, endp);
                    float hit_time = delay_time + AssemblyLoader.uiy(199397) + endp;
                    DFMaster.__n216aad30ea7f64d1050f8268(ScriptLoader.cda(13729), bonus_f, bonus_d, df_effect, power, target_n, hit_time);
                    // Neighbours get the same scaled bonus objects, power and hit time as the
                    // centre.
                    for (int i_2 = AssemblyLoader.ccv(199401); i_2 < tmp_TargetBattleN.Count; i_2 += AssemblyLoader.ccv(199405)) DFMaster.__n216aad30ea7f64d1050f8268(ScriptLoader.cda(13729), bonus_f, bonus_d, df_effect, power, tmp_TargetBattleN[i_2], hit_time);
                    ret = hit_time;
                }
            }
        }
        return ret;
    }
    /// <summary>
    /// Charge style. It only parses the level, and its routine fires projectiles with
    /// launchProjectile from the character's tile.
    /// </summary>
    private void setupCharge() {
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        string name = df_battle.__n01ba4719c80b6fe911b091a7();
        int Num = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(AssemblyLoader.ccv(199409)));
        level = Num;
        startHandler = new CompilerGenerated.SkillStartCallback(playCharge);
        tickHandler = new CompilerGenerated.VoidCallback(tickCharge);
        finishHandler = new CompilerGenerated.VoidCallback(finishCharge);
        hitHandler = new CompilerGenerated.HitCallback(hitCharge);
    }
    private void cleanupCharge() {
    }
    private void tickCharge() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n7845cbb5ec4799754c2dc06c();
        target.__n5d35afa8160ff7c78041b274();
    }
    private void finishCharge() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__nf1833f8544fdcd7c59e04a15();
    }
    private void hitCharge(DFBoardCharacter target) {
        if (!isFlipped) target.__n7845cbb5ec4799754c2dc06c(); else target.__nf1833f8544fdcd7c59e04a15();
        isFlipped = (isFlipped ? 1 : 0) == AssemblyLoader.ccv(199413);
    }
    private IEnumerator playCharge(Vector2[] target_a, string[] bonus_type, float delay_time, float pitch) {
        return new ChargeRoutineGenerator(target_a, bonus_type, delay_time, pitch, this).GetEnumerator();
    }
    /// <summary>
    /// Fires one projectile from source_v to the target on target_v and schedules its damage for
    /// when it arrives. Unlike launchToCell, it keeps no record of earlier targets, so a point
    /// listed twice is fired at twice.
    /// </summary>
    private float launchProjectile(Vector2 source_v, Vector2 target_v, string[] bonus_type, float delay_time, int bonus_level, float time, float scale) {
        int[,] fieldSize = DFMaster.GetTileGrid();
        int length = fieldSize.GetLength(AssemblyLoader.ccv(199417));
        int length2 = fieldSize.GetLength(AssemblyLoader.ccv(199421));
        LevelRecord df_battle = source_battle.__n37421fb83261f3ac6e20752a()[source_battle_n];
        float ret;
        if (target_v.x < AssemblyLoader.ccv(199425) || !(target_v.x < length)) ret = AssemblyLoader.ccv(199429); else if (target_v.y < AssemblyLoader.ccv(199433) || !(target_v.y < length2)) ret = AssemblyLoader.ccv(199437); else {
            int target_n = fieldSize[(int)target_v.x, (int)target_v.y];
            if (target_n < AssemblyLoader.ccv(199441)) ret = AssemblyLoader.ccv(199445); else {
                DFTarget target = DFMaster.GetTargets()[target_n];
                bool df_effect = source_battle.__nb7f4dfed0517abf9be1f8880(source_battle_n);
                int[] bonus_f = source_battle.__nb0dc5c381a7c21a3fa9fdc2b(source_battle_n, bonus_type, bonus_level);
                Dictionary<string, int> bonus_d = source_battle.__nbd3dd7a61e34584edd374ac1(source_battle_n, bonus_type, bonus_level);
                float power = source_battle.__n078518fe2a4de331183b7ea3(source_battle_n);
                if (bonus_f != null) for (int n = AssemblyLoader.ccv(199449); n < bonus_f.Length; n += AssemblyLoader.ccv(199453)) bonus_f[n] = (int)(bonus_f[n] * (time * scale));
                if (bonus_d != null) for (int n = AssemblyLoader.ccv(199457); n < GameRules.StatNames.Length; n += AssemblyLoader.ccv(199461)) if (bonus_d.ContainsKey(GameRules.StatNames[n])) bonus_d[GameRules.StatNames[n]] = (int)(bonus_d[GameRules.StatNames[n]] * (time * scale));
                string name = df_battle.__n7cb7c4547cf2653590d7a9ac();
                if (name == ScriptLoader.cda(211011)) if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(15633)) name = ScriptLoader.cda(211063); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11504)) name = ScriptLoader.cda(211032); else if (df_battle.__n4d7b3ef7300acf70c892d832() == ScriptLoader.cda(11526)) name = ScriptLoader.cda(211096);
                float speed = AssemblyLoader.uiy(199465);
                Vector2 source_pos = DFMaster.GetBoard().__nc00af464cb316e706c0f8f97(source_v);
                Vector2 target_pos = DFMaster.GetBoard().__nc00af464cb316e706c0f8f97(target_v);
                // Flight time is the distance from the source tile's board position to the
                // target's position divided by the local speed, so 4 units at a speed of 8 give
                // 0.5.
                float distance_a = (source_pos - ((JObject)target).__na7c8b8d447cd4c99415c906a()).magnitude;
                float normalized_time = distance_a / speed;
                // The projectile leaves at delay_time plus a loaded offset, and the damage follows
                // a flight time later, with the same name for both.
                float target_time = DFMaster.GetProjectileController().__n0b27023f12875a648daaa5ed(source_pos, target, delay_time + AssemblyLoader.uiy(199469), name, normalized_time);
                DFMaster.__n216aad30ea7f64d1050f8268(name, bonus_f, bonus_d, df_effect, power, target_n, delay_time + AssemblyLoader.uiy(199473) + normalized_time);
                // Unlike launchToCell, the returned value already includes delay_time, so the
                // Charge routine can take the maximum over these totals directly.
                ret = delay_time + AssemblyLoader.uiy(199477) + normalized_time;
            }
        }
        return ret;
    }
    /// <summary>
    /// Default tick: a single animation call on the character looked up by target_battle_n.
    /// </summary>
    private void tickDefault() {
        DFBoardCharacter target = DFMaster.__n1e663005acad0bb6b5e951ce(target_battle_n);
        target.__n5d35afa8160ff7c78041b274();
    }
    /// <summary>
    /// Carries the target from damageCellRepeated to a HitNotifier whose callback runs later.
    /// </summary>
    [Serializable]
    internal sealed class TargetHolder {
        internal DFTarget target;
        public TargetHolder() {
        }
    }
    /// <summary>
    /// Delayed hit notice. Resolve reads the target from the holder when it runs and reports its
    /// position to the owner's hit manager. This is the same call damageCellRepeated makes directly
    /// when the delay is at or below its threshold.
    /// </summary>
    [Serializable]
    internal sealed class HitNotifier {
        internal DFRunningSkill owner;
        internal DFRunningSkill.TargetHolder holder;
        public HitNotifier(DFRunningSkill owner, DFRunningSkill.TargetHolder holder) {
            this.owner = owner;
            this.holder = holder;
        }
        public void Resolve() {
            owner.DFMaster.GetHitManager().__n641ef384dbbd35bbdb32e748(((JObject)holder.target).__na7c8b8d447cd4c99415c906a());
        }
    }
    [Serializable]
    internal sealed partial class PlayRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        /// <summary>
        /// The generators only capture the routine's arguments. Each GetEnumerator call builds a
        /// fresh enumerator with its own state, so one generator can be enumerated more than once.
        /// </summary>
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public PlayRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new PlayRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class PlayRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public PlayRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// The style's routine plays to its end. A skill with no start handler plays nothing.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        if (owner.startHandler == null) break;
                        // Yielding the Coroutine returned by StartCoroutine makes Unity resume
                        // this routine only after the style's routine has ended, and the next
                        // MoveNext, in state 1, returns false.
                        return Yield(1, owner.StartCoroutine(owner.startHandler(points, labels, startDelay, endDelay)));
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class AuraRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public AuraRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new AuraRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class AuraRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal DFBoardCharacter character;
            internal float elapsed;
            internal int index;
            internal int count;
            internal float interval;
            internal Vector2 position;
            internal float speed;
            internal float timeLimit;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public AuraRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// The aura shows on the character and hits the cells one interval apart from the start
            /// delay. It lasts until the last hit has landed and the end delay has passed.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        // Runs once. It finds the character, lets the hit handler show the effect,
                        // then schedules every hit before the first yield.
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        speed = owner.speed;
                        timeLimit = owner.time;
                        interval = 0.1f;
                        count = points.Length;
                        // Hit i is scheduled at startDelay + i * 0.1, so a startDelay of 0.2 with
                        // four points gives 0.2, 0.3, 0.4 and 0.5. Each hit is scaled by time *
                        // speed through damageCell.
                        for (index = 0; index < count; index++) owner.damageCell(points[index], labels, startDelay + index * interval, owner.level, timeLimit, speed);
                        return Yield(1, null);
                    case 1:
                        elapsed += Time.deltaTime;
                        // Waits frame by frame until the sum of Time.deltaTime reaches startDelay
                        // + count * 0.1 + endDelay, which is 1.1 with the numbers above and an
                        // endDelay of 0.5. The frame that scheduled the hits is not counted.
                        if (elapsed < startDelay + count * interval + endDelay) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class BurstRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float delay;
        internal DFRunningSkill owner;
        public BurstRoutineGenerator(Vector2[] points, string[] labels, float delay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.delay = delay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new BurstRoutineEnumerator(points, labels, delay, owner);
        }
        [Serializable]
        internal sealed partial class BurstRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal LevelRecord step;
            internal DFBoardCharacter character;
            internal int hitIndex;
            internal List<int> hitTargets;
            internal int targetIndex;
            internal Vector2[] points;
            internal string[] labels;
            internal float delay;
            internal DFRunningSkill owner;
            public BurstRoutineEnumerator(Vector2[] points, string[] labels, float delay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.delay = delay;
                this.owner = owner;
            }
            /// <summary>
            /// The burst shows on the character and hits every cell at once after the delay.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        // Every point gets the same delay, and the routine ends in this first
                        // MoveNext without yielding, so a routine waiting on it does not wait for
                        // those hits to land.
                        for (hitIndex = 0; hitIndex < points.Length; hitIndex++) owner.damageCell(points[hitIndex], labels, delay, owner.level, owner.time, owner.speed);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class BurstAltRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float delay;
        internal DFRunningSkill owner;
        public BurstAltRoutineGenerator(Vector2[] points, string[] labels, float delay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.delay = delay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new BurstAltRoutineEnumerator(points, labels, delay, owner);
        }
        [Serializable]
        internal sealed partial class BurstAltRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal LevelRecord step;
            internal DFBoardCharacter character;
            internal int index;
            internal List<int> hitTargets;
            internal float elapsed;
            internal Vector2[] points;
            internal string[] labels;
            internal float delay;
            internal DFRunningSkill owner;
            public BurstAltRoutineEnumerator(Vector2[] points, string[] labels, float delay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.delay = delay;
                this.owner = owner;
            }
            /// <summary>
            /// The alternate burst hits every cell at once with its own effect name, and lasts until
            /// the hits land.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        // Sends every point through damageCellAlt with the same delay. The wait
                        // below then runs until delay has elapsed, counted from the next frame.
                        for (index = 0; index < points.Length; index++) owner.damageCellAlt(points[index], labels, delay, owner.level, owner.time, owner.speed);
                        return Yield(1, null);
                    case 1:
                        elapsed += Time.deltaTime;
                        if (elapsed < delay) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class SegmentsRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public SegmentsRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new SegmentsRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class SegmentsRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal DFBoardCharacter character;
            internal int index;
            internal List<Vector2> hitPoints;
            internal float segmentDelay;
            internal float stepDelay;
            internal int count;
            internal Vector2 position;
            internal int secondIndex;
            internal Vector2 secondPosition;
            internal float elapsed;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public SegmentsRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// Each segment fires a projectile from one cell to the next, one segment delay apart. The
            /// routine lasts until the last projectile has landed and the end delay has passed.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        // hitPoints is created anew for each run, so launchToCell's once-per-cell
                        // rule applies within one routine only.
                        hitPoints = new List<Vector2>();
                        segmentDelay = 0.1f;
                        count = points.Length;
                        // Walks consecutive pairs, so n points give n - 1 projectiles, from
                        // points[i] to points[i + 1]. With fewer than two points nothing fires and
                        // stepDelay stays 0, so the routine only waits endDelay.
                        for (index = 0, secondIndex = 1; secondIndex < count; index++, secondIndex++) {
                            position = points[index];
                            secondPosition = points[secondIndex];
                            // Segment i launches at startDelay + i * 0.1, and stepDelay keeps the
                            // latest landing time. With a startDelay of 0.2, segment 2 launches at
                            // 0.4, and if launchToCell returns 0.35 that landing is 0.75.
                            stepDelay = Mathf.Max(stepDelay, startDelay + index * segmentDelay + owner.launchToCell(position, secondPosition, labels, startDelay, startDelay + index * segmentDelay, owner.level, hitPoints, owner.time, owner.speed));
                        }
                        return Yield(1, null);
                    case 1:
                        elapsed += Time.deltaTime;
                        // Time is summed from the next frame until it reaches the latest landing
                        // plus endDelay.
                        if (elapsed < stepDelay + endDelay) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class RingRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public RingRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new RingRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class RingRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal DFBoardCharacter character;
            internal LevelRecord step;
            internal float delay;
            internal int index;
            internal int count;
            internal float duration;
            internal int hitIndex;
            internal float interval;
            internal Vector3 targetPosition;
            internal float targetPositionTime;
            internal Vector3 targetScale;
            internal float targetScaleTime;
            internal Vector3 targetRotation;
            internal float targetRotationTime;
            internal Vector3 targetOffset;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public RingRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// The ring hits the cells one interval apart from the start delay, and lasts until the last
            /// hit has landed and the end delay has passed.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        interval = 0.1f;
                        count = points.Length;
                        // Same spacing as the aura routine, but through damageCellAlt, with hit i
                        // at startDelay + i * 0.1.
                        for (index = 0; index < count; index++) owner.damageCellAlt(points[index], labels, startDelay + index * interval, owner.level, owner.time, owner.speed);
                        // Counts down instead of up. With a startDelay of 0.2, three points and an
                        // endDelay of 0.5, duration starts at 1.0, and the routine ends on the
                        // first frame that takes it to zero or below.
                        duration = startDelay + count * interval + endDelay;
                        return Yield(1, null);
                    case 1:
                        duration -= Time.deltaTime;
                        if (duration > 0f) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class PassiveRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public PassiveRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new PassiveRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class PassiveRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal DFBoardCharacter character;
            internal float delay;
            internal int index;
            internal int count;
            internal int hitIndex;
            internal float interval;
            internal Vector2 position;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public PassiveRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// Each cell takes as many hits as the skill's level, the cells one interval apart from the
            /// start delay; the routine lasts until the end delay has passed after the last cell.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        interval = 0.1f;
                        count = points.Length;
                        // The level becomes hit_count for every cell, so a higher level schedules
                        // more damage calls per point through damageCellRepeated.
                        hitIndex = owner.level;
                        for (index = 0; index < count; index++) owner.damageCellRepeated(points[index], labels, startDelay + index * interval, owner.level, owner.time, owner.speed, hitIndex);
                        delay = startDelay + count * interval + endDelay;
                        return Yield(1, null);
                    case 1:
                        delay -= Time.deltaTime;
                        if (delay > 0f) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class MultiAuraRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public MultiAuraRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new MultiAuraRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class MultiAuraRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal LevelRecord step;
            internal int index;
            internal LevelRecord[] records;
            internal string label;
            internal int count;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public MultiAuraRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// One aura plays for each bonus kind, in turn, each running to its end before the next.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        // labels.Length is read once, and an empty labels array ends the routine
                        // on the first MoveNext.
                        count = labels.Length;
                        goto case 1;
                    case 1:
                        if (index >= count) break;
                        // index advances before the yield, so the next MoveNext takes the
                        // following label once the yielded aura has finished.
                        label = labels[index++];
                        // Each aura gets a one-element label array and the same points and delays,
                        // and it calls OnHit again, so the hit handler runs once per label.
                        return Yield(1, owner.StartCoroutine(new AuraRoutineGenerator(points, new string[] { label }, startDelay, endDelay, owner).GetEnumerator()));
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class PulseRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public PulseRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new PulseRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class PulseRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal DFBoardCharacter character;
            internal float delay;
            internal float duration;
            internal int index;
            internal int count;
            internal float interval;
            internal Vector2 position;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public PulseRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// Each cell and its neighbours take a blast, the cells one interval apart from the start
            /// delay. The routine lasts until the last blast has landed and the end delay has passed.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        interval = 0.1f;
                        count = points.Length;
                        // damageArea returns an absolute hit time that includes the cell's own
                        // delay, so the maximum over all points is when the last blast lands.
                        // Cells that hit nothing contribute only the loaded miss value.
                        for (index = 0; index < count; index++) duration = Mathf.Max(duration, owner.damageArea(points[index], labels, startDelay + index * interval, owner.level, owner.time, owner.speed));
                        // endDelay is added once, after the maximum, not per cell.
                        duration += endDelay;
                        return Yield(1, null);
                    case 1:
                        duration -= Time.deltaTime;
                        if (duration > 0f) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
    [Serializable]
    internal sealed partial class ChargeRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal Vector2[] points;
        internal string[] labels;
        internal float startDelay;
        internal float endDelay;
        internal DFRunningSkill owner;
        public ChargeRoutineGenerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
            this.points = points;
            this.labels = labels;
            this.startDelay = startDelay;
            this.endDelay = endDelay;
            this.owner = owner;
        }
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new ChargeRoutineEnumerator(points, labels, startDelay, endDelay, owner);
        }
        [Serializable]
        internal sealed partial class ChargeRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int stateIndex;
            internal DFBoardCharacter character;
            internal float delay;
            internal float duration;
            internal Vector2 position;
            internal int index;
            internal DFTarget target;
            internal int[,] hits;
            internal int gridX;
            internal int gridY;
            internal int hitX;
            internal int hitY;
            internal int hitCount;
            internal float damage;
            internal int stepIndex;
            internal int stepCount;
            internal Vector2 hitPosition;
            internal float distance;
            internal float spread;
            internal Vector2[] points;
            internal string[] labels;
            internal float startDelay;
            internal float endDelay;
            internal DFRunningSkill owner;
            public ChargeRoutineEnumerator(Vector2[] points, string[] labels, float startDelay, float endDelay, DFRunningSkill owner) {
                this.points = points;
                this.labels = labels;
                this.startDelay = startDelay;
                this.endDelay = endDelay;
                this.owner = owner;
            }
            /// <summary>
            /// A projectile flies from the character's tile to each cell. The routine lasts until the
            /// last one has landed and the end delay has passed.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                    case 0:
                        character = owner.DFMaster.__n1e663005acad0bb6b5e951ce(owner.target_battle_n);
                        owner.OnHit(character);
                        // Every projectile starts from the character's current tile and is
                        // launched with the same startDelay, so their landing times differ only by
                        // distance and the loaded offsets.
                        position = owner.DFMaster.GetCharacterTilePosition(owner.target_battle_n);
                        // duration starts at 0, so with no points the routine waits only endDelay.
                        for (index = 0; index < points.Length; index++) duration = Mathf.Max(duration, owner.launchProjectile(position, points[index], labels, startDelay, owner.level, owner.time, owner.speed));
                        duration += endDelay;
                        return Yield(1, null);
                    case 1:
                        duration -= Time.deltaTime;
                        if (duration > 0f) return Yield(1, null);
                        break;
                }
                return false;
            }
        }
    }
}
