/*
 * Drives a lobby panel that previews one unit and the costumes it can wear, and lets the player
 * equip, unequip or buy them. BindControls caches the child panels and buttons. ApplyLayout and
 * RefreshLayout set what is visible and where it sits. ShowItem fills the detail and list panels
 * for a unit. __n5dceaf9ca4a6ed7d58448948 builds costumeIds, fills the costume pool and selects
 * one slot; each slot click then goes through ShowCostume and UpdateEquipButton. Those two redraw
 * the stats and rebind the equip button, whose callbacks send network or purchase requests and
 * redraw again on success. unitId, currentUnit and costumeIds are shared across all of these, and
 * BindControls and SetLobby must run before the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Core;
using UnityEngine;

[Serializable]
public partial class DFPreviewPanel : JObject
{
    /// <summary>
    /// Set only through SetLobby. The remove and move callbacks, costume previews, hero-panel
    /// loading and the VIP coroutine all call through it, so SetLobby has to run before any of them
    /// fire.
    /// </summary>
    private DFLobbyMaster lobby;
    public override void SetLobby(DFLobbyMaster lobbyMaster) => lobby = lobbyMaster;

    /// <summary>
    /// Holds the name, grade, stats, portrait, event boost and costume pool children that ShowItem
    /// and the costume view read by key.
    /// </summary>
    private JObject detailPanel;
    /// <summary>
    /// Holds the equip, remove and move buttons, the equipped label, the list content and the two
    /// stat blocks.
    /// </summary>
    private JObject listPanel;
    /// <summary>
    /// Its callback opens the costume shop, and one of its children shows the session balance
    /// written by RefreshGold.
    /// </summary>
    private DFButton2 shopButton;
    /// <summary>
    /// Shown and hidden by ShowItem, Clear, the costume view, ShowHeroOffer, its two load callbacks
    /// and PurchaseItem.
    /// </summary>
    private JObject heroPanel;
    private JDynamicText helpText;

    /// <summary>
    /// UpdateEquipButton, MarkSlot and RefreshSlotState compare this with values from
    /// AssemblyLoader.ccv to decide whether actions target this one unit or every matching unit. It
    /// is reset in BindControls and Clear.
    /// </summary>
    private int unitId;
    /// <summary>
    /// Null after BindControls and Clear. UpdateEquipButton dereferences it only when unitId
    /// differs from the compared value, and SetEquippedLabel reads its name. Keep it in step with
    /// unitId, as ShowItem and the costume view do by setting both together.
    /// </summary>
    private LevelRecord currentUnit;
    /// <summary>
    /// Built by the costume view. Pool item indexes map straight onto it, so SetupCostumeItem, the
    /// slot click delegates and RefreshSlotState all index it. It stays null, or keeps its last
    /// contents, until a unit with enough costumes is shown.
    /// </summary>
    private int[] costumeIds;


    /// <summary>
    /// Looks up every cached child by key and wires the shop and help callbacks. listPanel must be
    /// assigned before helpText, because helpText is found under it. unitId and currentUnit are
    /// reset so no unit is treated as shown.
    /// </summary>
    public override void BindControls()
    {
        detailPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(169017));
        listPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209497));
        shopButton = (DFButton2) __n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209552));
        // Registers OpenCostumeShop as the shop button's click callback.
        shopButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(OpenCostumeShop));
        heroPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209593));
        // Uses the same reset value as Clear, so a fresh panel and a cleared panel look alike to
        // the unitId checks.
        unitId = AssemblyLoader.ccv(189296);
        currentUnit = null;
        helpText = (JDynamicText) listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98616));
        helpText.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(OpenHelpPage));
    }
	
    /// <summary>
    /// Sets the initial visibility of each named child from AssemblyLoader.ccv flags, then places
    /// the name text, detail panel, list content and list panel with Vector4 values. It touches
    /// mostly the same children as RefreshLayout, but with its own set of constants.
    /// </summary>
    public override void ApplyLayout()
    {
        detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209620)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189300) != 0);
        detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17360)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189304) != 0);
        detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(173161)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189308) != 0);
        detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(197710)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189312) != 0);
        detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209643)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189316) != 0);
        // This label lives under listPanel, not detailPanel. SetEquippedLabel toggles the same
        // child later.
        JDynamicText equippedLabel = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209666)) as JDynamicText;
        equippedLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189320) != 0);
        __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6608)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189324) != 0);
        JDynamicText nameText = (JDynamicText) detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213));
        // The name text and both panels get Vector4 values through one or both of two setters;
        // SetEquippedLabel later overwrites the list content and listPanel values that the second
        // setter writes.
        nameText.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(189328), AssemblyLoader.ccv(189332), AssemblyLoader.ccv(189336), AssemblyLoader.ccv(189340)));
        detailPanel.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189344), AssemblyLoader.ccv(189348), AssemblyLoader.ccv(189352), AssemblyLoader.ccv(189356)));
        detailPanel.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(189360), AssemblyLoader.ccv(189364), AssemblyLoader.ccv(189368), AssemblyLoader.ccv(189372)));
        JObject listContent = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        listContent.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189376), AssemblyLoader.ccv(189380), AssemblyLoader.ccv(189384), AssemblyLoader.ccv(189388)));
        listContent.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(189392), AssemblyLoader.ccv(189396), AssemblyLoader.ccv(189400), AssemblyLoader.ccv(189404)));
        listPanel.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189408), AssemblyLoader.ccv(189412), AssemblyLoader.ccv(189416), AssemblyLoader.ccv(189420)));
        listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98647)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189424) != 0);
        listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209683)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189428) != 0);
        listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209718)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189432) != 0);
        listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209743)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189436) != 0);
        listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209770)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189440) != 0);
        shopButton.__n6f8e3f8a2ed1bae0b2916b0d().__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189444) != 0);
        helpText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189448) != 0);
    }

    /// <summary>
    /// Redoes the layout each time the panel is refreshed. It also sets the event boost child,
    /// which ApplyLayout leaves alone, then updates the balance shown on the shop button and picks
    /// the help text's visibility from the current Localizer value.
    /// </summary>
    public virtual void RefreshLayout()
    {
        detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209620)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189452) != 0);
        detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17360)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189456) != 0);
        detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14650)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189460) != 0);
        detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(173161)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189464) != 0);
        detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(197710)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189468) != 0);
        detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209643)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189472) != 0);
        JDynamicText equippedLabel = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209666)) as JDynamicText;
        equippedLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189476) != 0);
        __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6608)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189480) != 0);
        JDynamicText nameText = (JDynamicText) detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213));
        nameText.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(189484), AssemblyLoader.ccv(189488), AssemblyLoader.ccv(189492), AssemblyLoader.ccv(189496)));
        detailPanel.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189500), AssemblyLoader.ccv(189504), AssemblyLoader.ccv(189508), AssemblyLoader.ccv(189512)));
        detailPanel.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(189516), AssemblyLoader.ccv(189520), AssemblyLoader.ccv(189524), AssemblyLoader.ccv(189528)));
        JObject listContent = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        listContent.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189532), AssemblyLoader.ccv(189536), AssemblyLoader.ccv(189540), AssemblyLoader.ccv(189544)));
        listContent.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.ccv(189548), AssemblyLoader.ccv(189552), AssemblyLoader.ccv(189556), AssemblyLoader.ccv(189560)));
        listPanel.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189564), AssemblyLoader.ccv(189568), AssemblyLoader.ccv(189572), AssemblyLoader.ccv(189576)));
        listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98647)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189580) != 0);
        listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209683)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189584) != 0);
        listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209718)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189588) != 0);
        listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209743)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189592) != 0);
        listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209770)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189596) != 0);
        // Runs before the shop button's own visibility is set, so the balance label is current
        // whenever the button shows.
        RefreshGold();
        shopButton.__n6f8e3f8a2ed1bae0b2916b0d().__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189600) != 0);
        // When no Localizer instance exists, the short-circuit sends control to the else branch,
        // so helpText gets the second flag.
        if (Localizer.GetInstance() != null && Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a() == ScriptLoader.cda(23465)) helpText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189604) != 0); else helpText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189608) != 0);
    }

    /// <summary>
    /// Toggles only the detail panel container; its children keep their own visibility.
    /// </summary>
    public virtual void SetDetailActive(bool active) => detailPanel.__naa885d1d2fc9879a4af1d726(active);

    /// <summary>
    /// Toggles only the list panel container; its children keep their own visibility.
    /// </summary>
    public virtual void SetListActive(bool active) => listPanel.__naa885d1d2fc9879a4af1d726(active);

    /// <summary>
    /// Makes this unit the shown one and fills both panels from it. It sets the name, a grade code,
    /// stats, portrait and event boost, then decides whether the remove and move buttons appear.
    /// Each button gets a fresh delegate that captures this unit, so a later click acts on the unit
    /// that was shown when ShowItem last ran.
    /// </summary>
    public virtual void ShowItem(LevelRecord unit)
    {
        unitId = unit.__nbeead77994cf573341ec17b5();
        currentUnit = unit;
        JDynamicText nameText = (JDynamicText) detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213));
        JDynamicText gradeText = (JDynamicText) detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17360));
        DFPartyStat stats = (DFPartyStat) detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(173161));
        DFHeroPortrait portrait = (DFHeroPortrait) detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(197710));
        DFEventBoost eventBoost = (DFEventBoost) detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14650));
        // The event boost is set up from the unit with a flag from AssemblyLoader.ccv.
        eventBoost.__nccbc7e295b64b8522d1a9776(unit, AssemblyLoader.ccv(189612) != 0);
        nameText.SetText(unit.__n77adfc95029e73b173f60e55());
        // The grade is shown as a localization code, built by joining a fixed key prefix from
        // ScriptLoader.cda with the unit's value through Boo's RuntimeServices.op_Addition.
        gradeText.SetCode(RuntimeServices.op_Addition(ScriptLoader.cda(198082), unit.__nca358758f6d27e6cf4527293()));
        stats.__n1b99f1d60eb3c0cfb874e0ca(unit);
        portrait.SetCompact(AssemblyLoader.ccv(189616) != 0);
        portrait.SetPortrait(unit);
        // The list panel's own stat block shows the same unit, so both panels agree.
        DFPartyStat listStats = (DFPartyStat) listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209743));
        listStats.__n1b99f1d60eb3c0cfb874e0ca(unit);
        DFButton2 removeButton = (DFButton2) listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209683));
        // The remove button is shown only when the unit's value reaches the ccv threshold and the
        // other member is non-null; otherwise it is hidden with no new callback.
        if (unit.__n8f11b05da785e43e713d0377() >= AssemblyLoader.ccv(189620) && unit.__nb7f4dfed0517abf9be1f8880() != null)
        {
            removeButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
            {
                // The lobby's own call runs before OnUnitRemoved, in the same order as the move
                // callback below.
                lobby.__nb81e891b59d623f0d364dc15();
                lobby.OnUnitRemoved(unit);
            }));
            removeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189624) != 0);
        }
        else removeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189628) != 0);
        DFButton2 moveButton = (DFButton2) listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98647));
        // The member list is null-checked before its Count is read, so a unit without one takes
        // the else branch instead of throwing.
        if (unit.__n8f11b05da785e43e713d0377() >= AssemblyLoader.ccv(189632) && !RuntimeServices.EqualityOperator(unit.__n25537ca1b3e6d7e7066c7690(), null) && unit.__n25537ca1b3e6d7e7066c7690().Count > AssemblyLoader.ccv(189636))
        {
            moveButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
            {
                lobby.__nb81e891b59d623f0d364dc15();
                lobby.OnUnitMoved(unit);
            }));
            // In this branch, visibility comes from a GameRules setting rather than a constant, so
            // a rule can hide the button even when the unit qualifies.
            moveButton.__naa885d1d2fc9879a4af1d726(GameRules.GetInstance().__nbfce63de1d968e6fe96eeff1());
        }
        else moveButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189640) != 0);
        heroPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189644) != 0);
    }

    /// <summary>
    /// Same as ShowItem, under a second name.
    /// </summary>
    public virtual void ShowRecord(LevelRecord unit) => ShowItem(unit);

    /// <summary>
    /// Forgets the unit shown, back to no single hero, and hides the hero offer.
    /// </summary>
    public virtual void Clear()
    {
        unitId = AssemblyLoader.ccv(189296);
        currentUnit = null;
        heroPanel.__naa885d1d2fc9879a4af1d726(false);
    }

    /// <summary>
    /// Opens the costume view for a unit. It sets the shown unit and name, builds costumeIds from
    /// the unit's list, fills the pool and selects a slot. If the list is null or not above the
    /// threshold, costumeIds and the pool keep whatever they held before, and only the name,
    /// description and panels change.
    /// </summary>
    public virtual void __n5dceaf9ca4a6ed7d58448948(LevelRecord unit)
    {
        unitId = unit.__nbeead77994cf573341ec17b5();
        currentUnit = unit;
        JDynamicText nameText = (JDynamicText) detailPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213));
        nameText.SetText(unit.__n77adfc95029e73b173f60e55(AssemblyLoader.ccv(189648) != 0));
        // Tells the lobby, with a flag, before the costume list is built.
        lobby.__n61a4be89b037bea171806718(AssemblyLoader.ccv(189652) != 0);
        DFPartyStat stats = (DFPartyStat) listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209770));
        JDynamicText descriptionText = (JDynamicText) stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209803));
        // The description is set from the unit here; ShowCostume replaces it with the chosen
        // costume's text once a slot is shown.
        descriptionText.SetText(unit.__n83891d7fe85c33e52c8b4e58());
        List<int> ids = new List<int>();
        if (!RuntimeServices.EqualityOperator(unit.__n25537ca1b3e6d7e7066c7690(), null)) if (unit.__n25537ca1b3e6d7e7066c7690().Count > AssemblyLoader.ccv(189656))
        {
            // The first slot is the unit's own costume only when it is set (above the threshold)
            // and the session reports it as held. Otherwise the first slot is derived from the
            // unit's base id through MathUtil.BaseId, so the list always starts with one entry.
            if (unit.__n6f8e3f8a2ed1bae0b2916b0d() > AssemblyLoader.ccv(189660) && GameSession.GetInstance().__n05565904fe65aa6c49626e54(unit.__n6f8e3f8a2ed1bae0b2916b0d())) ids.Add(unit.__n6f8e3f8a2ed1bae0b2916b0d());
            else ids.Add(MathUtil.BaseId(unit.__ndbc1b4c900ffe48d575b5da5())); 
            // Entries equal to the unit's own costume are skipped so it is not listed twice. For
            // example, with own costume 501 and list entries 501 and 502, 501 is passed over and
            // 502 is appended after the first slot.
            for (int index = AssemblyLoader.ccv(189664); index < unit.__n25537ca1b3e6d7e7066c7690().Count; index += AssemblyLoader.ccv(189668)) if (unit.__n25537ca1b3e6d7e7066c7690()[index] != unit.__n6f8e3f8a2ed1bae0b2916b0d()) ids.Add(unit.__n25537ca1b3e6d7e7066c7690()[index]);
            // costumeIds is replaced as a whole before Populate, since SetupCostumeItem reads it
            // by index during population.
            costumeIds = ids.ToArray();
            DFObjectPool pool = detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209643)) as DFObjectPool;
            // The pool gets one item per id and calls SetupCostumeItem with each index.
            pool.Populate(costumeIds.Length, new CompilerGenerated.IndexedCostumeItemCallback(SetupCostumeItem));
            // The first slot whose id equals MathUtil.CostumeId of the unit's current costume
            // field is focused, marked and shown, and break stops at that first match even if the
            // id repeats.
            bool found = (byte)AssemblyLoader.ccv(189672) != 0;
            for (int index = AssemblyLoader.ccv(189676); index < costumeIds.Length; index += AssemblyLoader.ccv(189684)) if (MathUtil.CostumeId(currentUnit.__ndbc1b4c900ffe48d575b5da5()) == costumeIds[index])
            {
                found = (byte)AssemblyLoader.ccv(189680) != 0;
                FocusSlot(index);
                MarkSlot(index);
                ShowCostume(costumeIds[index]);
                break;
            }
            // When no slot matches, a fixed slot index from ccv is used for focus, mark and
            // preview, so a costume is shown either way.
            if (!found) {
                FocusSlot(AssemblyLoader.ccv(189688));
                MarkSlot(AssemblyLoader.ccv(189692));
                ShowCostume(costumeIds[AssemblyLoader.ccv(189696)]);
            }
        }
        // The hero panel's visibility is set last, after the slots are ready.
        heroPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189700) != 0);
    }

    /// <summary>
    /// Pool callback for one slot. It looks up the costume's record, sets two ccv flags and the id,
    /// and sets a state from the record and from whether the session holds that costume. The click
    /// delegate captures this index, so each item refocuses and previews its own id; unlike the
    /// initial selection, a click does not call MarkSlot.
    /// </summary>
    private void SetupCostumeItem(int index, DFCostumeItem item)
    {
        ItemRecord2 record = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(costumeIds[index]);
        item.__n064b59039fc2d97b04d82933(AssemblyLoader.ccv(189704) != 0);
        item.__n43f49fdc2a29a7892a8ecf82(AssemblyLoader.ccv(189708) != 0);
        item.__n48986d85f8c0a0601ef7c44a(costumeIds[index]);
        // Held-ness becomes 1 or 0 and is compared with a ccv value. For example, a held costume
        // gives 1, so the state is true only if the record's property is true and the ccv value is
        // 1.
        item.__nc3aefc14ee1131201d705d4d(record.__n078518fe2a4de331183b7ea3() && (GameSession.GetInstance().__n05565904fe65aa6c49626e54(costumeIds[index]) ? 1 : 0) == AssemblyLoader.ccv(189712));
        item.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
        {
            FocusSlot(index);
            ShowCostume(costumeIds[index]);
        }));
    }

    /// <summary>
    /// Shows one costume. It hands two record fields to the lobby, rebinds the equip button, and
    /// builds a throwaway LevelRecord from the record and a GameRules value to fill the list-side
    /// stat block. Nothing in the session changes here.
    /// </summary>
    private void ShowCostume(int costumeId)
    {
        ItemRecord2 record = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(costumeId);
        lobby.__n9121e263e00250c9ea36a82f(record.__n2f0fd1e89b8de1d57292742e(), record.__n8fbd8129c92fdd46450a45ea());
        UpdateEquipButton(costumeId);
        LevelRecord previewUnit = new LevelRecord(AssemblyLoader.ccv(189716), record.__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(189720), GameRules.GetInstance().__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(189724), AssemblyLoader.ccv(189728));
        DFPartyStat stats = (DFPartyStat) listPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209770));
        // The preview unit's boolean picks between stat changes against the record's data and
        // plain stats with an optional hero offer button.
        if (previewUnit.__n05646391b345038aa5330b36())
        {
            stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16608)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189732) != 0);
            stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209828)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189736) != 0);
            stats.ApplyStatChanges(previewUnit, record.__n56fa19135800a265e9c7a7dc());
            stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209859)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189740) != 0);
        }
        else
        {
            stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16608)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189744) != 0);
            stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209828)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189748) != 0);
            stats.__n1b99f1d60eb3c0cfb874e0ca(previewUnit);
            // This child's visibility uses the same test as the if below, so the child is shown
            // exactly when it is given a click callback.
            stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209859)).__naa885d1d2fc9879a4af1d726((previewUnit.__n6f8e3f8a2ed1bae0b2916b0d() > AssemblyLoader.ccv(189752)));
            if (previewUnit.__n6f8e3f8a2ed1bae0b2916b0d() > AssemblyLoader.ccv(189756))
            {
                // The linked hero's record supplies the price shown in the stat block, and the
                // button opens ShowHeroOffer for that hero id.
                ItemRecord2 heroRecord = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(record.__n332078622e9d44ebffd2e1df());
                ((JDynamicText) stats.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209888))).SetText(heroRecord.__n70c756aca20fa6fa9a13a080().ToString());
                (stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209859)) as DFButton2).__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
                {
                    ShowHeroOffer(record.__n332078622e9d44ebffd2e1df());
                }));
            }
        }
        // The costume's description is written after either branch, replacing the unit description
        // set earlier.
        JDynamicText descriptionText = (JDynamicText) stats.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209803));
        descriptionText.SetText(record.__n62c5e5f8411632eb7f39af42());
    }

    /// <summary>
    /// Rebuilds the equip button for one costume. If the session holds it, or the record's flag is
    /// false, the button equips, unequips or shows the current state; otherwise it becomes a buy
    /// button with a price. Each network branch calls IncreaseCountdown before its request and
    /// TickCountdown first in its callback, on success and on failure alike. On success it redraws
    /// by calling UpdateEquipButton again and then RefreshSlotState.
    /// </summary>
    private void UpdateEquipButton(int costumeId)
    {
        DFButton2 equipButton = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209718)) as DFButton2;
        JSlicedSprite background = equipButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(170372)) as JSlicedSprite;
        JDynamicText label = equipButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(1927)) as JDynamicText;
        JDynamicText priceText = (JDynamicText) equipButton.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(2401));
        JSprite currencyIcon = (JSprite) equipButton.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209959));
        ItemRecord2 record = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(costumeId);
        // Held by the session, or flagged off on the record, means equip mode; anything else means
        // purchase mode.
        if (GameSession.GetInstance().__n05565904fe65aa6c49626e54(costumeId) || !record.__n3d73c0c831c942c1996ca667())
        {
            SetEquippedLabel(AssemblyLoader.ccv(189760) != 0);
            // The label gets Vector4 values from AssemblyLoader.uiy and ccv before and after
            // SetCode, and the code set here is replaced below when this costume is already on the
            // unit.
            label.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(189764), AssemblyLoader.uiy(189768), AssemblyLoader.ccv(189772), AssemblyLoader.ccv(189776)));
            label.SetCode(ScriptLoader.cda(209998));
            label.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(189780), AssemblyLoader.uiy(189784), AssemblyLoader.ccv(189788), AssemblyLoader.ccv(189792)));
            priceText.__n6f8e3f8a2ed1bae0b2916b0d().__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189796) != 0);
            bool spriteSet = background.TrySetSprite(ScriptLoader.cda(210037));
            // Short-circuit order matters: currentUnit is dereferenced only after the unitId check
            // passes.
            if (unitId != AssemblyLoader.ccv(189800) && MathUtil.CostumeId(currentUnit.__ndbc1b4c900ffe48d575b5da5()) == costumeId)
            {
                equipButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(189804) != 0);
                label.SetCode(ScriptLoader.cda(210066));
            }
            else
            {
                equipButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(189808) != 0);
                // With a shown unit, a click acts on that unit alone. When unitId equals the
                // compared value, the else branch below binds a click that acts on every session
                // unit sharing the costume's base id.
                if (unitId != AssemblyLoader.ccv(189812)) equipButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
                {
                    DFOverlay.GetInstance().IncreaseCountdown();
                    // A false record flag sends the request that takes only the unit id, and its
                    // success calls the unit's member with no argument. A true flag sends the
                    // costume id, and its success writes that id into the unit.
                    if (!record.__n3d73c0c831c942c1996ca667())
                    {
                        Coroutine request = DFNetwork.GetInstance().__nf4078feff3099697b696ac32(
                            unitId,
                            DFNetwork.EXCEPTION_YESNO_RESET,
                            new CompilerGenerated.ResultCallback(delegate(object error, int code, Dictionary<string, object> data) {
                                DFOverlay.GetInstance().TickCountdown();
                                // A request fails when the error is truthy or the code is not the
                                // expected ccv value; the message text then comes from DFNetwork
                                // and the local unit is left unchanged.
                                if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(190084)) DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(190088)], null);
                                else
                                {
                                    currentUnit.__n2f0fd1e89b8de1d57292742e();
                                    UpdateEquipButton(costumeId);
                                    // The slot refresh uses the record's id from its own member,
                                    // not the costumeId argument.
                                    RefreshSlotState(record.__nffe679bb831c95b67dc17819());
                                }
                            }
                            )); 
                    }
                    else
                    {
                        Coroutine request = DFNetwork.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d(
                            unitId,
                            costumeId,
                            DFNetwork.EXCEPTION_YESNO_RESET,
                            new CompilerGenerated.ResultCallback(delegate(object error, int code, Dictionary<string, object> data) {
                                DFOverlay.GetInstance().TickCountdown();
                                if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(190092)) DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(190096)], null);
                                else
                                {
                                    currentUnit.__nffe679bb831c95b67dc17819(costumeId);
                                    UpdateEquipButton(costumeId);
                                    RefreshSlotState(record.__nffe679bb831c95b67dc17819());
                                }
                            }
                            )); 
                    }
                }));
                else
                {
                    // The matching lists are built when the button is bound, not when it is
                    // clicked, so a click uses the units that matched at bind time.
                    List<LevelRecord> units = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ne7cf46a078fed4fafd0b5e3a();
                    List<int> matchingIds = new List<int>();
                    List<LevelRecord> matchingUnits = new List<LevelRecord>();
                    // Units match when MathUtil.BaseId of their costume field equals MathUtil.BaseId of
                    // the chosen costume. Ids and units are collected in the same order, so the
                    // two lists stay parallel.
                    for (int index = AssemblyLoader.ccv(189816); index < units.Count; index += AssemblyLoader.ccv(189820)) if (MathUtil.BaseId(units[index].__ndbc1b4c900ffe48d575b5da5()) == MathUtil.BaseId(costumeId))
                    {
                        matchingIds.Add(units[index].__nbeead77994cf573341ec17b5());
                        matchingUnits.Add(units[index]);
                    }
                    // With no matching unit, the click only shows an info message naming the
                    // costume and sends no request.
                    if (matchingUnits.Count == 0) equipButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
                    {
                        DFOverlay overlay = DFOverlay.GetInstance();
                        string[] args = new string[AssemblyLoader.ccv(190100)];
                        args[AssemblyLoader.ccv(190104)] = record.__n19d2caac5b173e21e7f0e6a7(AssemblyLoader.ccv(190108) != 0);
                        overlay.ShowInfoMessage(ScriptLoader.cda(210239), args, null);
                    }));
                    else equipButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
                    {
                        DFOverlay overlay = DFOverlay.GetInstance();
                        string[] args = new string[AssemblyLoader.ccv(190152)];
                        args[AssemblyLoader.ccv(190156)] = record.__n19d2caac5b173e21e7f0e6a7(AssemblyLoader.ccv(190160) != 0);
                        args[AssemblyLoader.ccv(190164)] = record.__n62c5e5f8411632eb7f39af42();
                        // The confirm callback closes the message and opens the countdown before
                        // sending one request for every matching id.
                        overlay.__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(210339), args, new CompilerGenerated.VoidCallback(delegate
                        {
                            DFOverlay.GetInstance().CloseMessage();
                            DFOverlay.GetInstance().IncreaseCountdown();
                            if (!record.__n3d73c0c831c942c1996ca667())
                            {
                                // All matching ids go in one request; matchingIds.ToArray copies
                                // the list captured when the button was bound.
                                Coroutine request = DFNetwork.GetInstance().__nf4078feff3099697b696ac32(matchingIds.ToArray(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(delegate(object error, int code, Dictionary<string, object> data) {
                                    DFOverlay.GetInstance().TickCountdown();
                                    if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(190112)) DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(190116)], null);
                                    else
                                    {
                                        // On success every matching unit is updated locally, in
                                        // the same order as the ids sent, before the redraw and
                                        // the result message.
                                        for (int unitIndex = AssemblyLoader.ccv(190120); unitIndex < matchingUnits.Count; unitIndex = unitIndex + AssemblyLoader.ccv(190124)) matchingUnits[unitIndex].__n2f0fd1e89b8de1d57292742e();
                                        UpdateEquipButton(costumeId);
                                        RefreshSlotState(record.__nffe679bb831c95b67dc17819());
                                        DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(210282), new string[AssemblyLoader.ccv(190128)], null);
                                    }
                                }
                                )); 
                            }
                            else DFNetwork.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d(matchingIds.ToArray(), costumeId, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(delegate(object error, int code, Dictionary<string, object> data) {
                                DFOverlay.GetInstance().TickCountdown();
                                if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(190132)) DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(190136)], null);
                                else
                                {
                                    // Same as the flag-false branch, except each matching unit
                                    // gets costumeId written in.
                                    for (int unitIndex = AssemblyLoader.ccv(190140); unitIndex < matchingUnits.Count; unitIndex = unitIndex + AssemblyLoader.ccv(190144)) matchingUnits[unitIndex].__nffe679bb831c95b67dc17819(costumeId);
                                    UpdateEquipButton(costumeId);
                                    RefreshSlotState(record.__nffe679bb831c95b67dc17819());
                                    DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(210282), new string[AssemblyLoader.ccv(190148)], null);
                                }
                            }
                            )); 
                        }
                        ), null); 
                    }));
                }
            }
        }
        else
        {
            // Purchase mode: the equipped label is hidden, the price is shown, and a click opens a
            // confirm dialog that goes on to PurchaseItem. A product key on the record picks a
            // store-priced button; without one, the record's numeric price is used.
            SetEquippedLabel(AssemblyLoader.ccv(189824) != 0);
            equipButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(189828) != 0);
            label.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(189832), AssemblyLoader.uiy(189836), AssemblyLoader.ccv(189840), AssemblyLoader.ccv(189844)));
            label.SetCode(ScriptLoader.cda(210109));
            label.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(189848), AssemblyLoader.uiy(189852), AssemblyLoader.ccv(189856), AssemblyLoader.ccv(189860)));
            priceText.__n6f8e3f8a2ed1bae0b2916b0d().__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189864) != 0);
            bool spriteSet = background.TrySetSprite(ScriptLoader.cda(179528));
            if (record.__n0ad8e0b335efc1a90ca24b03() != null)
            {
                // ScriptState formats the product key into the displayed price, and the same call
                // fills the dialog argument below.
                priceText.SetText(ScriptState.GetInstance().__n084fed08b978af4d7d196a74(record.__n0ad8e0b335efc1a90ca24b03()));
                currencyIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189868) != 0);
                priceText.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(189872), AssemblyLoader.ccv(189876), AssemblyLoader.ccv(189880), AssemblyLoader.ccv(189884)));
                equipButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
                {
                    DFOverlay overlay = DFOverlay.GetInstance();
                    string[] args = new string[AssemblyLoader.ccv(190168)];
                    args[AssemblyLoader.ccv(190172)] = record.__n62c5e5f8411632eb7f39af42();
                    args[AssemblyLoader.ccv(190176)] = ScriptState.GetInstance().__n084fed08b978af4d7d196a74(record.__n0ad8e0b335efc1a90ca24b03());
                    overlay.__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(210386), args, new CompilerGenerated.VoidCallback(delegate
                    {
                        DFOverlay.GetInstance().CloseMessage();
                        PurchaseItem(record);
                    }), null);
                }));
            }
            else
            {
                // When the price is above the session balance shown by RefreshGold, the text is
                // wrapped in two fixed strings. For example, price 300 with balance 200 becomes
                // prefix + "300" + suffix, while 150 would stay "150".
                string price = record.__n70c756aca20fa6fa9a13a080().ToString();
                if (record.__n70c756aca20fa6fa9a13a080() > GameSession.GetInstance().__nbd4fc42a21f1f860a1030e6e()) price = RuntimeServices.op_Addition(RuntimeServices.op_Addition(ScriptLoader.cda(23091), price), ScriptLoader.cda(885));
                priceText.SetText(price);
                currencyIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189888) != 0);
                priceText.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(AssemblyLoader.uiy(189892), AssemblyLoader.ccv(189896), AssemblyLoader.ccv(189900), AssemblyLoader.ccv(189904)));
                // The in-game currency dialog passes only the costume text, not the price.
                equipButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
                {
                    DFOverlay overlay = DFOverlay.GetInstance();
                    string[] args = new string[AssemblyLoader.ccv(190180)];
                    args[AssemblyLoader.ccv(190184)] = record.__n62c5e5f8411632eb7f39af42();
                    overlay.__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(210437), args, new CompilerGenerated.VoidCallback(delegate
                    {
                        DFOverlay.GetInstance().CloseMessage();
                        PurchaseItem(record);
                    }), null);
                }));
            }
        }
    }

    /// <summary>
    /// Shows or hides the equipped label and moves the list content and listPanel to match. When
    /// called with true, currentUnit must be set, because its name fills the label's argument.
    /// </summary>
    private void SetEquippedLabel(bool visible)
    {
        JObject listContent = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
        JDynamicText equippedLabel = listPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209666)) as JDynamicText;
        if (visible)
        {
            equippedLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189908) != 0);
            string[] args = new string[AssemblyLoader.ccv(189912)];
            args[AssemblyLoader.ccv(189916)] = currentUnit.__n77adfc95029e73b173f60e55(AssemblyLoader.ccv(189920) != 0);
            equippedLabel.SetCode(ScriptLoader.cda(210138), args);
            listContent.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189924), AssemblyLoader.ccv(189928), AssemblyLoader.ccv(189932), AssemblyLoader.ccv(189936)));
            listPanel.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189940), AssemblyLoader.ccv(189944), AssemblyLoader.ccv(189948), AssemblyLoader.ccv(189952)));
        }
        else
        {
            equippedLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(189956) != 0);
            listContent.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189960), AssemblyLoader.ccv(189964), AssemblyLoader.ccv(189968), AssemblyLoader.ccv(189972)));
            listPanel.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(AssemblyLoader.ccv(189976), AssemblyLoader.ccv(189980), AssemblyLoader.ccv(189984), AssemblyLoader.ccv(189988)));
        }
    }

    /// <summary>
    /// Opens the offer for a hero linked to a costume. It sets the portrait, builds a preview unit
    /// for the stat changes, shows the price, and binds the buy button to a confirm dialog and then
    /// PurchaseItem. The lobby then loads with two callbacks, ShowHeroPanel and OnSpriteDataLoaded,
    /// which both set the panel and the separate child by key.
    /// </summary>
    private void ShowHeroOffer(int heroId)
    {
        DFHeroPortrait portrait = (DFHeroPortrait) heroPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(197710));
        portrait.SetPortrait(heroId);
        portrait.SetLocked(AssemblyLoader.ccv(189992) != 0);
        portrait.SetDimmed(AssemblyLoader.ccv(189996) != 0);
        portrait.SetAnimated(AssemblyLoader.ccv(190000) != 0);
        ItemRecord2 record = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(heroId);
        // The preview unit is built the same way as in ShowCostume, but from the hero's record.
        LevelRecord previewUnit = new LevelRecord(AssemblyLoader.ccv(190004), record.__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(190008), GameRules.GetInstance().__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(190012), AssemblyLoader.ccv(190016));
        record.__n70c756aca20fa6fa9a13a080();
        ((JDynamicText) heroPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209888))).SetText(record.__n70c756aca20fa6fa9a13a080().ToString());
        (heroPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209859)) as DFButton2).__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(delegate
        {
            DFOverlay overlay = DFOverlay.GetInstance();
            string[] args = new string[AssemblyLoader.ccv(190188)];
            args[AssemblyLoader.ccv(190192)] = record.__n62c5e5f8411632eb7f39af42();
            overlay.__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(210437), args, new CompilerGenerated.VoidCallback(delegate
            {
                DFOverlay.GetInstance().CloseMessage();
                PurchaseItem(record);
            }), null);
        }));
        // The hero panel's stat block shows the changes against the preview unit, not plain stats.
        DFPartyStat stats = (DFPartyStat) heroPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209770));
        stats.ApplyStatChanges(previewUnit, record.__n56fa19135800a265e9c7a7dc());
        // The child and the panel are set here before loading begins; the load callbacks set them
        // again.
        __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(210185)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190020) != 0);
        heroPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190024) != 0);
        
        lobby.__n4ff41ff56dd37f40c7b22378(new CompilerGenerated.VoidCallback(ShowHeroPanel), new CompilerGenerated.ListCallback(OnSpriteDataLoaded));
    }

    /// <summary>
    /// Buys one item, by store product key or by in-game price. A currency purchase above the
    /// session balance stops early with a hint. Otherwise ScriptState runs the purchase. On success
    /// it reports the store price, updates the session, may show rewards and a VIP sequence, closes
    /// the hero panel, records the item, and redraws through ShowCostume.
    /// </summary>
    private void PurchaseItem(ItemRecord2 record)
    {
        int itemId = record.__nffe679bb831c95b67dc17819();
        string productKey = record.__n0ad8e0b335efc1a90ca24b03();
        int price = record.__n70c756aca20fa6fa9a13a080();
        DFOverlay.GetInstance().IncreaseCountdown();
        // The balance check is nested under productKey == null, so store purchases never compare
        // against the balance.
        if (productKey == null) if (price > GameSession.GetInstance().__nbd4fc42a21f1f860a1030e6e())
        {
            DFOverlay.GetInstance().ShowSecondHint();
            return;
        }
        ScriptState.GetInstance().__nbeead77994cf573341ec17b5(itemId, productKey, new CompilerGenerated.ResultCallback(delegate(object error, int code, Dictionary<string, object> data) {
            // Failure ticks the countdown and shows DFNetwork's message; the session and panel are
            // left as they were.
            if (RuntimeServices.ToBool(error) || code != AssemblyLoader.ccv(190200))
            {
                DFOverlay.GetInstance().TickCountdown();
                DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(190204)], null);
            }
            else {
                double usdPrice = AssemblyLoader.ccv(190208);
                if (productKey != null)
                {
                    usdPrice = HiveBinder.instance().get_usd_price(productKey);
                    // The price is reported to DFGA only when it is above the ccv threshold. It
                    // goes through NullSettings.ToInt before being multiplied by a ccv factor and
                    // cast to long.
                    if (!(usdPrice <= AssemblyLoader.ccv(190212))) DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(21206), ScriptLoader.cda(203255), string.Empty, (long) (NullSettings.ToInt(usdPrice) * AssemblyLoader.ccv(190216)));
                }
                DFOverlay.GetInstance().TickCountdown();
                // The level is read before the session call so the later comparison can tell
                // whether it rose.
                int previousLevel = GameSession.GetInstance().__naa885d1d2fc9879a4af1d726();
                GameSession.GetInstance().__n2d37035d29adb13da1bc43a5(ScriptLoader.cda(210678));
                // Rewards are shown only when the response contains the rewards key; otherwise no
                // message or batch handling runs.
                if (data.ContainsKey(ScriptLoader.cda(210701)))
                {
                    Dictionary<string, object> rewards = data[ScriptLoader.cda(210701)] as Dictionary<string, object>;
                    DFOverlay overlay = DFOverlay.GetInstance();
                    string[] args = new string[AssemblyLoader.ccv(190220)];
                    args[AssemblyLoader.ccv(190224)] = record.__n62c5e5f8411632eb7f39af42();
                    overlay.ShowInfoMessage(ScriptLoader.cda(210732), args, new CompilerGenerated.VoidCallback(delegate
                    {
                        DFOverlay.GetInstance().HideMessagePanels();
                        if (rewards.ContainsKey(ScriptLoader.cda(102164)))
                        {
                            Dictionary<string, object> changes = rewards[ScriptLoader.cda(102164)] as Dictionary<string, object>;
                            // The else-if chain removes at most one key, the first present in this
                            // order. For example, if the first and second keys are both present,
                            // only the first is removed. The last key is removed only when its
                            // integer value is below the ccv threshold.
                            if (changes.ContainsKey(ScriptLoader.cda(210502))) changes.Remove(ScriptLoader.cda(210502));
                            else if (changes.ContainsKey(ScriptLoader.cda(210533))) changes.Remove(ScriptLoader.cda(210533));
                            else if (changes.ContainsKey(ScriptLoader.cda(210562))) changes.Remove(ScriptLoader.cda(210562));
                            else if (changes.ContainsKey(ScriptLoader.cda(210591))) changes.Remove(ScriptLoader.cda(210591));
                            else if (changes.ContainsKey(ScriptLoader.cda(210620))) changes.Remove(ScriptLoader.cda(210620));
                            else if (changes.ContainsKey(ScriptLoader.cda(210649))) changes.Remove(ScriptLoader.cda(210649));
                            else if (changes.ContainsKey(ScriptLoader.cda(9672)))
                            {
                                if (NullSettings.ToInt(changes[ScriptLoader.cda(9672)]) < AssemblyLoader.ccv(190196)) changes.Remove(ScriptLoader.cda(9672));
                            }
                            // After the batch display, the session reloads units from the
                            // response, the lobby and the balance refresh, and a rise in level
                            // starts the VIP sequence. For example, level 2 before and 4 after
                            // runs ShowVipProgress(2, 4).
                            DFOverlay.GetInstance().HandleBatchResponse(changes, ScriptLoader.cda(21232), new CompilerGenerated.VoidCallback(delegate
                            {
                                DFOverlay.GetInstance().HideMessagePanels();
                                List<LevelRecord> units = GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
                                lobby.RefreshDisplay();
                                RefreshGold();
                                int currentLevel = GameSession.GetInstance().__naa885d1d2fc9879a4af1d726();
                                if (currentLevel > previousLevel) StartCoroutine(ShowVipProgress(previousLevel, currentLevel));
                            }));
                        }
                    }
                    )); 
                }
                // These steps run right after success, without waiting for the rewards dialog,
                // whose callback is deferred.
                if (heroPanel.__n421dd6c30feb9149b349ae67())
                {
                    lobby.__n167fa3bd837a7c1db48f1fdd();
                    heroPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190228) != 0);
                    __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(210185)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190232) != 0);
                    // When the record's flag is set, the purchased id overwrites the costumeIds
                    // entry at a ccv index.
                    if (record.__n0f6cb7d0e44b643c213ddd9c()) costumeIds[AssemblyLoader.ccv(190236)] = record.__nffe679bb831c95b67dc17819();
                }
                // The item is recorded in the session before ShowCostume, so the equip button
                // redraws in its held state.
                GameSession.GetInstance().__n0ce3940bebf2b22a5d2108ec(itemId);
                ShowCostume(itemId);
            }
        }
        )); 
        
    }

    /// <summary>
    /// Wraps ItemsCoroutine so PurchaseItem can pass it to StartCoroutine.
    /// </summary>
    private IEnumerator ShowVipProgress(int fromLevel, int toLevel)
    {
        return new ItemsCoroutine(fromLevel, toLevel, this).GetEnumerator();
    }

    /// <summary>
    /// Passes SetCostumeSelected to the pool's __n96a3248e333f607d15a6dfef, then SetCostumeFocused
    /// to the item at index. The indexed call comes second, so its state is what that item is left
    /// with.
    /// </summary>
    private void FocusSlot(int index)
    {
        DFObjectPool pool = detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209643)) as DFObjectPool;
        pool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.CostumeItemCallback(SetCostumeSelected));
        pool.CallOnItem(index, new CompilerGenerated.CostumeItemCallback(SetCostumeFocused));
    }

    /// <summary>
    /// Same pattern with the second item setter. The indexed call runs only when unitId differs
    /// from the ccv value, so with no shown unit only the pool-wide call applies.
    /// </summary>
    private void MarkSlot(int index)
    {
        DFObjectPool pool = detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209643)) as DFObjectPool;
        pool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.CostumeItemCallback(SetCostumeLocked));
        if (unitId != AssemblyLoader.ccv(190028)) pool.CallOnItem(index, new CompilerGenerated.CostumeItemCallback(SetCostumeHidden));
    }

    /// <summary>
    /// Applies SetCostumeDisabled through the pool. With a shown unit, every slot whose id equals
    /// costumeId then gets SetCostumeBlocked, so duplicate ids are all marked.
    /// </summary>
    private void RefreshSlotState(int costumeId)
    {
        DFObjectPool pool = detailPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(209643)) as DFObjectPool;
        pool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.CostumeItemCallback(SetCostumeDisabled));
        if (unitId != AssemblyLoader.ccv(190032)) for (int index = AssemblyLoader.ccv(190036); index < costumeIds.Length; index += AssemblyLoader.ccv(190040)) if (costumeIds[index] == costumeId) pool.CallOnItem(index, new CompilerGenerated.CostumeItemCallback(SetCostumeBlocked));
    }

    /// <summary>
    /// Writes the session balance into the shop button's label, the same value the price checks
    /// compare against.
    /// </summary>
    public virtual void RefreshGold()
    {
        GameSession session = GameSession.GetInstance();
        ((JDynamicText) shopButton.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(210204))).SetText(session.__nbd4fc42a21f1f860a1030e6e().ToString());
    }

    /// <summary>
    /// Shop button callback, wired in BindControls. It asks the lobby for a screen by key.
    /// </summary>
    internal void OpenCostumeShop() => lobby.OnScreenRequested(ScriptLoader.cda(103288));

    /// <summary>
    /// Help text callback, wired in BindControls. It opens a URL from ScriptLoader through Unity's
    /// Application.OpenURL.
    /// </summary>
    internal void OpenHelpPage() => Application.OpenURL(ScriptLoader.cda(98854));

    /// <summary>
    /// One of the two callbacks ShowHeroOffer hands to the lobby. It sets the hero panel and the
    /// separate child by ccv flags.
    /// </summary>
    internal void ShowHeroPanel()
    {
        heroPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190044) != 0);
        __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(210185)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190048) != 0);
    }

    /// <summary>
    /// The second lobby callback. The loaded collections and animations are not read; only the two
    /// visibilities are set.
    /// </summary>
    internal void OnSpriteDataLoaded(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        heroPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190052) != 0);
        __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(210185)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(190056) != 0);
    }

    /// <summary>
    /// This and SetCostumeFocused share the first item setter and differ only in their ccv flag.
    /// </summary>
    internal void SetCostumeSelected(DFCostumeItem item) => item.__n662bb6846ad57116d123d130(AssemblyLoader.ccv(190060) != 0);

    internal void SetCostumeFocused(DFCostumeItem item) => item.__n662bb6846ad57116d123d130(AssemblyLoader.ccv(190064) != 0);

    /// <summary>
    /// This and the next three share the second item setter and differ only in their ccv flags.
    /// </summary>
    internal void SetCostumeLocked(DFCostumeItem item) => item.__naf6e7a8f6997348343d9e0e7(AssemblyLoader.ccv(190068) != 0);

    internal void SetCostumeHidden(DFCostumeItem item) => item.__naf6e7a8f6997348343d9e0e7(AssemblyLoader.ccv(190072) != 0);

    internal void SetCostumeDisabled(DFCostumeItem item) => item.__naf6e7a8f6997348343d9e0e7(AssemblyLoader.ccv(190076) != 0);

    internal void SetCostumeBlocked(DFCostumeItem item) => item.__naf6e7a8f6997348343d9e0e7(AssemblyLoader.ccv(190080) != 0);

    /// <summary>
    /// The level-up sequence after a purchase: the lobby's VIP panel steps from the old level to
    /// the new one.
    /// </summary>
    [Serializable]
    internal sealed class ItemsCoroutine : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// The start and end levels that Run hands to the VIP panel.
        /// </summary>
        internal int fromLevel;
        internal int toLevel;
        /// <summary>
        /// Supplies StartCoroutine and the lobby's VIP panel.
        /// </summary>
        internal DFPreviewPanel owner;

        public ItemsCoroutine(int fromLevel, int toLevel, DFPreviewPanel owner)
        {
            this.fromLevel = fromLevel;
            this.toLevel = toLevel;
            this.owner = owner;
        }

        /// <summary>
        /// Builds a new Run each time, so each enumeration starts the sequence afresh.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator()
        {
            return Run().GetEnumerator();
        }

        private IEnumerable<Coroutine> Run()
        {
            // Yields one Coroutine started on the owner. Because Unity waits on a yielded
            // Coroutine, the outer sequence finishes only after the VIP panel's coroutines do.
            yield return owner.StartCoroutine(owner.lobby.GetVipPanel().GenerateCoroutines(fromLevel, toLevel));
        }
    }
}
