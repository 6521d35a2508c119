/*
 * Drives a scrollable grid of character portraits in the lobby, fed by a recycling pool that calls
 * a bind method for each visible slot. The grid has three contents: the player's roster (sortable,
 * with a selection mode that adds up a cost), a stage list grouped into sections with headers and
 * cleared/total counts, and a list built from filtered game data. BindWidgets must run first,
 * because every other method uses the widget fields it fills. Show, Close, CloseInstant,
 * HandleCommand and ResetView each leave selection mode before they rearrange the panel. Network
 * replies come back through ResultCallback handlers that close the overlay countdown, apply the
 * returned data to GameSession and refresh the lobby.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Core;
using UnityEngine;

/// <summary>
/// Lobby panel that owns its child widgets, the current list contents and the selection state;
/// lobbyMaster has to be set through SetLobby before any portrait click, Close or network reply
/// that reaches it.
/// </summary>
[Serializable]
public class DFHeroPanel : JObject
{
	private DFLobbyMaster lobbyMaster;
	private JObject mainPanel;
	private JObject contentPanel;
	private JObject detailPanel;
	private JObject rankPanel;
	private JObject unlockPanel;
	private DFButton2 sortButton;
	private JObject sortTab;
	private JDynamicText sortLabel;
	private DFButton2 pageLeftButton;
	private DFButton2 pageRightButton;
	private JObject countTab;
	private JDynamicText countLabel;
	private DFButton2 expandButton;
	private DFButton2 synthModeButton;
	private JObject synthPanel;
	private JDynamicText costLabel;
	private JDynamicText selectedCountLabel;
	private DFButton2 synthConfirmButton;
	private DFButton2 synthCloseButton;
	/// <summary>
	/// Set from a loaded flag by Show, Close, CloseInstant, HandleCommand and after a successful
	/// multi-select request; IsDirty reports it to callers.
	/// </summary>
	private bool dirty;
	private JObject filterPanel;
	/// <summary>
	/// One toggle state per filter button, indexed by the number appended to the button's key;
	/// RefreshToggle flips an entry and ClearSelectionState resets them all.
	/// </summary>
	private bool[] filterStates;
	private bool synthMode;
	/// <summary>
	/// Positions in the roster record list, not record objects, so any reordering of that list has
	/// to clear it first (OnSortClicked does this).
	/// </summary>
	private List<int> selectedIndices;
	/// <summary>
	/// Index into ElementNames.All used as the sort key; PopulateRoster reduces it modulo the array
	/// length, so values past the end wrap around.
	/// </summary>
	private int sortIndex;
	private DFObjectPool portraitPool;
	/// <summary>
	/// Running cost of the selected records, kept in step with selectedIndices by ToggleSelection
	/// and recomputed from scratch by RefreshToggle.
	/// </summary>
	private int totalCost;
	private int layoutMode;
	private JObject[] panels;
	private JDynamicText progressLabel;
	private JObject footerPanel;
	private JDynamicText footerLabel;
	/// <summary>
	/// Section header widgets taken from the portrait pool by key; BuildStageList positions them
	/// between sections.
	/// </summary>
	private JObject[] sectionHeaders;
	private JDynamicText[] sectionLabels;
	/// <summary>
	/// Roster shown when set through SetRoster; when null, GetRoster falls back to the session's
	/// own stats.
	/// </summary>
	private PlayerStats roster;
	/// <summary>
	/// Stage records padded with null placeholders so that each section fills whole rows;
	/// BindStageSlot hides the null slots.
	/// </summary>
	private List<LevelRecord> stageRecords;
	/// <summary>
	/// Records collected by BuildRecruitList; BindRecruitSlot indexes into this list.
	/// </summary>
	private List<LevelRecord> recruitRecords;

	public DFHeroPanel()
	{
		// Starting value only; Show replaces it with the session's stored sort key.
		sortIndex = AssemblyLoader.ccv(125202);
	}

	public override void Initialize()
	{
		// Widget binding is the only setup step, so the panel cannot be used before Initialize has
		// run.
		BindWidgets();
	}

	/// <summary>
	/// Looks up each child widget by a key from ScriptLoader.cda and registers click callbacks. The
	/// page buttons are the only widgets checked for null, and Show and Close repeat that check, so
	/// they may be absent from the layout. The other buttons are used without checks and must
	/// exist.
	/// </summary>
	public virtual void BindWidgets()
	{
		mainPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161391));
		JObject container = mainPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161412));
		sortButton = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135428)) as DFButton2;
		sortTab = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135490));
		// The label is the child of sortTab found under the shared key also used for countLabel
		// and footerLabel.
		sortLabel = (JDynamicText)container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135490)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		pageLeftButton = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135507)) as DFButton2;
		if (pageLeftButton != null)
		{
			pageLeftButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnPageLeft));
		}
		pageRightButton = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(135528)) as DFButton2;
		if (pageRightButton != null)
		{
			pageRightButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnPageRight));
		}
		countTab = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161431));
		countLabel = (JDynamicText)container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161431)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		expandButton = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161444)) as DFButton2;
		synthModeButton = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161483)) as DFButton2;
		sortButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnSortClicked));
		expandButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnExpandClicked));
		synthModeButton.__n92eba72bd612cf1d4846597b(new VoidCallback(ToggleSynthMode));
		portraitPool = (DFObjectPool)container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161516));
		synthPanel = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161541));
		synthConfirmButton = (DFButton2)synthPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(2090)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161572));
		costLabel = (JDynamicText)synthPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(2090)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161595));
		selectedCountLabel = (JDynamicText)synthPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(2090)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161620));
		synthCloseButton = (DFButton2)synthPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161651));
		synthConfirmButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OnSynthConfirmClicked));
		synthCloseButton.__n92eba72bd612cf1d4846597b(new VoidCallback(ToggleSynthMode));
		selectedIndices = new List<int>();
		contentPanel = container;
		rankPanel = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161676));
		detailPanel = container.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161691));
		// Uses a different lookup call than the other children, the same one used for the pooled
		// section widgets below.
		unlockPanel = container.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(161710));
		filterPanel = synthPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(118577)).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161747));
		layoutMode = AssemblyLoader.ccv(123586);
		panels = new JObject[AssemblyLoader.ccv(123590)];
		// Only this one slot of panels is filled here.
		panels[AssemblyLoader.ccv(123594)] = contentPanel;
		sectionHeaders = new JObject[AssemblyLoader.ccv(123598)];
		sectionLabels = new JDynamicText[AssemblyLoader.ccv(123602)];
		// Header and label keys are a fixed prefix joined with a number built from the loop index
		// plus a loaded offset, so the widget names and the array indices have to match.
		for (int i = AssemblyLoader.ccv(123606); i < sectionHeaders.Length; i += AssemblyLoader.ccv(123618))
		{
			sectionHeaders[i] = portraitPool.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(161786) + (i + AssemblyLoader.ccv(123610)));
			sectionLabels[i] = (JDynamicText)portraitPool.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(161843) + (i + AssemblyLoader.ccv(123614)));
		}
		progressLabel = (JDynamicText)mainPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161886));
		footerPanel = mainPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(2077));
		footerLabel = (JDynamicText)footerPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		// Each filter button is found under a key prefix joined with its index, and
		// AddFilterToggle captures that index so the click updates the matching filterStates
		// entry.
		filterStates = new bool[AssemblyLoader.ccv(123622)];
		for (int i = AssemblyLoader.ccv(123626); i < filterStates.Length; i += AssemblyLoader.ccv(123634))
		{
			filterStates[i] = AssemblyLoader.ccv(123630) != 0;
			DFButton2 filterButton = (DFButton2)filterPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161913) + i.ToString());
			AddFilterToggle(filterButton, i);
		}
	}

	/// <summary>
	/// A non-null stats object makes every roster method read it instead of the session's stats;
	/// Show then passes roster == null to the expand and selection-mode buttons.
	/// </summary>
	public virtual void SetRoster(PlayerStats stats)
	{
		roster = stats;
	}

	public virtual bool IsDirty()
	{
		return dirty;
	}

	/// <summary>
	/// Calls the overload with a scroll-reset flag taken from a loaded value.
	/// </summary>
	public override void Show()
	{
		Show(AssemblyLoader.ccv(123638) != 0);
	}

	/// <summary>
	/// Opens the panel on the roster list. It first leaves selection mode so that no stale
	/// selection or filter state carries over, then sets the visibility flags, reads the sort key,
	/// repopulates and resets the cost labels.
	/// </summary>
	public virtual void Show(bool resetScroll)
	{
		if (synthMode)
		{
			ToggleSynthMode();
		}
		dirty = AssemblyLoader.ccv(123642) != 0;
		detailPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123646) != 0);
		rankPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123650) != 0);
		unlockPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123654) != 0);
		// Reads synthMode again after the toggle above, so the pool is placed for whichever mode
		// that toggle left.
		if (synthMode)
		{
			portraitPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123658), AssemblyLoader.ccv(123662), AssemblyLoader.ccv(123666), AssemblyLoader.ccv(123670)));
			portraitPool.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(123674), AssemblyLoader.ccv(123678), AssemblyLoader.ccv(123682), AssemblyLoader.ccv(123686)));
		}
		else
		{
			portraitPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123690), AssemblyLoader.ccv(123694), AssemblyLoader.ccv(123698), AssemblyLoader.ccv(123702)));
			portraitPool.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(123706), AssemblyLoader.ccv(123710), AssemblyLoader.ccv(123714), AssemblyLoader.ccv(123718)));
		}
		progressLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123722) != 0);
		footerPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123726) != 0);
		__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(123730), AssemblyLoader.ccv(123734), AssemblyLoader.ccv(123738), AssemblyLoader.ccv(123742)));
		sortButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123746) != 0);
		sortTab.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123750) != 0);
		countTab.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123754) != 0);
		expandButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123758) != 0);
		synthModeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123762) != 0);
		if (pageLeftButton != null)
		{
			pageLeftButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123766) != 0);
		}
		if (pageRightButton != null)
		{
			pageRightButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123770) != 0);
		}
		// Stage-list section headers and labels are switched off or on by loaded flags here,
		// because the roster view reuses the same pool.
		for (int i = AssemblyLoader.ccv(123774); i < sectionHeaders.Length; i += AssemblyLoader.ccv(123786))
		{
			sectionHeaders[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123778) != 0);
			sectionLabels[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123782) != 0);
		}
		GameSession session = GameSession.GetInstance();
		string sortKey = session.__na7f9045547466ec8dd4ae6db();
		// Array.IndexOf returns -1 when the stored key is not in ElementNames.All; the check below
		// then swaps in a loaded fallback index for anything under a loaded bound.
		sortIndex = Array.IndexOf<string>(ElementNames.All, sortKey);
		if (sortIndex < AssemblyLoader.ccv(123790))
		{
			sortIndex = AssemblyLoader.ccv(123794);
		}
		// The label code is a fixed prefix joined with the raw key, so one localization entry is
		// expected per element name.
		sortLabel.SetCode(ScriptLoader.cda(136632) + sortKey);
		if (resetScroll)
		{
			portraitPool.SetScrollPosition(AssemblyLoader.ccv(123798));
		}
		// Picks between two pool calls depending on whether the tutorial instance reports a
		// non-null value.
		if (DFUITutorial.GetInstance().__n45c04f355207740cd6f585ae() != null)
		{
			portraitPool.StepBackward();
		}
		else
		{
			portraitPool.__n168ecebe5a48f35a3e7490a6();
		}
		PopulateRoster();
		// Clears the cost and count labels and totalCost directly, so they start blank even when
		// ToggleSynthMode did not run above.
		costLabel.SetText(ScriptLoader.cda(1526));
		selectedCountLabel.SetText(ScriptLoader.cda(1526));
		totalCost = AssemblyLoader.ccv(123802);
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123806) != 0);
		mainPanel.__n7f5465b4bea12e7c94f8ff2e();
		mainPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123810), AssemblyLoader.ccv(123814), AssemblyLoader.ccv(123818), AssemblyLoader.ccv(123822)));
		mainPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123826) != 0);
		layoutMode = AssemblyLoader.ccv(123830);
		contentPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123834), AssemblyLoader.ccv(123838), AssemblyLoader.ccv(123842), AssemblyLoader.ccv(123846)));
		contentPanel.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(123850), AssemblyLoader.ccv(123854), AssemblyLoader.ccv(123858), AssemblyLoader.ccv(123862)));
		contentPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123866) != 0);
		// The expand and selection-mode buttons get roster == null, which ties them to whether the
		// player's own roster is shown rather than a roster set through SetRoster.
		expandButton.__n8aabab9ba98811ca008e8883(roster == null);
		synthModeButton.__n8aabab9ba98811ca008e8883(roster == null);
		DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(161926));
	}

	/// <summary>
	/// Empties the pool with a zero-free null binder, resets the widgets, then switches the grid to
	/// the sectioned stage list and notifies lobbyMaster. BuildStageList needs the pool size and
	/// margin set above because it reads item_size_ and margin_ to place the section headers.
	/// </summary>
	public override void Close()
	{
		if (synthMode)
		{
			ToggleSynthMode();
		}
		dirty = AssemblyLoader.ccv(123870) != 0;
		// Populating with a null callback clears the current slots before the layout changes.
		portraitPool.Populate(AssemblyLoader.ccv(123874), null);
		mainPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123878), AssemblyLoader.ccv(123882), AssemblyLoader.ccv(123886), AssemblyLoader.ccv(123890)));
		mainPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123894) != 0);
		detailPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123898) != 0);
		rankPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123902) != 0);
		unlockPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123906) != 0);
		portraitPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123910), AssemblyLoader.ccv(123914), AssemblyLoader.ccv(123918), AssemblyLoader.ccv(123922)));
		portraitPool.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(123926), AssemblyLoader.ccv(123930), AssemblyLoader.ccv(123934), AssemblyLoader.ccv(123938)));
		sortButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123942) != 0);
		sortTab.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123946) != 0);
		countTab.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123950) != 0);
		expandButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123954) != 0);
		synthModeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123958) != 0);
		if (pageLeftButton != null)
		{
			pageLeftButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123962) != 0);
		}
		if (pageRightButton != null)
		{
			pageRightButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(123966) != 0);
		}
		contentPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(123970), AssemblyLoader.ccv(123974), AssemblyLoader.ccv(123978), AssemblyLoader.ccv(123982)));
		contentPanel.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(123986), AssemblyLoader.ccv(123990), AssemblyLoader.ccv(123994), AssemblyLoader.ccv(123998)));
		contentPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124002) != 0);
		progressLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124006) != 0);
		footerPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124010) != 0);
		footerLabel.SetCode(ScriptLoader.cda(161939));
		__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124014), AssemblyLoader.ccv(124018), AssemblyLoader.ccv(124022), AssemblyLoader.ccv(124026)));
		__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124030), AssemblyLoader.ccv(124034), AssemblyLoader.ccv(124038), AssemblyLoader.ccv(124042)));
		// Resets the sort index as well, so the next roster view starts from a loaded default
		// unless Show reads a stored key.
		sortIndex = AssemblyLoader.ccv(124046);
		BuildStageList();
		portraitPool.SetScrollPosition(AssemblyLoader.ccv(124050));
		mainPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124054), AssemblyLoader.ccv(124058), AssemblyLoader.ccv(124062), AssemblyLoader.ccv(124066)));
		lobbyMaster.__n8698e368cbabe386561902bb(AssemblyLoader.ccv(124070) != 0);
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124074) != 0);
		DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(161972));
	}

	/// <summary>
	/// Same teardown as Close, except that it hides every section header and label and fills the
	/// grid with the filtered list from BuildRecruitList instead of the stage list. It does not
	/// call lobbyMaster.
	/// </summary>
	public virtual void CloseInstant()
	{
		if (synthMode)
		{
			ToggleSynthMode();
		}
		dirty = AssemblyLoader.ccv(124078) != 0;
		portraitPool.Populate(AssemblyLoader.ccv(124082), null);
		mainPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124086), AssemblyLoader.ccv(124090), AssemblyLoader.ccv(124094), AssemblyLoader.ccv(124098)));
		mainPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124102) != 0);
		detailPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124106) != 0);
		rankPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124110) != 0);
		unlockPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124114) != 0);
		portraitPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124118), AssemblyLoader.ccv(124122), AssemblyLoader.ccv(124126), AssemblyLoader.ccv(124130)));
		portraitPool.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124134), AssemblyLoader.ccv(124138), AssemblyLoader.ccv(124142), AssemblyLoader.ccv(124146)));
		sortButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124150) != 0);
		sortTab.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124154) != 0);
		countTab.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124158) != 0);
		expandButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124162) != 0);
		synthModeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124166) != 0);
		if (pageLeftButton != null)
		{
			pageLeftButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124170) != 0);
		}
		if (pageRightButton != null)
		{
			pageRightButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124174) != 0);
		}
		contentPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124178), AssemblyLoader.ccv(124182), AssemblyLoader.ccv(124186), AssemblyLoader.ccv(124190)));
		contentPanel.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124194), AssemblyLoader.ccv(124198), AssemblyLoader.ccv(124202), AssemblyLoader.ccv(124206)));
		contentPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124210) != 0);
		progressLabel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124214) != 0);
		footerPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124218) != 0);
		footerLabel.SetCode(ScriptLoader.cda(162003));
		__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124222), AssemblyLoader.ccv(124226), AssemblyLoader.ccv(124230), AssemblyLoader.ccv(124234)));
		__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124238), AssemblyLoader.ccv(124242), AssemblyLoader.ccv(124246), AssemblyLoader.ccv(124250)));
		for (int i = AssemblyLoader.ccv(124254); i < sectionHeaders.Length; i += AssemblyLoader.ccv(124266))
		{
			sectionHeaders[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124258) != 0);
			sectionLabels[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124262) != 0);
		}
		sortIndex = AssemblyLoader.ccv(124270);
		BuildRecruitList();
		portraitPool.SetScrollPosition(AssemblyLoader.ccv(124274));
		mainPanel.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124278), AssemblyLoader.ccv(124282), AssemblyLoader.ccv(124286), AssemblyLoader.ccv(124290)));
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124294) != 0);
		DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(161972));
	}

	/// <summary>
	/// Leaves selection mode, runs three base-class calls, then acts on the command. Two command
	/// keys hand off to a message on mainPanel, whose completion callback (ShowEmptyPanel or
	/// HideEmptyPanel) sets this panel's flag afterwards. Any other command sets the flag at once.
	/// </summary>
	public virtual void HandleCommand(string command)
	{
		if (synthMode)
		{
			ToggleSynthMode();
		}
		// The extra DFGA call runs only when the panel is currently visible and the command is not
		// the first key.
		if (command != ScriptLoader.cda(115941) && visible_)
		{
			DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
		}
		__n65d0cdc55364cc2d9439ebcf();
		__n17fe3a39eabb7d60ae4c9e76();
		__nf0f639189843668f480629df();
		dirty = AssemblyLoader.ccv(124298) != 0;
		if (command == ScriptLoader.cda(115941))
		{
			mainPanel.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5326)), AssemblyLoader.ccv(124302), AssemblyLoader.ccv(124306) != 0, new VoidCallback(ShowEmptyPanel));
		}
		else if (command == ScriptLoader.cda(20955))
		{
			mainPanel.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5309)), AssemblyLoader.ccv(124310), AssemblyLoader.ccv(124314) != 0, new VoidCallback(HideEmptyPanel));
		}
		else
		{
			__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124318) != 0);
		}
	}

	/// <summary>
	/// Same teardown as HandleCommand without the command branches or the dirty flag.
	/// </summary>
	public virtual void ResetView()
	{
		if (synthMode)
		{
			ToggleSynthMode();
		}
		__n65d0cdc55364cc2d9439ebcf();
		__n17fe3a39eabb7d60ae4c9e76();
		__nf0f639189843668f480629df();
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124322) != 0);
	}

	/// <summary>
	/// Rebinds the roster with the current sort and selection state, and leaves synthMode and
	/// selectedIndices as they are.
	/// </summary>
	public override void Refresh()
	{
		mainPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124326) != 0);
		PopulateRoster();
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124330) != 0);
	}

	public override void SetLobby(DFLobbyMaster lobby)
	{
		lobbyMaster = lobby;
	}

	/// <summary>
	/// Stores the sort key on the session through GetRoster, takes the resulting record list and
	/// repopulates the pool with BindRosterSlot. For example, if ElementNames.All held 5 names and
	/// sortIndex were 7, the key used would be the one at index 2. The count label shows a fixed
	/// text for a roster set from outside. For the player's own roster it shows count and capacity
	/// in one of two codes, chosen by whether the record count is over the session capacity.
	/// </summary>
	private void PopulateRoster()
	{
		string sortKey = ElementNames.All[sortIndex % ElementNames.All.Length];
		GameSession.GetInstance().__nab34c342b3b99152861b162b(sortKey, GetRoster());
		// Read after the sort call so that the list the pool binds against matches the order
		// BindRosterSlot will see.
		List<LevelRecord> records = GetRoster().__ne7cf46a078fed4fafd0b5e3a();
		portraitPool.margin_ = new Vector2(AssemblyLoader.ccv(124410), AssemblyLoader.ccv(124414));
		portraitPool.Populate(records.Count, new IntCallback3(BindRosterSlot));
		if (roster != null)
		{
			countLabel.SetText(ScriptLoader.cda(98785));
		}
		else
		{
			// For example, with 30 records and a capacity of 25 the first code is used with
			// arguments "30" and "25"; with 20 records the second code gets "20" and "25".
			int capacity = GameSession.GetInstance().__n25537ca1b3e6d7e7066c7690();
			if (capacity < records.Count)
			{
				string[] args = new string[AssemblyLoader.ccv(124418)];
				args[AssemblyLoader.ccv(124422)] = records.Count.ToString();
				args[AssemblyLoader.ccv(124426)] = capacity.ToString();
				countLabel.SetCode(ScriptLoader.cda(162042), args);
			}
			else
			{
				string[] args = new string[AssemblyLoader.ccv(124430)];
				args[AssemblyLoader.ccv(124434)] = records.Count.ToString();
				args[AssemblyLoader.ccv(124438)] = capacity.ToString();
				countLabel.SetCode(ScriptLoader.cda(162101), args);
			}
		}
	}

	/// <summary>
	/// Builds one flat list for the grid from the game item list, in sections. Each section is a
	/// set of items matched by the branches below, padded with nulls to a whole row. A header and
	/// label are placed at the row where each section starts, and their row indices go to the pool
	/// so it can insert spacing. It also adds up cleared and total counts, per section and overall.
	/// </summary>
	private void BuildStageList()
	{
		List<LevelRecord> allRecords = new List<LevelRecord>();
		List<ItemRecord2> items = GameDataCache.GetInstance().__n9d1e0e2d9459d06523ad13e2();
		List<int> sectionRows = new List<int>();
		int section;
		// Switches off every header and label before the loop places and sets the ones in use.
		for (section = AssemblyLoader.ccv(124442); section < sectionHeaders.Length; section += AssemblyLoader.ccv(124454))
		{
			sectionHeaders[section].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124446) != 0);
			sectionLabels[section].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124450) != 0);
		}
		float spacing = AssemblyLoader.ccv(124458);
		int total = AssemblyLoader.ccv(124462);
		int cleared = AssemblyLoader.ccv(124466);
		portraitPool.margin_ = new Vector2(AssemblyLoader.ccv(124470), spacing - AssemblyLoader.ccv(124474));
		sectionLabels[AssemblyLoader.ccv(124478)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124482), AssemblyLoader.ccv(124486), AssemblyLoader.ccv(124490), AssemblyLoader.ccv(124494)));
		sectionLabels[AssemblyLoader.ccv(124498)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124502) != 0);
		// Seven label codes are assigned, one per section branch below, and each section's label
		// uses formats[section].
		string[] formats = new string[AssemblyLoader.ccv(124506)];
		formats[AssemblyLoader.ccv(124510)] = ScriptLoader.cda(162142);
		formats[AssemblyLoader.ccv(124514)] = ScriptLoader.cda(162173);
		formats[AssemblyLoader.ccv(124518)] = ScriptLoader.cda(162202);
		formats[AssemblyLoader.ccv(124522)] = ScriptLoader.cda(162239);
		formats[AssemblyLoader.ccv(124526)] = ScriptLoader.cda(162270);
		formats[AssemblyLoader.ccv(124530)] = ScriptLoader.cda(162303);
		formats[AssemblyLoader.ccv(124534)] = ScriptLoader.cda(162334);
		for (section = AssemblyLoader.ccv(124538); section < AssemblyLoader.ccv(124754); section += AssemblyLoader.ccv(124750))
		{
			List<LevelRecord> sectionRecords = new List<LevelRecord>();
			int sectionCleared = AssemblyLoader.ccv(124542);
			int sectionTotal = AssemblyLoader.ccv(124546);
			int index = AssemblyLoader.ccv(124550);
			while (index < items.Count)
			{
				bool matches = AssemblyLoader.ccv(124554) != 0;
				// Section 0 matches on one item property alone; five other sections require a
				// second property in addition to a shared value of the first; the last branch
				// matches on the first property alone.
				if (section == 0)
				{
					if (items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(98949))
					{
						matches = AssemblyLoader.ccv(124558) != 0;
					}
				}
				else if (section == AssemblyLoader.ccv(124562))
				{
					if (items[index].__nbeead77994cf573341ec17b5() == ScriptLoader.cda(11467) && items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(7514))
					{
						matches = AssemblyLoader.ccv(124566) != 0;
					}
				}
				else if (section == AssemblyLoader.ccv(124570))
				{
					if (items[index].__nbeead77994cf573341ec17b5() == ScriptLoader.cda(100850) && items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(7514))
					{
						matches = AssemblyLoader.ccv(124574) != 0;
					}
				}
				else if (section == AssemblyLoader.ccv(124578))
				{
					if (items[index].__nbeead77994cf573341ec17b5() == ScriptLoader.cda(11504) && items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(7514))
					{
						matches = AssemblyLoader.ccv(124582) != 0;
					}
				}
				else if (section == AssemblyLoader.ccv(124586))
				{
					if (items[index].__nbeead77994cf573341ec17b5() == ScriptLoader.cda(15633) && items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(7514))
					{
						matches = AssemblyLoader.ccv(124590) != 0;
					}
				}
				else if (section == AssemblyLoader.ccv(124594))
				{
					if (items[index].__nbeead77994cf573341ec17b5() == ScriptLoader.cda(11526) && items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(7514))
					{
						matches = AssemblyLoader.ccv(124598) != 0;
					}
				}
				else if (section == AssemblyLoader.ccv(124602))
				{
					if (items[index].__n8f11b05da785e43e713d0377() == ScriptLoader.cda(103820))
					{
						matches = AssemblyLoader.ccv(124606) != 0;
					}
				}
				if (matches)
				{
					// Each match becomes a new LevelRecord made from the item's id and a GameRules
					// value, and is counted in both the section total and the overall total; it
					// counts as cleared when the session reports that id.
					sectionRecords.Add(new LevelRecord(AssemblyLoader.ccv(124610), items[index].__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(124614), GameRules.GetInstance().__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(124618), AssemblyLoader.ccv(124622)));
					total += AssemblyLoader.ccv(124626);
					sectionTotal += AssemblyLoader.ccv(124630);
					if (GameSession.GetInstance().__n330f727f4b59150983aa6292(items[index].__nffe679bb831c95b67dc17819()))
					{
						cleared += AssemblyLoader.ccv(124634);
						sectionCleared += AssemblyLoader.ccv(124638);
					}
				}
				index += AssemblyLoader.ccv(124642);
			}
			// A section with no matches still gets one null slot, so its header keeps a row to sit
			// on.
			if (sectionRecords.Count == 0)
			{
				sectionRecords.Add(null);
			}
			// Pads with nulls until the count is a multiple of the row width. For example, with a
			// width of 4 and 6 matches, two nulls are added to make 8.
			while (sectionRecords.Count % AssemblyLoader.ccv(124646) != 0)
			{
				sectionRecords.Add(null);
			}
			for (index = AssemblyLoader.ccv(124650); index < sectionRecords.Count; index += AssemblyLoader.ccv(124654))
			{
				allRecords.Add(sectionRecords[index]);
			}
			// Sections before a loaded bound get a positioned header and an entry in sectionRows;
			// the final section only gets its label text.
			if (section < AssemblyLoader.ccv(124658))
			{
				// Integer division gives the number of full rows so far. For example, 8 records at
				// 4 per row with an item height of 100, one earlier section gap of 40 and a margin
				// of 10 gives 2*100 + 1*40 + 10 = 250, and the header is placed below that.
				float offset = allRecords.Count / AssemblyLoader.ccv(124662) * portraitPool.item_size_.y + sectionRows.Count * spacing + portraitPool.margin_.y;
				sectionHeaders[section].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124666), AssemblyLoader.ccv(124670), AssemblyLoader.ccv(124674), -offset - AssemblyLoader.ccv(124678)));
				sectionHeaders[section].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124682), AssemblyLoader.ccv(124686), AssemblyLoader.ccv(124690), AssemblyLoader.ccv(124694)));
				string[] args = new string[AssemblyLoader.ccv(124698)];
				args[AssemblyLoader.ccv(124702)] = sectionCleared.ToString();
				args[AssemblyLoader.ccv(124706)] = sectionTotal.ToString();
				sectionLabels[section].SetCode(formats[section], args);
				// The label at a loaded offset from this section's index is placed at the same
				// height as the header, so the label array is indexed differently from the header
				// array.
				sectionLabels[section + AssemblyLoader.ccv(124710)].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124714), AssemblyLoader.ccv(124718), AssemblyLoader.ccv(124722), -offset - AssemblyLoader.ccv(124726)));
				// Records the row where the section ends, which the pool uses as a break point for
				// spacing.
				sectionRows.Add(allRecords.Count / AssemblyLoader.ccv(124730) - AssemblyLoader.ccv(124734));
			}
			else
			{
				string[] args = new string[AssemblyLoader.ccv(124738)];
				args[AssemblyLoader.ccv(124742)] = sectionCleared.ToString();
				args[AssemblyLoader.ccv(124746)] = sectionTotal.ToString();
				sectionLabels[section].SetCode(formats[section], args);
			}
		}
		stageRecords = allRecords;
		// Hands the section break rows and the spacing to the pool so the gaps it leaves match the
		// header offsets worked out above.
		portraitPool.Populate(stageRecords.Count, new IntCallback3(BindStageSlot), sectionRows.GetRange(AssemblyLoader.ccv(124758), sectionRows.Count), spacing);
		// Switches on the headers and offset labels that were placed above.
		for (section = AssemblyLoader.ccv(124762); section < AssemblyLoader.ccv(124782); section += AssemblyLoader.ccv(124778))
		{
			sectionHeaders[section].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124766) != 0);
			sectionLabels[section + AssemblyLoader.ccv(124770)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124774) != 0);
		}
		string[] totals = new string[AssemblyLoader.ccv(124786)];
		totals[AssemblyLoader.ccv(124790)] = cleared.ToString();
		totals[AssemblyLoader.ccv(124794)] = total.ToString();
		// The overall progress label gets the cleared and total counts from every section.
		progressLabel.SetCode(ScriptLoader.cda(162367), totals);
	}

	/// <summary>
	/// Keeps the items that pass all four checks: a numeric property at or over a loaded minimum, a
	/// negated boolean check, and a list property that is non-null and longer than a loaded length.
	/// Each kept item becomes a LevelRecord, and the pool binds them with BindRecruitSlot. The list
	/// has no null entries, so every slot is bound with a record.
	/// </summary>
	private void BuildRecruitList()
	{
		List<LevelRecord> records = new List<LevelRecord>();
		List<ItemRecord2> items = GameDataCache.GetInstance().__n9d1e0e2d9459d06523ad13e2();
		for (int i = AssemblyLoader.ccv(124798); i < items.Count; i += AssemblyLoader.ccv(124826))
		{
			if (items[i].__ne52d9c508c502347344d8c07() >= AssemblyLoader.ccv(124802) && !items[i].__n3d73c0c831c942c1996ca667() && items[i].__nc8375c97ff4de7ffd388c9d4() != null && items[i].__nc8375c97ff4de7ffd388c9d4().Count > AssemblyLoader.ccv(124806))
			{
				records.Add(new LevelRecord(AssemblyLoader.ccv(124810), items[i].__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(124814), GameRules.GetInstance().__nffe679bb831c95b67dc17819(), AssemblyLoader.ccv(124818), AssemblyLoader.ccv(124822)));
			}
		}
		recruitRecords = records;
		portraitPool.Populate(recruitRecords.Count, new IntCallback3(BindRecruitSlot));
	}

	/// <summary>
	/// Steps to the next sort key, wrapping at the end of ElementNames.All. The selection is
	/// cleared before repopulating because selectedIndices holds positions that the new order would
	/// make point at other records.
	/// </summary>
	private void OnSortClicked()
	{
		sortIndex = (sortIndex + AssemblyLoader.ccv(124830)) % ElementNames.All.Length;
		string sortKey = ElementNames.All[sortIndex % ElementNames.All.Length];
		sortLabel.SetCode(ScriptLoader.cda(136632) + sortKey);
		ClearSelectionState();
		PopulateRoster();
	}

	/// <summary>
	/// Opens an overlay message with two GameRules values as arguments; OnLoadComplete runs when it
	/// is confirmed.
	/// </summary>
	private void OnExpandClicked()
	{
		string[] args = new string[AssemblyLoader.ccv(124834)];
		args[AssemblyLoader.ccv(124838)] = GameRules.GetInstance().__n4e94a349ac855273f3075374().ToString();
		args[AssemblyLoader.ccv(124842)] = GameRules.GetInstance().__nf103e2441261d2d3dc3805f4().ToString();
		DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(162410), args, new VoidCallback(OnLoadComplete), null);
	}

	/// <summary>
	/// Flips between the normal view and multi-select mode. Entering clears selectedIndices, shows
	/// the selection panel and moves the pool. Leaving hides the panel, passes every pooled
	/// portrait through SelectPortrait, then runs ClearSelectionState, which passes them through
	/// DeselectPortrait and resets cost and filters. Both paths repopulate so that BindRosterSlot
	/// reads the new mode.
	/// </summary>
	private void ToggleSynthMode()
	{
		if (!synthMode)
		{
			synthMode = AssemblyLoader.ccv(124846) != 0;
			expandButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124850) != 0);
			synthModeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124854) != 0);
			selectedIndices.Clear();
			synthPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124858) != 0);
			DFGA.GetInstance().__ne52d9c508c502347344d8c07(ScriptLoader.cda(162459));
			portraitPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124862), AssemblyLoader.ccv(124866), AssemblyLoader.ccv(124870), AssemblyLoader.ccv(124874)));
			portraitPool.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124878), AssemblyLoader.ccv(124882), AssemblyLoader.ccv(124886), AssemblyLoader.ccv(124890)));
		}
		else
		{
			synthMode = AssemblyLoader.ccv(124894) != 0;
			expandButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124898) != 0);
			synthModeButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124902) != 0);
			synthPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(124906) != 0);
			portraitPool.__n96a3248e333f607d15a6dfef(new PoolCallback(SelectPortrait));
			DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
			portraitPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(124910), AssemblyLoader.ccv(124914), AssemblyLoader.ccv(124918), AssemblyLoader.ccv(124922)));
			portraitPool.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(124926), AssemblyLoader.ccv(124930), AssemblyLoader.ccv(124934), AssemblyLoader.ccv(124938)));
			ClearSelectionState();
		}
		PopulateRoster();
	}

	/// <summary>
	/// Binds one roster portrait. In selection mode it marks records that cannot be selected, using
	/// the test that ToggleSelection applies plus one more condition, and sets the frame from
	/// selectedIndices so that selections survive rebinding. Its click handler captures the index,
	/// stats, list and portrait as they are at bind time.
	/// </summary>
	private void BindRosterSlot(int index, DFHeroPortrait portrait)
	{
		PlayerStats stats = GetRoster();
		List<LevelRecord> records = stats.__ne7cf46a078fed4fafd0b5e3a();
		portrait.SetCompact(AssemblyLoader.ccv(124942) != 0);
		portrait.SetLocked(AssemblyLoader.ccv(124946) != 0);
		portrait.SetDimmed(AssemblyLoader.ccv(124950) != 0);
		portrait.SetPortrait(records[index]);
		portrait.__n1e41fa5a397c649fafed65ef();
		portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(124954) != 0);
		portrait.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(124958) != 0);
		// The border depends on a membership check of the record against the current roster stats.
		if (GetRoster().__n60f36778672960a29dea1793(records[index]))
		{
			portrait.SetBorderVisible(AssemblyLoader.ccv(124962) != 0);
		}
		else
		{
			portrait.SetBorderVisible(AssemblyLoader.ccv(124966) != 0);
		}
		if (synthMode)
		{
			if (stats.__n60f36778672960a29dea1793(records[index]) || records[index].__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == ScriptLoader.cda(103820) || !GameSession.GetInstance().__n9b72cde5046c103643401df8(ScriptLoader.cda(6764)) && records[index].__nbeead77994cf573341ec17b5() == 0)
			{
				portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(124970) != 0);
			}
			else
			{
				portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(124974) != 0);
			}
			if (selectedIndices.Contains(index))
			{
				portrait.SetFrame(AssemblyLoader.ccv(124978) != 0);
			}
			else
			{
				portrait.SetFrame(AssemblyLoader.ccv(124982) != 0);
			}
		}
		else
		{
			portrait.SetFrame(AssemblyLoader.ccv(124986) != 0);
		}
		portrait.__n92eba72bd612cf1d4846597b(new VoidCallback(() => ToggleSelection(index, stats, records, portrait)));
	}

	/// <summary>
	/// In selection mode a click either removes the index and subtracts the record's cost, or
	/// checks eligibility, returns silently when it fails, and otherwise adds the index and its
	/// cost. Both paths refresh the two labels and the portrait frame. Outside selection mode the
	/// record is passed to lobbyMaster.OnTeamUnitAdded.
	/// </summary>
	private void ToggleSelection(int index, PlayerStats stats, List<LevelRecord> records, DFHeroPortrait portrait)
	{
		if (synthMode)
		{
			if (selectedIndices.Contains(index))
			{
				selectedIndices.Remove(index);
				// For example, with totalCost 300 and a record cost of 120, deselecting leaves 180
				// and selecting it again returns to 300.
				totalCost = totalCost - records[index].__n67586e98fad27da0b9968bc0();
				costLabel.SetText(totalCost.ToString());
				selectedCountLabel.SetText(selectedIndices.Count.ToString());
				portrait.SetFrame(AssemblyLoader.ccv(125210) != 0);
			}
			else
			{
				if (stats.__n60f36778672960a29dea1793(records[index]) || !GameSession.GetInstance().__n9b72cde5046c103643401df8(ScriptLoader.cda(6764)) && records[index].__nbeead77994cf573341ec17b5() == 0)
				{
					return;
				}
				selectedIndices.Add(index);
				totalCost = totalCost + records[index].__n67586e98fad27da0b9968bc0();
				costLabel.SetText(totalCost.ToString());
				selectedCountLabel.SetText(selectedIndices.Count.ToString());
				portrait.SetFrame(AssemblyLoader.ccv(125214) != 0);
			}
		}
		else
		{
			lobbyMaster.OnTeamUnitAdded(records[index]);
		}
	}

	/// <summary>
	/// Null entries are the padding from BuildStageList and are only hidden. Real entries are shown
	/// with a cleared state from the session check. The click handler reads stageRecords[index]
	/// when clicked, so it uses whatever list the field holds at that time.
	/// </summary>
	private void BindStageSlot(int index, DFHeroPortrait portrait)
	{
		if (stageRecords[index] != null)
		{
			portrait.SetCompact(AssemblyLoader.ccv(124990) != 0);
			portrait.SetLocked(AssemblyLoader.ccv(124994) != 0);
			portrait.SetDimmed(AssemblyLoader.ccv(124998) != 0);
			portrait.SetPortrait(stageRecords[index]);
			portrait.__n1e41fa5a397c649fafed65ef();
			portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(125002) != 0);
			portrait.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(125006) != 0);
			portrait.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125010) != 0);
			portrait.SetBorderVisible(AssemblyLoader.ccv(125014) != 0);
			if (GameSession.GetInstance().__n330f727f4b59150983aa6292(stageRecords[index].__ndbc1b4c900ffe48d575b5da5()))
			{
				portrait.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(125018) != 0);
			}
			else
			{
				portrait.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(125022) != 0);
			}
			portrait.__n92eba72bd612cf1d4846597b(new VoidCallback(() => lobbyMaster.__n85f9939add16376680d73ff4(stageRecords[index])));
		}
		else
		{
			portrait.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125026) != 0);
		}
	}

	/// <summary>
	/// Shows a record from the filtered list. The animated flag starts from a loaded value and
	/// changes at the first id in the record's id list whose cache entry passes its own check while
	/// the session check fails, and the loop stops there. The click passes the record to
	/// lobbyMaster.OnUnitUpdated.
	/// </summary>
	private void BindRecruitSlot(int index, DFHeroPortrait portrait)
	{
		if (recruitRecords[index] != null)
		{
			portrait.SetCompact(AssemblyLoader.ccv(125030) != 0);
			portrait.SetLocked(AssemblyLoader.ccv(125034) != 0);
			portrait.SetDimmed(AssemblyLoader.ccv(125038) != 0);
			portrait.SetPortrait(recruitRecords[index]);
			portrait.__n1e41fa5a397c649fafed65ef();
			portrait.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(125042) != 0);
			portrait.__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(125046) != 0);
			portrait.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125050) != 0);
			portrait.SetBorderVisible(AssemblyLoader.ccv(125054) != 0);
			bool animated = AssemblyLoader.ccv(125058) != 0;
			for (int i = AssemblyLoader.ccv(125062); i < recruitRecords[index].__n25537ca1b3e6d7e7066c7690().Count; i += AssemblyLoader.ccv(125070))
			{
				ItemRecord2 item = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(recruitRecords[index].__n25537ca1b3e6d7e7066c7690()[i]);
				if (item.__n078518fe2a4de331183b7ea3() && !GameSession.GetInstance().__n05565904fe65aa6c49626e54(recruitRecords[index].__n25537ca1b3e6d7e7066c7690()[i]))
				{
					animated = AssemblyLoader.ccv(125066) != 0;
					break;
				}
			}
			portrait.SetAnimated(animated);
			portrait.__n92eba72bd612cf1d4846597b(new VoidCallback(() => lobbyMaster.OnUnitUpdated(recruitRecords[index])));
		}
		else
		{
			portrait.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125074) != 0);
		}
	}

	/// <summary>
	/// Does nothing with an empty selection. Otherwise it collects the selected records from the
	/// session's stats list by stored position, and sets needsWarning if any of them is at or above
	/// a loaded threshold. It then shows a confirmation with the count and totalCost, and the
	/// callback carries the collected list forward.
	/// </summary>
	private void OnSynthConfirmClicked()
	{
		if (selectedIndices == null || selectedIndices.Count == 0)
		{
			return;
		}
		List<LevelRecord> selected = new List<LevelRecord>();
		GameSession session = GameSession.GetInstance();
		List<LevelRecord> records = session.__ne52d9c508c502347344d8c07().__ne7cf46a078fed4fafd0b5e3a();
		bool needsWarning = AssemblyLoader.ccv(125078) != 0;
		for (int i = AssemblyLoader.ccv(125082); i < selectedIndices.Count; i += AssemblyLoader.ccv(125094))
		{
			if (records[selectedIndices[i]].__n8f11b05da785e43e713d0377() >= AssemblyLoader.ccv(125086))
			{
				needsWarning = AssemblyLoader.ccv(125090) != 0;
			}
			selected.Add(records[selectedIndices[i]]);
		}
		string[] args = new string[AssemblyLoader.ccv(125098)];
		args[AssemblyLoader.ccv(125102)] = selected.Count.ToString();
		args[AssemblyLoader.ccv(125106)] = totalCost.ToString();
		DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(162488), args, new VoidCallback(() => ConfirmRecruit(selected, needsWarning)), null);
	}

	/// <summary>
	/// Closes the confirmation. When a selected record passed the threshold, a second message must
	/// be confirmed before the request goes out.
	/// </summary>
	private void ConfirmRecruit(List<LevelRecord> selected, bool needsWarning)
	{
		DFOverlay.GetInstance().CloseMessage();
		if (needsWarning)
		{
			DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(162647), new string[AssemblyLoader.ccv(125218)], new VoidCallback(() =>
			{
				DFOverlay.GetInstance().CloseMessage();
				SendRecruitRequest(selected);
			}), null);
		}
		else
		{
			SendRecruitRequest(selected);
		}
	}

	/// <summary>
	/// Raises the overlay countdown, which OnRecruitResult lowers again, then sends the ids of the
	/// records in list order along with a callback that keeps the list for the reply.
	/// </summary>
	private void SendRecruitRequest(List<LevelRecord> records)
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		int[] ids = new int[records.Count];
		for (int i = AssemblyLoader.ccv(125110); i < records.Count; i += AssemblyLoader.ccv(125114))
		{
			ids[i] = records[i].__nbeead77994cf573341ec17b5();
		}
		DFNetwork.GetInstance().__n9d1e0e2d9459d06523ad13e2(ids, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, data) => OnRecruitResult(records, error, status, data)));
	}

	/// <summary>
	/// On error or an unexpected status it shows the network's error text. On success it applies
	/// the reply to the session, runs a call on the roster for each sent record, refreshes the
	/// lobby and reports the result. totalCost is copied into the result before ClearSelectionState
	/// resets it, so the order of those lines matters.
	/// </summary>
	private void OnRecruitResult(List<LevelRecord> records, object error, int status, Dictionary<string, object> data)
	{
		DFOverlay.GetInstance().TickCountdown();
		// RuntimeServices.ToBool applies Boo's truth rules, so a null error counts as no error.
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(125222))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(125226)], null);
		}
		else
		{
			GameSession.GetInstance().__n2d37035d29adb13da1bc43a5(ScriptLoader.cda(162716));
			GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
			for (int i = AssemblyLoader.ccv(125230); i < records.Count; i += AssemblyLoader.ccv(125234))
			{
				GetRoster().__n36a9e7f1c95b82ffb99743e0(records[i]);
			}
			lobbyMaster.RefreshDisplay();
			Dictionary<string, object> result = new Dictionary<string, object>();
			result[ScriptLoader.cda(9663)] = totalCost;
			ClearSelectionState();
			PopulateRoster();
			DFOverlay.GetInstance().HandleBatchResponse(result, ScriptLoader.cda(21232), null);
			dirty = AssemblyLoader.ccv(125238) != 0;
		}
	}

	/// <summary>
	/// A lambda keeps this button and index, so each filter button toggles only its own
	/// filterStates entry.
	/// </summary>
	private void AddFilterToggle(DFButton2 button, int index)
	{
		button.__n92eba72bd612cf1d4846597b(new VoidCallback(() => RefreshToggle(button, index)));
	}

	/// <summary>
	/// Flips one element filter and rebuilds the selection from the roster. Records that fail the
	/// eligibility test, or either of two extra conditions, are skipped. Eligible records of this
	/// element are added (without duplicates) or removed according to the new state. The cost is
	/// then added up again over every eligible selected record, and the grid is repopulated to
	/// redraw the frames.
	/// </summary>
	private void RefreshToggle(DFButton2 button, int element)
	{
		if (selectedIndices == null)
		{
			return;
		}
		PlayerStats stats = GetRoster();
		List<LevelRecord> records = stats.__ne7cf46a078fed4fafd0b5e3a();
		// The new state comes from comparing the old state as 0 or 1 with a loaded value.
		filterStates[element] = (filterStates[element] ? 1 : 0) == AssemblyLoader.ccv(125242);
		button.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19528)).__naa885d1d2fc9879a4af1d726(filterStates[element]);
		totalCost = AssemblyLoader.ccv(125246);
		for (int i = AssemblyLoader.ccv(125250); i < records.Count; i += AssemblyLoader.ccv(125258))
		{
			if (stats.__n60f36778672960a29dea1793(records[i]) || records[i].__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == ScriptLoader.cda(103820) || (!GameSession.GetInstance().__n9b72cde5046c103643401df8(ScriptLoader.cda(6764)) && records[i].__nbeead77994cf573341ec17b5() == 0) || records[i].__nba3f41a0f9a89d07b7bfb26e() > AssemblyLoader.ccv(125254) || records[i].__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == ScriptLoader.cda(98949))
			{
				continue;
			}
			if (records[i].__n8f11b05da785e43e713d0377() == element)
			{
				if (filterStates[element])
				{
					if (!selectedIndices.Contains(i))
					{
						selectedIndices.Add(i);
					}
				}
				else if (selectedIndices.Contains(i))
				{
					selectedIndices.Remove(i);
				}
			}
			if (selectedIndices.Contains(i))
			{
				totalCost = totalCost + records[i].__n67586e98fad27da0b9968bc0();
			}
			// The labels are updated inside the loop, so with no eligible records they keep their
			// old text even though totalCost was reset above.
			costLabel.SetText(totalCost.ToString());
			selectedCountLabel.SetText(selectedIndices.Count.ToString());
		}
		PopulateRoster();
	}

	/// <summary>
	/// Returns every pooled portrait to the deselected frame and resets the selection list, the
	/// labels, totalCost, every filter state and each filter button's indicator child.
	/// </summary>
	private void ClearSelectionState()
	{
		portraitPool.__n96a3248e333f607d15a6dfef(new PoolCallback(DeselectPortrait));
		selectedIndices.Clear();
		costLabel.SetText(ScriptLoader.cda(1526));
		selectedCountLabel.SetText(ScriptLoader.cda(1526));
		totalCost = AssemblyLoader.ccv(125118);
		for (int i = AssemblyLoader.ccv(125122); i < filterStates.Length; i += AssemblyLoader.ccv(125134))
		{
			filterStates[i] = AssemblyLoader.ccv(125126) != 0;
			DFButton2 filterButton = (DFButton2)filterPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(161913) + i.ToString());
			filterButton.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(19528)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125130) != 0);
		}
	}

	/// <summary>
	/// Every roster read goes through here, so a roster set with SetRoster replaces the session's
	/// stats everywhere except OnSynthConfirmClicked, which reads the session directly.
	/// </summary>
	private PlayerStats GetRoster()
	{
		return roster == null ? GameSession.GetInstance().__ne52d9c508c502347344d8c07() : roster;
	}

	/// <summary>
	/// Page buttons jump the pool to fixed loaded scroll positions rather than stepping from the
	/// current one.
	/// </summary>
	internal void OnPageLeft()
	{
		portraitPool.SetScrollPosition(AssemblyLoader.ccv(125138));
	}

	internal void OnPageRight()
	{
		portraitPool.SetScrollPosition(AssemblyLoader.ccv(125142));
	}

	/// <summary>
	/// Completion callback for the first HandleCommand message.
	/// </summary>
	internal void ShowEmptyPanel()
	{
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125146) != 0);
	}

	/// <summary>
	/// Completion callback for the second HandleCommand message.
	/// </summary>
	internal void HideEmptyPanel()
	{
		__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(125150) != 0);
	}

	/// <summary>
	/// Runs after the OnExpandClicked message is confirmed. When a GameRules value is greater than
	/// a session value it only shows a hint. Otherwise it raises the countdown and sends a request
	/// whose reply goes to OnRecruitResponse.
	/// </summary>
	internal void OnLoadComplete()
	{
		DFOverlay.GetInstance().CloseMessage();
		if (GameRules.GetInstance().__nf103e2441261d2d3dc3805f4() > GameSession.GetInstance().__nbd4fc42a21f1f860a1030e6e())
		{
			DFOverlay.GetInstance().ShowSecondHint();
		}
		else
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().__n88a570240d07fd1ed883b7b9(DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(OnRecruitResponse));
		}
	}

	/// <summary>
	/// Lowers the countdown raised in OnLoadComplete. On success it applies the reply to the
	/// session, refreshes the lobby and redraws the count label with the same two-code capacity
	/// rule as PopulateRoster, then plays the effect and shows a message with a GameRules value.
	/// </summary>
	internal void OnRecruitResponse(object error, int status, Dictionary<string, object> data)
	{
		DFOverlay.GetInstance().TickCountdown();
		if (error != null || status != AssemblyLoader.ccv(125154))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[AssemblyLoader.ccv(125158)], null);
		}
		else
		{
			GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4(ScriptLoader.cda(162547));
			GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
			lobbyMaster.RefreshDisplay();
			int capacity = GameSession.GetInstance().__n25537ca1b3e6d7e7066c7690();
			int count = GetRoster().__ne7cf46a078fed4fafd0b5e3a().Count;
			if (capacity < count)
			{
				string[] args = new string[AssemblyLoader.ccv(125162)];
				args[AssemblyLoader.ccv(125166)] = count.ToString();
				args[AssemblyLoader.ccv(125170)] = capacity.ToString();
				countLabel.SetCode(ScriptLoader.cda(162042), args);
			}
			else
			{
				string[] args = new string[AssemblyLoader.ccv(125174)];
				args[AssemblyLoader.ccv(125178)] = count.ToString();
				args[AssemblyLoader.ccv(125182)] = capacity.ToString();
				countLabel.SetCode(ScriptLoader.cda(162101), args);
			}
			DFOverlay.GetInstance().PlayFireworks();
			string[] info = new string[AssemblyLoader.ccv(125186)];
			info[AssemblyLoader.ccv(125190)] = GameRules.GetInstance().__n4e94a349ac855273f3075374().ToString();
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(162582), info, null);
		}
	}

	/// <summary>
	/// Pool callback used when leaving selection mode; sets each portrait's frame to a loaded flag.
	/// </summary>
	internal void SelectPortrait(DFHeroPortrait portrait)
	{
		portrait.SetFrame(AssemblyLoader.ccv(125194) != 0);
	}

	/// <summary>
	/// Pool callback used by ClearSelectionState; sets each portrait's frame to a loaded flag.
	/// </summary>
	internal void DeselectPortrait(DFHeroPortrait portrait)
	{
		portrait.SetFrame(AssemblyLoader.ccv(125198) != 0);
	}
}
