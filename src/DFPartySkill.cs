/*
 * Runs a party member's skill on the board. It keeps small pools of hidden sprites that are
 * claimed and released by index. It computes skill amounts from a LevelRecord and the board's
 * active PlayerStats layout, and it maps a skill id to the handler that deals damage, heals or
 * adds combo power. Each computation first checks for skill id E1 with a valid linked index; if
 * both hold, the linked record's skill curve and level are used instead. SetBoardMaster must run
 * before InitializeText and before any computation or handler, because they all read the board
 * master. While updating is on, Tick drives UpdateSkill, which steps a pending target first and
 * otherwise an active skill, and turns updating off once that step reports it is done.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Core;

/*////////////////////
スキル処理クラス
/*////////////////////

[System.Serializable]
public partial class DFPartySkill : JObject
{
    /// <summary>
    /// Pool of 20 animated sprites found by child name in Initialize; animatedSpriteInUse holds one
    /// claim flag per slot at the same index.
    /// </summary>
    private JAnimatedSprite[] animatedSprites;
    private bool[] animatedSpriteInUse;
    /// <summary>
    /// Pool of two plain sprites with their claim flags in spriteInUse, kept in parallel with the
    /// sprites in the same way as the animated pool.
    /// </summary>
    private JSprite[] sprites;
    private bool[] spriteInUse;
    /// <summary>
    /// The child named DamageRect, kept hidden in Initialize and again in ResetSprites.
    /// </summary>
    private JRectangle frameRectangle;
    /// <summary>
    /// Set only through SetBoardMaster; every stat computation and handler reads the active layout
    /// and targets through it.
    /// </summary>
    private DFBoardMaster boardMaster;
    /// <summary>
    /// The FieldUILayer found under the board's UI root, together with the DamageText child inside
    /// it; both are resolved in InitializeText.
    /// </summary>
    private JObject textRoot;
    private JDynamicText dynamicText;
    private GameObject effectObject;
    private GameObject highlightObject;
    private GameObject auraEffect;
    private GameObject[] auraEffects;
    private GameObject[] highlightObjects;
    /// <summary>
    /// When set, UpdateSkill steps the pending target and does not step the active skill;
    /// ResetSprites clears it.
    /// </summary>
    private bool isTargetPending;
    private bool isPlaying;
    /// <summary>
    /// Accumulates frame time while a skill is active.
    /// </summary>
    private float elapsedTime;
    private int currentIndex;
    private MotionModel[] slots;
    private int[] slotIndices;
    private float[] slotValues;
    private Vector2[] slotPositions;
    private GameObject glowEffect;
    private GameObject ringEffect;
    private GameObject[] ringEffects;
    private GameObject[] slotHighlights;
    private GameObject iconObject;
    private GameObject castVisual;
    private GameObject frameObject;
    private GameObject selectionObject;
    private int selectedIndex;
    private GameObject markerObject;
    private Transform markerTransform;
    /// <summary>
    /// Checked by UpdateSkill only when no target is pending; it is cleared when UpdateActiveSkill
    /// returns false, or by ResetSprites.
    /// </summary>
    private bool isSkillActive;
    private float skillTimer;
    private JObject skillRoot;
    private GameObject panelObject;
    private GameObject buttonObject;
    private GameObject buttonBackground;
    private GameObject buttonIcon;
    private GameObject buttonLabel;
    private GameObject buttonFrame;
    private GameObject[] buttonObjects;
    private GameObject tooltipObject;
    private GameObject tooltipText;
    private GameObject portraitObject;
    private GameObject portraitFrame;
    private GameObject[] portraitObjects;
    private GameObject nameObject;
    private GameObject[] nameObjects;
    private GameObject levelObject;
    private GameObject[] levelObjects;
    private GameObject hpBarObject;
    private GameObject mpBarObject;
    private GameObject statusObject;
    private GameObject statusIconObject;
    private GameObject[] statusObjects;
    private GameObject[] statusIcons;
    private GameObject[] effectSlots;
    private GameObject[] effectIcons;
    private Dictionary<int, float> damageByIndex;
    private GameObject costObject;
    private GameObject costText;
    private GameObject rangeObject;
    private GameObject rangeText;
    private GameObject castEffect;
    private GameObject cooldownText;
    private GameObject followEffect;
    private Vector2 offset;
    private GameObject arrowObject;
    private GameObject arrowFrame;
    private GameObject flashObject;
    private GameObject[] flashObjects;
    private GameObject[] rangeObjects;
    private GameObject[] burstEffects;
    private GameObject overlayObject;
    private GameObject[] overlayObjects;
    private GameObject descriptionObject;
    private GameObject descriptionText;
    private GameObject[] descriptionObjects;
    private GameObject haloEffect;
    private Dictionary<string, GameObject> objectsByName;

    public override void Initialize()
    {
        // The child names are AnimatedSprite_0 to AnimatedSprite_19, then Sprite_0 and Sprite_1.
        // The casts and SetVisible calls run unchecked, so each named child must exist and have
        // the cast type.
        animatedSprites = new JAnimatedSprite[20];
        animatedSpriteInUse = new bool[animatedSprites.Length];
        for (int i = 0; i < animatedSprites.Length; i++)
        {
            animatedSprites[i] = (JAnimatedSprite)FindChild("AnimatedSprite_" + i);
            animatedSprites[i].SetVisible(false);
            animatedSpriteInUse[i] = false;
        }
        sprites = new JSprite[2];
        spriteInUse = new bool[sprites.Length];
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i] = (JSprite)FindChild("Sprite_" + i);
            sprites[i].SetVisible(false);
            spriteInUse[i] = false;
        }
        frameRectangle = (JRectangle)FindChild("DamageRect");
        frameRectangle.SetVisible(false);
    }

    public override void SetBoardMaster(DFBoardMaster master) { boardMaster = master; }

    /// <summary>
    /// Depends on boardMaster, so SetBoardMaster has to be called first; the text layer is reset
    /// and left hidden until something shows it.
    /// </summary>
    public override void InitializeText()
    {
        //表示レイヤーの取得
        textRoot = boardMaster.GetUiRoot().FindChild("FieldUILayer");
        dynamicText = (JDynamicText)textRoot.FindChild("DamageText");
        textRoot.ResetState();
        textRoot.SetVisible(false);
    }

    /// <summary>
    /// Returns both pools to their idle state: every slot hidden and unclaimed, animated sprites at
    /// depth 4 with pivot (0,-1), plain sprites showing WhiteSquare with no rotation. It also
    /// clears both update flags and stops per-frame updating.
    /// </summary>
    public virtual void ResetSprites()
    {
        //アニメーションスプライトの初期化
        for (int i = 0; i < animatedSprites.Length; i++)
        {
            animatedSprites[i].SetVisible(false);
            animatedSprites[i].ResetState();
            animatedSprites[i].SetDepth(4f);
            animatedSprites[i].SetPivot(new Vector2(0, -1));
            animatedSpriteInUse[i] = false;
        }
        //ダメージ表示スプライトの初期化
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().GetSpriteCollection();
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].SetVisible(false);
            sprites[i].TrySetSprite(collection, "WhiteSquare");
            sprites[i].ResetState();
            sprites[i].cachedTransform.localRotation = Quaternion.identity;
            spriteInUse[i] = false;
        }
        //ダメージ表示矩形の初期化
        frameRectangle.ResetState();
        frameRectangle.SetVisible(false);
        //フラグを初期化
        isTargetPending = false;
        isSkillActive = false;
        SetUpdating(false);
    }

    /// <summary>
    /// Returns the skill curve that the computations would use. For skill id E1 with a linked index
    /// inside the linked records array, this is the linked record's curve; otherwise it is the
    /// record's own curve.
    /// </summary>
    CurveData ResolveTarget(LevelRecord record)
    {
        CurveData skillData = record.GetSkillData();
        PlayerStats stats = boardMaster.GetActiveLayout();

        // The index must be non-negative and below the array length; an out-of-range index,
        // including a negative one, leaves the record's own skill in place.
        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
            }
        }

        return skillData;
    }

    /// <summary>
    /// Same resolution as ResolveTarget, but it returns the effective skill level. For example, an
    /// E1 record at level 2 linked to a level 5 record gives 5.
    /// </summary>
    int ResolveTargetDuration(LevelRecord record)
    {
        CurveData skillData = record.GetSkillData();
        int level = record.GetSkillLevel();
        PlayerStats stats = boardMaster.GetActiveLayout();

        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
                level = linked.GetSkillLevel();
            }
        }

        return level;
    }

    //指定したステータスを計算
    int ComputeStatAmount(string statName, LevelRecord record) { return ComputeStatAmountScaled(statName, record, 1); }

    //指定したステータスに任意の係数をかけたものを計算
    int ComputeStatAmountScaled(string statName, LevelRecord record, int scale)
    {
        int amount = record.GetStat(statName);

        PlayerStats stats = boardMaster.GetActiveLayout();
        CurveData skillData = record.GetSkillData();
        int level = record.GetSkillLevel();

        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                // The E1 skill's own curve rate at scale 0 is read before skillData is replaced;
                // it scales the linked record's stat. For example, a linked stat of 200 at rate
                // 0.5 gives 100, which is then scaled again by the linked curve.
                float rate = skillData.GetRate(level, 0);
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
                level = linked.GetSkillLevel();
                amount = (int)(linked.GetStat(statName) * rate);
            }
        }

        int result = (int)(amount * skillData.GetRate(level, scale) * stats.GetStatRate(statName) * stats.GetDamageRate());
        if (stats.IsElementEnabled()) result = (int)(result * stats.GetElementRate(record.GetElement()));

        return result;
    }

    int ComputeDamage(LevelRecord record) { return ComputeDamageScaled(record, 1); }

    //物理攻撃力計算
    int ComputeDamageScaled(LevelRecord record, int scale)
    {
        int attack = record.GetAttack();

        PlayerStats stats = boardMaster.GetActiveLayout();
        CurveData skillData = record.GetSkillData();
        int level = record.GetSkillLevel();

        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                float rate = skillData.GetRate(level, 0);
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
                level = linked.GetSkillLevel();
                attack = (int)(linked.GetAttack() * rate);
            }
        }

        int result = (int)(attack * skillData.GetRate(level, scale) * stats.GetAttackRate() * stats.GetDamageRate());
        if (stats.IsElementEnabled()) result = (int)(result * (stats.GetElementRate(record.GetElement()) * GameRules.GetInstance().GetDifficultyRate()));

        return result;
    }

    int ComputeHeal(LevelRecord record) { return ComputeHealScaled(record, 1); }

    //魔法攻撃力計算
    int ComputeHealScaled(LevelRecord record, int scale)
    {
        PlayerStats stats = boardMaster.GetActiveLayout();
        CurveData skillData = record.GetSkillData();
        int level = record.GetSkillLevel();
        int amount = record.GetMagicAttack();

        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                float rate = skillData.GetRate(level, 0);
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
                level = linked.GetSkillLevel();
                amount = (int)(linked.GetMagicAttack() * rate);
            }
        }

        amount = (int)(amount * (skillData.GetRate(level, scale) * stats.GetDamageRate()));
        if (stats.IsElementEnabled()) amount = (int)(amount * (GameRules.GetInstance().GetMagicElementRate(record.GetElement()) * GameRules.GetInstance().GetDifficultyRate()));

        return amount;
    }

    float ComputeRate(LevelRecord record) { return ComputeRateScaled(record, 1); }

    //合体技の威力計算
    float ComputeRateScaled(LevelRecord record, int scale)
    {
        PlayerStats stats = boardMaster.GetActiveLayout();
        float power = record.GetComboPower();
        CurveData skillData = record.GetSkillData();
        int level = record.GetSkillLevel();

        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                float rate = skillData.GetRate(level, 0);
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
                level = linked.GetSkillLevel();
                power = linked.GetComboPower() * rate;
            }
        }

        float comboRate = 0.5f;
        if (stats.IsElementEnabled()) comboRate *= (GameRules.GetInstance().GetComboRate() * GameRules.GetInstance().GetDifficultyRate());
        // Fetches the active layout again rather than reusing stats; this reads the same damage
        // rate as long as the active layout does not change during the call.
        return power * skillData.GetRate(level, scale) * boardMaster.GetActiveLayout().GetDamageRate() * comboRate;
    }

    /// <summary>
    /// Returns only the effective skill's curve rate at the given scale, with no stat or layout
    /// factor. For example, an E1 record linked to another record yields that record's curve at its
    /// own level.
    /// </summary>
    float ComputeBaseRate(LevelRecord record, int scale)
    {
        PlayerStats stats = boardMaster.GetActiveLayout();
        CurveData skillData = record.GetSkillData();
        int level = record.GetSkillLevel();

        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            if (skillData.GetId() == "E1")
            {
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillData = linked.GetSkillData();
                level = linked.GetSkillLevel();
            }
        }

        return skillData.GetRate(level, scale);
    }

    /// <summary>
    /// Critical roll: the record's critical rate plus the layout bonus is compared with a uniform
    /// random value, so 0.1 + 0.05 hits about 15% of the time. A sum of 0 or below never hits.
    /// </summary>
    bool RollChance(LevelRecord record)
    {
        PlayerStats stats = boardMaster.GetActiveLayout();
        return UnityEngine.Random.value < (record.GetCriticalRate() + stats.GetCriticalBonus());
    }

    /// <summary>
    /// First-fit search that marks the slot claimed before returning it, so two calls in a row
    /// never get the same index. It returns -1 when all 20 are claimed.
    /// </summary>
    public virtual int FindFreeAnimatedSprite()
    {
        for (int i = 0; i < animatedSpriteInUse.Length; i++)
        {
            if (!animatedSpriteInUse[i])
            {
                animatedSpriteInUse[i] = true;
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The index must come from FindFreeAnimatedSprite; -1 is out of range for the flag array.
    /// While any slot stays claimed, UpdateActiveSkill keeps the skill running.
    /// </summary>
    public virtual void ReleaseAnimatedSprite(int index) { animatedSpriteInUse[index] = false; }

    /// <summary>
    /// Same first-fit claim over the two plain sprites; a third claim without a release gets -1.
    /// </summary>
    public virtual int FindFreeSprite()
    {
        for (int i = 0; i < spriteInUse.Length; i++)
        {
            if (!spriteInUse[i])
            {
                spriteInUse[i] = true;
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// The index must come from FindFreeSprite.
    /// </summary>
    public virtual void ReleaseSprite(int index) { spriteInUse[index] = false; }

    public virtual IEnumerator FlashColor(Color flashColor) { return new ColorFlashGenerator(flashColor, this).GetEnumerator(); }

    public virtual IEnumerator PlayEffects() { return new PlayEffectsRoutine(this).GetEnumerator(); }

    /// <summary>
    /// Runs the 36 numbered release groups in order, with the named releases placed between groups
    /// 34, 35 and 36. The glow, ring and halo releases come after group 36, and
    /// ReleaseCachedObjects runs last.
    /// </summary>
    public virtual void InitializeComponents()
    {
        ReleaseEffectGroup1();
        ReleaseEffectGroup2();
        ReleaseEffectGroup3();
        ReleaseEffectGroup4();
        ReleaseEffectGroup5();
        ReleaseEffectGroup6();
        ReleaseEffectGroup7();
        ReleaseEffectGroup8();
        ReleaseEffectGroup9();
        ReleaseEffectGroup10();
        ReleaseEffectGroup11();
        ReleaseEffectGroup12();
        ReleaseEffectGroup13();
        ReleaseEffectGroup14();
        ReleaseEffectGroup15();
        ReleaseEffectGroup16();
        ReleaseEffectGroup17();
        ReleaseEffectGroup18();
        ReleaseEffectGroup19();
        ReleaseEffectGroup20();
        ReleaseEffectGroup21();
        ReleaseEffectGroup22();
        ReleaseEffectGroup23();
        ReleaseEffectGroup24();
        ReleaseEffectGroup25();
        ReleaseEffectGroup26();
        ReleaseEffectGroup27();
        ReleaseEffectGroup28();
        ReleaseEffectGroup29();
        ReleaseEffectGroup30();
        ReleaseEffectGroup31();
        ReleaseEffectGroup32();
        ReleaseEffectGroup33();
        ReleaseEffectGroup34();
        ReleaseCastEffect();
        ReleaseHitEffect();
        ReleaseFollowEffect();
        ReleaseGuardEffect();
        ReleaseShieldEffect();
        ReleaseAuraEffect();
        ReleaseEffectGroup35();
        ReleaseTrailEffects();
        ReleaseEffectGroup36();
        ReleaseGlowEffect();
        ReleaseRingEffects();
        ReleaseHaloEffect();
        ReleaseCachedObjects();
    }

    /// <summary>
    /// Only one of the two steps runs per frame. When the running step returns false, its flag is
    /// cleared and updating is switched off.
    /// </summary>
    public virtual void UpdateSkill(float deltaTime)
    {
        if (isTargetPending) { if (!UpdatePendingTarget(deltaTime)) { isTargetPending = false; SetUpdating(false); } }
        else if (isSkillActive) { if (!UpdateActiveSkill(deltaTime)) { isSkillActive = false; SetUpdating(false); } }
    }

    public virtual IEnumerator ExecuteSkill(LevelRecord record, DFBoardCharacter character, bool isAllied) { return new CastGenerator(record, character, isAllied, this).GetEnumerator(); }

    //指定したIDの技の処理を仕分けて実行
    public virtual bool ApplySkillEffect(LevelRecord record)
    {
        string skillId = record.GetSkillData().GetId();

        PlayerStats stats = boardMaster.GetActiveLayout();
        if (stats.GetLinkedIndex() >= 0 && stats.GetLinkedIndex() < stats.GetLinkedRecords().Length)
        {
            // A valid link replaces E1 with the linked record's id, so the E1 branch of the chain
            // is reached only when the link index is out of range or the linked record is itself
            // E1.
            if (skillId == "E1")
            {
                var linked = stats.GetLinkedRecords()[stats.GetLinkedIndex()];
                skillId = linked.GetSkillData().GetId();
            }
        }

        // The primary total grows on every call. The tertiary total grows for GuardUp and MagicUp,
        // including when either is reached through an E1 link, because the check uses the resolved
        // id.
        DFDungeonMaster.GetCurrent().AddPrimaryTotal();
        if (skillId == "GuardUp" || skillId == "MagicUp") DFDungeonMaster.GetCurrent().AddTertiaryTotal();
        return
            (skillId == "Normal" || skillId == "Exe-0") ? ApplySingleTargetDamage(record) :
            (skillId == "TigerSwing" || skillId == "Exe-50") ? ApplyDelayedEffect(record) :
            (skillId == "SolarIce") ? ApplyTargetsThenCoroutine(record) :
            (skillId == "WingStab" || skillId == "Exe-10") ? ApplyComboPower(record) :
            (skillId == "Dokuro") ? ApplyTargetsWithStatus(record) :
            (skillId == "MachinngGun") ? ApplySelfEffect(record) :
            (skillId == "DblStrike") ? ApplyDoubleStrike(record) :
            (skillId == "KaguraDaiko") ? ApplyDrumSkill(record) :
            (skillId == "ImperialSlam") ? ApplySlamSkill(record) :
            (skillId == "RockCrash") ? ApplyCrashSkill(record) :
            (skillId == "TripleFrost") ? ApplyMagicToAllTargets(record) :
            (skillId == "Final") ? ApplyFinalSkill(record) :
            (skillId == "ThunderStab") ? ApplyThunderStab(record) :
            (skillId == "LightBlade" || skillId == "LightBlade-1" || skillId == "Brilliant") ? ApplyLightBlade(record) :
            (skillId == "Scratch") ? ApplyScratch(record) :
            (skillId == "EtherShock" || skillId == "EtherShock-1") ? ApplyEtherShock(record) :
            (skillId == "LandBlastR") ? ApplyLandBlast(record) :
            (skillId == "CrossSaw" || skillId == "Exe-30") ? ApplyCrossSaw(record) :
            (skillId == "MirageSlash") ? ApplyMirageSlash(record) :
            (skillId == "Rasen") ? ApplySpiral(record) :
            (skillId == "StreamShot") ? ApplyStreamShot(record) :
            (skillId == "ForestBless" || skillId == "FireShock" || skillId == "AquaEssence" || skillId == "WindPrayer" || skillId == "Tenkai" || skillId == "StoneBless") ? ApplyBlessing(skillId, record) :
            (skillId == "ForestBless-1" || skillId == "FireShock-1" || skillId == "AquaEssence-1" || skillId == "WindPrayer-1" || skillId == "StoneBless-1") ? ApplyBlessingVariant(skillId, record) :
            (skillId == "GuardUp") ? ApplyGuardUp(record) :
            (skillId == "MagicUp") ? ApplyMagicUp(record) :
            (skillId == "Guard" || skillId == "LightPossess" || skillId == "DarkPossess" || skillId == "FireImpact" || skillId == "IceHail" || skillId == "Detox" || skillId == "Nanoheal" || skillId == "Nanomiracle" || skillId == "Nanocure" || skillId == "DevilPower" || skillId == "ElementBarrier") ? ApplySupportSkill(record) :
            (skillId == "IceLance" || skillId == "ThornColumn" || skillId == "ProminenceWave") ? ApplyLanceSkill(record) :
            (skillId == "GreenBrace" || skillId == "BlazeBrace" || skillId == "BlueBrace") ? ApplyBraceSkill(record) :
            (skillId == "E1") ? ApplySupportSkill(record) :
            (skillId == "RockSolid") ? ApplyRockSolid(record) :
            (skillId == "WaterageWater" || skillId == "FireageFire" || skillId == "EarthageEarth" || skillId == "WindageWind" || skillId == "EtherageEther") ? ApplyToAllTargets(record) :
            (skillId == "AttributeDefenceWater" || skillId == "AttributeDefenceFire" || skillId == "AttributeDefenceEarth" || skillId == "AttributeDefenceWind" || skillId == "AttributeDefenceEther") ? ApplyWithDelay(record) :
            (skillId == "PhysAbsorb" || skillId == "MagicAbsorb") ? ApplyScaledToTargets(record) :
            ResolveVariant(record);
    }

    //通常通り
    public virtual bool ApplySingleTargetDamage(LevelRecord record)
    {
        // The critical roll and the damage are computed even when no target is found; the result
        // is false only in that case.
        bool applied = false;
        DFTarget target = boardMaster.FindNearestTarget();
        bool isCritical = RollChance(record);
        int damage = ComputeDamage(record);
        if (target != null)
        {
            applied = true;
            target.ReceiveDamage(new int[] { damage }, isCritical, null);
        }
        return applied;
    }

    /// <summary>
    /// Each target gets a null damage array together with a bonus map whose MagicAttack entry holds
    /// the computed amount. Every target shares the same map, and each rolls its own critical. The
    /// result is false when the array is empty or every target is defeated.
    /// </summary>
    public virtual bool ApplyMagicToAllTargets(LevelRecord record)
    {
        bool applied = false;
        DFTarget[] targets = boardMaster.GetTargets();
        int max = ComputeStatAmount("MagicAttack", record);
        var damageBonus = new Dictionary<string, int>();
        damageBonus["MagicAttack"] = max;
        for (int i = 0; i < targets.Length; i++)
        {
            if (targets[i].IsDefeated()) continue;
            applied = true;
            bool isCritical = RollChance(record);
            targets[i].ReceiveDamage(null, isCritical, null, damageBonus);
        }
        return applied;
    }

    //タイガースウィング
    public virtual bool ApplyDelayedEffect(LevelRecord record)
    {
        // The heal amount is fixed when the coroutine starts. Because the routine runs over later
        // frames, the method returns true before the heal finishes.
        int heal = ComputeHeal(record);
        StartCoroutine(boardMaster.HealPartyRoutine(heal));
        return true;
    }

    //ソーラーアイス
    public virtual bool ApplyTargetsThenCoroutine(LevelRecord record)
    {
        // Every live target gets the same damage with its own critical roll, and then the party
        // heal starts. The result is true even when every target was already defeated.
        DFTarget[] targets = boardMaster.GetTargets();
        int damage = ComputeDamage(record);
        for (int i = 0; i < targets.Length; i++)
        {
            if (targets[i].IsDefeated()) continue;
            bool isCritical = RollChance(record);
            targets[i].ReceiveDamage(new int[] { damage }, isCritical, null);
        }
        int heal = ComputeHeal(record);
        StartCoroutine(boardMaster.HealPartyRoutine(heal));
        return true;
    }

    public virtual bool ApplyComboPower(LevelRecord record)
    {
        // The float from ComputeRate goes to the board unrounded; the result is always true.
        float power = ComputeRate(record);
        boardMaster.AddComboPower(power);
        return true;
    }

    //ドクロ
    public virtual bool ApplyTargetsWithStatus(LevelRecord record)
    {
        // All live targets take the same damage, each with its own critical roll; the result is
        // true only if at least one target was not defeated.
        DFTarget[] targets = boardMaster.GetTargets();
        bool applied = false;
        int damage = ComputeDamage(record);
        for (int i = 0; i < targets.Length; i++)
        {
            if (targets[i].IsDefeated()) continue;
            applied = true;
            bool isCritical = RollChance(record);
            targets[i].ReceiveDamage(new int[] { damage }, isCritical, null);
        }
        return applied;
    }

    //マシンガン
    public virtual bool ApplySelfEffect(LevelRecord record)
    {
        // Unlike ApplySingleTargetDamage, the critical roll happens only after a target is found.
        // The target is then staggered with a value of 4 after taking the damage.
        bool applied = false;
        DFTarget target = boardMaster.FindNearestTarget();
        int damage = ComputeDamage(record);
        if (target != null)
        {
            applied = true;
            bool isCritical = RollChance(record);
            target.ReceiveDamage(new int[] { damage }, isCritical, null);
            target.Stagger(4);
        }
        return applied;
    }

    /// <summary>
    /// The release steps InitializeComponents runs in turn, one per effect group, in the order the
    /// groups are declared in DFPartySkill.Skills.cs, .Effects.cs and .Casting.cs. Groups 28 to 33
    /// are the six pools that ReleaseAllPools hands back together, so after the first of them the
    /// others find nothing left; groups 35 and 36 are the burst and overlay effects of DFPartySkill.Casting.cs.
    /// </summary>
    void ReleaseEffectGroup1() { ReleaseShotEffect(); }
    void ReleaseEffectGroup2() { ReleaseFirstEffects(); }
    void ReleaseEffectGroup3() { ReleaseEffectPool(); }
    void ReleaseEffectGroup4() { HideTwoMarkers(); }
    void ReleaseEffectGroup5() { HideSecondMarkers(); }
    void ReleaseEffectGroup6() { HideTargetMarker(); }
    void ReleaseEffectGroup7() { ReleaseRingPool(); }
    void ReleaseEffectGroup8() { HideAuraEffect(); }
    void ReleaseEffectGroup9() { HideBurstEffect(); }
    void ReleaseEffectGroup10() { HideFlashEffect(); }
    void ReleaseEffectGroup11() { HideGlowEffect(); }
    void ReleaseEffectGroup12() { ReleaseSparkPool(); }
    void ReleaseEffectGroup13() { HideShockEffect(); }
    void ReleaseEffectGroup14() { HideHaloEffect(); }
    void ReleaseEffectGroup15() { HideTrailEffect(); }
    void ReleaseEffectGroup16() { HideDustEffect(); }
    void ReleaseEffectGroup17() { HidePulseEffect(); }
    void ReleaseEffectGroup18() { HideRippleEffect(); }
    void ReleaseEffectGroup19() { HideSparkleEffect(); }
    void ReleaseEffectGroup20() { ReleaseBeamPool(); }
    void ReleaseEffectGroup21() { HideWaveEffect(); }
    void ReleaseEffectGroup22() { ReleaseBurstPool(); }
    void ReleaseEffectGroup23() { HideCoreEffect(); }
    void ReleaseEffectGroup24() { ReleaseOrbPool(); }
    void ReleaseEffectGroup25() { HideChargeEffect(); }
    void ReleaseEffectGroup26() { HideAlertEffect(); }
    void ReleaseEffectGroup27() { HideGuardEffect(); }
    void ReleaseEffectGroup28() { ReleaseAllPools(); }
    void ReleaseEffectGroup29() { ReleaseAllPools(); }
    void ReleaseEffectGroup30() { ReleaseAllPools(); }
    void ReleaseEffectGroup31() { ReleaseAllPools(); }
    void ReleaseEffectGroup32() { ReleaseAllPools(); }
    void ReleaseEffectGroup33() { ReleaseAllPools(); }
    void ReleaseEffectGroup34() { ReleaseEffectObjects(); }
    void ReleaseEffectGroup35() { __nebea7c872593edd5f4e08df6(); }
    void ReleaseEffectGroup36() { __n58c53a112a5c1eded2980ad8(); }

    /// <summary>
    /// While the skill is updating (SetUpdating), its pending target or active skill moves on
    /// each frame.
    /// </summary>
    public override void Tick(float deltaTime)
    {
        UpdateSkill(deltaTime);
    }

    /// <summary>
    /// While a target is pending, its marker bobs; it stays pending as long as the marker update
    /// says so.
    /// </summary>
    bool UpdatePendingTarget(float deltaTime) { return UpdateBobbingMarker(deltaTime); }

    /// <summary>
    /// An active skill runs until every pooled animated sprite it claimed has been released.
    /// </summary>
    bool UpdateActiveSkill(float deltaTime)
    {
        // The skill keeps running while IndexOf finds any claimed slot. For example, if only slot
        // 3 is still claimed, IndexOf returns 3 and the result is true; once every slot is
        // released it returns -1, the result is false, and UpdateSkill clears isSkillActive.
        elapsedTime += deltaTime;
        return Array.IndexOf(animatedSpriteInUse, true) >= 0;
    }
}
