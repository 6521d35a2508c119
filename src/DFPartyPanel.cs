/*
 * Drives a lobby panel for viewing and editing hero parties. BuildLayout looks up every widget
 * once and wires buttons and portraits to handlers. Those handlers then share the selection fields
 * (selectedSlot, selectedHero, partyIndex, elementIndex) and write party changes back through
 * GetParty, which prefers data given to SetPartyData and otherwise uses the session's own
 * PlayerStats. singleParty switches every read and write between an indexed set of parties and one
 * custom list. StartEditing snapshots the lists so a lobby cancel or a failed save can restore
 * them, and ConfirmEditing decides whether to send every party to DFNetwork. Most changes end by
 * calling RefreshHeroList, RefreshSlots and RefreshStats so the portraits, hero list and totals
 * stay in step.
 */
using System.Collections.Generic;
using CompilerGenerated;
using Core;
using UnityEngine;

[System.Serializable]
public partial class DFPartyPanel : JObject
{
    /// <summary>
    /// Set through SetLobby. It supplies the edit prompt in StartEditing, the hero info view in
    /// ShowHeroInfo and the refresh after a purchase, so it must be assigned before any of those
    /// run.
    /// </summary>
    private DFLobbyMaster lobby;
    private JObject root;
    private JObject partyView;
    /// <summary>
    /// Portrait row under partyGroup. Its length comes from a loaded count, and BindPartyPortrait
    /// wires each entry to its own index.
    /// </summary>
    private DFHeroPortrait[] partyPortraits;
    /// <summary>
    /// Index of the party shown when singleParty is off. ChangeParty moves it and RefreshSlots
    /// folds it back into range with a modulo.
    /// </summary>
    private int partyIndex;
    private DFButton2 prevButton;
    private DFButton2 nextButton;
    private JDynamicText partyTitle;
    private JObject partyGroup;
    private JObject heroGroup;
    private DFButton2 editButton;
    private DFHeroPortrait[] slotPortraits;
    /// <summary>
    /// Rebuilt by RefreshHeroList with one item per roster entry. SetupHeroItem fills each item.
    /// </summary>
    private DFObjectPool heroPool;
    /// <summary>
    /// Snapshot taken by StartEditing, or by ReopenPanel while editing. The cancel callback,
    /// ReleaseSavedState and the failed-save path write it back. OnPartiesSaved clears it on
    /// success, and ConfirmEditing clears it when locked.
    /// </summary>
    private List<int>[] savedParties;
    private List<int> savedCurrentParty;
    private DFButton2 buyButton;
    /// <summary>
    /// Position in ElementNames.All that picks the element filter. OpenPanel, OpenCustomParty and
    /// ReopenPanel resync it from the session, and CycleElement advances it.
    /// </summary>
    private int elementIndex;
    private DFButton2 elementButton;
    private JObject elementLabel;
    private JDynamicText elementText;
    private DFButton2 scrollDownButton;
    private DFButton2 scrollUpButton;
    private DFPartyStat partyStat;
    private JUIScrollableArea scrollArea;
    /// <summary>
    /// Set between StartEditing and ConfirmEditing, the lobby cancel callback or EndEdit.
    /// StartEditing returns early while it is set, so a second press cannot overwrite the snapshot.
    /// </summary>
    private bool editing;
    /// <summary>
    /// Slot and hero picks are independent. AssignHero changes the party only when both differ from
    /// their loaded unset values, so the player can choose them in either order.
    /// </summary>
    private int selectedSlot;
    private int selectedHero;
    /// <summary>
    /// When non-null, GetParty returns this instead of the session data. Every unlock popup is also
    /// skipped, and the edit and buy buttons receive partyData == null as their flag.
    /// </summary>
    private PlayerStats partyData;
    /// <summary>
    /// Set by SetLocked. ConfirmEditing then skips any save and discards the snapshot.
    /// </summary>
    private bool locked;
    /// <summary>
    /// Cleared when editing starts and set by an assignment or a swap. ConfirmEditing sends parties
    /// to the server only when it is set, so an unchanged edit costs no request.
    /// </summary>
    private bool changed;
    /// <summary>
    /// Chooses between the per-index party calls and the single custom list in GetCurrentParty,
    /// GetHeroAt and every write-back.
    /// </summary>
    private bool singleParty;

    [System.NonSerialized]
    private static float defaultDuration = AssemblyLoader.uiy(165564);

    public DFPartyPanel()
    {
        // Starting values for the element and both selections come from the loader. AssignHero and
        // MakePressHandler compare the selections against loaded unset values.
        elementIndex = AssemblyLoader.ccv(165552);
        selectedSlot = AssemblyLoader.ccv(165556);
        selectedHero = AssemblyLoader.ccv(165560);
    }

    public override void Initialize()
    {
        BuildLayout();
    }

    public override void BuildLayout()
    {
        // Every widget is found by child name. A cast with as leaves null on a missing or wrongly
        // typed node, and a direct cast throws, so a renamed node fails here or at the first later
        // call.
        root = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(143628));
        partyView = root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203339));
        prevButton = partyView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(150333)) as DFButton2;
        nextButton = partyView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(150362)) as DFButton2;
        partyTitle = partyView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203362)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237)) as JDynamicText;
        prevButton.__n92eba72bd612cf1d4846597b(new VoidCallback(StepBack));
        nextButton.__n92eba72bd612cf1d4846597b(new VoidCallback(StepForward));
        partyGroup = partyView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203393));
        partyPortraits = new DFHeroPortrait[AssemblyLoader.ccv(164684)];
        for (int i = AssemblyLoader.ccv(164688); i < partyPortraits.Length; i += AssemblyLoader.ccv(164692))
        {
            // Names are a shared prefix string with the index appended. BindPartyPortrait runs per
            // index so each closure keeps its own index.
            partyPortraits[i] = (DFHeroPortrait)partyGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203418) + i);
            BindPartyPortrait(i);
        }
        editButton = (DFButton2)partyGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203445));
        editButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnEditPressed));
        buyButton = (DFButton2)partyGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203478));
        // Only buyButton, scrollDownButton and scrollUpButton are null-checked, so the layout may
        // leave those out. Every other widget is used without a check.
        if (buyButton != null) buyButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnBuyPressed));
        scrollArea = partyGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203515)) as JUIScrollableArea;
        // The stat widget is reached by walking down from the same node as partyGroup.
        partyStat = (DFPartyStat)partyView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203393)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203546)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203573));
        heroGroup = partyView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203594));
        slotPortraits = new DFHeroPortrait[AssemblyLoader.ccv(164696)];
        // The slot array's length and the five fixed indices all come from loaded values, so they
        // must agree or an assignment throws IndexOutOfRangeException.
        slotPortraits[AssemblyLoader.ccv(164700)] = (DFHeroPortrait)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(149786));
        slotPortraits[AssemblyLoader.ccv(164704)] = (DFHeroPortrait)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(149815));
        slotPortraits[AssemblyLoader.ccv(164708)] = (DFHeroPortrait)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(149844));
        slotPortraits[AssemblyLoader.ccv(164712)] = (DFHeroPortrait)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(149873));
        slotPortraits[AssemblyLoader.ccv(164716)] = (DFHeroPortrait)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(149902));
        for (int i = AssemblyLoader.ccv(164720); i < slotPortraits.Length; i += AssemblyLoader.ccv(164724))
        {
            // Each handler closes over its own slot number i. Press selects, swaps or assigns, and
            // hold shows the hero in that slot.
            slotPortraits[i].__n92eba72bd612cf1d4846597b(MakePressHandler(i));
            slotPortraits[i].__nab34c342b3b99152861b162b(MakeHoldHandler(i));
        }
        heroPool = (DFObjectPool)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(203619));
        elementButton = heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135428)) as DFButton2;
        elementLabel = heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135490));
        elementText = (JDynamicText)heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135490)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
        scrollDownButton = heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135507)) as DFButton2;
        if (scrollDownButton != null) scrollDownButton.__n92eba72bd612cf1d4846597b(new VoidCallback(ShrinkScroll));
        scrollUpButton = heroGroup.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135528)) as DFButton2;
        if (scrollUpButton != null) scrollUpButton.__n92eba72bd612cf1d4846597b(new VoidCallback(GrowScroll));
        elementButton.__n92eba72bd612cf1d4846597b(new VoidCallback(CycleElement));
    }

    /// <summary>
    /// Pool callback for one roster entry at index. It sets the portrait, picks a border and flag
    /// pair from three cases, frames the item if it is selectedHero, and wires press and hold.
    /// </summary>
    private void SetupHeroItem(int index, DFHeroPortrait portrait)
    {
        PlayerStats party = GetParty();
        LevelRecord hero = party.__ne7cf46a078fed4fafd0b5e3a()[index];
        portrait.SetPortrait(hero);
        string kind = hero.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377();
        // True when the kind string matches none of the three accepted values.
        bool unavailable = kind != ScriptLoader.cda(98949) && kind != ScriptLoader.cda(7514) && kind != ScriptLoader.cda(100418);
        // The first case is a hero found in the array from __n37421fb83261f3ac6e20752a, the same
        // array RefreshStats hands to SpawnTable. It takes priority over the unavailable case.
        if (System.Array.IndexOf(party.__n37421fb83261f3ac6e20752a(), hero) >= AssemblyLoader.ccv(164728))
        {
            portrait.SetBorderVisible(AssemblyLoader.ccv(164732) != 0);
            portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(164736) != 0);
        }
        else if (unavailable)
        {
            portrait.SetBorderVisible(AssemblyLoader.ccv(164740) != 0);
            portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(164744) != 0);
        }
        else
        {
            portrait.SetBorderVisible(AssemblyLoader.ccv(164748) != 0);
            portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(164752) != 0);
        }
        if (index == selectedHero) portrait.SetFrame(AssemblyLoader.ccv(164756) != 0);
        else portrait.SetFrame(AssemblyLoader.ccv(164760) != 0);
        // Pressing records this index as selectedHero and calls AssignHero with whatever slot is
        // already selected. If a slot was picked first the hero goes in now; otherwise AssignHero
        // only takes its highlight branch.
        portrait.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
        {
            selectedHero = index;
            AssignHero(selectedSlot, selectedHero);
        }));
        portrait.__nab34c342b3b99152861b162b(new VoidCallback(() => ShowHeroInfo(hero)));
    }

    private void RefreshHeroList()
    {
        // The extra modulo keeps the read inside the array. For example, with five names an index
        // of 7 reads entry 2.
        string element = ElementNames.All[elementIndex % ElementNames.All.Length];
        // The element goes to the session before the roster is read and counted for the pool.
        GameSession.GetInstance().__nab34c342b3b99152861b162b(element);
        PlayerStats party = GetParty();
        heroPool.Populate(party.__ne7cf46a078fed4fafd0b5e3a().Count, new IntCallback3(SetupHeroItem));
    }

    /// <summary>
    /// Un-frames the first GameRules.PartySize slot portraits, resets both selections to the same unset
    /// value, and redraws the hero list so no hero stays framed.
    /// </summary>
    private void ClearSelection()
    {
        for (int i = AssemblyLoader.ccv(164768); i < GameRules.PartySize; i += AssemblyLoader.ccv(164776))
            slotPortraits[i].SetFrame(AssemblyLoader.ccv(164772) != 0);
        selectedSlot = selectedHero = AssemblyLoader.ccv(164780);
        RefreshHeroList();
    }

    private void AssignHero(int slot, int heroIndex)
    {
        PlayerStats party = GetParty();
        // Both a slot and a hero must be chosen. Otherwise control skips to the highlight branch
        // at the end.
        if (slot != AssemblyLoader.ccv(164788) && heroIndex != AssemblyLoader.ccv(164792))
        {
            List<LevelRecord> heroes = party.__ne7cf46a078fed4fafd0b5e3a();
            LevelRecord hero = heroes[heroIndex];
            List<int> current = GetCurrentParty();
            // A hero whose id is already in the list changes nothing. Control falls through to
            // ClearSelection, so the pick is dropped.
            if (!current.Contains(hero.__nbeead77994cf573341ec17b5()))
            {
                string kind = hero.__n68aa2e2ee5dff96e3355e6c7();
                // Any other member with the same kind string blocks the assignment. The loop skips
                // the field selectedSlot and any id that resolves to null.
                for (int i = AssemblyLoader.ccv(164796); i < current.Count; i += AssemblyLoader.ccv(164808))
                {
                    if (i == selectedSlot) continue;
                    LevelRecord other = party.__n9652595f37edd08c51dfa265(current[i]);
                    if (other == null) continue;
                    if (other.__n68aa2e2ee5dff96e3355e6c7() == kind)
                    {
                        // On a conflict the selection is cleared first, then an info message names
                        // the blocking member, and the method returns with the list unchanged.
                        ClearSelection();
                        DFOverlay overlay = DFOverlay.GetInstance();
                        string code = ScriptLoader.cda(203634);
                        string[] args = new string[AssemblyLoader.ccv(164800)];
                        args[AssemblyLoader.ccv(164804)] = other.__n77adfc95029e73b173f60e55();
                        overlay.ShowInfoMessage(code, args, null);
                        return;
                    }
                }
                // A slot inside the list is overwritten; a slot past the end appends instead. With
                // three ids and slot 4, the hero lands at index 3, not 4.
                if (current.Count > selectedSlot) current[selectedSlot] = hero.__nbeead77994cf573341ec17b5();
                else current.Add(hero.__nbeead77994cf573341ec17b5());
                // Multi-party mode stores the list under partyIndex and reselects that party.
                // Single-party mode replaces the custom list and makes the same follow-up call
                // used after every single-party write.
                if (!singleParty)
                {
                    party.__n2200a331609a8a933b4c3205(partyIndex, current.ToArray());
                    party.__nb4cc09a903fa62a167ff8ad0(partyIndex);
                }
                else
                {
                    party.__n4e94a349ac855273f3075374(current.ToArray());
                    party.__n97593e9d571686f39790eeee();
                }
                // Hero list, slots and totals are redrawn after the write so they show the new
                // member. Marking the edit as changed is what later lets ConfirmEditing save.
                RefreshHeroList();
                RefreshSlots();
                RefreshStats();
                changed = AssemblyLoader.ccv(164812) != 0;
            }
            ClearSelection();
            return;
        }
        // With only one pick made, either the hero list is redrawn or the frame moves to the
        // chosen slot. Every party-size slot is unframed before the chosen one is framed, so only
        // one stays marked.
        if (slot == AssemblyLoader.ccv(164816))
        {
            RefreshHeroList();
        }
        else
        {
            for (int i = AssemblyLoader.ccv(164820); i < GameRules.PartySize; i += AssemblyLoader.ccv(164828))
                slotPortraits[i].SetFrame(AssemblyLoader.ccv(164824) != 0);
            slotPortraits[slot].SetFrame(AssemblyLoader.ccv(164832) != 0);
        }
    }

    private void BindPartyPortrait(int index)
    {
        // The press checks three unlock names, each tied to one loaded portrait index, and only
        // for the player's own data. The first check returns; the other two form an else chain, so
        // a press shows at most one popup or the hero info.
        partyPortraits[index].__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
        {
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185311)) && index == AssemblyLoader.ccv(165588) && partyData == null)
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185311));
                return;
            }
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185334)) && index == AssemblyLoader.ccv(165592) && partyData == null)
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185334));
            }
            else if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185355)) && index == AssemblyLoader.ccv(165596) && partyData == null)
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185355));
            }
            else
            {
                LevelRecord hero = GetHeroAt(index, partyIndex);
                if (hero != null) ShowHeroInfo(hero);
            }
        }));
        // Hold skips the unlock checks and only shows the hero, if there is one at that index.
        partyPortraits[index].__nab34c342b3b99152861b162b(new VoidCallback(() =>
        {
            LevelRecord hero = GetHeroAt(index, partyIndex);
            if (hero != null) ShowHeroInfo(hero);
        }));
    }

    private void ChangeParty(int step)
    {
        // Switching parties needs an unlock when viewing the player's own data; otherwise a popup
        // shows instead.
        if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(179130)) && partyData == null)
        {
            DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(179130));
            return;
        }
        PlayerStats party = GetParty();
        // Leaving a party mid-edit first commits a pending slot-and-hero pair, or else drops a
        // partial selection, so the pick is not carried into the next party.
        if (editing)
        {
            if (selectedSlot != AssemblyLoader.ccv(164836) && selectedHero != AssemblyLoader.ccv(164840)) AssignHero(selectedSlot, selectedHero);
            else ClearSelection();
        }
        if (GetCurrentParty() != null)
        {
            // A step below the loaded bound gets the party count added once before the modulo. For
            // example, a step of -1 with four parties becomes 3, so index 0 moves to (0+3)%4 = 3
            // and does not go negative.
            if (step < AssemblyLoader.ccv(164844)) step += GetParty().__n4a64a107f0cb32536e5bce6c();
            // Parties whose list is null are stepped over by repeating the same step until a
            // non-null list is found.
            do
            {
                partyIndex = (partyIndex + step) % GetParty().__n4a64a107f0cb32536e5bce6c();
            }
            while (GetCurrentParty() == null);
            // The new index is made current on the data before the three redraws read from it.
            party.__nb4cc09a903fa62a167ff8ad0(partyIndex);
            RefreshHeroList();
            RefreshSlots();
            RefreshStats();
        }
    }

    public virtual void SetPartyData(PlayerStats data) => partyData = data;

    public virtual void OpenPanel()
    {
        PlayerStats party = GetParty();
        partyIndex = AssemblyLoader.ccv(164848);
        party.__nb4cc09a903fa62a167ff8ad0(partyIndex);
        // Opening this way resets to the first party and the mode given by the loaded flag, so any
        // earlier OpenCustomParty state is replaced.
        singleParty = AssemblyLoader.ccv(164852) != 0;
        partyView.__n7f5465b4bea12e7c94f8ff2e();
        partyView.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164856) != 0);
        partyView.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(164860), AssemblyLoader.ccv(164864), AssemblyLoader.ccv(164868), AssemblyLoader.ccv(164872)));
        nextButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164876) != 0);
        prevButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164880) != 0);
        // uou gives the same result as CanBuySlot. Together with the session count being under a
        // loaded bound, it picks one of two placements for the edit button and whether the buy
        // button shows.
        if (uou() && GameSession.GetInstance().__nbbd1748549b34a7a5d455ebf() < AssemblyLoader.ccv(164884))
        {
            editButton.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(164888), AssemblyLoader.ccv(164892), AssemblyLoader.ccv(164896), AssemblyLoader.ccv(164900)));
            if (buyButton != null) buyButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164904) != 0);
        }
        else
        {
            editButton.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(164908), AssemblyLoader.ccv(164912), AssemblyLoader.ccv(164916), AssemblyLoader.ccv(164920)));
            if (buyButton != null) buyButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164924) != 0);
        }
        // Edit and buy get partyData == null, so borrowed data is shown differently from the
        // player's own.
        editButton.__n8aabab9ba98811ca008e8883(partyData == null);
        if (buyButton != null) buyButton.__n8aabab9ba98811ca008e8883(partyData == null);
        RefreshSlots();
        RefreshStats();
        // Editing is reset here without restoring or clearing the snapshot fields.
        editing = AssemblyLoader.ccv(164928) != 0;
        partyGroup.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(164932), AssemblyLoader.ccv(164936), AssemblyLoader.ccv(164940), AssemblyLoader.ccv(164944)));
        partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164948) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164952) != 0);
        heroGroup.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(164956), AssemblyLoader.ccv(164960), AssemblyLoader.ccv(164964), AssemblyLoader.ccv(164968)));
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164972) != 0);
        __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164976) != 0);
        root.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(164980), AssemblyLoader.ccv(164984), AssemblyLoader.ccv(164988), AssemblyLoader.ccv(164992)));
        root.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(164996) != 0);
        string element = GameSession.GetInstance().__na7f9045547466ec8dd4ae6db();
        // IndexOf returns -1 for a name missing from ElementNames.All. The following check then
        // falls back to a loaded default index, and the label still shows the session's name.
        elementIndex = System.Array.IndexOf(ElementNames.All, element);
        if (elementIndex < AssemblyLoader.ccv(165000)) elementIndex = AssemblyLoader.ccv(165004);
        // The label code is a fixed prefix with the element name appended. CycleElement and
        // ReopenPanel build it the same way.
        elementText.SetCode(ScriptLoader.cda(136632) + element);
        DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(203701));
        for (int i = AssemblyLoader.ccv(165008); i < slotPortraits.Length; i += AssemblyLoader.ccv(165012))
            slotPortraits[i].__n1e41fa5a397c649fafed65ef();
        // Slot portraits and pool items are reset before RefreshHeroList repopulates the pool.
        heroPool.__n96a3248e333f607d15a6dfef(new PoolCallback(ClearPortrait));
        RefreshHeroList();
    }

    public virtual void OpenCustomParty(int[] heroIds)
    {
        PlayerStats party = GetParty();
        // A given id array becomes the custom list. With null, a default list is built from the
        // data's own value.
        if (heroIds != null)
        {
            party.__n4e94a349ac855273f3075374(heroIds);
        }
        else
        {
            List<int> defaults = party.__ne77b9a9ae9e30b0dbdb6f510(party.__n9d1e0e2d9459d06523ad13e2());
            party.__n4e94a349ac855273f3075374(defaults.ToArray());
        }
        party.__n97593e9d571686f39790eeee();
        // Mode and title are set for the custom list. Unlike OpenPanel, this never touches the buy
        // button, and RefreshHeroList runs before the pool reset instead of after it.
        singleParty = AssemblyLoader.ccv(165016) != 0;
        partyView.__n7f5465b4bea12e7c94f8ff2e();
        partyView.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165020) != 0);
        partyView.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(165024), AssemblyLoader.ccv(165028), AssemblyLoader.ccv(165032), AssemblyLoader.ccv(165036)));
        nextButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165040) != 0);
        prevButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165044) != 0);
        partyTitle.SetCode(ScriptLoader.cda(203712));
        editButton.__n8aabab9ba98811ca008e8883(partyData == null);
        RefreshSlots();
        RefreshStats();
        editing = AssemblyLoader.ccv(165048) != 0;
        partyGroup.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(165052), AssemblyLoader.ccv(165056), AssemblyLoader.ccv(165060), AssemblyLoader.ccv(165064)));
        partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165068) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165072) != 0);
        heroGroup.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(165076), AssemblyLoader.ccv(165080), AssemblyLoader.ccv(165084), AssemblyLoader.ccv(165088)));
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165092) != 0);
        __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165096) != 0);
        root.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(165100), AssemblyLoader.ccv(165104), AssemblyLoader.ccv(165108), AssemblyLoader.ccv(165112)));
        root.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165116) != 0);
        string element = GameSession.GetInstance().__na7f9045547466ec8dd4ae6db();
        elementIndex = System.Array.IndexOf(ElementNames.All, element);
        if (elementIndex < AssemblyLoader.ccv(165120)) elementIndex = AssemblyLoader.ccv(165124);
        elementText.SetCode(ScriptLoader.cda(136632) + element);
        RefreshHeroList();
        DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(203701));
        for (int i = AssemblyLoader.ccv(165128); i < slotPortraits.Length; i += AssemblyLoader.ccv(165132))
            slotPortraits[i].__n1e41fa5a397c649fafed65ef();
        heroPool.__n96a3248e333f607d15a6dfef(new PoolCallback(ResetPortrait));
    }

    public virtual void UpdateStats() => RefreshStats();

    public virtual void OnStateChanged(string state)
    {
        // The DFGA call happens only when the panel is visible and the new state is not the one
        // that plays the show animation. The three cleanup calls then always run.
        if (state != ScriptLoader.cda(115941) && visible_) DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
        __n65d0cdc55364cc2d9439ebcf();
        __n17fe3a39eabb7d60ae4c9e76();
        __nf0f639189843668f480629df();
        // Two named states play a message animation on root, with EnablePanel or DisablePanel as
        // the completion callback. Any other state sets the panel's own flag right away.
        if (state == ScriptLoader.cda(115941))
            root.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5326)), AssemblyLoader.ccv(165136), AssemblyLoader.ccv(165140) != 0, new VoidCallback(EnablePanel));
        else if (state == ScriptLoader.cda(20955))
            root.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5309)), AssemblyLoader.ccv(165144), AssemblyLoader.ccv(165148) != 0, new VoidCallback(DisablePanel));
        else
            __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165152) != 0);
    }

    public virtual void ClosePanel()
    {
        // Same cleanup as OnStateChanged, but the flag is set directly with no animation.
        if (visible_) DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
        __n65d0cdc55364cc2d9439ebcf();
        __n17fe3a39eabb7d60ae4c9e76();
        __nf0f639189843668f480629df();
        __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165156) != 0);
    }

    public virtual void ReopenPanel()
    {
        // Resyncs the element filter with the session in case it changed while the panel was away.
        string element = GameSession.GetInstance().__na7f9045547466ec8dd4ae6db();
        elementIndex = System.Array.IndexOf(ElementNames.All, element);
        if (elementIndex < AssemblyLoader.ccv(165160)) elementIndex = AssemblyLoader.ccv(165164);
        elementText.SetCode(ScriptLoader.cda(136632) + element);
        // ClearSelection already redraws the hero list. The extra RefreshHeroList runs again after
        // it, before slots and totals.
        ClearSelection();
        RefreshHeroList();
        RefreshSlots();
        RefreshStats();
        for (int i = AssemblyLoader.ccv(165168); i < slotPortraits.Length; i += AssemblyLoader.ccv(165172))
            slotPortraits[i].__n1e41fa5a397c649fafed65ef();
        heroPool.__n96a3248e333f607d15a6dfef(new PoolCallback(ClearHeroSlot));
        // When reopened mid-edit, the snapshot is retaken, so a later cancel returns to the state
        // at reopen, not the state when editing began.
        if (editing)
        {
            savedParties = GetParty().__nf103e2441261d2d3dc3805f4();
            savedCurrentParty = GetParty().__nbd4fc42a21f1f860a1030e6e();
        }
        root.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165176) != 0);
        __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165180) != 0);
    }

    public virtual void ReleaseSavedState()
    {
        // Writes back whatever snapshot is held and then drops both fields. It assumes
        // StartEditing or ReopenPanel took one.
        GetParty().__n4abd8ac182e24169d006b8dc(savedParties);
        GetParty().__n9883f0e5243f679c63323ba7(savedCurrentParty);
        savedParties = null;
        savedCurrentParty = null;
    }

    public override void SetLobby(DFLobbyMaster lobbyMaster) => lobby = lobbyMaster;

    public virtual void RefreshSlots()
    {
        PlayerStats party = GetParty();
        // C# % keeps the dividend's sign: -1 % 4 is -1, so the next line adds the count back to
        // give 3.
        partyIndex %= party.__n4a64a107f0cb32536e5bce6c();
        if (partyIndex < AssemblyLoader.ccv(165184)) partyIndex += party.__n4a64a107f0cb32536e5bce6c();
        if (!singleParty)
        {
            // Indices at or beyond the count minus a loaded offset get a fixed title. Lower ones
            // get a numbered title from partyIndex plus a loaded offset.
            if (partyIndex >= party.__n4a64a107f0cb32536e5bce6c() - AssemblyLoader.ccv(165188))
            {
                partyTitle.SetCode(ScriptLoader.cda(179192));
            }
            else
            {
                string[] args = new string[AssemblyLoader.ccv(165192)];
                args[AssemblyLoader.ccv(165196)] = (partyIndex + AssemblyLoader.ccv(165200)).ToString();
                partyTitle.SetCode(ScriptLoader.cda(179157), args);
            }
        }
        List<int> current = GetCurrentParty();
        // Both portrait rows are filled by one loop over the same current list. g picks the row
        // and d the position within it.
        DFHeroPortrait[][] groups = new DFHeroPortrait[AssemblyLoader.ccv(165212)][];
        groups[AssemblyLoader.ccv(165216)] = partyPortraits;
        groups[AssemblyLoader.ccv(165220)] = slotPortraits;
        // Unlock states are read once before the loop. They use the same three names that gate
        // presses in BindPartyPortrait and MakePressHandler.
        bool thirdUnlocked = GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185355));
        bool secondUnlocked = GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185334));
        bool firstUnlocked = GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185311));
        for (int g = AssemblyLoader.ccv(165224); g < AssemblyLoader.ccv(165272); g += AssemblyLoader.ccv(165268))
        {
            for (int d = AssemblyLoader.ccv(165228); d < groups[g].Length; d += AssemblyLoader.ccv(165264))
            {
                // With no current list, every position in both rows is skipped and keeps its old
                // picture.
                if (current == null) continue;
                DFHeroPortrait portrait = groups[g][d];
                // Filled positions resolve the id to a hero; empty ones get RefreshPortrait.
                if (current.Count > d)
                {
                    LevelRecord hero = party.__n9652595f37edd08c51dfa265(current[d]);
                    portrait.SetPortrait(hero);
                }
                else
                {
                    portrait.RefreshPortrait();
                }
                // Only the row whose index matches the loaded value gets this frame value.
                if (g == AssemblyLoader.ccv(165232)) portrait.SetFrame(AssemblyLoader.ccv(165236) != 0);
                // Each of three loaded positions, when empty, gets a flag from comparing its
                // unlock state with a loaded constant. Empty positions outside those three get no
                // flag.
                if (current.Count <= d)
                {
                    if (d == AssemblyLoader.ccv(165240)) portrait.__nce7a174d9ddf1d6697bcee2a((thirdUnlocked ? 1 : 0) == AssemblyLoader.ccv(165244));
                    else if (d == AssemblyLoader.ccv(165248)) portrait.__nce7a174d9ddf1d6697bcee2a((secondUnlocked ? 1 : 0) == AssemblyLoader.ccv(165252));
                    else if (d == AssemblyLoader.ccv(165256)) portrait.__nce7a174d9ddf1d6697bcee2a((firstUnlocked ? 1 : 0) == AssemblyLoader.ccv(165260));
                }
            }
        }
    }

    public virtual bool IsEditing() => editing;

    private void StartEditing()
    {
        if (editing) return;
        PlayerStats party = GetParty();
        editing = AssemblyLoader.ccv(165276) != 0;
        // Both the party table and the current list are snapshotted before any change, for the
        // cancel callback below and for the failed-save path.
        savedParties = party.__nf103e2441261d2d3dc3805f4();
        savedCurrentParty = party.__nbd4fc42a21f1f860a1030e6e();
        partyGroup.__n7f5465b4bea12e7c94f8ff2e();
        // When the party-group tint finishes, EnableHeroList runs. The stat widget and hero group
        // change straight away, and the hero group also starts its own tint.
        partyGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165280), AssemblyLoader.ccv(165284), AssemblyLoader.ccv(165288), AssemblyLoader.ccv(165292)), AssemblyLoader.uiy(165296), new VoidCallback(EnableHeroList)));
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165300) != 0);
        heroGroup.__n7f5465b4bea12e7c94f8ff2e();
        heroGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165304), AssemblyLoader.ccv(165308), AssemblyLoader.ccv(165312), AssemblyLoader.ccv(165316)), AssemblyLoader.uiy(165320)));
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165324) != 0);
        // The lobby gets a confirm callback bound to this PlayerStats instance and a cancel
        // callback. Cancel leaves edit mode, writes both snapshot parts back into the same
        // instance and clears the selection.
        lobby.__n2b01fda9fa15ad948fe9ea1d(ScriptLoader.cda(203771), new VoidCallback(() => ConfirmEditing(party)), new ListCallback((collections, animations) =>
        {
            editing = AssemblyLoader.ccv(165840) != 0;
            party.__n4abd8ac182e24169d006b8dc(savedParties);
            party.__n9883f0e5243f679c63323ba7(savedCurrentParty);
            ClearSelection();
        }));
        // Cleared so that only changes made during this session trigger a save in ConfirmEditing.
        changed = AssemblyLoader.ccv(165328) != 0;
        DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(203822));
    }

    private void ConfirmEditing(PlayerStats party)
    {
        // Edit mode and selection end before branching. Each branch then plays closing tints that
        // end in a different ShowDetails callback.
        editing = AssemblyLoader.ccv(165696) != 0;
        ClearSelection();
        if (!locked)
        {
            if (changed)
            {
                if (!singleParty)
                {
                    // IncreaseCountdown here pairs with TickCountdown in OnPartiesSaved.
                    DFOverlay.GetInstance().IncreaseCountdown();
                    List<int[]> parties = new List<int[]>();
                    // Sends one id array per party, counting up to the session value that
                    // CanBuySlot and BuySlot also read.
                    for (int i = AssemblyLoader.ccv(165700); i < GameSession.GetInstance().__nbbd1748549b34a7a5d455ebf(); i += AssemblyLoader.ccv(165704))
                        parties.Add(party.__n5ea6d85d0fbe5fe428c0ac09(i).ToArray());
                    DFNetwork.GetInstance().__ndbc1b4c900ffe48d575b5da5(parties, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) => OnPartiesSaved(party, error, status, response)));
                }
                else
                {
                    // In single-party mode the change stays local: nothing is sent, and only the
                    // closing tints run, ending in ShowDetailsB.
                    partyGroup.__n7f5465b4bea12e7c94f8ff2e();
                    partyGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165708), AssemblyLoader.ccv(165712), AssemblyLoader.ccv(165716), AssemblyLoader.ccv(165720)), AssemblyLoader.uiy(165724)));
                    heroGroup.__n7f5465b4bea12e7c94f8ff2e();
                    heroGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165728), AssemblyLoader.ccv(165732), AssemblyLoader.ccv(165736), AssemblyLoader.ccv(165740)), AssemblyLoader.uiy(165744), new VoidCallback(ShowDetailsB)));
                    partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165748) != 0);
                }
            }
            else
            {
                partyGroup.__n7f5465b4bea12e7c94f8ff2e();
                partyGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165752), AssemblyLoader.ccv(165756), AssemblyLoader.ccv(165760), AssemblyLoader.ccv(165764)), AssemblyLoader.uiy(165768)));
                heroGroup.__n7f5465b4bea12e7c94f8ff2e();
                heroGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165772), AssemblyLoader.ccv(165776), AssemblyLoader.ccv(165780), AssemblyLoader.ccv(165784)), AssemblyLoader.uiy(165788), new VoidCallback(ShowDetailsC)));
                partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165792) != 0);
            }
        }
        else
        {
            // When locked, the snapshot is discarded without being written back, so the edited
            // lists stay in place unsaved.
            savedParties = null;
            savedCurrentParty = null;
            partyGroup.__n7f5465b4bea12e7c94f8ff2e();
            partyGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165796), AssemblyLoader.ccv(165800), AssemblyLoader.ccv(165804), AssemblyLoader.ccv(165808)), AssemblyLoader.uiy(165812)));
            heroGroup.__n7f5465b4bea12e7c94f8ff2e();
            heroGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165816), AssemblyLoader.ccv(165820), AssemblyLoader.ccv(165824), AssemblyLoader.ccv(165828)), AssemblyLoader.uiy(165832), new VoidCallback(ShowDetailsD)));
            partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165836) != 0);
        }
        // Runs on every branch straight away, without waiting for the network reply.
        DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
    }

    private void OnPartiesSaved(PlayerStats party, object error, int status, Dictionary<string, object> response)
    {
        DFOverlay.GetInstance().TickCountdown();
        // Success needs a falsy error by Boo's truth rules and a status equal to a loaded code.
        if (!Boo.Lang.Runtime.RuntimeServices.ToBool(error) && status == AssemblyLoader.ccv(165644))
        {
            // On success only savedParties is cleared, and the closing tints end in
            // ShowDetailsAlt.
            savedParties = null;
            partyGroup.__n7f5465b4bea12e7c94f8ff2e();
            partyGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165652), AssemblyLoader.ccv(165656), AssemblyLoader.ccv(165660), AssemblyLoader.ccv(165664)), AssemblyLoader.uiy(165668)));
            heroGroup.__n7f5465b4bea12e7c94f8ff2e();
            heroGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165672), AssemblyLoader.ccv(165676), AssemblyLoader.ccv(165680), AssemblyLoader.ccv(165684)), AssemblyLoader.uiy(165688), new VoidCallback(ShowDetailsAlt)));
            partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165692) != 0);
        }
        else
        {
            // On failure the party table is restored only after the player dismisses the error
            // message. That callback then redraws slots, replays the tints ending in ShowDetails,
            // and hides the message panels.
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(165648)], new VoidCallback(() =>
            {
                party.__n4abd8ac182e24169d006b8dc(savedParties);
                RefreshSlots();
                partyGroup.__n7f5465b4bea12e7c94f8ff2e();
                partyGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165600), AssemblyLoader.ccv(165604), AssemblyLoader.ccv(165608), AssemblyLoader.ccv(165612)), AssemblyLoader.uiy(165616)));
                heroGroup.__n7f5465b4bea12e7c94f8ff2e();
                heroGroup.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(165620), AssemblyLoader.ccv(165624), AssemblyLoader.ccv(165628), AssemblyLoader.ccv(165632)), AssemblyLoader.uiy(165636), new VoidCallback(ShowDetails)));
                partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165640) != 0);
                DFOverlay.GetInstance().HideMessagePanels();
            }));
        }
    }

    public virtual void EndEdit()
    {
        // Leaves edit mode at once, with no tints, no save and no snapshot restore. The groups are
        // set directly.
        editing = AssemblyLoader.ccv(165332) != 0;
        ClearSelection();
        heroGroup.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(165336), AssemblyLoader.ccv(165340), AssemblyLoader.ccv(165344), AssemblyLoader.ccv(165348)));
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165352) != 0);
        partyGroup.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(165356), AssemblyLoader.ccv(165360), AssemblyLoader.ccv(165364), AssemblyLoader.ccv(165368)));
        partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165372) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165376) != 0);
    }

    private void CycleElement()
    {
        // Advances with wrap-around; with five names, index 4 plus 1 gives 0. The modulo on the
        // next line changes nothing once the index is already reduced.
        elementIndex = (elementIndex + AssemblyLoader.ccv(165380)) % ElementNames.All.Length;
        string element = ElementNames.All[elementIndex % ElementNames.All.Length];
        elementText.SetCode(ScriptLoader.cda(136632) + element);
        RefreshHeroList();
    }

    /// <summary>
    /// Gathers the party totals and one value per stat name in GameRules.StatNames. The stat panel is
    /// rebuilt in full every time.
    /// </summary>
    public virtual void RefreshStats()
    {
        PlayerStats party = GetParty();
        Dictionary<string, object> stats = new Dictionary<string, object>();
        stats[ScriptLoader.cda(19827)] = party.__n873003201bf934ec46e1bb3e();
        stats[ScriptLoader.cda(11467)] = party.__na7f9045547466ec8dd4ae6db();
        stats[ScriptLoader.cda(8362)] = party.__nab34c342b3b99152861b162b();
        stats[ScriptLoader.cda(203843)] = party.__na8d5dd63fba471ebcb1f3e8f();
        stats[ScriptLoader.cda(15900)] = party.__n330f727f4b59150983aa6292();
        stats[ScriptLoader.cda(99614)] = party.__n9429193a40303966886d9f1d();
        for (int i = AssemblyLoader.ccv(165384); i < GameRules.StatNames.Length; i += AssemblyLoader.ccv(165388))
            stats[GameRules.StatNames[i]] = party.__nae73cbf5ed35a09a919057d9(GameRules.StatNames[i]);
        LevelRecord[] heroes = party.__n37421fb83261f3ac6e20752a();
        // The totals widget gets a SpawnTable built from the party's hero array, along with the
        // stats dictionary.
        SpawnTable table = new SpawnTable(heroes, null, AssemblyLoader.ccv(165392));
        partyStat.__n1b99f1d60eb3c0cfb874e0ca(stats, null, table, null, AssemblyLoader.ccv(165396) != 0, AssemblyLoader.ccv(165400) != 0);
    }

    private void RemoveSelectedHero()
    {
        PlayerStats party = GetParty();
        List<int> current = GetCurrentParty();
        // Nothing is removed when the list length equals the loaded value. Otherwise RemoveAt
        // throws ArgumentOutOfRangeException if selectedSlot is outside the list.
        if (current.Count == AssemblyLoader.ccv(165404)) return;
        current.RemoveAt(selectedSlot);
        // Same write-back pattern as AssignHero, followed by a loaded reset of selectedSlot.
        if (!singleParty)
        {
            party.__n2200a331609a8a933b4c3205(partyIndex, current.ToArray());
            party.__nb4cc09a903fa62a167ff8ad0(partyIndex);
        }
        else
        {
            party.__n4e94a349ac855273f3075374(current.ToArray());
            party.__n97593e9d571686f39790eeee();
        }
        selectedSlot = AssemblyLoader.ccv(165408);
        RefreshSlots();
        RefreshStats();
    }

    public override void SetLocked(bool value) => locked = value;

    /// <summary>
    /// Data given to SetPartyData wins; without it, every read and write goes to the session's own
    /// PlayerStats.
    /// </summary>
    private PlayerStats GetParty() => partyData == null ? GameSession.GetInstance().__ne52d9c508c502347344d8c07() : partyData;

    private List<int> GetCurrentParty()
    {
        PlayerStats party = GetParty();
        // In multi-party mode the list for partyIndex can be null. ChangeParty loops past such
        // parties and RefreshSlots skips them.
        return !singleParty ? party.__na7c8b8d447cd4c99415c906a(partyIndex) : party.__nbd4fc42a21f1f860a1030e6e();
    }

    private LevelRecord GetHeroAt(int index, int party)
    {
        PlayerStats stats = GetParty();
        // In multi-party mode the lookup uses the field partyIndex.
        return !singleParty ? stats.__nc555eab45d08845ae9f10d45(index, partyIndex) : stats.__n2b4c342f5433ebe591a1da77(index);
    }

    private void ShowHeroInfo(LevelRecord hero)
    {
        // Single-party mode shows nothing, so every hold and press that reaches here is a no-op
        // there.
        if (!singleParty) lobby.OnTeamUnitRemoved(hero);
    }

    private bool uou() => CanBuySlot();

    private bool CanBuySlot()
    {
        // Borrowed data or a layout without a buy button short-circuits. Then three unlock names,
        // each paired with a ceiling on the session count, are checked in order; the first match
        // returns its flag, and otherwise the last flag is returned.
        if (partyData != null) return AssemblyLoader.ccv(165420) != 0;
        if (buyButton == null) return AssemblyLoader.ccv(165424) != 0;
        int count = GameSession.GetInstance().__nbbd1748549b34a7a5d455ebf();
        if (GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185376)) && count <= AssemblyLoader.ccv(165428)) return AssemblyLoader.ccv(165432) != 0;
        if (GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185403)) && count <= AssemblyLoader.ccv(165436)) return AssemblyLoader.ccv(165440) != 0;
        return GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185430)) && count <= AssemblyLoader.ccv(165444)
            ? AssemblyLoader.ccv(165448) != 0
            : AssemblyLoader.ccv(165452) != 0;
    }

    private void BuySlot()
    {
        if (CanBuySlot())
        {
            // The cost index is the session count minus a loaded offset, raised by Mathf.Max to a
            // loaded floor so a small count cannot index below it.
            int[] costs = GameRules.GetInstance().__n05565904fe65aa6c49626e54();
            int count = GameSession.GetInstance().__nbbd1748549b34a7a5d455ebf();
            int cost = costs[Mathf.Max(count - AssemblyLoader.ccv(165456), AssemblyLoader.ccv(165460))];
            DFOverlay overlay = DFOverlay.GetInstance();
            string code = ScriptLoader.cda(203866);
            string[] args = new string[AssemblyLoader.ccv(165464)];
            args[AssemblyLoader.ccv(165468)] = cost.ToString();
            // On confirm, the message closes and the cost is compared with a session value: a
            // larger cost shows a hint, otherwise the purchase request goes out. The countdown
            // raised here is ticked in HandleServerResponse.
            overlay.__n68bb2b3aada0988d8fa83885(code, args, new VoidCallback(() =>
            {
                DFOverlay.GetInstance().CloseMessage();
                if (cost > GameSession.GetInstance().__nbd4fc42a21f1f860a1030e6e())
                {
                    DFOverlay.GetInstance().ShowSecondHint();
                }
                else
                {
                    DFOverlay.GetInstance().IncreaseCountdown();
                    DFNetwork.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(HandleServerResponse));
                }
            }), null);
        }
        else if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185376)))
        {
            DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185376));
        }
        else if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185403)))
        {
            DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185403));
        }
        else if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185430)))
        {
            DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185430));
        }
    }

    /// <summary>
    /// Both steps come from the loader; ChangeParty wraps them into range.
    /// </summary>
    internal void StepBack() => ChangeParty(AssemblyLoader.ccv(165472));

    internal void StepForward() => ChangeParty(AssemblyLoader.ccv(165476));

    internal void OnEditPressed() => StartEditing();

    internal void OnBuyPressed() => BuySlot();

    internal Boo.Lang.ICallable MakePressHandler(int slot)
    {
        return new VoidCallback(() =>
        {
            // Three unlock gates, one per loaded slot, apply only to the player's own data, and
            // each returns after its popup.
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185311)) && slot == AssemblyLoader.ccv(165568) && partyData == null)
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185311));
                return;
            }
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185334)) && slot == AssemblyLoader.ccv(165572) && partyData == null)
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185334));
                return;
            }
            if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(185355)) && slot == AssemblyLoader.ccv(165576) && partyData == null)
            {
                DFOverlay.GetInstance().ShowPopupByName(ScriptLoader.cda(185355));
                return;
            }
            PlayerStats party = GetParty();
            // Pressing the selected slot again deselects it.
            if (selectedSlot == slot)
            {
                ClearSelection();
            }
            else if (selectedSlot != AssemblyLoader.ccv(165580) && selectedSlot != slot)
            {
                List<int> current = GetCurrentParty();
                // If either position is past the list end, the press is ignored and the selection
                // is kept.
                if (slot >= current.Count || selectedSlot >= current.Count) return;
                int previous = current[selectedSlot];
                current[selectedSlot] = current[slot];
                current[slot] = previous;
                if (!singleParty)
                {
                    party.__n2200a331609a8a933b4c3205(partyIndex, current.ToArray());
                    party.__nb4cc09a903fa62a167ff8ad0(partyIndex);
                }
                else
                {
                    party.__n4e94a349ac855273f3075374(current.ToArray());
                    party.__n97593e9d571686f39790eeee();
                }
                RefreshSlots();
                RefreshStats();
                // Slots and totals are redrawn before the selection is cleared; the swap then
                // counts as a change for ConfirmEditing.
                ClearSelection();
                changed = AssemblyLoader.ccv(165584) != 0;
            }
            else
            {
                // A first slot pick is stored, and AssignHero places the hero at once if one was
                // already chosen.
                selectedSlot = slot;
                AssignHero(selectedSlot, selectedHero);
            }
        });
    }

    internal Boo.Lang.ICallable MakeHoldHandler(int position)
    {
        return new VoidCallback(() =>
        {
            PlayerStats party = GetParty();
            List<int> current = GetCurrentParty();
            // Only filled positions show hero info; a hold on an empty slot does nothing.
            if (current.Count > position) ShowHeroInfo(party.__n9652595f37edd08c51dfa265(current[position]));
        });
    }

    /// <summary>
    /// Each scroll button sets the pool to a loaded position; neither is relative to the current
    /// scroll.
    /// </summary>
    internal void ShrinkScroll() => heroPool.SetScrollPosition(AssemblyLoader.ccv(165480));

    internal void GrowScroll() => heroPool.SetScrollPosition(AssemblyLoader.ccv(165484));

    /// <summary>
    /// OpenPanel, OpenCustomParty and ReopenPanel each pass their own one of these three pool
    /// callbacks, and all three make the same call.
    /// </summary>
    internal void ClearPortrait(DFHeroPortrait portrait) => portrait.__n1e41fa5a397c649fafed65ef();

    internal void ResetPortrait(DFHeroPortrait portrait) => portrait.__n1e41fa5a397c649fafed65ef();

    /// <summary>
    /// Completion callbacks for the two root animations in OnStateChanged.
    /// </summary>
    internal void EnablePanel() => __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165488) != 0);

    internal void DisablePanel() => __naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165492) != 0);

    internal void ClearHeroSlot(DFHeroPortrait portrait) => portrait.__n1e41fa5a397c649fafed65ef();

    /// <summary>
    /// Runs when the party-group tint started in StartEditing finishes.
    /// </summary>
    internal void EnableHeroList() => partyGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165496) != 0);

    /// <summary>
    /// Ends the tint after a failed save; Alt follows a successful save, B a local single-party
    /// change, C an unchanged edit, and D a locked panel.
    /// </summary>
    internal void ShowDetails()
    {
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165500) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165504) != 0);
    }

    internal void ShowDetailsAlt()
    {
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165508) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165512) != 0);
    }

    internal void ShowDetailsB()
    {
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165516) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165520) != 0);
    }

    internal void ShowDetailsC()
    {
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165524) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165528) != 0);
    }

    internal void ShowDetailsD()
    {
        heroGroup.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165532) != 0);
        partyStat.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(165536) != 0);
    }

    internal void HandleServerResponse(object error, int status, Dictionary<string, object> response)
    {
        DFOverlay.GetInstance().TickCountdown();
        // Unlike OnPartiesSaved, any non-null error counts as a failure here, as does a status
        // other than the loaded success code.
        if (error != null || status != AssemblyLoader.ccv(165540))
        {
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(165544)], null);
        }
        else
        {
            // On success the session is updated from the reply, the lobby redraws, and closing the
            // message runs OnPurchaseSuccess.
            GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4(ScriptLoader.cda(203927));
            GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
            lobby.RefreshDisplay();
            DFOverlay.GetInstance().PlayFireworks();
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(203954), new string[AssemblyLoader.ccv(165548)], new VoidCallback(OnPurchaseSuccess));
        }
    }

    internal void OnPurchaseSuccess()
    {
        // Reopening reruns CanBuySlot and the button layout against the new slot count, then hides
        // the message panels.
        OpenPanel();
        DFOverlay.GetInstance().HideMessagePanels();
    }
}
