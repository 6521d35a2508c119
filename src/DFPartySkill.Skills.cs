/*
 * Resolves party skills against the board and manages the effect objects the skills show. Each
 * public Apply method forwards to one hashed handler. The handler takes its targets from
 * boardMaster, either the nearest one or the whole target array. It derives an amount from the
 * LevelRecord, passes it to the target's __n9efced3a20ffc46303cf4c82 call and returns a flag. The
 * void hashed methods each forward to one named method. The loaders fetch effect objects from
 * AnimationLibrary into fields once, and the Release methods hand them back with Cache and clear
 * the fields. The nested routines read the fields the loaders fill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core;

public partial class DFPartySkill : JObject
{
    /// <summary>
    /// The skill handlers ApplySkillEffect dispatches to by name; each one's body is the hashed
    /// handler below it takes the same place of (the handlers stand in dispatch order, and the two
    /// keyed ones take exactly the six and five skill ids of the two blessing branches).
    /// </summary>
    public virtual bool ApplyDoubleStrike(LevelRecord record) { return __nd91ca3a12d87849a64a6ac0a(record); }
    public virtual bool ApplyDrumSkill(LevelRecord record) { return __nf46980535b3a299fd149273b(record); }
    public virtual bool ApplySlamSkill(LevelRecord record) { return __n487fa7387370a6a300a658be(record); }
    public virtual bool ApplyCrashSkill(LevelRecord record) { return __n9a3053ce9b875888d04f9a94(record); }
    public virtual bool ApplyFinalSkill(LevelRecord record) { return __n22bd4edec7be626095912ac8(record); }
    public virtual bool ApplyThunderStab(LevelRecord record) { return __n25cb76ff5855bd527da6c4d7(record); }
    public virtual bool ApplyLightBlade(LevelRecord record) { return __n767f78d25cd347a12414c571(record); }
    public virtual bool ApplyScratch(LevelRecord record) { return __n395284ec9d40ceaaf4c14451(record); }
    public virtual bool ApplyEtherShock(LevelRecord record) { return __nc8960949ae6c1bf0c7ea0169(record); }
    public virtual bool ApplyLandBlast(LevelRecord record) { return __nfdf74674c6131c23281c9695(record); }
    public virtual bool ApplyCrossSaw(LevelRecord record) { return __n247e3b4f918d6bcd62dfa44c(record); }
    public virtual bool ApplyMirageSlash(LevelRecord record) { return __ne0becd3706345d84c1821480(record); }
    public virtual bool ApplySpiral(LevelRecord record) { return __nc0ac810676b0244230124996(record); }
    public virtual bool ApplyStreamShot(LevelRecord record) { return __nd02dc0947a73c94c6344d8e4(record); }
    public virtual bool ApplyRockSolid(LevelRecord record) { return __nfd78aae56115844f57fb41cd(record); }
    public virtual bool ApplyGuardUp(LevelRecord record) { return __n901f8cfd11d838bd844f2333(record); }
    public virtual bool ApplyMagicUp(LevelRecord record) { return __ne811074d0a05d01f990fd3e4(record); }
    public virtual bool ApplySupportSkill(LevelRecord record) { return __nd048e85c7b16853f51a76cc3(record); }
    public virtual bool ApplyLanceSkill(LevelRecord record) { return __n490df6ab40792d35877d534b(record); }
    public virtual bool ApplyBraceSkill(LevelRecord record) { return __nd648f8159170d5d659ff3e4e(record); }
    public virtual bool ApplyBlessing(string skillId, LevelRecord record) { return __n4b6cac860231f7ee77d40945(skillId, record); }
    public virtual bool ApplyBlessingVariant(string skillId, LevelRecord record) { return __na1e0e450bc9ad881a98b8173(skillId, record); }

    /// <summary>
    /// The effect loaders DFDungeonMaster calls by skill kind while it preloads a stage; each one
    /// is the readable loader that spawns the effects of the keys that branch preloads (the two
    /// with nothing to spawn keep their empty loaders, and the last takes the kinds no branch names).
    /// ResetSprites is the reset the dungeon master runs when it resets the stage.
    /// </summary>
    public virtual void __n736869cc72bbe6cca3cbc346() { PrepareEffectPool(); }
    public virtual void __nbf7549c772035998011f3be3() { ShowTwoMarkers(); }
    public virtual void __n89608f282038306a3504871e() { ResetIdleState(); }
    public virtual void __n4bbe3dd48387187c5ccf1591() { NoOpStart(); }
    public virtual void __n7f971a562ef8c0bb1915c72d() { ShowTargetMarker(); }
    public virtual void __n66c1df6141663e17c6d7d556() { PrepareRingPool(); }
    public virtual void __nb6aad21ef38e7515298a058f() { ShowAuraEffect(); }
    public virtual void __na7b366ee9f5c37b2ba164ef1() { ResetBoardCharacters(); }
    public virtual void __n7ed1b33c10c52740020bd65c() { ShowPulseEffect(); }
    public virtual void __n33df0b30d0ac919d7db0dd6f() { ShowRippleEffect(); }
    public virtual void __n928cf35f55cdc1c3fbbff084() { ShowSparkleEffect(); }
    public virtual void __na931d129b821068d95acda08() { PrepareBeamPool(); }
    public virtual void __n9ecd1e9b0157eeeddf8f98a9() { ShowWaveEffect(); }
    public virtual void __n2fda2690c3ebb1dc124d2c5b() { PrepareBurstPool(); }
    public virtual void __n0724763235ea51d75211f508() { ShowCoreEffect(); }
    public virtual void __n1f08d63f5d84e008bc8cb3fe() { PrepareOrbPool(); }
    public virtual void __n26b5f1e408462cccbd57d344() { ShowChargeEffect(); }
    public virtual void __n599abfefd80a19e86fe80553() { ShowAlertEffect(); }
    public virtual void __n2d40f6fe3fbdbee7eb623eb8() { ShowGuardEffect(); }
    public virtual void __n1b1b4f02ebee684a1dedaf6f() { PrepareStatusPool(); }
    public virtual void __ncf58abe0e289fd47ea42ea54() { PrepareImpactPool(); }
    public virtual void __ne80c4bcbbde4b48dd09e5048() { PrepareCurePool(); }
    public virtual void __n2f1b886978424b79d08dc56c() { PrepareHealPool(); }
    public virtual void __n5a29869c8b71261d6d119f42() { ShowCounterEffect(); }
    public virtual void __n06ba418a9d68fc66eb5a4cda() { ShowSummonEffect(); }
    public virtual void __n31626d66395c69a1f9cdd6c3() { ShowCurseEffect(); }
    public virtual void __n244c802f6abef59fcd83216c() { ShowRangeEffect(); }
    public virtual void __n4f694416be900265f029bcc7() { PrepareCastEffect(); }
    public virtual void __n28e6ac5d1510cc6fce0709ba() { PrepareHitEffect(); }
    public virtual void __n855ea6378a2833b97ab2e326() { ShowGlowEffect(); }
    public virtual void __n063f37ac9f10f12eee2478dc() { ShowHaloEffect(); }
    public virtual void __n15cb5504e103b5d10a5b2768() { PrepareSparkPool(); }
    public virtual void __n5cd737d31d54d0c1d0d12376() { ShowShockEffect(); }
    public virtual void __n511cc4d085413824292bf146() { ShowBurstEffect(); }
    public virtual void __n4559ad09b755e29651755b4f() { ShowFlashEffect(); }
    public virtual void __n7596ebc6ac75f5164e2e1fae() { ShowDustEffect(); }
    public virtual void __n110e44229185e9ad4e7f321a() { PrepareAuraEffect(); }
    public virtual void __n063f84c4a51510f04baaa5b4() { PrepareShieldEffect(); }
    public virtual void __ncc915ceb93037493636e0eee() { PrepareGuardEffect(); }
    public virtual void __n7585832a91c37c315ee23276() { ShowSecondMarkers(); }
    public virtual void __neb5bcb4a72761b1a09887baa() { PrepareShieldPool(); }
    public virtual void __nd85a499f1133501fae055914() { ShowTrailEffect(); }
    public virtual void __nea1ebf56d18766fb9aad8b59() { PrepareRandomPool(); }
    public virtual void __nbda786a578491f1447d445e0() { PrepareSparkEffect(); }
    public virtual void __nf7b539980ffcbc74949e42f9() { PrepareTrailEffects(); }
    public virtual void __n4b2374f9964b3865d1aab132() { PrepareRingEffects(); }
    public virtual void __n68685f305d16c5c340ca2913() { PrepareHaloEffect(); }
    public virtual void __n55f0c62e00420399f434fb4e(string kind, List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations, List<AudioClip> clips) { LoadSpriteAssets(kind, collections, animations, clips); }
    public virtual void __ne8fbc046b37b15f6f6b27470() { ResetSprites(); }

    public virtual bool __nd91ca3a12d87849a64a6ac0a(LevelRecord record)
    {
        // Damage is computed before the target check, so it is worked out even when boardMaster
        // finds no target. Only the hit itself is skipped then.
        DFTarget target = boardMaster.FindNearestTarget();
        int dmg = ComputeDamage(record);
        if (target)
        {
            bool cri = RollChance(record);
            int[] dmgs = new int[AssemblyLoader.ccv(166744)];
            // The damage goes into one slot of the array, at the ccv index. The array is passed as
            // the first argument with no stat dictionary, which is how plain damage differs from
            // the stat handlers below.
            dmgs[AssemblyLoader.ccv(166748)] = dmg;
            // The hit call takes the damage array, the crit flag, two nulls, a ccv flag and the
            // cda(9174) tag. The stat handlers use the same call with the array null and the
            // dictionary in the fourth place.
            target.__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(166752) != 0, ScriptLoader.cda(9174));
        }
        // The heal step runs whether or not a target was hit. tempo from ComputeHeal starts
        // boardMaster's coroutine, which runs on later frames after this handler has already
        // returned.
        int tempo = ComputeHeal(record);
        Coroutine backline = StartCoroutine_Auto(boardMaster.__n6f7ede00fead96f7cefe77e6(tempo));
        // The return value is a fixed ccv flag and does not depend on whether a target was found.
        return AssemblyLoader.ccv(166756) != 0;
    }

    public virtual bool __nf46980535b3a299fd149273b(LevelRecord record)
    {
        // Same shape as the damage-plus-heal handler above, but the amount is a stat entry rather
        // than plain damage.
        DFTarget target = boardMaster.FindNearestTarget();
        Dictionary<string, int> stats = new Dictionary<string, int>();
        // The amount is keyed by the same cda(11504) string that ComputeStatAmount receives. The
        // target therefore gets a one-entry dictionary, while the int array argument is null.
        stats[ScriptLoader.cda(11504)] = ComputeStatAmount(ScriptLoader.cda(11504), record);
        if (target)
        {
            bool cri = RollChance(record);
            target.__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166768) != 0, ScriptLoader.cda(9174));
        }
        // As above, the heal coroutine starts even when no target exists, and the handler does not
        // wait for it.
        int tempo = ComputeHeal(record);
        Coroutine backline = StartCoroutine_Auto(boardMaster.__n6f7ede00fead96f7cefe77e6(tempo));
        return AssemblyLoader.ccv(166772) != 0;
    }

    public virtual bool __n487fa7387370a6a300a658be(LevelRecord record)
    {
        // Hits every target in the array that passes the skip test. Each target gets the same base
        // damage, computed once before the loop, but its own crit roll.
        DFTarget[] targets = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166776) != 0;
        int dmg = ComputeDamage(record);
        for (int i = AssemblyLoader.ccv(166780); i < targets.Length; i += AssemblyLoader.ccv(166804))
        {
            // Targets for which __n929f712bdbcee4ef549745c0 returns true are passed over and leave
            // ret alone. If all are passed over, or the array is empty, ret keeps its starting
            // value.
            if (targets[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(166784) != 0;
            bool cri = RollChance(record);
            // The hit manager is given selectedIndex just before this target's hit and a ccv value
            // right after. The hit call therefore runs while selectedIndex is set, and moving it
            // outside this pair would run it under the other value.
            boardMaster.GetHitManager().__n4bcf3576ff5b7b3116d64c01(selectedIndex);
            int[] dmgs = new int[AssemblyLoader.ccv(166788)];
            dmgs[AssemblyLoader.ccv(166792)] = dmg;
            targets[i].__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(166796) != 0, ScriptLoader.cda(9174));
            boardMaster.GetHitManager().__n4bcf3576ff5b7b3116d64c01(AssemblyLoader.ccv(166800));
        }
        return ret;
    }

    public virtual bool __n9a3053ce9b875888d04f9a94(LevelRecord record)
    {
        // Same loop as the handler above but without the hit-manager calls. Each target that is
        // hit also gets __n7b9b5fc86e91ff1d045d93fe with a rate from ComputeBaseRate.
        DFTarget[] targets = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166808) != 0;
        int dmg = ComputeDamage(record);
        for (int i = AssemblyLoader.ccv(166812); i < targets.Length; i += AssemblyLoader.ccv(166836))
        {
            if (targets[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(166816) != 0;
            bool cri = RollChance(record);
            int[] dmgs = new int[AssemblyLoader.ccv(166820)];
            dmgs[AssemblyLoader.ccv(166824)] = dmg;
            targets[i].__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(166828) != 0, ScriptLoader.cda(9174));
            // The rate call follows the damage on the same target, so it only reaches targets that
            // passed the skip test.
            targets[i].__n7b9b5fc86e91ff1d045d93fe(ComputeBaseRate(record, AssemblyLoader.ccv(166832)));
        }
        return ret;
    }

    public virtual bool __n22bd4edec7be626095912ac8(LevelRecord record)
    {
        // Single-target damage. The crit is rolled and the damage computed before the target
        // check, and ret changes only when a nearest target exists.
        bool ret = AssemblyLoader.ccv(166840) != 0;
        DFTarget target = boardMaster.FindNearestTarget();
        bool cri = RollChance(record);
        int dmg = ComputeDamage(record);
        if (target)
        {
            ret = AssemblyLoader.ccv(166844) != 0;
            int[] dmgs = new int[AssemblyLoader.ccv(166848)];
            dmgs[AssemblyLoader.ccv(166852)] = dmg;
            target.__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(166856) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __n25cb76ff5855bd527da6c4d7(LevelRecord record)
    {
        // Single-target stat hit on the cda(11504) entry, aimed at FindNearestTarget's result. The
        // crit and the amount are settled before the target check.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166860) != 0;
        bool cri = RollChance(record);
        int dmg = ComputeStatAmount(ScriptLoader.cda(11504), record);
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(11504)] = dmg;

        DFTarget target = boardMaster.FindNearestTarget();
        if (target)
        {
            ret = AssemblyLoader.ccv(166864) != 0;
            target.__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166868) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __n767f78d25cd347a12414c571(LevelRecord record)
    {
        // Area form of the stat hit. One dictionary is built before the loop, and the same
        // instance is passed to every target that passes the skip test, each with its own crit
        // roll.
        DFTarget[] targets = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166872) != 0;
        int dmg = ComputeStatAmount(ScriptLoader.cda(11504), record);
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(11504)] = dmg;

        for (int i = AssemblyLoader.ccv(166876); i < targets.Length; i += AssemblyLoader.ccv(166888))
        {
            if (targets[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(166880) != 0;
            bool cri = RollChance(record);
            targets[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166884) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __n395284ec9d40ceaaf4c14451(LevelRecord record)
    {
        // Same as the single-target stat hit above, but on the cda(15633) entry.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166892) != 0;
        bool cri = RollChance(record);
        int dmg = ComputeStatAmount(ScriptLoader.cda(15633), record);
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(15633)] = dmg;

        DFTarget target = boardMaster.FindNearestTarget();
        if (target)
        {
            ret = AssemblyLoader.ccv(166896) != 0;
            target.__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166900) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __nc8960949ae6c1bf0c7ea0169(LevelRecord record)
    {
        // Area stat hit on the cda(15633) entry. As in the cda(11504) area form, one dictionary
        // built before the loop goes to each target that is not passed over.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166904) != 0;
        int dmg = ComputeStatAmount(ScriptLoader.cda(15633), record);
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(15633)] = dmg;

        for (int i = AssemblyLoader.ccv(166908); i < tar.Length; i += AssemblyLoader.ccv(166920))
        {
            if (tar[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(166912) != 0;
            bool cri = RollChance(record);
            tar[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166916) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __nfdf74674c6131c23281c9695(LevelRecord record)
    {
        // Single-target stat hit on the cda(11526) entry, with the crit and the amount settled
        // before the target check.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166924) != 0;
        bool cri = RollChance(record);
        int dmg = ComputeStatAmount(ScriptLoader.cda(11526), record);
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(11526)] = dmg;

        DFTarget target = boardMaster.FindNearestTarget();
        if (target)
        {
            ret = AssemblyLoader.ccv(166928) != 0;
            target.__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166932) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __n247e3b4f918d6bcd62dfa44c(LevelRecord record)
    {
        // Area stat hit on the cda(11526) entry, with one dictionary shared by the targets and a
        // crit roll per target.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166936) != 0;
        int dmg = ComputeStatAmount(ScriptLoader.cda(11526), record);
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(11526)] = dmg;

        for (int i = AssemblyLoader.ccv(166940); i < tar.Length; i += AssemblyLoader.ccv(166952))
        {
            if (tar[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(166944) != 0;
            bool cri = RollChance(record);
            tar[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166948) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __ne0becd3706345d84c1821480(LevelRecord record)
    {
        // Combines the three stat entries. The dictionary holds the cda(11504), cda(11526) and
        // cda(15633) amounts, each computed once, and each target not passed over receives all
        // three in one call.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(166956) != 0;
        Dictionary<string, int> stats = new Dictionary<string, int>();
        stats[ScriptLoader.cda(11504)] = ComputeStatAmount(ScriptLoader.cda(11504), record);
        stats[ScriptLoader.cda(11526)] = ComputeStatAmount(ScriptLoader.cda(11526), record);
        stats[ScriptLoader.cda(15633)] = ComputeStatAmount(ScriptLoader.cda(15633), record);
        for (int i = AssemblyLoader.ccv(166960); i < tar.Length; i += AssemblyLoader.ccv(166972))
        {
            if (tar[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(166964) != 0;
            bool cri = RollChance(record);
            tar[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(166968) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __nc0ac810676b0244230124996(LevelRecord record)
    {
        // The count comes from the active layout. When it is below a ccv limit it is replaced by a
        // ccv value, so a low count from the layout is not passed on as is.
        int count = boardMaster.GetActiveLayout().__n88a570240d07fd1ed883b7b9();
        if (count < AssemblyLoader.ccv(166976))
            count = AssemblyLoader.ccv(166980);
        int tempo = ComputeHeal(record);
        // tempo and count both go to boardMaster's coroutine, which this handler starts without
        // waiting for it. The return flag is fixed.
        Coroutine backline = StartCoroutine_Auto(boardMaster.__n6456cfef01e1298d66c83f01(tempo, count));
        return AssemblyLoader.ccv(166984) != 0;
    }

    public virtual bool __nd02dc0947a73c94c6344d8e4(LevelRecord record)
    {
        // Single-target damage followed by the base-rate call on the same target, both only when a
        // nearest target exists. The damage is computed first either way.
        bool ret = AssemblyLoader.ccv(166988) != 0;
        DFTarget target = boardMaster.FindNearestTarget();
        int dmg = ComputeDamage(record);
        if (target)
        {
            ret = AssemblyLoader.ccv(166992) != 0;
            bool cri = RollChance(record);
            int[] dmgs = new int[AssemblyLoader.ccv(166996)];
            dmgs[AssemblyLoader.ccv(167000)] = dmg;
            target.__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(167004) != 0, ScriptLoader.cda(9174));
            target.__n7b9b5fc86e91ff1d045d93fe(ComputeBaseRate(record, AssemblyLoader.ccv(167008)));
        }
        return ret;
    }

    public virtual bool __nfd78aae56115844f57fb41cd(LevelRecord record)
    {
        // Area damage in which each target not passed over also gets the base-rate call, the same
        // steps as the crash handler.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(167012) != 0;
        int dmg = ComputeDamage(record);
        for (int i = AssemblyLoader.ccv(167016); i < tar.Length; i += AssemblyLoader.ccv(167040))
        {
            if (tar[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(167020) != 0;
            bool cri = RollChance(record);
            int[] dmgs = new int[AssemblyLoader.ccv(167024)];
            dmgs[AssemblyLoader.ccv(167028)] = dmg;
            tar[i].__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(167032) != 0, ScriptLoader.cda(9174));
            tar[i].__n7b9b5fc86e91ff1d045d93fe(ComputeBaseRate(record, AssemblyLoader.ccv(167036)));
        }
        return ret;
    }

    public virtual bool __n4b6cac860231f7ee77d40945(string key, LevelRecord record)
    {
        // Targets are chosen by the indices stored as keys of damageByIndex, not by walking the
        // array. Every key must therefore be a valid index into the target array, and no skip test
        // is applied here.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(167044) != 0;
        // When damageByIndex is null no loop runs, and the starting flag is returned.
        if (damageByIndex != null)
        {
            // The keys are copied into a list before the loop so they can be read by position.
            List<int> indices = new List<int>(damageByIndex.Keys);
            for (int i = AssemblyLoader.ccv(167048); i < indices.Count; i += AssemblyLoader.ccv(167136))
            {
                Dictionary<string, int> dmgs = null;
                int x = indices[i];
                int temp;
                if (key == ScriptLoader.cda(100598))
                {
                    // The damage from ComputeDamageScaled is multiplied by this index's value from
                    // damageByIndex and cast to int, which drops any fraction. For example, a
                    // product of 39.6 becomes 39.
                    temp = (int)(ComputeDamageScaled(record, AssemblyLoader.ccv(167052)) * damageByIndex[x]);
                    int[] values = new int[AssemblyLoader.ccv(167056)];
                    values[AssemblyLoader.ccv(167060)] = temp;
                    // In this branch, and in each branch of this method, the crit is a fixed ccv
                    // flag rather than a RollChance result.
                    tar[x].__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167064) != 0, null, null, AssemblyLoader.ccv(167068) != 0, ScriptLoader.cda(9174));
                }
                else if (key == ScriptLoader.cda(111114))
                {
                    // Same as the branch above, with the base-rate call made on the same target
                    // after the hit.
                    temp = (int)(ComputeDamageScaled(record, AssemblyLoader.ccv(167072)) * damageByIndex[x]);
                    int[] values = new int[AssemblyLoader.ccv(167076)];
                    values[AssemblyLoader.ccv(167080)] = temp;
                    tar[x].__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167084) != 0, null, null, AssemblyLoader.ccv(167088) != 0, ScriptLoader.cda(9174));
                    tar[x].__n7b9b5fc86e91ff1d045d93fe(ComputeBaseRate(record, AssemblyLoader.ccv(167092)));
                }
                else if (key == ScriptLoader.cda(109837))
                {
                    // The stat branches use ComputeStatAmountScaled with the same per-index value
                    // and send a one-entry dictionary instead of the int array.
                    dmgs = new Dictionary<string, int>();
                    dmgs[ScriptLoader.cda(11504)] = (int)(ComputeStatAmountScaled(ScriptLoader.cda(11504), record, AssemblyLoader.ccv(167096)) * damageByIndex[x]);
                    tar[x].__n9efced3a20ffc46303cf4c82(null, AssemblyLoader.ccv(167100) != 0, null, dmgs, AssemblyLoader.ccv(167104) != 0, ScriptLoader.cda(9174));
                }
                else if (key == ScriptLoader.cda(109889) || key == ScriptLoader.cda(111026))
                {
                    // Two keys share this branch, and both hit the cda(15633) entry.
                    dmgs = new Dictionary<string, int>();
                    dmgs[ScriptLoader.cda(15633)] = (int)(ComputeStatAmountScaled(ScriptLoader.cda(15633), record, AssemblyLoader.ccv(167108)) * damageByIndex[x]);
                    tar[x].__n9efced3a20ffc46303cf4c82(null, AssemblyLoader.ccv(167112) != 0, null, dmgs, AssemblyLoader.ccv(167116) != 0, ScriptLoader.cda(9174));
                }
                else if (key == ScriptLoader.cda(109945))
                {
                    dmgs = new Dictionary<string, int>();
                    dmgs[ScriptLoader.cda(11526)] = (int)(ComputeStatAmountScaled(ScriptLoader.cda(11526), record, AssemblyLoader.ccv(167120)) * damageByIndex[x]);
                    tar[x].__n9efced3a20ffc46303cf4c82(null, AssemblyLoader.ccv(167124) != 0, null, dmgs, AssemblyLoader.ccv(167128) != 0, ScriptLoader.cda(9174));
                }
                // ret is set on every pass, including when the key matches no branch and nothing
                // is hit. Any entry in damageByIndex therefore sets the result to this ccv flag.
                ret = AssemblyLoader.ccv(167132) != 0;
            }
        }
        return ret;
    }

    public virtual bool __na1e0e450bc9ad881a98b8173(string key, LevelRecord record)
    {
        // Walks every target not passed over, with a fresh crit roll for each, and sends the
        // amount for the key. Unlike the handler above, the amounts here are not weighted per
        // index.
        DFTarget[] tar = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(167140) != 0;
        for (int i = AssemblyLoader.ccv(167144); i < tar.Length; i += AssemblyLoader.ccv(167196))
        {
            if (tar[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(167148) != 0;
            bool cri = RollChance(record);
            // A new dictionary is made for each target, and the stat branches replace it with
            // another. A key that matches no branch sends nothing to that target.
            Dictionary<string, int> stats = new Dictionary<string, int>();
            if (key == ScriptLoader.cda(109997))
            {
                int[] values = new int[AssemblyLoader.ccv(167152)];
                values[AssemblyLoader.ccv(167156)] = ComputeDamageScaled(record, AssemblyLoader.ccv(167160));
                tar[i].__n9efced3a20ffc46303cf4c82(values, cri, null, null, AssemblyLoader.ccv(167164) != 0, ScriptLoader.cda(9174));
            }
            else if (key == ScriptLoader.cda(110059) || key == ScriptLoader.cda(111530))
            {
                // Two keys share this branch on the cda(11504) entry, scaled by
                // ComputeStatAmountScaled.
                stats = new Dictionary<string, int>();
                stats[ScriptLoader.cda(11504)] = ComputeStatAmountScaled(ScriptLoader.cda(11504), record, AssemblyLoader.ccv(167168));
                tar[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(167172) != 0, ScriptLoader.cda(9174));
            }
            else if (key == ScriptLoader.cda(110243))
            {
                stats = new Dictionary<string, int>();
                stats[ScriptLoader.cda(15633)] = ComputeStatAmountScaled(ScriptLoader.cda(15633), record, AssemblyLoader.ccv(167176));
                tar[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(167180) != 0, ScriptLoader.cda(9174));
            }
            else if (key == ScriptLoader.cda(110151))
            {
                stats = new Dictionary<string, int>();
                stats[ScriptLoader.cda(11526)] = ComputeStatAmountScaled(ScriptLoader.cda(11526), record, AssemblyLoader.ccv(167184));
                tar[i].__n9efced3a20ffc46303cf4c82(null, cri, null, stats, AssemblyLoader.ccv(167188) != 0, ScriptLoader.cda(9174));
            }
            // ret is set again after the branches, so any target not passed over sets it whether
            // or not the key matched.
            ret = AssemblyLoader.ccv(167192) != 0;
        }
        // The follow-up runs once after the loop, and only when ret is true.
        if (ret)
        {
            PlayerStats layout = boardMaster.GetActiveLayout();
            // The layout gives a position for the record. A position below the ccv limit skips the
            // follow-up.
            int handlePos = layout.__n05565904fe65aa6c49626e54(record);
            if (handlePos >= AssemblyLoader.ccv(167200))
            {
                int tempPos = layout.__ne707bb0255363ce4af4d59c8(handlePos);
                CurveData curve = ResolveTarget(record);
                float factor = curve.__n084fed08b978af4d7d196a74(ResolveTargetDuration(record), AssemblyLoader.ccv(167204));
                // amount is tempPos scaled by the curve factor and cut to int. With tempPos 200 it
                // is 50 for a factor of 0.25, and 66 for a factor of 0.33.
                int amount = (int)(tempPos * factor);
                // boardMaster receives the amount together with handlePos and a set of ccv flags.
                float result = boardMaster.__n1d2df808ddc5f9f6b7c02a15(amount, AssemblyLoader.ccv(167208), handlePos, null, AssemblyLoader.ccv(167212) != 0, AssemblyLoader.ccv(167216) != 0);
            }
        }
        return ret;
    }

    public virtual bool __n901f8cfd11d838bd844f2333(LevelRecord record)
    {
        PlayerStats layout = boardMaster.GetActiveLayout();
        DFTarget target = boardMaster.FindNearestTarget();
        // Without a nearest target the handler returns a fixed flag before any curve lookup or
        // random draw.
        if (target == null)
            return AssemblyLoader.ccv(167220) != 0;

        // rate comes from the record's curve at the level given by ResolveTargetDuration.
        CurveData curve = ResolveTarget(record);
        int level = ResolveTargetDuration(record);
        float rate = curve.__n084fed08b978af4d7d196a74(level, AssemblyLoader.ccv(167224));
        // One draw of UnityEngine.Random.value, between 0 and 1, picks the branch. With rate 0.3 a
        // draw of 0.2 passes and 0.5 fails. A rate at or below 0 never passes, and a rate above 1
        // always does.
        float rnd = UnityEngine.Random.value;
        // The target's special flag is read before the test, and it picks between the two success
        // forms.
        bool special = target.__nef9d4f816b62dea07888cbd1();

        if (rnd < rate)
        {
            if (!special)
            {
                int[] values = new int[AssemblyLoader.ccv(167228)];
                values[AssemblyLoader.ccv(167232)] = AssemblyLoader.ccv(167236);
                target.__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167240) != 0, null, null, AssemblyLoader.ccv(167244) != 0, ScriptLoader.cda(9208));
            }
            else
            {
                // For a special target the amount is the record's value times two layout factors,
                // cut to int and then multiplied by a ccv factor. For example, 10 times 1.5 times
                // 2 gives 30 before that factor.
                int hp = (int)(record.__n332078622e9d44ebffd2e1df() * layout.__n3d73c0c831c942c1996ca667() * layout.__nba3f41a0f9a89d07b7bfb26e());
                int[] values = new int[AssemblyLoader.ccv(167248)];
                values[AssemblyLoader.ccv(167252)] = hp * AssemblyLoader.ccv(167256);
                target.__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167260) != 0, null, null, AssemblyLoader.ccv(167264) != 0, ScriptLoader.cda(9208));
            }
        }
        else
        {
            int[] values = new int[AssemblyLoader.ccv(167268)];
            values[AssemblyLoader.ccv(167272)] = AssemblyLoader.ccv(167276);
            // The failure hit passes only five arguments, so the last one takes the default that
            // the target's method declares, not the cda(9208) tag the success forms send.
            target.__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167280) != 0, null, null, AssemblyLoader.ccv(167284) != 0);
        }
        // The return flag is the same fixed value whichever branch ran.
        return AssemblyLoader.ccv(167288) != 0;
    }

    public virtual bool __ne811074d0a05d01f990fd3e4(LevelRecord record)
    {
        // Like the guard handler, it returns early without a target, but it has no random draw;
        // the target's special flag alone picks the branch.
        DFTarget target = boardMaster.FindNearestTarget();
        if (target == null)
            return AssemblyLoader.ccv(167292) != 0;

        PlayerStats layout = boardMaster.GetActiveLayout();
        CurveData curve = ResolveTarget(record);
        int level = ResolveTargetDuration(record);
        // rate is read only in the non-special branch.
        float rate = curve.__n084fed08b978af4d7d196a74(level, AssemblyLoader.ccv(167300));

        if (target.__nef9d4f816b62dea07888cbd1())
        {
            // Special targets get the same record-times-layout amount as the guard handler, tagged
            // with cda(9231).
            int hp = (int)(record.__n332078622e9d44ebffd2e1df() * layout.__n3d73c0c831c942c1996ca667() * layout.__nba3f41a0f9a89d07b7bfb26e());
            int[] values = new int[AssemblyLoader.ccv(167304)];
            values[AssemblyLoader.ccv(167308)] = hp * AssemblyLoader.ccv(167312);
            target.__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167316) != 0, null, null, AssemblyLoader.ccv(167320) != 0, ScriptLoader.cda(9231));
        }
        else
        {
            // Otherwise the amount is rate times the target's __naa82886a801543e2a5ab4f99 value,
            // cut to int. Rate 0.2 and value 450 give 90, and rate 0.25 and value 30 give 7.
            int hp = target.__naa82886a801543e2a5ab4f99();
            int tohealhp = (int)(rate * hp);
            int[] values = new int[AssemblyLoader.ccv(167324)];
            values[AssemblyLoader.ccv(167328)] = tohealhp;
            target.__n9efced3a20ffc46303cf4c82(values, AssemblyLoader.ccv(167332) != 0, null, null, AssemblyLoader.ccv(167336) != 0, ScriptLoader.cda(9231));
        }
        return AssemblyLoader.ccv(167340) != 0;
    }

    public virtual bool __nd048e85c7b16853f51a76cc3(LevelRecord record)
    {
        // The name passed to boardMaster is one of two cda strings. It switches to the second when
        // a random value falls below the uiy threshold.
        string atemptname = ScriptLoader.cda(11467);
        if (UnityEngine.Random.value < AssemblyLoader.uiy(167344))
            atemptname = ScriptLoader.cda(8362);

        // The weights come from the saved settings under cda(10928). Without that key probs stays
        // null and the weighted pick is skipped, leaving rnd at its first ccv value.
        Dictionary<string, object> save = GameRules.GetInstance().__n36a9e7f1c95b82ffb99743e0(null);
        int[] probs = null;
        if (save.ContainsKey(ScriptLoader.cda(10928)))
            probs = NullSettings.ToIntArray(save[ScriptLoader.cda(10928)]);

        CurveData curve = ResolveTarget(record);
        int level = ResolveTargetDuration(record);
        // hprate from the curve feeds WeightScale, so it changes how large the weights are
        // relative to each other, not the raw entries.
        float hprate = curve.__n084fed08b978af4d7d196a74(level, AssemblyLoader.ccv(167348));

        int rnd = AssemblyLoader.ccv(167352);
        if (probs != null)
        {
            List<float> rates = new List<float>();
            int i = AssemblyLoader.ccv(167356);
            // Entries are copied as floats, using the loop's ccv start and step, so the step
            // decides which entries of probs become weights.
            for (; i < probs.Length; i += AssemblyLoader.ccv(167360))
                rates.Add((float)probs[i]);

            float rangeval = AssemblyLoader.ccv(167364);
            i = AssemblyLoader.ccv(167368);
            while (i < rates.Count)
            {
                // The total uses the same WeightScale factors as the cumulative pass below. If the
                // two differed, a draw could fall outside every bucket.
                rangeval += rates[i] * WeightScale(i, hprate);
                i += AssemblyLoader.ccv(167384);
            }

            // The draw is taken against the scaled total, and the cumulative sum below adds the
            // same scaled weights. With weights 50, 30, 20 and a total of 100, a draw of 60 passes 50
            // and stops at 80, picking index 1.
            float calc = UnityEngine.Random.value * rangeval;
            // rnd is reset before the pick and keeps this value when no bucket is reached. That
            // happens when the total is 0, because no running sum can exceed a draw of 0. It also
            // happens when Random.value returns exactly 1 and the draw equals the total.
            rnd = AssemblyLoader.ccv(167388);
            float calc2 = AssemblyLoader.ccv(167392);
            i = AssemblyLoader.ccv(167396);
            while (i < rates.Count)
            {
                calc2 += rates[i] * WeightScale(i, hprate);
                if (calc < calc2)
                {
                    rnd = i;
                    break;
                }
                i += AssemblyLoader.ccv(167400);
            }

            // A pick below the ccv limit is replaced by another ccv value before it is sent.
            if (rnd < AssemblyLoader.ccv(167404))
                rnd = AssemblyLoader.ccv(167408);
        }

        // boardMaster receives the name, the picked index and the offset field. The return flag is
        // fixed.
        boardMaster.__n75a11da44c802486bc6f6564(atemptname, rnd, offset);
        return AssemblyLoader.ccv(167412) != 0;
    }

    /// <summary>
    /// The factor a drawn weight is scaled by: hprate for one entry, its square root for another,
    /// and a fixed factor for the rest. The total and the buckets use the same factors.
    /// </summary>
    private float WeightScale(int i, float hprate)
    {
        // Example: with hprate 0.25, the entry at the first ccv index is scaled by 0.25 and the
        // one at the second by 0.5, while all others keep the default ccv factor. A negative
        // hprate makes the square root NaN, and a NaN weight makes later comparisons with the
        // total fail.
        float passive = AssemblyLoader.ccv(167372);
        if (i == AssemblyLoader.ccv(167376))
            passive = hprate;
        else if (i == AssemblyLoader.ccv(167380))
            passive = Mathf.Sqrt(hprate);
        return passive;
    }

    public virtual bool __n490df6ab40792d35877d534b(LevelRecord record)
    {
        // Area damage with one damage value computed before the loop and a crit roll for each
        // target, without the hit-manager or rate calls.
        DFTarget[] targets = boardMaster.GetTargets();
        bool ret = AssemblyLoader.ccv(167416) != 0;
        int dmg = ComputeDamage(record);
        for (int i = AssemblyLoader.ccv(167420); i < targets.Length; i += AssemblyLoader.ccv(167440))
        {
            if (targets[i].__n929f712bdbcee4ef549745c0())
                continue;
            ret = AssemblyLoader.ccv(167424) != 0;
            bool cri = RollChance(record);
            int[] dmgs = new int[AssemblyLoader.ccv(167428)];
            dmgs[AssemblyLoader.ccv(167432)] = dmg;
            targets[i].__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(167436) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual bool __nd648f8159170d5d659ff3e4e(LevelRecord record)
    {
        // Single-target damage with the same steps as the final handler: crit and damage are
        // settled first, and ret changes only when there is a target.
        bool ret = AssemblyLoader.ccv(167444) != 0;
        DFTarget target = boardMaster.FindNearestTarget();
        bool cri = RollChance(record);
        int dmg = ComputeDamage(record);
        if (target)
        {
            ret = AssemblyLoader.ccv(167448) != 0;
            int[] dmgs = new int[AssemblyLoader.ccv(167452)];
            dmgs[AssemblyLoader.ccv(167456)] = dmg;
            target.__n9efced3a20ffc46303cf4c82(dmgs, cri, null, null, AssemblyLoader.ccv(167460) != 0, ScriptLoader.cda(9174));
        }
        return ret;
    }

    public virtual void __nc7714e4c088f745cdeac234f()
    {
        // The loader returns at once while effectObject is set, so repeated calls fetch nothing
        // new. Only effectObject is tested; highlightObject is filled in the same pass.
        if (effectObject)
            return;
        // Both objects come from AnimationLibrary, each under its own cda key, with Cache, the
        // same Cache the release method hands them back to.
        effectObject = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108197), Cache);
        highlightObject = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108142), Cache);
        // Each object gets its active state from a ccv flag right after it is fetched.
        effectObject.SetActive(AssemblyLoader.ccv(167464) != 0);
        highlightObject.SetActive(AssemblyLoader.ccv(167468) != 0);
    }

    private IEnumerator PlayShotEffect(LevelRecord record, DFBoardCharacter character, bool killshot)
    {
        // The routine is a HitGenerator over the record, the character and the kill flag, with
        // this instance as owner for the fields it reads.
        return new HitGenerator(record, character, killshot, this).GetEnumerator();
    }

    private void ReleaseShotEffect()
    {
        // Each object is handed back to AnimationLibrary with Cache and its field set to null.
        // Clearing the field is what lets the loader fetch a new one next time.
        if (effectObject)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(effectObject, Cache);
            effectObject = null;
        }
        if (highlightObject)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(highlightObject, Cache);
            highlightObject = null;
        }
    }

    public virtual void __naf961ba7901c3a3e529d2cfc()
    {
        if (auraEffect)
            return;
        // Like the shot effect, this loads only once. The array length comes from GameRules.PartySize.
        auraEffect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108006), Cache);
        auraEffect.SetActive(AssemblyLoader.ccv(167472) != 0);
        auraEffects = new GameObject[GameRules.PartySize];
        for (int i = AssemblyLoader.ccv(167476); i < auraEffects.Length; i += AssemblyLoader.ccv(167484))
        {
            // Each slot gets its own object fetched under a second cda key, separate from the main
            // aura object's, and is set active from a ccv flag.
            auraEffects[i] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108043), Cache);
            auraEffects[i].SetActive(AssemblyLoader.ccv(167480) != 0);
        }
    }

    private IEnumerator PlayAuraEffect(LevelRecord record, DFBoardCharacter character, bool killshot)
    {
        return new AuraEffectRoutine(record, character, killshot, this).GetEnumerator();
    }

    private void ReleaseAuraEffect()
    {
        // Releases the main aura object, every array entry and arrowObject, which the aura loader
        // does not fetch, and clears each field afterwards.
        if (auraEffect)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(auraEffect, Cache);
            auraEffect = null;
        }
        if (auraEffects != null)
        {
            // Entries are handed back one at a time. The array is then dropped as a whole rather
            // than cleared slot by slot.
            for (int i = AssemblyLoader.ccv(167488); i < auraEffects.Length; i += AssemblyLoader.ccv(167492))
                AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(auraEffects[i], Cache);

            auraEffects = null;
        }
        if (arrowObject)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(arrowObject, Cache);
            arrowObject = null;
        }
    }

    public virtual void __n25769fbd069de7680503449d()
    {
        // Single-object loader: it returns early while glowEffect is set, and otherwise fetches
        // the object and sets its active state.
        if (glowEffect)
            return;
        glowEffect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108257), Cache);
        glowEffect.SetActive(AssemblyLoader.ccv(167496) != 0);
    }

    private IEnumerator PlayGlowEffect(LevelRecord record, DFBoardCharacter character, bool killshot)
    {
        return new GlowEffectRoutine(record, character, killshot, this).GetEnumerator();
    }

    private void ReleaseGlowEffect()
    {
        // Besides glowEffect this also hands back descriptionObject, clearing both fields.
        if (glowEffect)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(glowEffect, Cache);
            glowEffect = null;
        }
        if (descriptionObject)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(descriptionObject, Cache);
            descriptionObject = null;
        }
    }

    /// <summary>
    /// This follows the same pattern as the aura effect: one main object plus an array sized by
    /// GameRules.PartySize. The array is created only on the first load.
    /// </summary>
    public virtual void __n3643a335c76302d783ae5d71()
    {
        if (ringEffect)
            return;
        ringEffect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108320), Cache);
        ringEffect.SetActive(AssemblyLoader.ccv(167500) != 0);
        ringEffects = new GameObject[GameRules.PartySize];
        for (int i = AssemblyLoader.ccv(167504); i < ringEffects.Length; i += AssemblyLoader.ccv(167512))
        {
            // Array entries use a second cda key, distinct from the main ring object's, and each
            // is set active from a ccv flag.
            ringEffects[i] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(108353), Cache);
            ringEffects[i].SetActive(AssemblyLoader.ccv(167508) != 0);
        }
    }

    private IEnumerator PlayRingEffect(LevelRecord record, DFBoardCharacter character, bool killshot)
    {
        // The ring routine reads ringEffect and ringEffects, so it shows what the ring loader
        // fetched.
        return new RingEffectRoutine(record, character, killshot, this).GetEnumerator();
    }

    /// <summary>
    /// Shows the aura effect and its per-member copies on the character.
    /// </summary>
    [System.Serializable]
    internal sealed class AuraEffectRoutine : SkillRoutine
    {
        /// <summary>
        /// The constructor only passes its arguments to SkillRoutine, which holds record,
        /// character, killshot and owner.
        /// </summary>
        public AuraEffectRoutine(LevelRecord record, DFBoardCharacter character, bool killshot, DFPartySkill owner) : base(record, character, killshot, owner)
        {
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            // Together joins the main aura object with the per-member array, so ShowEffectsOn gets
            // both in one call. The enumerator returned is ShowEffectsOn's own.
            return owner.ShowEffectsOn(character, owner.Together(owner.auraEffect, owner.auraEffects)).GetEnumerator();
        }
    }

    /// <summary>
    /// Shows the glow effect on the character.
    /// </summary>
    [System.Serializable]
    internal sealed class GlowEffectRoutine : SkillRoutine
    {
        public GlowEffectRoutine(LevelRecord record, DFBoardCharacter character, bool killshot, DFPartySkill owner) : base(record, character, killshot, owner)
        {
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            // Only the single glow object is passed, since the glow loader fetches no array.
            return owner.ShowEffectsOn(character, owner.glowEffect).GetEnumerator();
        }
    }

    /// <summary>
    /// Shows the ring effect and its per-member copies on the character.
    /// </summary>
    [System.Serializable]
    internal sealed class RingEffectRoutine : SkillRoutine
    {
        public RingEffectRoutine(LevelRecord record, DFBoardCharacter character, bool killshot, DFPartySkill owner) : base(record, character, killshot, owner)
        {
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            // Joins the ring fields the same way the aura routine does, so the main ring object
            // and its per-member copies are shown together.
            return owner.ShowEffectsOn(character, owner.Together(owner.ringEffect, owner.ringEffects)).GetEnumerator();
        }
    }
}
