using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public partial class DFFusionPanel : JObject
{   
	/// <summary>
	/// Index into Core.ElementNames.All for the element filter of the hero list. Readers reduce it
	/// modulo the array length, so it may wrap freely.
	/// </summary>
	int descIndex = 0;
	/// <summary>
	/// Set only through SetLobby; the response handlers and onFusionDone call RefreshDisplay,
	/// OnPurchase and the unit coroutines on it, so it must be set before any fusion request
	/// completes.
	/// </summary>
	DFLobbyMaster _lobby;
	
	// Setup Section
	JObject wholeSection;
	/// <summary>
	/// Root child of this panel; the other sections are found under it or under setupSection, and
	/// Refresh and OpenFusion place and animate it.
	/// </summary>
	JObject setupSection;
	JObject setupListSection;
		JDynamicText setupListCaption;
		/// <summary>
		/// List of candidate heroes; Populate calls fillHeroPortrait once per index, and the zoom
		/// buttons and setupEvolveView set its scroll position.
		/// </summary>
		DFObjectPool setupListPool;
		DFButton2 nextDesc;
		JDynamicText setupListDescTxt;
		
		JObject listFrame;
		DFButton2 zoomInBtn;
		DFButton2 zoomOutBtn;
		DFButton2 infoBtn;
		JObject preview;
		
		/// <summary>
		/// Setup-row portraits: prevPortrait0 shows dragHero, prevPortrait1 shows the chosen
		/// partner or a placeholder, prevPortrait2 shows what the setup method derives from
		/// dragHero.
		/// </summary>
		DFHeroPortrait prevPortrait0;
		DFHeroPortrait prevPortrait1;
		DFHeroPortrait prevPortrait2;
		
		/// <summary>
		/// Used only on the setupLevelUpView path, where it shows a one-entry reward dictionary
		/// built in that method.
		/// </summary>
		DFRewardItem costReward;
		DFButton2 SetupConfirmBtn;
		JDynamicText SetupConfirmBtnCaption;
		JDynamicText SetupConfirmBtnCoins;
		JDynamicText requirementTxt;
		
		/// <summary>
		/// Widgets of the setupTributeView path; each setup method sets preview and resultSection
		/// with the same toggle ShowPanel and HidePanel use, so only its own section applies.
		/// </summary>
		JObject resultSection;
		DFHeroPortrait resultsP1;
		DFHeroPortrait resultsP2;
		DFHeroPortrait resultsPFinal;
		DFPartyStat resultsP1StatPanel;
		/// <summary>
		/// Ten slots under tributePanel; refreshTributeView fills them from tributeHeroes counting
		/// back from the end, and each slot's click calls removeTribute with its own slot index.
		/// </summary>
		DFHeroPortrait[] tributePortraits;
		
		JDynamicText resultsTxt;
		
		DFButton2 CommitFusionBtn;
		JDynamicText CommitFusionBtnCost;
		
		DFButton2 AltFusionBtn;
		JDynamicText AltFusionBtnCost;
		
		JObject charInfo;
		JObject tributePanel;
	
	/// <summary>
	/// Set by OpenFusion to cda(6764), cda(102464) or cda(8420); any other fusionMode argument is
	/// stored as cda(8420). resetSelection, heroClicked, removeTribute, OnFuseClicked and ShowInfo
	/// branch on it.
	/// </summary>
	string mode;
	/// <summary>
	/// The hero the panel was opened for; ulr, ulp and canLevelUpWith compare every list entry
	/// against it, and every send method passes its id.
	/// </summary>
	Core.LevelRecord dragHero;
	/// <summary>
	/// One of ulr, canLevelUpWith or ulp wrapped as a HeroPredicate; fillHeroPortrait calls it with
	/// a one-element argument array to decide whether an entry can be clicked.
	/// </summary>
	Boo.Lang.ICallable heroClickableCallback;
	
	/// <summary>
	/// Holds the value of __nbeead77994cf573341ec17b5 for the selected partner; the refresh methods
	/// test it against a constant from ccv to tell a selection from none, and fillHeroPortrait
	/// frames the entry that matches it.
	/// </summary>
	int prevHero = 0;
	/// <summary>
	/// Record of the selected partner, kept in step with prevHero; null when nothing is selected,
	/// and the commit and confirm methods return at once while it is null.
	/// </summary>
	Core.LevelRecord prevTribute = null;
	/// <summary>
	/// Parallel to tributeHeroes: the same position holds a hero's id here and its record there.
	/// heroClicked and removeTribute always change both lists together, and the newest tribute is
	/// last.
	/// </summary>
	List< int > tributes;
	List< Core.LevelRecord > tributeHeroes;
	
	/// <summary>
	/// Set only by SetMode from outside and separate from mode; it changes how setupEvolveView,
	/// refreshEvolveView, commitFusionClicked and confirmEvolve behave.
	/// </summary>
	string panelMode;

	public override void Initialize()
	{
		BuildLayout();
	}

	/// <summary>
	/// Looks every widget up by name through __nf2b7ac36c085b4414e994c3a or
	/// __n25537ca1b3e6d7e7066c7690, casts it to its widget type and wires click callbacks; it must
	/// run before OpenFusion because it creates the lists that OpenFusion clears.
	/// </summary>
	public override void BuildLayout()
	{
		wholeSection = this.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135338));
		setupSection = wholeSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135363));
		setupListSection = wholeSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135380));
		
		infoBtn = (DFButton2)setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(128168));
		infoBtn.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(ShowInfo));
		
		setupListCaption = (JDynamicText)setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(17213));
		setupListPool = (DFObjectPool)setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135405));
		nextDesc = (DFButton2)setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135428));
		// Each press moves the element filter on by one step through cycleElement.
		nextDesc.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(cycleElement));
		setupListDescTxt = (JDynamicText)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135467));
		listFrame = setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135490));
		
		zoomInBtn = (DFButton2)setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135507));
		// The zoom buttons are optional: every use of them in this class checks for null first,
		// while the other widgets are used without a check.
		if ( zoomInBtn != null ) zoomInBtn.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(SetZoomIn));
		zoomOutBtn = (DFButton2)setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135528));
		if ( zoomOutBtn != null ) zoomOutBtn.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(SetZoomOut));
		
		preview = setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135555));
		prevPortrait0 = (DFHeroPortrait)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135582));
		prevPortrait1 = (DFHeroPortrait)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135633));
		prevPortrait2 = (DFHeroPortrait)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135684));
		
		costReward = (DFRewardItem)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135725));
		SetupConfirmBtn = (DFButton2)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135776));
		// The caption and coin texts are children of the confirm button itself, so the lookup runs
		// on the button cast to JObject.
		SetupConfirmBtnCaption = (JDynamicText)((JObject)SetupConfirmBtn).__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(1927));
		SetupConfirmBtnCoins = (JDynamicText)((JObject)SetupConfirmBtn).__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(2401));
		// OnFuseClicked dispatches on mode and only acts for the evolve and level-up mode strings.
		SetupConfirmBtn.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(OnFuseClicked));
		
		requirementTxt = (JDynamicText)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135831));
		
		// Results
		resultSection = setupSection.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(135882));
		resultsP1 = (DFHeroPortrait)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135911));
		// Clicking this portrait calls OnPartyClicked, which removes a tribute at a fixed slot
		// index.
		resultsP2 = (DFHeroPortrait)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(135964));
		((DFButton2)resultsP2).__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(OnPartyClicked));
		resultsPFinal = (DFHeroPortrait)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136047));
		
		charInfo = setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136120));
		tributePanel = setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136179));
		
		// The array length comes from ccv and the ten lookups below fill it slot by slot.
		tributePortraits = new DFHeroPortrait[Core.AssemblyLoader.ccv(109537)];
		tributePortraits[Core.AssemblyLoader.ccv(109541)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136236)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109545)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136249)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109549)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136262)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109553)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136275)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109557)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136288)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109561)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136301)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109565)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136314)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109569)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136327)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109573)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136340)) as DFHeroPortrait;
		tributePortraits[Core.AssemblyLoader.ccv(109577)] = tributePanel.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(136353)) as DFHeroPortrait;
		
		// Going through addTributeCallback gives each delegate its own copy of the index; a lambda
		// written here would capture the one shared loop variable and every slot would see its
		// final value.
		for( int i=0; i<tributePortraits.Length; i += Core.AssemblyLoader.ccv(109581) )
		{
			addTributeCallback( i );
		}
		
		resultsP1StatPanel = (DFPartyStat)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136368));
		
		CommitFusionBtn = (DFButton2)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136453));
		CommitFusionBtnCost = (JDynamicText)((JObject)CommitFusionBtn).__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(2401));
		CommitFusionBtn.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(commitFusionClicked));
		
		resultsTxt = (JDynamicText)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136512));
		
		AltFusionBtn = (DFButton2)setupSection.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(136567));
		AltFusionBtnCost = (JDynamicText)((JObject)AltFusionBtn).__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(2401));
		AltFusionBtn.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(altFusionClicked));
		
		// Created once here and reused; OpenFusion and resetSelection only clear them.
		tributes = new List< int >();
		tributeHeroes = new List< Core.LevelRecord >();
	}

	public override void SetLobby( DFLobbyMaster _lm )
	{
		_lobby = _lm;
	}
	
	public override void Refresh()
	{
		Refresh((string)null);
	}

	/// <summary>
	/// Two named parents get an animated transition whose completion callback, ShowPanel or
	/// HidePanel, sets the final state; any other value, null included, sets the toggle at once.
	/// </summary>
	public override void Refresh( string customParent )
	{
		// The DFGA call is made only when the parent is not cda(115941) and the inherited visible_
		// flag is set, so a panel not on screen makes no call.
		if (customParent != Core.ScriptLoader.cda(115941)) if (visible_) DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
		
		this.__n7f5465b4bea12e7c94f8ff2e();
		setupSection.__n7f5465b4bea12e7c94f8ff2e();
		
		if ( customParent == Core.ScriptLoader.cda(115941) )
			wholeSection.__ncde0a477c1bd5d1169068fae(new Core.Message(Core.ScriptLoader.cda(5326)), Core.AssemblyLoader.ccv(109585), Core.AssemblyLoader.ccv(109589) != 0, new CompilerGenerated.VoidCallback(ShowPanel));
		else if ( customParent == Core.ScriptLoader.cda(20955) )
			wholeSection.__ncde0a477c1bd5d1169068fae(new Core.Message(Core.ScriptLoader.cda(5309)), Core.AssemblyLoader.ccv(109593), Core.AssemblyLoader.ccv(109597) != 0, new CompilerGenerated.VoidCallback(HidePanel));
		else
			this.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(109601) != 0);
	}
	
	/// <summary>
	/// Resets the selection before any setup method runs, because setup calls populateHeroList and
	/// fillHeroPortrait reads prevHero and tributes to mark entries.
	/// </summary>
	public virtual void OpenFusion( string fusionMode, Core.LevelRecord hero, string customParent )
	{
		prevHero = Core.AssemblyLoader.ccv(109605);
		prevTribute = null;
		tributeHeroes.Clear();
		tributes.Clear();
		
		Core.GameSession g = Core.GameSession.GetInstance();
		string element = g.__na7f9045547466ec8dd4ae6db();
		// Array.IndexOf returns -1 when the session's element is not in ElementNames.All; the next
		// line replaces any index below the threshold with a fixed one so populateHeroList always
		// gets a valid filter.
		descIndex = System.Array.IndexOf<string>( Core.ElementNames.All, element );
		if ( descIndex < Core.AssemblyLoader.ccv(109609) ) descIndex = Core.AssemblyLoader.ccv(109613);
		
		// The label is built from the session's element string, not from the corrected index, so
		// it shows that element even when the index was replaced.
		setupListDescTxt.SetCode( Core.ScriptLoader.cda(136632) + element );
		
		// Must be set before the setup call: the predicates and refresh methods read dragHero, not
		// the hero argument.
		dragHero = hero;
		
		// The predicate is assigned before setup because setup fills the list with it; mode is
		// assigned after, which works because the setup path shown here never reads mode.
		if ( fusionMode == Core.ScriptLoader.cda(6764) ) {
			heroClickableCallback = new CompilerGenerated.HeroPredicate(ulr);
			setupEvolveView( hero );
			mode = fusionMode;
			DFGA.GetInstance().__ne52d9c508c502347344d8c07( Core.ScriptLoader.cda(136667) );
		} else if ( fusionMode == Core.ScriptLoader.cda(102464) ) {
			heroClickableCallback = new CompilerGenerated.HeroPredicate(canLevelUpWith);
			setupLevelUpView( hero );
			mode = fusionMode;
			DFGA.GetInstance().__ne52d9c508c502347344d8c07( Core.ScriptLoader.cda(136700) );
		} else {
			heroClickableCallback = new CompilerGenerated.HeroPredicate(ulp);
			setupTributeView( hero );
			// The fallback stores cda(8420) whatever string was passed, so later mode checks see
			// only three values.
			mode = Core.ScriptLoader.cda(8420);
			DFGA.GetInstance().__ne52d9c508c502347344d8c07( Core.ScriptLoader.cda(136737) );
		}
		
		wholeSection.__n7f5465b4bea12e7c94f8ff2e();
		
		// The named parents use the stock ShownPosition or AsidePosition with an animation; any
		// other parent gets an explicit Vector4 and an immediate toggle.
		if ( customParent == Core.ScriptLoader.cda(115941) ) {
			wholeSection.__n9883f0e5243f679c63323ba7( Core.Message.ShownPosition );
			wholeSection.__ncde0a477c1bd5d1169068fae( new Core.Message(Core.ScriptLoader.cda(116311)) );
		}
		else if ( customParent == Core.ScriptLoader.cda(20955) ) {
			wholeSection.__n9883f0e5243f679c63323ba7( Core.Message.AsidePosition );
			wholeSection.__ncde0a477c1bd5d1169068fae( new Core.Message(Core.ScriptLoader.cda(5349)) );
		}
		else {
			wholeSection.__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109617), Core.AssemblyLoader.ccv(109621), Core.AssemblyLoader.ccv(109625), Core.AssemblyLoader.ccv(109629)) );
			wholeSection.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109633) != 0 );
		}
		
		this.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109637) != 0 );
	}
	
	/// <summary>
	/// Clears the selection like OpenFusion does, resets both partner portraits, then re-runs the
	/// refresh for mode; any mode other than the two checked falls to refreshLevelUpView.
	/// </summary>
	void resetSelection()
	{
		prevHero = Core.AssemblyLoader.ccv(109641);
		prevTribute = null;
		
		prevPortrait1.RefreshPortrait();
		resultsP2.RefreshPortrait();
		
		tributes.Clear();
		tributeHeroes.Clear();
		
		if ( mode == Core.ScriptLoader.cda(8420) ) refreshTributeView();
		else if ( mode == Core.ScriptLoader.cda(6764) ) refreshEvolveView();
		else refreshLevelUpView();
		
		populateHeroList();
	}
	
	/// <summary>
	/// Lays out the evolve path: dragHero in prevPortrait0, an empty partner slot, and
	/// prevPortrait2 loaded from the id that hero.__ne7cf46a078fed4fafd0b5e3a returns.
	/// </summary>
	void setupEvolveView( Core.LevelRecord hero )
	{
		setupListCaption.SetCode( Core.ScriptLoader.cda(136772) );
		prevPortrait0.SetPortrait( hero );
		prevPortrait1.RefreshPortrait();
		SetupConfirmBtnCaption.SetCode( Core.ScriptLoader.cda(136772) );
		
		string targetId = hero.__ne7cf46a078fed4fafd0b5e3a();
		prevPortrait2.SetPortrait( targetId );
		((JObject)prevPortrait2).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109645) != 0 );
		((JObject)costReward).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109649) != 0 );
		
		// The list is filled before refreshEvolveView so the frame and button states it sets match
		// the cleared selection.
		populateHeroList();
		refreshEvolveView();
		
		// The scroll position is reset only when panelMode equals the same evolve string that mode
		// can hold.
		if ( panelMode == Core.ScriptLoader.cda(6764) ) setupListPool.SetScrollPosition( Core.AssemblyLoader.ccv(109653) );
		
		requirementTxt.SetCode( Core.ScriptLoader.cda(136811) );
		// The same two-part test on __ne77b9a9ae9e30b0dbdb6f510 and __nba3f41a0f9a89d07b7bfb26e
		// against GameRules also appears in setupLevelUpView, refreshEvolveView and
		// refreshLevelUpView; a change to one must be made in all four. Either half failing picks
		// the first layout.
		if ( hero.__ne77b9a9ae9e30b0dbdb6f510() < Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819() || hero.__nba3f41a0f9a89d07b7bfb26e() < Core.GameRules.GetInstance().__nab897fbdedfa502b2d839b6a(Core.AssemblyLoader.ccv(109657)) ) {
			((JObject)requirementTxt).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109661) != 0 );
			((JObject)SetupConfirmBtn).__n05565904fe65aa6c49626e54( new Vector2(Core.AssemblyLoader.ccv(109665), Core.AssemblyLoader.ccv(109669)) );
		} else {
			((JObject)requirementTxt).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109673) != 0 );
			((JObject)SetupConfirmBtn).__n05565904fe65aa6c49626e54( new Vector2(Core.AssemblyLoader.ccv(109677), Core.AssemblyLoader.ccv(109681)) );
		}
		
		preview.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109685) != 0 );
		resultSection.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109689) != 0 );
		
		((JObject)setupListPool).__n0ce3940bebf2b22a5d2108ec( new Vector4(Core.AssemblyLoader.ccv(109693), Core.AssemblyLoader.ccv(109697), Core.AssemblyLoader.ccv(109701), Core.AssemblyLoader.ccv(109705)) );
		// Each setup method applies its own rectangles to the list pool, list frame, nextDesc and
		// zoom buttons, so switching modes re-lays these widgets every time the panel opens.
		listFrame.__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109709), Core.AssemblyLoader.ccv(109713), Core.AssemblyLoader.ccv(109717), Core.AssemblyLoader.ccv(109721)) );
		((JObject)nextDesc).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109725), Core.AssemblyLoader.ccv(109729), Core.AssemblyLoader.ccv(109733), Core.AssemblyLoader.ccv(109737)) );
		if ( zoomInBtn != null ) ((JObject)zoomInBtn).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109741), Core.AssemblyLoader.ccv(109745), Core.AssemblyLoader.ccv(109749), Core.AssemblyLoader.ccv(109753)) );
		if ( zoomOutBtn != null ) ((JObject)zoomOutBtn).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109757), Core.AssemblyLoader.ccv(109761), Core.AssemblyLoader.ccv(109765), Core.AssemblyLoader.ccv(109769)) );
	}
	
	/// <summary>
	/// With a partner selected it shows that partner and a cost; with none it builds a placeholder
	/// portrait id and sets the coin text to a fixed string.
	/// </summary>
	void refreshEvolveView()
	{
		if ( prevHero >= Core.AssemblyLoader.ccv(109773) ) {
			prevPortrait1.SetPortrait( prevTribute );
			((DFButton2)prevPortrait1).__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109777) != 0 );
			
			// When panelMode equals the evolve string the requirement test is skipped and the
			// button state is set directly from a constant.
			if ( panelMode != Core.ScriptLoader.cda(6764) ) {
				if ( dragHero.__ne77b9a9ae9e30b0dbdb6f510() < Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819() || dragHero.__nba3f41a0f9a89d07b7bfb26e() < Core.GameRules.GetInstance().__nab897fbdedfa502b2d839b6a(Core.AssemblyLoader.ccv(109781)) )
					SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109785) != 0 );
				else
					SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109789) != 0 );
			}
			else SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109793) != 0 );
			
			// Cost depends only on dragHero's __n8f11b05da785e43e713d0377 value; the text colour
			// switches when it exceeds the session amount from __nc555eab45d08845ae9f10d45.
			int cost = Core.GameRules.GetInstance().__n67586e98fad27da0b9968bc0( dragHero.__n8f11b05da785e43e713d0377() );
			if ( cost > Core.GameSession.GetInstance().__nc555eab45d08845ae9f10d45() ) {
				SetupConfirmBtnCoins.SetBaseColor( new Color(Core.AssemblyLoader.ccv(109797), Core.AssemblyLoader.ccv(109801), Core.AssemblyLoader.ccv(109805)) );
			} else {
				SetupConfirmBtnCoins.SetBaseColor( new Color(Core.AssemblyLoader.ccv(109809), Core.AssemblyLoader.ccv(109813), Core.AssemblyLoader.ccv(109817)) );
			}
			SetupConfirmBtnCoins.SetText( cost.ToString() );
		}
		else {
			// Placeholder id is the cda(103820) prefix plus the id of dragHero's
			// __n70c756aca20fa6fa9a13a080 object; for example with prefix P and id 7 it is P7, and
			// when the tier value passes the threshold a separator and tier plus a constant are
			// appended.
			string portraitId = Core.ScriptLoader.cda(103820) + dragHero.__n70c756aca20fa6fa9a13a080().__nbeead77994cf573341ec17b5();
			if ( dragHero.__n8f11b05da785e43e713d0377() > Core.AssemblyLoader.ccv(109821) )
				portraitId = portraitId + ( Core.ScriptLoader.cda(1288) + ( dragHero.__n8f11b05da785e43e713d0377() + Core.AssemblyLoader.ccv(109825) ) );
			
			prevPortrait1.SetPortrait( portraitId );
			((DFButton2)prevPortrait1).__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109829) != 0 );
			// Without a partner the confirm button state and coin colour come from constants and
			// the coin text is a fixed string.
			SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109833) != 0 );
			SetupConfirmBtnCoins.SetText( Core.ScriptLoader.cda(1526) );
			SetupConfirmBtnCoins.SetBaseColor( new Color(Core.AssemblyLoader.ccv(109837), Core.AssemblyLoader.ccv(109841), Core.AssemblyLoader.ccv(109845)) );
		}
	}
	
	/// <summary>
	/// Lays out the level-up path; when dragHero's __n8f11b05da785e43e713d0377 equals a constant,
	/// the caption and requirement codes are replaced and costReward is used in place of
	/// prevPortrait2.
	/// </summary>
	void setupLevelUpView( Core.LevelRecord hero )
	{
		setupListCaption.SetCode( Core.ScriptLoader.cda(136860) );
		SetupConfirmBtnCaption.SetCode( Core.ScriptLoader.cda(136860) );
		requirementTxt.SetCode( Core.ScriptLoader.cda(136901) );
		
		if ( hero.__n8f11b05da785e43e713d0377() == Core.AssemblyLoader.ccv(109849) ) {
			setupListCaption.SetCode( Core.ScriptLoader.cda(136952) );
			SetupConfirmBtnCaption.SetCode( Core.ScriptLoader.cda(136952) );
			requirementTxt.SetCode( Core.ScriptLoader.cda(136991) );
		}
		
		prevPortrait0.SetPortrait( hero );
		prevPortrait1.RefreshPortrait();
		((DFButton2)prevPortrait1).__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109853) != 0 );
		
		if ( hero.__n8f11b05da785e43e713d0377() == Core.AssemblyLoader.ccv(109857) ) {
			((JObject)prevPortrait2).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109861) != 0 );
			((JObject)costReward).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109865) != 0 );
			// Single-key reward dictionary holding the GameRules value from
			// __n2d37035d29adb13da1bc43a5; OnSpendResponse builds its reward under the same key.
			Dictionary<string, object> reward = new Dictionary<string, object>();
			reward[Core.ScriptLoader.cda(137040)] = Core.GameRules.GetInstance().__n2d37035d29adb13da1bc43a5();
			costReward.__nbabbe814463230d8abf59ea5( reward );
		} else {
			((JObject)prevPortrait2).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109869) != 0 );
			// Otherwise prevPortrait2 shows the portrait indexed by the tier value plus a
			// constant.
			prevPortrait2.ShowIndexedPortrait( hero.__n8f11b05da785e43e713d0377() + Core.AssemblyLoader.ccv(109873) );
			((JObject)costReward).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109877) != 0 );
		}
		
		populateHeroList();
		refreshLevelUpView();
		
		if ( hero.__ne77b9a9ae9e30b0dbdb6f510() < Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819() || hero.__nba3f41a0f9a89d07b7bfb26e() < Core.GameRules.GetInstance().__nab897fbdedfa502b2d839b6a(Core.AssemblyLoader.ccv(109881)) ) {
			((JObject)requirementTxt).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109885) != 0 );
			((JObject)SetupConfirmBtn).__n05565904fe65aa6c49626e54( new Vector2(Core.AssemblyLoader.ccv(109889), Core.AssemblyLoader.ccv(109893)) );
		} else {
			((JObject)requirementTxt).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109897) != 0 );
			((JObject)SetupConfirmBtn).__n05565904fe65aa6c49626e54( new Vector2(Core.AssemblyLoader.ccv(109901), Core.AssemblyLoader.ccv(109905)) );
		}
		
		preview.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109909) != 0 );
		resultSection.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(109913) != 0 );
		
		((JObject)setupListPool).__n0ce3940bebf2b22a5d2108ec( new Vector4(Core.AssemblyLoader.ccv(109917), Core.AssemblyLoader.ccv(109921), Core.AssemblyLoader.ccv(109925), Core.AssemblyLoader.ccv(109929)) );
		listFrame.__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109933), Core.AssemblyLoader.ccv(109937), Core.AssemblyLoader.ccv(109941), Core.AssemblyLoader.ccv(109945)) );
		((JObject)nextDesc).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109949), Core.AssemblyLoader.ccv(109953), Core.AssemblyLoader.ccv(109957), Core.AssemblyLoader.ccv(109961)) );
		if ( zoomInBtn != null ) ((JObject)zoomInBtn).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109965), Core.AssemblyLoader.ccv(109969), Core.AssemblyLoader.ccv(109973), Core.AssemblyLoader.ccv(109977)) );
		if ( zoomOutBtn != null ) ((JObject)zoomOutBtn).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(109981), Core.AssemblyLoader.ccv(109985), Core.AssemblyLoader.ccv(109989), Core.AssemblyLoader.ccv(109993)) );
	}
	
	/// <summary>
	/// The partner portrait's button state is set before the branch, so it applies with or without
	/// a selection.
	/// </summary>
	void refreshLevelUpView()
	{
		((DFButton2)prevPortrait1).__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(109997) != 0 );
		
		if ( prevHero >= Core.AssemblyLoader.ccv(110001) ) {
			prevPortrait1.SetPortrait( prevTribute );
			
			if ( dragHero.__ne77b9a9ae9e30b0dbdb6f510() < Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819() || dragHero.__nba3f41a0f9a89d07b7bfb26e() < Core.GameRules.GetInstance().__nab897fbdedfa502b2d839b6a(Core.AssemblyLoader.ccv(110005)) )
				SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110009) != 0 );
			else
				SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110013) != 0 );
			
			int cost;
			// Below a tier threshold the cost is a per-tier GameRules lookup, otherwise one flat
			// value; confirmLevelUp computes the cost the same way and must stay in step with
			// this.
			if ( dragHero.__n8f11b05da785e43e713d0377() < Core.AssemblyLoader.ccv(110017) ) cost = Core.GameRules.GetInstance().__n452ba1ddef80246c48be7690( dragHero.__n8f11b05da785e43e713d0377() );
			else cost = Core.GameRules.GetInstance().__nc8375c97ff4de7ffd388c9d4();
			
			if ( cost > Core.GameSession.GetInstance().__nc555eab45d08845ae9f10d45() ) {
				SetupConfirmBtnCoins.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110021), Core.AssemblyLoader.ccv(110025), Core.AssemblyLoader.ccv(110029)) );
			} else {
				SetupConfirmBtnCoins.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110033), Core.AssemblyLoader.ccv(110037), Core.AssemblyLoader.ccv(110041)) );
			}
			SetupConfirmBtnCoins.SetText( cost.ToString() );
		}
		else {
			prevPortrait1.RefreshPortrait();
			SetupConfirmBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110045) != 0 );
			SetupConfirmBtnCoins.SetText( Core.ScriptLoader.cda(1526) );
			SetupConfirmBtnCoins.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110049), Core.AssemblyLoader.ccv(110053), Core.AssemblyLoader.ccv(110057)) );
		}
	}
	
	/// <summary>
	/// Lays out the tribute path; atMaxStars decides whether the stat panel shows an explicit
	/// one-stat preview and whether resultsPFinal shows a raised star count.
	/// </summary>
	void setupTributeView( Core.LevelRecord hero )
	{
		setupListCaption.SetCode( Core.ScriptLoader.cda(137063) );
		
		bool atMaxStars = hero.__ne77b9a9ae9e30b0dbdb6f510() == Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819();
		
		if ( atMaxStars ) {
			Dictionary< string, object > heroStats = new Dictionary< string, object >();
			Dictionary< string, float > heroStatsDiff = new Dictionary< string, float >();
			
			heroStats[Core.ScriptLoader.cda(137104)] = hero.__n2d37035d29adb13da1bc43a5() + Core.AssemblyLoader.ccv(110061);
			// The diff is the stat at a shifted __n556fc67dccaa745d4770d698 argument minus the
			// current stat; for example a current 40 and a shifted 55 give a diff of 15.
			heroStatsDiff[Core.ScriptLoader.cda(137104)] = hero.__n2d37035d29adb13da1bc43a5( hero.__n556fc67dccaa745d4770d698() + Core.AssemblyLoader.ccv(110065) ) - hero.__n2d37035d29adb13da1bc43a5();
			
			resultsP1StatPanel.__n1b99f1d60eb3c0cfb874e0ca( heroStats, heroStatsDiff, (Core.SpawnTable)null, (Core.SpawnTable)null, Core.AssemblyLoader.ccv(110069) != 0, Core.AssemblyLoader.ccv(110073) != 0 );
		}
		else {
			// Below max stars the stat panel computes its own delta from the hero and a constant
			// step.
			resultsP1StatPanel.ApplyStatDelta( hero, Core.AssemblyLoader.ccv(110077) );
		}
		
		resultsP1.SetPortrait( hero );
		resultsP2.RefreshPortrait();
		
		// At max stars the final portrait keeps the current count; otherwise it shows the count
		// plus a constant.
		if ( atMaxStars ) resultsPFinal.SetPortrait( hero, hero.__ne77b9a9ae9e30b0dbdb6f510() );
		else resultsPFinal.SetPortrait( hero, hero.__ne77b9a9ae9e30b0dbdb6f510() + Core.AssemblyLoader.ccv(110081) );
		
		populateHeroList();
		refreshTributeView();
		
		preview.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110085) != 0 );
		resultSection.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110089) != 0 );
		
		((JObject)setupListPool).__n0ce3940bebf2b22a5d2108ec( new Vector4(Core.AssemblyLoader.ccv(110093), Core.AssemblyLoader.ccv(110097), Core.AssemblyLoader.ccv(110101), Core.AssemblyLoader.ccv(110105)) );
		listFrame.__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(110109), Core.AssemblyLoader.ccv(110113), Core.AssemblyLoader.ccv(110117), Core.AssemblyLoader.ccv(110121)) );
		((JObject)nextDesc).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(110125), Core.AssemblyLoader.ccv(110129), Core.AssemblyLoader.ccv(110133), Core.AssemblyLoader.ccv(110137)) );
		if ( zoomInBtn != null ) ((JObject)zoomInBtn).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(110141), Core.AssemblyLoader.ccv(110145), Core.AssemblyLoader.ccv(110149), Core.AssemblyLoader.ccv(110153)) );
		if ( zoomOutBtn != null ) ((JObject)zoomOutBtn).__n9883f0e5243f679c63323ba7( new Vector4(Core.AssemblyLoader.ccv(110157), Core.AssemblyLoader.ccv(110161), Core.AssemblyLoader.ccv(110165), Core.AssemblyLoader.ccv(110169)) );
	}
	
	/// <summary>
	/// Picks one of three states: several tributes while below max stars, a single selected
	/// partner, or nothing selected. Each state sets both button states, the coin texts and
	/// resultsTxt.
	/// </summary>
	void refreshTributeView()
	{
		bool atMaxStars = dragHero.__ne77b9a9ae9e30b0dbdb6f510() == Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819();
		// Mathf.Round rounds a value ending in .5 to the nearest even integer, so 2.5 becomes 2
		// and 3.5 becomes 4 before the int cast.
		int evol_time = (int)Mathf.Round( dragHero.__nbd4fc42a21f1f860a1030e6e() * Core.AssemblyLoader.ccv(110173) );
		int cost;
		int rest_time;
		
		// The multi-tribute state returns early and skips the single-partner branches entirely.
		if ( !atMaxStars && tributes.Count > Core.AssemblyLoader.ccv(110185) ) {
			charInfo.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110189) != 0 );
			tributePanel.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110193) != 0 );
			
			// Slots past tributes.Count are toggled off the same way; the others index
			// tributeHeroes from its end, so as i grows the position falls and the newest tribute
			// appears in slot 0.
			for( int i = Core.AssemblyLoader.ccv(110197); i < tributePortraits.Length; i += Core.AssemblyLoader.ccv(110213) ) {
				if ( i >= tributes.Count ) {
					((JObject)tributePortraits[i]).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110201) != 0 );
				} else {
					((JObject)tributePortraits[i]).__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110205) != 0 );
					tributePortraits[i].SetPortrait( tributeHeroes[tributeHeroes.Count - Core.AssemblyLoader.ccv(110209) - i] );
				}
			}
			
			CommitFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110217) != 0 );
			// The cost uses dragHero's tier and star values, not the number of tributes.
			cost = Core.GameRules.GetInstance().__nca358758f6d27e6cf4527293( dragHero.__n8f11b05da785e43e713d0377(), dragHero.__ne77b9a9ae9e30b0dbdb6f510() );
			if ( cost > Core.GameSession.GetInstance().__nc555eab45d08845ae9f10d45() ) {
				CommitFusionBtnCost.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110221), Core.AssemblyLoader.ccv(110225), Core.AssemblyLoader.ccv(110229)) );
			} else {
				CommitFusionBtnCost.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110233), Core.AssemblyLoader.ccv(110237), Core.AssemblyLoader.ccv(110241)) );
			}
			CommitFusionBtnCost.SetText( cost.ToString() );
			
			AltFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110245) != 0 );
			AltFusionBtnCost.SetText( Core.ScriptLoader.cda(1526) );
			
			// The rest time is computed from dragHero and prevTribute only, which heroClicked and
			// removeTribute point at the last tribute in this mode.
			rest_time = (int)Mathf.Round( Core.GameRules.GetInstance().__n58f7b0780592032e4d8602a3( dragHero.__n8f11b05da785e43e713d0377(), prevTribute.__n8f11b05da785e43e713d0377() ) * Core.AssemblyLoader.ccv(110249) );
			
			// Argument order has to match the placeholders of the cda(137123) text code: a fixed
			// text, the tribute count, the rest time and the evolve time.
			string[] resultArgs = new string[Core.AssemblyLoader.ccv(110253)];
			resultArgs[Core.AssemblyLoader.ccv(110257)] = Core.ScriptLoader.cda(19877);
			resultArgs[Core.AssemblyLoader.ccv(110261)] = tributes.Count.ToString();
			resultArgs[Core.AssemblyLoader.ccv(110265)] = rest_time.ToString();
			resultArgs[Core.AssemblyLoader.ccv(110269)] = evol_time.ToString();
			resultsTxt.SetCode( Core.ScriptLoader.cda(137123), resultArgs );
			return;
		}
		
		// Single-partner state: at max stars both buttons get constant states and a fixed message;
		// otherwise the cost and time are shown like the multi-tribute state but with two
		// arguments.
		if ( prevHero >= Core.AssemblyLoader.ccv(110273) ) {
			charInfo.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110277) != 0 );
			tributePanel.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110281) != 0 );
			resultsP2.SetPortrait( prevTribute );
			
			if ( atMaxStars ) {
				CommitFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110285) != 0 );
				CommitFusionBtnCost.SetText( Core.ScriptLoader.cda(1526) );
				AltFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110289) != 0 );
				AltFusionBtnCost.SetText( Core.ScriptLoader.cda(1526) );
				resultsTxt.SetCode( Core.ScriptLoader.cda(137186) );
			} else {
				CommitFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110293) != 0 );
				cost = Core.GameRules.GetInstance().__nca358758f6d27e6cf4527293( dragHero.__n8f11b05da785e43e713d0377(), dragHero.__ne77b9a9ae9e30b0dbdb6f510() );
				if ( cost > Core.GameSession.GetInstance().__nc555eab45d08845ae9f10d45() ) {
					CommitFusionBtnCost.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110297), Core.AssemblyLoader.ccv(110301), Core.AssemblyLoader.ccv(110305)) );
				} else {
					CommitFusionBtnCost.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110309), Core.AssemblyLoader.ccv(110313), Core.AssemblyLoader.ccv(110317)) );
				}
				CommitFusionBtnCost.SetText( cost.ToString() );
				
				AltFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110321) != 0 );
				AltFusionBtnCost.SetText( Core.ScriptLoader.cda(1526) );
				
				rest_time = (int)Mathf.Round( Core.GameRules.GetInstance().__n58f7b0780592032e4d8602a3( dragHero.__n8f11b05da785e43e713d0377(), prevTribute.__n8f11b05da785e43e713d0377() ) * Core.AssemblyLoader.ccv(110325) );
				
				string[] resultArgs = new string[Core.AssemblyLoader.ccv(110329)];
				resultArgs[Core.AssemblyLoader.ccv(110333)] = rest_time.ToString();
				resultArgs[Core.AssemblyLoader.ccv(110337)] = evol_time.ToString();
				resultsTxt.SetCode( Core.ScriptLoader.cda(137259), resultArgs );
			}
		}
		else {
			// Nothing selected: portraits go back to placeholders and both coin texts show the
			// fixed string; below max stars the message gets the fixed string in place of a rest
			// time.
			charInfo.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110341) != 0 );
			tributePanel.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110345) != 0 );
			resultsP2.RefreshPortrait();
			
			CommitFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110349) != 0 );
			CommitFusionBtnCost.SetText( Core.ScriptLoader.cda(1526) );
			CommitFusionBtnCost.SetBaseColor( new Color(Core.AssemblyLoader.ccv(110353), Core.AssemblyLoader.ccv(110357), Core.AssemblyLoader.ccv(110361)) );
			AltFusionBtn.__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110365) != 0 );
			AltFusionBtnCost.SetText( Core.ScriptLoader.cda(1526) );
			
			if ( atMaxStars ) resultsTxt.SetCode( Core.ScriptLoader.cda(137186) );
			else {
				string[] resultArgs = new string[Core.AssemblyLoader.ccv(110369)];
				resultArgs[Core.AssemblyLoader.ccv(110373)] = Core.ScriptLoader.cda(1526);
				resultArgs[Core.AssemblyLoader.ccv(110377)] = evol_time.ToString();
				resultsTxt.SetCode( Core.ScriptLoader.cda(137259), resultArgs );
			}
		}
	}
	
	/// <summary>
	/// descIndex modulo the array length keeps any descIndex value in range. The session filter
	/// call comes first, so the list read back afterwards is the one the filter call produced.
	/// </summary>
	void populateHeroList()
	{
		string element = Core.ElementNames.All[ descIndex % Core.ElementNames.All.Length ];
		Core.GameSession.GetInstance().__nab34c342b3b99152861b162b( element, heroClickableCallback );
		
		List< Core.LevelRecord > allHeroes = Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ne7cf46a078fed4fafd0b5e3a();
		// Populate calls fillHeroPortrait with each index from zero to the list count minus one.
		setupListPool.Populate( allHeroes.Count, new CompilerGenerated.IntCallback3(fillHeroPortrait) );
	}
	
	/// <summary>
	/// Re-reads the session list on every call, so the index is only valid while the list matches
	/// the count passed to Populate.
	/// </summary>
	void fillHeroPortrait( int index, DFHeroPortrait poolPortrait )
	{
		List< Core.LevelRecord > heroes = Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ne7cf46a078fed4fafd0b5e3a();
		int uniqueId = heroes[index].__nbeead77994cf573341ec17b5();
		
		poolPortrait.SetPortrait( heroes[index] );
		
		int is_tribute_already_in = tributes.IndexOf( uniqueId );
		
		// An entry is framed when it is the single selection or already appears in tributes;
		// IndexOf returns -1 for ids not present.
		if ( prevHero == uniqueId || is_tribute_already_in >= Core.AssemblyLoader.ccv(110381) ) poolPortrait.SetFrame( Core.AssemblyLoader.ccv(110385) != 0 );
		else poolPortrait.SetFrame( Core.AssemblyLoader.ccv(110389) != 0 );
		
		// Border visibility follows the same __n60f36778672960a29dea1793 test that confirmLevelUp
		// uses to decide on its warning dialog.
		if ( Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n60f36778672960a29dea1793(heroes[index]) ) poolPortrait.SetBorderVisible( Core.AssemblyLoader.ccv(110393) != 0 );
		else poolPortrait.SetBorderVisible( Core.AssemblyLoader.ccv(110397) != 0 );
		
		// ICallable.Call takes the arguments as an object array, and RuntimeServices.ToBool turns
		// the returned object into the enable decision.
		object[] callArgs = new object[Core.AssemblyLoader.ccv(110401)];
		callArgs[Core.AssemblyLoader.ccv(110405)] = heroes[index];
		
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool( heroClickableCallback.Call(callArgs) ) ) {
			((DFButton2)poolPortrait).__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110409) != 0 );
			((DFButton2)poolPortrait).__n92eba72bd612cf1d4846597b( new CompilerGenerated.VoidCallback(delegate() {
				// The delegate captures this call's index parameter, so each pooled portrait
				// reports the entry it was filled with.
				heroClicked(index);
			}));
		}
		else ((DFButton2)poolPortrait).__n8aabab9ba98811ca008e8883( Core.AssemblyLoader.ccv(110413) != 0 );
	}
	
	/// <summary>
	/// A click on the selected id clears the selection and any other click selects that hero; in
	/// the tribute mode below max stars the lists are then edited and the selection is overwritten
	/// with the newest tribute.
	/// </summary>
	void heroClicked( int clickedIndex )
	{
		// Looks the entry up by the same index the list used, in the session list as it stands
		// now.
		List< Core.LevelRecord > heroSite = Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ne7cf46a078fed4fafd0b5e3a();
		int su = heroSite[clickedIndex].__nbeead77994cf573341ec17b5();
		int cTribute = tributes.IndexOf( su );
		bool atMaxStars = dragHero.__ne77b9a9ae9e30b0dbdb6f510() == Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819();
		
		if ( su == prevHero ) {
			prevHero = Core.AssemblyLoader.ccv(110417);
			prevTribute = null;
		} else {
			prevHero = su;
			prevTribute = heroSite[clickedIndex];
		}
		
		if ( mode == Core.ScriptLoader.cda(8420) ) {
			if ( !atMaxStars ) {
				// A hero already in tributes is removed from both lists at the same position,
				// which keeps the parallel lists aligned.
				if ( cTribute >= Core.AssemblyLoader.ccv(110421) ) {
					tributes.RemoveAt( cTribute );
					tributeHeroes.RemoveAt( cTribute );
				} else if ( tributes.Count < Core.AssemblyLoader.ccv(110425) ) {
					tributes.Add( su );
					tributeHeroes.Add( heroSite[clickedIndex] );
				}
				
				if ( tributes.Count > Core.AssemblyLoader.ccv(110429) ) {
					prevHero = tributes[tributes.Count - Core.AssemblyLoader.ccv(110433)];
					prevTribute = tributeHeroes[tributeHeroes.Count - Core.AssemblyLoader.ccv(110437)];
				} else {
					prevHero = Core.AssemblyLoader.ccv(110441);
					prevTribute = null;
				}
			}
			// The view refresh runs before repopulating so both see the edited lists.
			refreshTributeView();
		}
		else if ( mode == Core.ScriptLoader.cda(6764) ) refreshEvolveView();
		else refreshLevelUpView();
		
		populateHeroList();
	}
	
	/// <summary>
	/// The slot index is converted with the same count-back formula refreshTributeView uses, so
	/// slot 0 removes the newest tribute; in other modes only the selection is cleared.
	/// </summary>
	void removeTribute( int index )
	{
		prevHero = Core.AssemblyLoader.ccv(110445);
		prevTribute = null;
		
		if ( mode == Core.ScriptLoader.cda(8420) ) {
			// The removal runs only while the list count is above the threshold.
			if ( tributes.Count > Core.AssemblyLoader.ccv(110449) ) {
				tributes.RemoveAt( tributes.Count - Core.AssemblyLoader.ccv(110453) - index );
				tributeHeroes.RemoveAt( tributeHeroes.Count - Core.AssemblyLoader.ccv(110457) - index );
			}
			
			// With tributes left the selection moves to the newest one; otherwise it stays cleared
			// from the top of the method.
			if ( tributes.Count > Core.AssemblyLoader.ccv(110461) ) {
				prevHero = tributes[tributes.Count - Core.AssemblyLoader.ccv(110465)];
				prevTribute = tributeHeroes[tributeHeroes.Count - Core.AssemblyLoader.ccv(110469)];
			}
			refreshTributeView();
		}
		else if ( mode == Core.ScriptLoader.cda(6764) ) refreshEvolveView();
		else refreshLevelUpView();
		
		populateHeroList();
	}
	
	/// <summary>
	/// Each call gets its own index parameter, which the delegate captures, so each tribute slot
	/// removes its own position.
	/// </summary>
	void addTributeCallback( int index ) {
		((DFButton2)tributePortraits[index]).__n92eba72bd612cf1d4846597b( new CompilerGenerated.VoidCallback(delegate() {
			removeTribute( index );
		}));
	}
	
	/// <summary>
	/// Rejects dragHero itself, a different tier, a pool hero below the GameRules level requirement
	/// or below max stars; a pool hero whose id is 0 also needs the session check on the evolve
	/// string.
	/// </summary>
	bool canLevelUpWith( Core.LevelRecord poolHero )
	{
		if ( poolHero.__nbeead77994cf573341ec17b5() == dragHero.__nbeead77994cf573341ec17b5() ) return Core.AssemblyLoader.ccv(110489) != 0;
		if ( dragHero.__n8f11b05da785e43e713d0377() != poolHero.__n8f11b05da785e43e713d0377() ) return Core.AssemblyLoader.ccv(110493) != 0;
		if ( poolHero.__nba3f41a0f9a89d07b7bfb26e() < Core.GameRules.GetInstance().__nab897fbdedfa502b2d839b6a(Core.AssemblyLoader.ccv(110497)) ) return Core.AssemblyLoader.ccv(110501) != 0;
		if ( poolHero.__ne77b9a9ae9e30b0dbdb6f510() < Core.GameRules.GetInstance().__nffe679bb831c95b67dc17819() ) return Core.AssemblyLoader.ccv(110505) != 0;
		if ( poolHero.__nbeead77994cf573341ec17b5() == 0 ) if ( !Core.GameSession.GetInstance().__na21b15937d09462bef92a1f7( Core.ScriptLoader.cda(6764) ) ) return Core.AssemblyLoader.ccv(110509) != 0;
		return Core.AssemblyLoader.ccv(110513) != 0;
	}
	
	/// <summary>
	/// Evolve partners: never the hero itself, only a hero of the same kind and the same tier (the
	/// kind and tier the empty partner slot shows).
	/// </summary>
	bool ulr( Core.LevelRecord poolHero )
	{
		if ( poolHero.__nbeead77994cf573341ec17b5() == dragHero.__nbeead77994cf573341ec17b5() ) return false;
		if ( poolHero.__n70c756aca20fa6fa9a13a080().__nbeead77994cf573341ec17b5() != dragHero.__n70c756aca20fa6fa9a13a080().__nbeead77994cf573341ec17b5() ) return false;
		return poolHero.__n8f11b05da785e43e713d0377() == dragHero.__n8f11b05da785e43e713d0377();
	}
	
	/// <summary>
	/// Tributes: any hero but the one being fed.
	/// </summary>
	bool ulp( Core.LevelRecord poolHero )
	{
		return poolHero.__nbeead77994cf573341ec17b5() != dragHero.__nbeead77994cf573341ec17b5();
	}
	
	/// <summary>
	/// Steps descIndex forward and wraps it modulo the element count, then updates the label and
	/// refills the list with the same predicate.
	/// </summary>
	void cycleElement()
	{
		descIndex = (descIndex + Core.AssemblyLoader.ccv(110541)) % Core.ElementNames.All.Length;
		string element = Core.ElementNames.All[ descIndex % Core.ElementNames.All.Length ];
		
		setupListDescTxt.SetCode( Core.ScriptLoader.cda(136632) + element );
		
		populateHeroList();
	}
	
	/// <summary>
	/// With panelMode cda(8420) it finishes locally with no request; otherwise it checks the cost,
	/// then asks for confirmation through ConfirmLeave when there are several tributes or
	/// ConfirmDiscard for one partner, and both end in sendFusion.
	/// </summary>
	void commitFusionClicked()
	{
		if ( prevTribute == null || dragHero == null ) return;
		
		if ( panelMode == Core.ScriptLoader.cda(8420) ) {
			if ( prevTribute.__n36a9e7f1c95b82ffb99743e0() ) Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
			onFusionDone( Core.AssemblyLoader.ccv(110545) != 0, Core.AssemblyLoader.ccv(110549) );
			// Runs after onFusionDone has started the coroutine; Unity runs a coroutine up to its
			// first yield inside the start call, so that part sees dragHero before this call.
			dragHero.__n2b4c342f5433ebe591a1da77();
		} else {
			int cost = Core.GameRules.GetInstance().__nca358758f6d27e6cf4527293( dragHero.__n8f11b05da785e43e713d0377(), dragHero.__ne77b9a9ae9e30b0dbdb6f510() );
			if ( cost > Core.GameSession.GetInstance().__nc555eab45d08845ae9f10d45() ) {
				// When the cost exceeds the session amount only the hint is shown and nothing is
				// sent.
				DFOverlay.GetInstance().ShowFirstHint();
			} else if ( tributes.Count > Core.AssemblyLoader.ccv(110553) ) {
				string[] msgArgs = new string[Core.AssemblyLoader.ccv(110557)];
				msgArgs[Core.AssemblyLoader.ccv(110561)] = dragHero.__n77adfc95029e73b173f60e55();
				msgArgs[Core.AssemblyLoader.ccv(110565)] = tributes.Count.ToString();
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137310), msgArgs, new CompilerGenerated.VoidCallback(ConfirmLeave), null );
			} else {
				string[] msgArgs = new string[Core.AssemblyLoader.ccv(110569)];
				msgArgs[Core.AssemblyLoader.ccv(110573)] = dragHero.__n77adfc95029e73b173f60e55();
				msgArgs[Core.AssemblyLoader.ccv(110577)] = prevTribute.__n77adfc95029e73b173f60e55();
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137379), msgArgs, new CompilerGenerated.VoidCallback(ConfirmDiscard), null );
			}
		}
	}
	
	/// <summary>
	/// IncreaseCountdown here is matched by TickCountdown in the failure branch of OnFuseResponse.
	/// </summary>
	void sendFusion()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n0ad8e0b335efc1a90ca24b03( dragHero.__nbeead77994cf573341ec17b5(), prevTribute.__nbeead77994cf573341ec17b5(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnFuseResponse) );
	}
	
	/// <summary>
	/// With more tribute records than the threshold the whole array moves through MoveUnitsRoutine;
	/// otherwise BattleRoutine plays with prevTribute alone.
	/// </summary>
	void onFusionDone( bool status, float time_on )
	{
		if ( tributeHeroes.Count > Core.AssemblyLoader.ccv(110581) ) StartCoroutine_Auto( _lobby.MoveUnitsRoutine( dragHero, tributeHeroes.ToArray(), Core.AssemblyLoader.ccv(110585), status, time_on, null, null ) );
		else StartCoroutine_Auto( _lobby.BattleRoutine( dragHero, prevTribute, Core.AssemblyLoader.ccv(110589) != 0, status, time_on ) );
	}
	
	/// <summary>
	/// Refuses with an info message when either hero's __n70c756aca20fa6fa9a13a080 value has the
	/// cda(103820) kind; otherwise one confirmation leads to RequestFusion.
	/// </summary>
	void altFusionClicked()
	{
		if ( prevTribute == null || dragHero == null ) return;
		
		if ( dragHero.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == Core.ScriptLoader.cda(103820) || prevTribute.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == Core.ScriptLoader.cda(103820) ) {
			DFOverlay.GetInstance().ShowInfoMessage( Core.ScriptLoader.cda(137436), new string[Core.AssemblyLoader.ccv(110593)], null );
			return;
		}
		
		string[] msgArgs = new string[Core.AssemblyLoader.ccv(110597)];
		msgArgs[Core.AssemblyLoader.ccv(110601)] = dragHero.__n77adfc95029e73b173f60e55();
		msgArgs[Core.AssemblyLoader.ccv(110605)] = prevTribute.__n77adfc95029e73b173f60e55();
		DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137493), msgArgs, new CompilerGenerated.VoidCallback(RequestFusion), null );
	}
	
	void startSacrificeRoutine()
	{
		StartCoroutine_Auto( _lobby.BattleRoutine( dragHero, prevTribute, Core.AssemblyLoader.ccv(110609) != 0, Core.AssemblyLoader.ccv(110613) != 0, Core.AssemblyLoader.ccv(110617) ) );
	}
	
	/// <summary>
	/// With panelMode equal to the evolve string it sends sendDataEvolve at once, without dialogs.
	/// </summary>
	void confirmEvolve()
	{
		if ( prevTribute == null || dragHero == null ) return;
		
		if ( panelMode == Core.ScriptLoader.cda(6764) ) {
			sendDataEvolve();
			return;
		}
		
		bool confirmed = Core.AssemblyLoader.ccv(110621) != 0;
		// The flag flips when either hero's list from __n0ad8e0b335efc1a90ca24b03 is non-null with
		// a count above the threshold; the null check comes first so Count is never read on null.
		if ( dragHero.__n0ad8e0b335efc1a90ca24b03() != null && dragHero.__n0ad8e0b335efc1a90ca24b03().Count > Core.AssemblyLoader.ccv(110625) ) confirmed = Core.AssemblyLoader.ccv(110629) != 0;
		if ( prevTribute.__n0ad8e0b335efc1a90ca24b03() != null && prevTribute.__n0ad8e0b335efc1a90ca24b03().Count > Core.AssemblyLoader.ccv(110633) ) confirmed = Core.AssemblyLoader.ccv(110637) != 0;
		
		string[] msgArgs = new string[Core.AssemblyLoader.ccv(110641)];
		msgArgs[Core.AssemblyLoader.ccv(110645)] = dragHero.__n77adfc95029e73b173f60e55();
		msgArgs[Core.AssemblyLoader.ccv(110649)] = prevTribute.__n77adfc95029e73b173f60e55();
		// The first dialog closes before the next opens; when the flag is set a second dialog,
		// cda(138396), must be accepted, and RetryFuse then sends.
		DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137556), msgArgs, new CompilerGenerated.VoidCallback(delegate() {
			DFOverlay.GetInstance().CloseMessage();
			if ( confirmed ) DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138396), new string[Core.AssemblyLoader.ccv(110889)], new CompilerGenerated.VoidCallback(RetryFuse), null );
			else sendEvolve();
		}), null );
	}
	
	/// <summary>
	/// Request result goes to OnLoadResponse, which replaces both heroes with the returned one.
	/// </summary>
	void sendEvolve()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n70c756aca20fa6fa9a13a080( dragHero.__nbeead77994cf573341ec17b5(), prevTribute.__nbeead77994cf573341ec17b5(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnLoadResponse) );
	}
	
	void showNewHero( Core.LevelRecord hero )
	{
		StartCoroutine_Auto( _lobby.ApplyUnitRoutine( hero ) );
	}
	
	/// <summary>
	/// Sends no hero ids, only the evolve string and a value looked up in GameDataCache from
	/// dragHero; OnFetchResponse handles the result.
	/// </summary>
	void sendDataEvolve()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__nf25a3ecbac0116fdbb747757( Core.ScriptLoader.cda(6764), Core.GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e( dragHero.__ne7cf46a078fed4fafd0b5e3a() ).__nffe679bb831c95b67dc17819(), (string)null, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnFetchResponse) );
	}
	
	/// <summary>
	/// Reached only through CloseAfterError after a failed fetch; it clears a session value, passes
	/// prevTribute to __n36a9e7f1c95b82ffb99743e0 and returns to the lobby.
	/// </summary>
	void discardAndReturn()
	{
		Core.GameSession.GetInstance().__n4453bce9f539534b4ec33ab5( (string)null );
		Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
		_lobby.OnPurchase();
	}
	
	/// <summary>
	/// Refuses when either hero has the cda(98949) kind and shows the hint when the cost is too
	/// high; otherwise it chains up to three dialogs before calling sendLevelUp or sendMaxLevelUp.
	/// </summary>
	void confirmLevelUp()
	{
		if ( prevTribute == null || dragHero == null ) return;
		
		if ( dragHero.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == Core.ScriptLoader.cda(98949) || prevTribute.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == Core.ScriptLoader.cda(98949) ) {
			DFOverlay.GetInstance().ShowInfoMessage( Core.ScriptLoader.cda(137611), new string[Core.AssemblyLoader.ccv(110653)], null );
			return;
		}
		
		int cost;
		if ( dragHero.__n8f11b05da785e43e713d0377() < Core.AssemblyLoader.ccv(110657) ) cost = Core.GameRules.GetInstance().__n452ba1ddef80246c48be7690( dragHero.__n8f11b05da785e43e713d0377() );
		else cost = Core.GameRules.GetInstance().__nc8375c97ff4de7ffd388c9d4();
		
		if ( cost > Core.GameSession.GetInstance().__nc555eab45d08845ae9f10d45() ) {
			DFOverlay.GetInstance().ShowFirstHint();
			return;
		}
		
		// needsConfirm uses the same list test as confirmEvolve; needsWarning uses the border test
		// from fillHeroPortrait, applied to both heroes.
		bool needsConfirm = Core.AssemblyLoader.ccv(110661) != 0;
		if ( dragHero.__n0ad8e0b335efc1a90ca24b03() != null && dragHero.__n0ad8e0b335efc1a90ca24b03().Count > Core.AssemblyLoader.ccv(110665) ) needsConfirm = Core.AssemblyLoader.ccv(110669) != 0;
		if ( prevTribute.__n0ad8e0b335efc1a90ca24b03() != null && prevTribute.__n0ad8e0b335efc1a90ca24b03().Count > Core.AssemblyLoader.ccv(110673) ) needsConfirm = Core.AssemblyLoader.ccv(110677) != 0;
		
		bool needsWarning = Core.AssemblyLoader.ccv(110681) != 0;
		if ( Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n60f36778672960a29dea1793( prevTribute ) || Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n60f36778672960a29dea1793( dragHero ) ) needsWarning = Core.AssemblyLoader.ccv(110685) != 0;
		
		// The tier threshold picks the request: below it sendLevelUp, otherwise sendMaxLevelUp,
		// whose message also carries the GameRules value.
		if ( dragHero.__n8f11b05da785e43e713d0377() < Core.AssemblyLoader.ccv(110689) ) {
			string[] msgArgs = new string[Core.AssemblyLoader.ccv(110693)];
			msgArgs[Core.AssemblyLoader.ccv(110697)] = dragHero.__n77adfc95029e73b173f60e55();
			msgArgs[Core.AssemblyLoader.ccv(110701)] = prevTribute.__n77adfc95029e73b173f60e55();
			DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137658), msgArgs, new CompilerGenerated.VoidCallback(delegate() {
				DFOverlay.GetInstance().CloseMessage();
				// Dialog order is the first message, then the warning if needed, then cda(138396)
				// if needed; each step closes its own dialog before the next.
				if ( needsWarning ) {
					DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138447), new string[Core.AssemblyLoader.ccv(110897)], new CompilerGenerated.VoidCallback(delegate() {
						DFOverlay.GetInstance().CloseMessage();
						if ( needsConfirm ) DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138396), new string[Core.AssemblyLoader.ccv(110893)], new CompilerGenerated.VoidCallback(ReattemptFuse), null );
						else sendLevelUp();
					}), null );
				}
				else if ( needsConfirm ) DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138396), new string[Core.AssemblyLoader.ccv(110901)], new CompilerGenerated.VoidCallback(ReattemptRemote), null );
				else sendLevelUp();
			}), null );
		} else {
			string[] msgArgs = new string[Core.AssemblyLoader.ccv(110705)];
			msgArgs[Core.AssemblyLoader.ccv(110709)] = dragHero.__n77adfc95029e73b173f60e55();
			msgArgs[Core.AssemblyLoader.ccv(110713)] = prevTribute.__n77adfc95029e73b173f60e55();
			msgArgs[Core.AssemblyLoader.ccv(110717)] = Core.GameRules.GetInstance().__n2d37035d29adb13da1bc43a5().ToString();
			// Same dialog chain as the branch above, but every path ends in sendMaxLevelUp.
			DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137715), msgArgs, new CompilerGenerated.VoidCallback(delegate() {
				DFOverlay.GetInstance().CloseMessage();
				if ( needsWarning ) {
					DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138447), new string[Core.AssemblyLoader.ccv(110909)], new CompilerGenerated.VoidCallback(delegate() {
						DFOverlay.GetInstance().CloseMessage();
						if ( needsConfirm ) DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138396), new string[Core.AssemblyLoader.ccv(110905)], new CompilerGenerated.VoidCallback(RetryGroupFuse), null );
						else sendMaxLevelUp();
					}), null );
				}
				else if ( needsConfirm ) DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(138396), new string[Core.AssemblyLoader.ccv(110913)], new CompilerGenerated.VoidCallback(RetryGroupFuseAlt), null );
				else sendMaxLevelUp();
			}), null );
		}
	}
	
	/// <summary>
	/// Request result goes to OnReleaseResponse.
	/// </summary>
	void sendLevelUp()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n0f6cb7d0e44b643c213ddd9c( dragHero.__nbeead77994cf573341ec17b5(), prevTribute.__nbeead77994cf573341ec17b5(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnReleaseResponse) );
	}
	
	void showReleasedHero( Core.LevelRecord hero )
	{
		StartCoroutine_Auto( _lobby.ApplyUnitRoutine( hero ) );
	}
	
	/// <summary>
	/// Request result goes to OnSpendResponse, which calls TickCountdown for both outcomes.
	/// </summary>
	void sendMaxLevelUp()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n8fbd8129c92fdd46450a45ea( dragHero.__nbeead77994cf573341ec17b5(), prevTribute.__nbeead77994cf573341ec17b5(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnSpendResponse) );
	}
	
	/// <summary>
	/// Only stores the value; nothing is re-laid until the next setup, refresh or confirm reads
	/// panelMode.
	/// </summary>
	public virtual void SetMode( string newMode )
	{
		panelMode = newMode;
	}
	
	/// <summary>
	/// Picks the help text code by mode; only the level-up case at the special tier passes a real
	/// argument, and the other paths pass an array of ccv length with null entries.
	/// </summary>
	internal void ShowInfo()
	{
		string code;
		string[] msgArgs = new string[Core.AssemblyLoader.ccv(110721)];
		
		if ( mode == Core.ScriptLoader.cda(6764) ) code = Core.ScriptLoader.cda(137770);
		else if ( mode == Core.ScriptLoader.cda(102464) ) {
			if ( dragHero.__n8f11b05da785e43e713d0377() == Core.AssemblyLoader.ccv(110725) ) {
				code = Core.ScriptLoader.cda(137793);
				string[] levelArgs = new string[Core.AssemblyLoader.ccv(110729)];
				levelArgs[Core.AssemblyLoader.ccv(110733)] = Core.GameRules.GetInstance().__n2d37035d29adb13da1bc43a5().ToString();
				msgArgs = levelArgs;
			}
			else code = Core.ScriptLoader.cda(137816);
		}
		else code = Core.ScriptLoader.cda(137841);
		
		DFOverlay.GetInstance().ShowWrappedMessage( code, msgArgs, null );
	}
	
	/// <summary>
	/// Both zoom methods only set the list's scroll position to a constant.
	/// </summary>
	internal void SetZoomIn()
	{
		setupListPool.SetScrollPosition( Core.AssemblyLoader.ccv(110737) );
	}
	
	internal void SetZoomOut()
	{
		setupListPool.SetScrollPosition( Core.AssemblyLoader.ccv(110741) );
	}
	
	/// <summary>
	/// In the tribute mode this button does nothing; that mode uses CommitFusionBtn and
	/// AltFusionBtn.
	/// </summary>
	internal void OnFuseClicked()
	{
		if ( mode == Core.ScriptLoader.cda(6764) ) confirmEvolve();
		else if ( mode == Core.ScriptLoader.cda(102464) ) confirmLevelUp();
	}
	
	internal void OnPartyClicked()
	{
		removeTribute( Core.AssemblyLoader.ccv(110745) );
	}
	
	internal void ShowPanel()
	{
		this.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110749) != 0 );
	}
	
	internal void HidePanel()
	{
		this.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv(110753) != 0 );
	}
	
	/// <summary>
	/// Closes the first dialog and scans tributeHeroes, stopping at the first record of the
	/// cda(103820) kind; the flag then decides whether one more confirmation comes before
	/// sendFusion.
	/// </summary>
	internal void ConfirmLeave()
	{
		DFOverlay.GetInstance().CloseMessage();
		
		bool has_only_default = Core.AssemblyLoader.ccv(110757) != 0;
		for( int i = Core.AssemblyLoader.ccv(110761); i < tributeHeroes.Count; i += Core.AssemblyLoader.ccv(110769) ) {
			if ( tributeHeroes[i].__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == Core.ScriptLoader.cda(103820) ) {
				has_only_default = Core.AssemblyLoader.ccv(110765) != 0;
				break;
			}
		}
		
		if ( has_only_default ) DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137866), new string[Core.AssemblyLoader.ccv(110773)], new CompilerGenerated.VoidCallback(LeaveAfterConfirm), null );
		else sendFusion();
	}
	
	internal void LeaveAfterConfirm()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendFusion();
	}
	
	/// <summary>
	/// Same extra check as ConfirmLeave, applied to prevTribute alone, with the tribute's name in
	/// the message.
	/// </summary>
	internal void ConfirmDiscard()
	{
		DFOverlay.GetInstance().CloseMessage();
		
		if ( prevTribute.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377() == Core.ScriptLoader.cda(103820) ) {
			string[] msgArgs = new string[Core.AssemblyLoader.ccv(110777)];
			msgArgs[Core.AssemblyLoader.ccv(110781)] = prevTribute.__n77adfc95029e73b173f60e55();
			DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885( Core.ScriptLoader.cda(137931), msgArgs, new CompilerGenerated.VoidCallback(LeaveAfterDiscard), null );
		}
		else sendFusion();
	}
	
	internal void LeaveAfterDiscard()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendFusion();
	}
	
	/// <summary>
	/// A truthy error or an unexpected status shows the network error text; on success the data
	/// entries are read with the Dictionary indexer, which throws KeyNotFoundException for a
	/// missing key.
	/// </summary>
	internal void OnFuseResponse( object error, int status, Dictionary<string, object> data )
	{
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(110785) ) {
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage( DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[Core.AssemblyLoader.ccv(110789)], null );
		}
		else {
			float time_on = Core.AssemblyLoader.ccv(110793);
			// Read before __n9d1e0e2d9459d06523ad13e2 overwrites it, since the non-instant path
			// needs the old value; for example 120 before and 300 returned give a time_on of 180.
			float previousTime = dragHero.__nbd4fc42a21f1f860a1030e6e();
			bool instant = Core.NullSettings.ToBool( data[Core.ScriptLoader.cda(137984)] );
			
			if ( instant ) {
				dragHero.__n2b4c342f5433ebe591a1da77();
				dragHero.__n9d1e0e2d9459d06523ad13e2( Core.AssemblyLoader.ccv(110797) );
				DFGA.GetInstance().__n1f18d650d205d71d934c3646( Core.ScriptLoader.cda(137999), Core.ScriptLoader.cda(138018), dragHero.__ndbc1b4c900ffe48d575b5da5().ToString(), dragHero.__n8f11b05da785e43e713d0377() );
			}
			else {
				float evoTime = Core.NullSettings.ToFloat( data[Core.ScriptLoader.cda(138049)] );
				time_on = evoTime - previousTime;
				dragHero.__n9d1e0e2d9459d06523ad13e2( evoTime );
				DFGA.GetInstance().__n1f18d650d205d71d934c3646( Core.ScriptLoader.cda(137999), Core.ScriptLoader.cda(138082), dragHero.__ndbc1b4c900ffe48d575b5da5().ToString(), dragHero.__n8f11b05da785e43e713d0377() );
			}
			
			// Both branches end with the same session updates and display refresh before
			// onFusionDone plays the result.
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
			Core.GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4( Core.ScriptLoader.cda(138113) );
			Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667( data );
			
			_lobby.RefreshDisplay();
			
			onFusionDone( instant, time_on );
		}
	}
	
	/// <summary>
	/// Closes the confirmation and sends the request that OnSacrificeResponse handles.
	/// </summary>
	internal void RequestFusion()
	{
		DFOverlay.GetInstance().CloseMessage();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n078518fe2a4de331183b7ea3( dragHero.__nbeead77994cf573341ec17b5(), prevTribute.__nbeead77994cf573341ec17b5(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnSacrificeResponse) );
	}
	
	internal void OnSacrificeResponse( object error, int status, Dictionary<string, object> data )
	{
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(110801) ) {
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage( DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[Core.AssemblyLoader.ccv(110805)], null );
		}
		else {
			DFGA.GetInstance().__n1f18d650d205d71d934c3646( Core.ScriptLoader.cda(137999), Core.ScriptLoader.cda(138128), dragHero.__ndbc1b4c900ffe48d575b5da5().ToString(), dragHero.__n8f11b05da785e43e713d0377() );
			
			// The gained amount comes from the response and is applied to dragHero before the
			// session update and the battle routine.
			int gained = Core.NullSettings.ToInt( data[Core.ScriptLoader.cda(138151)] );
			dragHero.__nae592fea7a46588094901044( gained );
			
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
			Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667( data );
			
			_lobby.RefreshDisplay();
			
			startSacrificeRoutine();
		}
	}
	
	internal void RetryFuse()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendEvolve();
	}
	
	internal void OnLoadResponse( object error, int status, Dictionary<string, object> data )
	{
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(110809) ) {
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage( DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[Core.AssemblyLoader.ccv(110813)], null );
		}
		else {
			DFGA.GetInstance().__n1f18d650d205d71d934c3646( Core.ScriptLoader.cda(137999), Core.ScriptLoader.cda(138184), dragHero.__ndbc1b4c900ffe48d575b5da5().ToString(), dragHero.__n8f11b05da785e43e713d0377() );
			
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( dragHero );
			Core.GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4( Core.ScriptLoader.cda(138184) );
			Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667( data );
			
			_lobby.RefreshDisplay();
			
			// The as cast gives null when the entry has another type, and indexing the first
			// result would then throw.
			Dictionary<string, object>[] results = data[Core.ScriptLoader.cda(138197)] as Dictionary<string, object>[];
			Core.LevelRecord newHero = new Core.LevelRecord( Core.AssemblyLoader.ccv(110817), Core.NullSettings.ToInt( results[Core.AssemblyLoader.ccv(110821)][Core.ScriptLoader.cda(22611)] ), Core.AssemblyLoader.ccv(110825) );
			// When the new record's tier is at or above the threshold, an extra DFNetwork call is
			// made with a string built around that hero's value.
			if ( newHero.__n8f11b05da785e43e713d0377() >= Core.AssemblyLoader.ccv(110829) ) DFNetwork.GetInstance().__n0da8535d16484edc2b956f76( Core.ScriptLoader.cda(138226) + newHero.__ndbc1b4c900ffe48d575b5da5() + Core.ScriptLoader.cda(138277) );
			
			showNewHero( newHero );
		}
	}
	
	/// <summary>
	/// Unlike the other handlers it also treats a missing result key as failure, and its error
	/// dialog leads to discardAndReturn.
	/// </summary>
	internal void OnFetchResponse( object error, int status, Dictionary<string, object> data )
	{
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(110833) || !data.ContainsKey( Core.ScriptLoader.cda(138197) ) ) {
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage( DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[Core.AssemblyLoader.ccv(110837)], new CompilerGenerated.VoidCallback(CloseAfterError) );
			return;
		}
		
		Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
		Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( dragHero );
		Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667( data );
		
		_lobby.RefreshDisplay();
		
		Dictionary<string, object>[] results = data[Core.ScriptLoader.cda(138197)] as Dictionary<string, object>[];
		// The first result entry is read twice: once for the session call and once to build the
		// record shown.
		Core.GameSession.GetInstance().__n39683ac8c67cfb38c4500bd2( Core.NullSettings.ToInt( results[Core.AssemblyLoader.ccv(110841)][Core.ScriptLoader.cda(22611)] ) );
		
		showNewHero( new Core.LevelRecord( Core.AssemblyLoader.ccv(110845), Core.NullSettings.ToInt( results[Core.AssemblyLoader.ccv(110849)][Core.ScriptLoader.cda(22611)] ), Core.AssemblyLoader.ccv(110853) ) );
	}
	
	internal void CloseAfterError()
	{
		discardAndReturn();
	}
	
	/// <summary>
	/// ReattemptFuse and ReattemptRemote both close the dialog and call sendLevelUp.
	/// </summary>
	internal void ReattemptFuse()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendLevelUp();
	}
	
	internal void ReattemptRemote()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendLevelUp();
	}
	
	/// <summary>
	/// RetryGroupFuse and RetryGroupFuseAlt both close the dialog and call sendMaxLevelUp.
	/// </summary>
	internal void RetryGroupFuse()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendMaxLevelUp();
	}
	
	internal void RetryGroupFuseAlt()
	{
		DFOverlay.GetInstance().CloseMessage();
		sendMaxLevelUp();
	}
	
	/// <summary>
	/// Same shape as OnLoadResponse but with its own event string and message prefix, and it shows
	/// the result through showReleasedHero.
	/// </summary>
	internal void OnReleaseResponse( object error, int status, Dictionary<string, object> data )
	{
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(110857) ) {
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage( DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[Core.AssemblyLoader.ccv(110861)], null );
		}
		else {
			DFGA.GetInstance().__n1f18d650d205d71d934c3646( Core.ScriptLoader.cda(137999), Core.ScriptLoader.cda(138280), dragHero.__ndbc1b4c900ffe48d575b5da5().ToString(), dragHero.__n8f11b05da785e43e713d0377() );
			
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( dragHero );
			Core.GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4( Core.ScriptLoader.cda(138280) );
			Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667( data );
			
			_lobby.RefreshDisplay();
			
			Dictionary<string, object>[] results = data[Core.ScriptLoader.cda(138197)] as Dictionary<string, object>[];
			Core.LevelRecord newHero = new Core.LevelRecord( Core.AssemblyLoader.ccv(110865), Core.NullSettings.ToInt( results[Core.AssemblyLoader.ccv(110869)][Core.ScriptLoader.cda(22611)] ), Core.AssemblyLoader.ccv(110873) );
			if ( newHero.__n8f11b05da785e43e713d0377() >= Core.AssemblyLoader.ccv(110877) ) DFNetwork.GetInstance().__n0da8535d16484edc2b956f76( Core.ScriptLoader.cda(138295) + newHero.__ndbc1b4c900ffe48d575b5da5() + Core.ScriptLoader.cda(138277) );
			
			showReleasedHero( newHero );
		}
	}
	
	internal void OnSpendResponse( object error, int status, Dictionary<string, object> data )
	{
		// Ticks before branching, so the countdown is released for success and failure alike.
		DFOverlay.GetInstance().TickCountdown();
		
		if ( Boo.Lang.Runtime.RuntimeServices.ToBool(error) || status != Core.AssemblyLoader.ccv(110881) ) {
			DFOverlay.GetInstance().ShowInfoMessage( DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[Core.AssemblyLoader.ccv(110885)], null );
		}
		else {
			DFGA.GetInstance().__n1f18d650d205d71d934c3646( Core.ScriptLoader.cda(137999), Core.ScriptLoader.cda(138348), dragHero.__ndbc1b4c900ffe48d575b5da5().ToString(), dragHero.__n8f11b05da785e43e713d0377() );
			
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( prevTribute );
			Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n36a9e7f1c95b82ffb99743e0( dragHero );
			Core.GameSession.GetInstance().__nc8375c97ff4de7ffd388c9d4( Core.ScriptLoader.cda(138348) );
			Core.GameSession.GetInstance().__n3d73c0c831c942c1996ca667( data );
			
			_lobby.RefreshDisplay();
			
			Dictionary<string, object> reward = new Dictionary<string, object>();
			// The reward uses the same key as costReward in setupLevelUpView, and its amount comes
			// from the response; CompleteRelease runs after the overlay handles it.
			reward[Core.ScriptLoader.cda(137040)] = Core.NullSettings.ToInt( data[Core.ScriptLoader.cda(138361)] );
			DFOverlay.GetInstance().HandleBatchResponse( reward, Core.ScriptLoader.cda(21232), new CompilerGenerated.VoidCallback(CompleteRelease) );
		}
	}
	
	internal void CompleteRelease()
	{
		_lobby.OnPurchase();
	}
}
