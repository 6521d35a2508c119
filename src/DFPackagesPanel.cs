/*
 * Lists purchasable packages and timed or level-based tier entries in a pooled, scrolling view,
 * and runs their purchase and reward flows. ShowPackages (or the lighter UpdateData) stores the
 * server data and starts image loading into the sprites cache. BuildRows then turns packageStates,
 * packageDefinitions and tierEntries into the rows list, plus parallel height and offset lists for
 * itemPool, and BindRow fills each item from rows. Button presses go through small holder classes
 * that capture the panel and a PackageRow or request object, so every overlay and network callback
 * carries its own row state. A package purchase runs PurchasePackage, PackagesLoadedHandler, a
 * reward overlay, then FetchResultHandler or RetryResultHandler, and ends in ShowPackages or a
 * tier view; tier rows instead go through PurchaseRequestAction and PurchaseResultHandler, which
 * update their item in place.
 */
using Core;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class DFPackagesPanel : JObject {
	/// <summary>
	/// Set by SetLobby. Close, refresh, VIP panel and tier views all go through it, so SetLobby
	/// must run before any button press or network callback that reaches it.
	/// </summary>
	private DFLobbyMaster lobbyMaster;
	private JRectangle background;
	private JObject header;
	private DFButton2 closeButton;
	private JDynamicText ratioText;
	private JDynamicText secondaryAmountText;
	private JDynamicText primaryAmountText;
	private JDynamicText helpLink;
	/// <summary>
	/// Pooled list control. BuildRows hands it the row count, BindRow as the binder, and one height
	/// and one offset per row. ShowTierRewards, ShowLevelRewards and the close actions tint it
	/// while a reward panel covers the list.
	/// </summary>
	private DFObjectPool itemPool;
	private JSprite footerSprite;
	private JAnimatedSprite emptyAnimation;
	private JDynamicText emptyText;
	private JAnimatedSprite emptyEffect;
	/// <summary>
	/// The whole data dictionary last given to ShowPackages or UpdateData. PurchaseResultHandler
	/// passes it back to GameSession after editing tier entries that live inside it.
	/// </summary>
	private Dictionary<string, object> packageData;
	/// <summary>
	/// Maps a package id to its definition dictionary, which holds image URLs and layouts, order
	/// value, prices and tier detail. ComparePackages, BuildRows and BindRow read it. It keeps its
	/// old value when new data lacks this section.
	/// </summary>
	private Dictionary<string, object> packageDefinitions;
	/// <summary>
	/// Maps a package id to its state. Its keys are the candidate package rows, BindRow reads
	/// countdown start and duration from it, and BuildRows does nothing while it is null.
	/// </summary>
	private Dictionary<string, object> packageStates;
	/// <summary>
	/// Tier entries taken from the data. BuildRows stores each entry object itself in its row, so
	/// writes made through a row change these dictionaries, and so also packageData.
	/// </summary>
	private Dictionary<string, object>[] tierEntries;
	/// <summary>
	/// One dictionary per listed row, rebuilt on each BuildRows. The index BindRow receives points
	/// into it, and PurchaseResultHandler writes the updated tier values back into it.
	/// </summary>
	private List<Dictionary<string, object>> rows;
	/// <summary>
	/// Image URLs that have a download in flight. ImageLoader adds a URL and DownloadDoneHandler
	/// removes it, so each URL has at most one download running at a time.
	/// </summary>
	private List<string> pendingDownloads;
	/// <summary>
	/// Decoded banner sprites keyed by image URL. SpriteDownloader creates and replaces entries,
	/// and ReleaseResources destroys them all. A package gets a row only while its URL is present
	/// here.
	/// </summary>
	private Dictionary<string, Sprite> sprites;
	/// <summary>
	/// Set by purchase callbacks before the list is redrawn. ShowPackages then chooses the other
	/// scroll position and reassigns the flag, so it affects only one redraw.
	/// </summary>
	private bool restoreScroll;
	/// <summary>
	/// Chooses between the list layout and the one-package layout. ShowPackages and ShowForPackage
	/// set it, and BuildRows and BindRow read it for margins, footer and button wiring.
	/// </summary>
	private bool isSingleView;

	public DFPackagesPanel() {
		pendingDownloads = new List<string>();
		sprites = new Dictionary<string, Sprite>();
	}

	/// <summary>
	/// Looks up every child control by name, some of them under header. It must run before any show
	/// or bind method, because those methods use these fields directly.
	/// </summary>
	public override void BindControls() {
		background = ((JRectangle)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265)));
		header = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(143289));
		closeButton = ((DFButton2)__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(153758)));
		ratioText = ((JDynamicText)__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(145041)));
		secondaryAmountText = ((JDynamicText)__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(153799)));
		primaryAmountText = ((JDynamicText)__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(153832)));
		helpLink = ((JDynamicText)header.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98616)));
		// The help link and the close button get their press handlers here once, not again on each
		// show.
		helpLink.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.OpenHelpUrl));
		itemPool = ((DFObjectPool)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98593)));
		footerSprite = ((JSprite)__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(179672)));
		emptyAnimation = ((JAnimatedSprite)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(199)));
		emptyText = ((JDynamicText)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(179745)));
		emptyEffect = ((JAnimatedSprite)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(179766)));
		closeButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.CloseLobby));
	}

	public override void SetLobby(DFLobbyMaster lobby) {
		lobbyMaster = lobby;
	}

	/// <summary>
	/// Full redraw of the list. It sends the throttled report, sets up the background and header
	/// for list mode, refreshes the currency texts and optionally resets the pool. It then starts
	/// image loading, takes the three data sections and rebuilds the rows. When resetPool is false
	/// the three pool calls are skipped and the pool keeps its current settings.
	/// </summary>
	public virtual void ShowPackages(Dictionary<string, object> data, bool resetPool) {
		try {
			// Throttled report. The last send time is kept in PlayerPrefs as a string. With no
			// stored value, the start time is DateTime.Now shifted by a set number of days, so the
			// first elapsed value depends only on that shift.
			string lastReport = PlayerPrefs.GetString(ScriptLoader.cda(202127), null);
			DateTime lastReportTime = DateTime.Now.AddDays(AssemblyLoader.ccv(161964));
			if (!string.IsNullOrEmpty(lastReport)) {
				lastReportTime = Convert.ToDateTime(lastReport);
			}
			// Seconds since the last report. A stored time 90 minutes back gives 5400.
			float elapsedSeconds = (float)(DateTime.Now - lastReportTime).TotalSeconds;
			// An event is sent and the time renewed only past the bound. When the ScriptState text
			// is null, a different event is sent and the stored time stays as it was, so the next
			// show checks again.
			if (elapsedSeconds > AssemblyLoader.ccv(161968)) {
				string price = ScriptState.GetInstance().__n084fed08b978af4d7d196a74(ScriptLoader.cda(202170));
				if (price == null) DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(21206), ScriptLoader.cda(202187), ScriptLoader.cda(112736), AssemblyLoader.ccv(161972)); else {
					string pattern = ScriptLoader.cda(202220);
					Regex regex = new Regex(pattern);
					// The regex removes every part of the ScriptState text that the pattern
					// matches. The rest is joined to the country and a separator for the event
					// label.
					string amount = regex.Replace(price, string.Empty);
					DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(21206), ScriptLoader.cda(202187), (Language.Country + ScriptLoader.cda(441)) + amount, AssemblyLoader.ccv(161976));
					// DateTime.ToString here and Convert.ToDateTime above both use the current
					// culture. A stored value that fails to parse throws, and the catch below logs
					// it so the panel still opens.
					PlayerPrefs.SetString(ScriptLoader.cda(202127), DateTime.Now.ToString());
				}
			} else {
				Debug.LogWarning((elapsedSeconds + ScriptLoader.cda(202237)));
			}
		} catch (Exception e) {
			Debug.LogError(e);
		}
		// The help link's state depends on the current language. The Localizer instance is checked
		// for null before its language is read.
		if (Localizer.GetInstance() != null && Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a() == ScriptLoader.cda(23465)) {
			helpLink.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161980) != 0);
		} else {
			helpLink.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161984) != 0);
		}
		packageData = data;
		isSingleView = AssemblyLoader.ccv(161988) != 0;
		// position is a copied Vector3. Only z changes, and it takes effect only through the
		// write-back.
		Vector3 position = Cache.localPosition;
		position.z = AssemblyLoader.ccv(161992);
		Cache.localPosition = position;
		footerSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(161996) != 0);
		background.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162000) != 0);
		background.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.ccv(162004));
		this.background.SetColor(new Color(AssemblyLoader.uiy(162008), AssemblyLoader.uiy(162012), AssemblyLoader.uiy(162016)));
		background.bounding_box_clickable_ = AssemblyLoader.ccv(162020) != 0;
		// List mode removes the background press handler that ShowForPackage installs
		// (SetPanelActive).
		background.__n92eba72bd612cf1d4846597b(((Boo.Lang.ICallable)null));
		header.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162024) != 0);
		// Currency texts are read from GameSession again on every show.
		RefreshCurrencies();
		if (resetPool) {
			itemPool.__n7f5465b4bea12e7c94f8ff2e();
			itemPool.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162028), AssemblyLoader.ccv(162032), AssemblyLoader.ccv(162036), AssemblyLoader.ccv(162040)));
			itemPool.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162044) != 0);
		}
		// __nfa58bada1a02110462585885 does all its work when it is called and returns an empty
		// enumerator. The image loads are therefore queued right here, before the data sections
		// below are read, and the coroutine started with it ends at once.
		this.StartCoroutine_Auto(__nfa58bada1a02110462585885(data, AssemblyLoader.ccv(162048) != 0));
		// Each section replaces its field only when the key is present, so a partial response
		// keeps the earlier definitions, states or tier entries.
		if (data.ContainsKey(ScriptLoader.cda(184140))) {
			packageDefinitions = (data[ScriptLoader.cda(184140)] as Dictionary<string, object>);
		}
		if (data.ContainsKey(ScriptLoader.cda(184111))) {
			packageStates = (data[ScriptLoader.cda(184111)] as Dictionary<string, object>);
		}
		if (data.ContainsKey(ScriptLoader.cda(184159))) {
			tierEntries = (data[ScriptLoader.cda(184159)] as Dictionary<string, object>[]);
		}
		// Rows are built from whatever is already in sprites. A package whose image is still
		// loading is left out until BuildRows runs again.
		BuildRows(null);
		// restoreScroll is set by purchase callbacks that want this redraw to use the other scroll
		// position.
		if (restoreScroll) {
			itemPool.SetScrollPosition(AssemblyLoader.ccv(162052));
			restoreScroll = AssemblyLoader.ccv(162056) != 0;
		} else {
			itemPool.SetScrollPosition(AssemblyLoader.ccv(162060));
		}
		this.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162064) != 0);
	}

	/// <summary>
	/// Lighter refresh than ShowPackages. It reloads images and swaps the data sections but does
	/// not rebuild rows, so the visible list keeps its rows until the next ShowPackages. The help
	/// link state is set as well.
	/// </summary>
	public virtual void UpdateData(Dictionary<string, object> data) {
		packageData = data;
		this.StartCoroutine_Auto(__nfa58bada1a02110462585885(data, AssemblyLoader.ccv(162068) != 0));
		if (data.ContainsKey(ScriptLoader.cda(184140))) {
			packageDefinitions = (data[ScriptLoader.cda(184140)] as Dictionary<string, object>);
		}
		if (data.ContainsKey(ScriptLoader.cda(184111))) {
			packageStates = (data[ScriptLoader.cda(184111)] as Dictionary<string, object>);
		}
		if (data.ContainsKey(ScriptLoader.cda(184159))) {
			tierEntries = (data[ScriptLoader.cda(184159)] as Dictionary<string, object>[]);
		}
		helpLink.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162072) != 0);
	}

	/// <summary>
	/// One-package view. It sets the single-view flag, sets up the background, header, empty-state
	/// controls and footer, and starts LoadPackage, which builds the package's row once its image
	/// exists. Pressing the background runs SetPanelActive.
	/// </summary>
	public virtual void ShowForPackage(string packageId) {
		isSingleView = AssemblyLoader.ccv(162076) != 0;
		Vector3 position = Cache.localPosition;
		position.z = AssemblyLoader.ccv(162080);
		Cache.localPosition = position;
		background.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162084) != 0);
		background.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(162088));
		this.background.SetColor(new Color(AssemblyLoader.ccv(162092), AssemblyLoader.ccv(162096), AssemblyLoader.ccv(162100)));
		background.bounding_box_clickable_ = AssemblyLoader.ccv(162104) != 0;
		background.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.SetPanelActive));
		header.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162108) != 0);
		emptyAnimation.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162112) != 0);
		emptyEffect.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162116) != 0);
		emptyText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162120) != 0);
		footerSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162124) != 0);
		__nbfce63de1d968e6fe96eeff1(LoadPackage(packageId));
	}

	/// <summary>
	/// packageId must be a key of packageDefinitions, because the loader indexes that dictionary
	/// directly.
	/// </summary>
	private System.Collections.IEnumerator LoadPackage(string packageId) {
		return new DFPackagesPanel.PackagesLoader(packageId, this).GetEnumerator();
	}

	/// <summary>
	/// Fills the two amount texts from GameSession. The ratio text is the current value, a
	/// separator string, then the total, for example "3" + separator + "10".
	/// </summary>
	private void RefreshCurrencies() {
		GameSession session = GameSession.GetInstance();
		primaryAmountText.SetText(session.__nc555eab45d08845ae9f10d45().ToString());
		secondaryAmountText.SetText(session.__nbd4fc42a21f1f860a1030e6e().ToString());
		int total = GameSession.GetInstance().__n6e61200f6320e9f257233a7b();
		int current = session.__n5ef358b2b0d9ec7733f53e68();
		ratioText.SetText(((current + ScriptLoader.cda(360)) + total));
	}

	/// <summary>
	/// Comparison for keys.Sort. Each id's order value comes from its definition, with a default
	/// when the id or the order key is missing, and three returned values cover less, equal and
	/// greater. List.Sort is not stable, so ids with equal order values can come out in either
	/// order.
	/// </summary>
	private int ComparePackages(string first, string second) {
		Dictionary<string, object> firstDefinition = null;
		Dictionary<string, object> secondDefinition = null;
		if (packageDefinitions.ContainsKey(first)) {
			firstDefinition = (packageDefinitions[first] as Dictionary<string, object>);
		}
		if (packageDefinitions.ContainsKey(second)) {
			secondDefinition = (packageDefinitions[second] as Dictionary<string, object>);
		}
		int firstOrder = AssemblyLoader.ccv(162128);
		int secondOrder = AssemblyLoader.ccv(162132);
		if (firstDefinition != null) {
			if (firstDefinition.ContainsKey(ScriptLoader.cda(103356))) {
				firstOrder = NullSettings.ToInt((firstDefinition[ScriptLoader.cda(103356)]));
			}
		}
		if (secondDefinition != null) {
			if (secondDefinition.ContainsKey(ScriptLoader.cda(103356))) {
				secondOrder = NullSettings.ToInt((secondDefinition[ScriptLoader.cda(103356)]));
			}
		}
		// The nested tests split the three cases: first below second, equal, and first above
		// second.
		if (firstOrder <= secondOrder) {
			if (firstOrder < secondOrder) {
				return AssemblyLoader.ccv(162140);
			} else {
				return AssemblyLoader.ccv(162144);
			}
		} else {
			return AssemblyLoader.ccv(162136);
		}
	}

	/// <summary>
	/// Builds rows together with heights and offsets, one element per row in each list;
	/// itemPool.Populate takes all three, so they must stay in step. With filter null the order is:
	/// tier entries that pass the first test, then packages sorted by ComparePackages with variant
	/// rows ahead of their base, then tier entries that pass the reversed test. With a filter only
	/// that package id is considered and tier entries are skipped.
	/// </summary>
	private void BuildRows(string filter) {
		bool unlocked = false;
		// With no states there is no list to build; rows and the pool keep what they had.
		if (RuntimeServices.EqualityOperator(packageStates, null)) {
			return;
		}
		List<string> keys = new List<string>(packageStates.Keys);
		rows = new List<Dictionary<string, object>>();
		List<int> heights = new List<int>();
		List<int> offsets = new List<int>();
		Dictionary<string, object> entry = null;
		int index = 0;
		// visited counts the tier entries and package keys looked at in the first two passes. It
		// later chooses between the two empty-state messages.
		int visited = AssemblyLoader.ccv(162148);
		float lastHeight = AssemblyLoader.ccv(162152);
		Dictionary<string, object> definition = null;
		Dictionary<string, object> tierDetail = null;
		int level = AssemblyLoader.ccv(162156);
		int stage = AssemblyLoader.ccv(162160);
		// Tier entries without a stage key are tested on their numeric value. Entries with a stage
		// key are tested by the level scan below.
		if (tierEntries != null && filter == null) {
			for (index = AssemblyLoader.ccv(162164); index < tierEntries.Length; index += AssemblyLoader.ccv(162212)) {
				visited += AssemblyLoader.ccv(162168);
				if (!tierEntries[index].ContainsKey(ScriptLoader.cda(202270))) {
					if (NullSettings.ToFloat(tierEntries[index][ScriptLoader.cda(184186)]) <= AssemblyLoader.ccv(162172)) {
						heights.Add(AssemblyLoader.ccv(162176));
						offsets.Add(AssemblyLoader.ccv(162180));
						entry = new Dictionary<string, object>();
						// Row fields are the id, a second id that PurchaseRequestAction sends, the
						// package-or-tier flag BindRow tests, the tier index and the remaining
						// value. The source entry itself is stored too, so later edits reach
						// packageData.
						entry[ScriptLoader.cda(1837)] = (tierEntries[index][ScriptLoader.cda(192738)] as string);
						entry[ScriptLoader.cda(192953)] = (tierEntries[index][ScriptLoader.cda(192953)] as string);
						entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162184) != 0);
						entry[ScriptLoader.cda(202328)] = (NullSettings.ToInt(tierEntries[index][ScriptLoader.cda(202339)]));
						entry[ScriptLoader.cda(202346)] = (NullSettings.ToFloat(tierEntries[index][ScriptLoader.cda(184186)]));
						entry[ScriptLoader.cda(202371)] = (tierEntries[index]);
						rows.Add(entry);
					}
				} else {
					// A stage entry must name a package that exists in packageDefinitions, since
					// the indexer is used directly.
					definition = (packageDefinitions[tierEntries[index][ScriptLoader.cda(192738)] as string] as Dictionary<string, object>);
					stage = NullSettings.ToInt((tierEntries[index][ScriptLoader.cda(202270)]));
					tierDetail = null;
					level = AssemblyLoader.ccv(162188);
					if (definition.ContainsKey(ScriptLoader.cda(102164))) {
						tierDetail = (definition[ScriptLoader.cda(102164)] as Dictionary<string, object>);
					}
					if (tierDetail != null) {
						unlocked = AssemblyLoader.ccv(162192) != 0;
						if (tierDetail.ContainsKey(ScriptLoader.cda(102164))) {
							Dictionary<string, object> levels = (tierDetail[ScriptLoader.cda(102164)] as Dictionary<string, object>);
							if (levels != null) {
								// Level keys are read in the dictionary's enumeration order, and
								// levels at or below stage are passed over. The first truthy level
								// above stage decides: if it is above the GameSession value read
								// through
								// __ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a(), the
								// scan stops with unlocked as it was reset; otherwise unlocked is
								// set and the scan stops. For example, with stage 2, keys 1, 3, 5
								// and a session value of 4, key 3 decides and sets unlocked.
								foreach (string key in levels.Keys) {
									if (RuntimeServices.ToBool(levels[key])) {
										level = NullSettings.ToInt(key);
										if (level <= stage) {
											continue;
										}
										if (level > GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											break;
										}
										if (level <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											unlocked = AssemblyLoader.ccv(162196) != 0;
											break;
										}
									}
								}
							}
						}
					}
					if (unlocked) {
						heights.Add(AssemblyLoader.ccv(162200));
						offsets.Add(AssemblyLoader.ccv(162204));
						entry = new Dictionary<string, object>();
						entry[ScriptLoader.cda(1837)] = (tierEntries[index][ScriptLoader.cda(192738)] as string);
						entry[ScriptLoader.cda(192953)] = (tierEntries[index][ScriptLoader.cda(192953)] as string);
						entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162208) != 0);
						entry[ScriptLoader.cda(202270)] = (NullSettings.ToInt(tierEntries[index][ScriptLoader.cda(202270)]));
						entry[ScriptLoader.cda(202371)] = (tierEntries[index]);
						rows.Add(entry);
					}
				}
			}
		}
		// Sorting happens after the first tier pass, so package rows always follow those tier
		// rows, whatever their order values.
		keys.Sort(new System.Comparison<string>(ComparePackages));
		for (index = AssemblyLoader.ccv(162216); index < keys.Count; index += AssemblyLoader.ccv(162268)) {
			visited += AssemblyLoader.ccv(162220);
			// A filter keeps only the matching key, and visited still counts every key.
			if (filter != null && filter != keys[index]) {
				continue;
			}
			// suffix is a set number of the key's last characters. Keys ending in either variant
			// suffix get no row of their own; they are added next to their base key below.
			string suffix = keys[index].Substring(keys[index].Length - AssemblyLoader.ccv(162224));
			if (suffix == ScriptLoader.cda(184149) || suffix == ScriptLoader.cda(184154)) {
				continue;
			}
			definition = null;
			if (packageDefinitions.ContainsKey(keys[index])) {
				definition = (packageDefinitions[keys[index]] as Dictionary<string, object>);
			}
			if (RuntimeServices.EqualityOperator(definition, null)) {
				continue;
			}
			string imageUrl = GetImageUrl(definition);
			// A package with no decoded sprite is skipped. ImageLoader or SpriteDownloader fill
			// sprites later, and only a later BuildRows call lists the package.
			if (!sprites.ContainsKey(imageUrl)) {
				continue;
			}
			// A key with this suffix brings in its variants. baseName is cut from the key by two
			// set counts, and each variant key that exists gets a row placed before the base row.
			// A variant row's offset is the base sprite's height minus a set value.
			if (suffix == ScriptLoader.cda(202386)) {
				string baseName = keys[index].Substring(AssemblyLoader.ccv(162228), keys[index].Length - AssemblyLoader.ccv(162232));
				if (keys.Contains(baseName + ScriptLoader.cda(184154))) {
					heights.Add(AssemblyLoader.ccv(162236));
					offsets.Add((int) (sprites[imageUrl].rect.height - AssemblyLoader.ccv(162240)));
					entry = new Dictionary<string, object>();
					entry[ScriptLoader.cda(1837)] = (baseName + ScriptLoader.cda(184154));
					entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162244) != 0);
					rows.Add(entry);
				}
				if (keys.Contains(baseName + ScriptLoader.cda(184149))) {
					heights.Add(AssemblyLoader.ccv(162248));
					offsets.Add((int) (sprites[imageUrl].rect.height - AssemblyLoader.ccv(162252)));
					entry = new Dictionary<string, object>();
					entry[ScriptLoader.cda(1837)] = (baseName + ScriptLoader.cda(184149));
					entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162256) != 0);
					rows.Add(entry);
				}
			}
			// In single view, lastHeight ends as the height of the last package row, which the
			// margin calculation below uses.
			if (isSingleView) {
				lastHeight = sprites[imageUrl].rect.height;
			}
			// A package row's height is its sprite's pixel height, for example 300 for a 640×300
			// banner, because SpriteDownloader builds each sprite over the whole texture.
			heights.Add((int) sprites[imageUrl].rect.height);
			offsets.Add(AssemblyLoader.ccv(162260));
			entry = new Dictionary<string, object>();
			entry[ScriptLoader.cda(1837)] = (keys[index]);
			entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162264) != 0);
			rows.Add(entry);
		}
		// Closing tier pass. It uses the same tests as the first pass with the value comparison
		// and the unlocked check reversed, so these entries come after all package rows. visited
		// is not counted here.
		if (tierEntries != null && filter == null) {
			for (index = AssemblyLoader.ccv(162272); index < tierEntries.Length; index += AssemblyLoader.ccv(162316)) {
				if (!tierEntries[index].ContainsKey(ScriptLoader.cda(202270))) {
					if (NullSettings.ToFloat(tierEntries[index][ScriptLoader.cda(184186)]) > AssemblyLoader.ccv(162276)) {
						heights.Add(AssemblyLoader.ccv(162280));
						offsets.Add(AssemblyLoader.ccv(162284));
						entry = new Dictionary<string, object>();
						entry[ScriptLoader.cda(1837)] = (tierEntries[index][ScriptLoader.cda(192738)] as string);
						entry[ScriptLoader.cda(192953)] = (tierEntries[index][ScriptLoader.cda(192953)] as string);
						entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162288) != 0);
						entry[ScriptLoader.cda(202328)] = (NullSettings.ToInt(tierEntries[index][ScriptLoader.cda(202339)]));
						entry[ScriptLoader.cda(202346)] = (NullSettings.ToFloat(tierEntries[index][ScriptLoader.cda(184186)]));
						entry[ScriptLoader.cda(202371)] = (tierEntries[index]);
						rows.Add(entry);
					}
				} else {
					definition = (packageDefinitions[tierEntries[index][ScriptLoader.cda(192738)] as string] as Dictionary<string, object>);
					stage = NullSettings.ToInt((tierEntries[index][ScriptLoader.cda(202270)]));
					tierDetail = null;
					level = AssemblyLoader.ccv(162292);
					if (definition.ContainsKey(ScriptLoader.cda(102164))) {
						tierDetail = (definition[ScriptLoader.cda(102164)] as Dictionary<string, object>);
					}
					if (tierDetail != null) {
						unlocked = AssemblyLoader.ccv(162296) != 0;
						if (tierDetail.ContainsKey(ScriptLoader.cda(102164))) {
							Dictionary<string, object> levels = (tierDetail[ScriptLoader.cda(102164)] as Dictionary<string, object>);
							if (levels != null) {
								foreach (string key in levels.Keys) {
									if (RuntimeServices.ToBool(levels[key])) {
										level = NullSettings.ToInt(key);
										if (level <= stage) {
											continue;
										}
										if (level > GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											break;
										}
										if (level <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											unlocked = AssemblyLoader.ccv(162300) != 0;
											break;
										}
									}
								}
							}
						}
					}
					// Only entries whose scan left unlocked unset are added here. The first pass
					// took the entries for which it was set.
					if (!unlocked) {
						heights.Add(AssemblyLoader.ccv(162304));
						offsets.Add(AssemblyLoader.ccv(162308));
						entry = new Dictionary<string, object>();
						entry[ScriptLoader.cda(1837)] = (tierEntries[index][ScriptLoader.cda(192738)] as string);
						entry[ScriptLoader.cda(192953)] = (tierEntries[index][ScriptLoader.cda(192953)] as string);
						entry[ScriptLoader.cda(202303)] = (AssemblyLoader.ccv(162312) != 0);
						entry[ScriptLoader.cda(202270)] = (NullSettings.ToInt(tierEntries[index][ScriptLoader.cda(202270)]));
						entry[ScriptLoader.cda(202371)] = (tierEntries[index]);
						rows.Add(entry);
					}
				}
			}
		}
		NullSettings.cqp();
		// Empty list: each pooled item is passed to SetItemActive, and the empty animation, effect
		// and text are set up. Which of the two message codes is shown depends on visited.
		if (rows.Count == 0) {
			itemPool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.ObjectCallback(this.SetItemActive));
			if (visited > AssemblyLoader.ccv(162320)) {
				emptyAnimation.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162324) != 0);
				emptyEffect.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162328) != 0);
				emptyText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162332) != 0);
				emptyText.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(162336), AssemblyLoader.ccv(162340)));
				emptyText.SetCode(ScriptLoader.cda(202391));
			} else {
				emptyAnimation.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162344) != 0);
				emptyEffect.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162348) != 0);
				emptyText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162352) != 0);
				emptyText.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(162356), AssemblyLoader.ccv(162360)));
				emptyText.SetCode(ScriptLoader.cda(202436));
			}
		} else {
			emptyAnimation.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162364) != 0);
			emptyEffect.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162368) != 0);
			emptyText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162372) != 0);
		}
		itemPool.__n168ecebe5a48f35a3e7490a6();
		if (isSingleView) {
			// margin = max(bound, (y of __nabaf3907d9d8ae0f0abff3e5() − lastHeight) / divisor −
			// value). The footer is placed at the negated margin plus a value, and the pool steps
			// backward when that y exceeds lastHeight plus a value.
			float margin = Mathf.Max(AssemblyLoader.ccv(162376), (__nabaf3907d9d8ae0f0abff3e5().y - lastHeight) / AssemblyLoader.uiy(162380) - AssemblyLoader.ccv(162384));
			itemPool.margin_ = new Vector2(AssemblyLoader.ccv(162388), margin);
			footerSprite.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162392), AssemblyLoader.ccv(162396), AssemblyLoader.ccv(162400), (-margin + AssemblyLoader.ccv(162404))));
			footerSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162408) != 0);
			if (__nabaf3907d9d8ae0f0abff3e5().y > lastHeight + AssemblyLoader.ccv(162412)) {
				itemPool.StepBackward();
			}
		} else {
			// List mode uses a set margin plus an extra that depends on the language, with the
			// footer's state set and no footer placement.
			float extraMargin = AssemblyLoader.ccv(162416);
			if (Localizer.GetInstance() != null && Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a() == ScriptLoader.cda(23465)) {
				extraMargin = AssemblyLoader.ccv(162420);
			}
			itemPool.margin_ = new Vector2(AssemblyLoader.ccv(162424), AssemblyLoader.ccv(162428) + extraMargin);
			footerSprite.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162432) != 0);
		}
		// Populate gets the row count, BindRow as binder, and the heights and offsets lists built
		// above; all three lengths equal rows.Count.
		itemPool.SetVariableSizes(AssemblyLoader.ccv(162436) != 0);
		itemPool.Populate(rows.Count, new CompilerGenerated.ItemBinder(this.BindRow), heights, offsets);
	}

	/// <summary>
	/// Fills one pooled item from rows[index]. A new PackageRow is made on each bind and captured
	/// by that bind's handlers, so each handler sees the values from the bind that created it.
	/// Package rows show packageView and lay out price, buttons, timer, title, discount and rewards
	/// from the definition's layout. Tier rows show tierView with progress text, reward, countdown
	/// and action button.
	/// </summary>
	private void BindRow(int index, JObject item) {
		Dictionary<string, object> levels = null;
		DFPackagesPanel.PackageRow row = new DFPackagesPanel.PackageRow();
		row.rowIndex = index;
		JObject packageView = item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202475));
		JObject tierView = item.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202508));
		// The row flag is turned into 0 or 1 and compared with a set value; BuildRows writes this
		// flag per row kind.
		bool isPackage = (NullSettings.ToBool(rows[row.rowIndex][ScriptLoader.cda(202303)]) ? 1 : 0) == AssemblyLoader.ccv(162440);
		string id = (rows[row.rowIndex][ScriptLoader.cda(1837)] as string);
		// This is the same suffix test BuildRows uses. Variant rows skip the banner image and both
		// timer blocks.
		string suffix = id.Substring(id.Length - AssemblyLoader.ccv(162444));
		bool isVariant = suffix == ScriptLoader.cda(184149) || suffix == ScriptLoader.cda(184154);
		// Every row id, including variant and tier ids, must be a key of packageDefinitions,
		// because the definition is indexed directly.
		row.rowData = (packageDefinitions[id] as Dictionary<string, object>);
		// The handler and clickability are reset first, so nothing set by an earlier bind of this
		// item remains. In single view the whole item then runs OpenShop.
		item.__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)null);
		item.bounding_box_clickable_ = AssemblyLoader.ccv(162448) != 0;
		if (isPackage) {
			if (isSingleView) {
				item.bounding_box_clickable_ = AssemblyLoader.ccv(162452) != 0;
				item.bounding_box_origin_ = new Vector4(AssemblyLoader.ccv(162456), AssemblyLoader.ccv(162460), AssemblyLoader.ccv(162464), AssemblyLoader.ccv(162468));
				item.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.OpenShop));
			}
			JSimpleSprite image = ((JSimpleSprite)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98676)));
			JDynamicText priceText = ((JDynamicText)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98683)));
			JDynamicText originalPriceText = ((JDynamicText)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98694)));
			JTimer timer = ((JTimer)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98723)));
			DFButton2 buyButton = ((DFButton2)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20068)));
			DFButton2 detailButton = ((DFButton2)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202543)));
			JDynamicText discountText = ((JDynamicText)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(98734)));
			JDynamicText titleText = ((JDynamicText)packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17213)));
			JObject rewardsRoot = packageView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202570));
			string imageUrl = GetImageUrl(row.rowData);
			// The sprite is indexed directly, so the row's image URL must be in sprites. BuildRows
			// listed the package under that same condition.
			Sprite sprite = (sprites[imageUrl]);
			// Every part is first given one state. Each layout block below then sets up only the
			// parts its layout names.
			priceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162472) != 0);
			originalPriceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162476) != 0);
			timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162480) != 0);
			buyButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162484) != 0);
			detailButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162488) != 0);
			discountText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162492) != 0);
			titleText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162496) != 0);
			rewardsRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162500) != 0);
			// This is the same key GetImageUrl reads. That dictionary holds image URLs keyed by
			// language and layouts keyed by language plus a suffix, with a fallback layout key.
			if (row.rowData.ContainsKey(ScriptLoader.cda(103343))) {
				Dictionary<string, object> layouts = (row.rowData[ScriptLoader.cda(103343)] as Dictionary<string, object>);
				Dictionary<string, object> layout = null;
				string language = Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a();
				if (layouts.ContainsKey(language + ScriptLoader.cda(103455))) {
					layout = (layouts[language + ScriptLoader.cda(103455)] as Dictionary<string, object>);
				} else if (layouts.ContainsKey(ScriptLoader.cda(103468))) {
					layout = (layouts[ScriptLoader.cda(103468)] as Dictionary<string, object>);
				}
				if (layout != null) {
					Vector4 rect = default(Vector4);
					Color color = default(Color);
					// Buy button block. Its rect places the button. The price text is placed at
					// the rect's x and y plus its width and height over divisors, unless the
					// layout gives its own price rect; then that rect's x and y set the position
					// and its z the value passed to __n19d2caac5b173e21e7f0e6a7, when z is above a
					// bound.
					if (layout.ContainsKey(ScriptLoader.cda(98751))) {
						rect = ReadRect(layout[ScriptLoader.cda(98751)] as Dictionary<string, object>, sprite);
						float left = AssemblyLoader.ccv(162504);
						float top = AssemblyLoader.ccv(162508);
						float rectX = rect.x;
						float rectWidth = rect.z;
						float divisor = AssemblyLoader.uiy(162512);
						Vector4 priceRect = new Vector4(left, top, rectX + rectWidth / divisor, rect.y + rect.w / AssemblyLoader.uiy(162516));
						Vector4 textRect;
						if (layout.ContainsKey(ScriptLoader.cda(98683))) {
							textRect = ReadRect(layout[ScriptLoader.cda(98683)] as Dictionary<string, object>, sprite);
							priceText.__n19d2caac5b173e21e7f0e6a7((int) (textRect.z <= AssemblyLoader.ccv(162520) ? AssemblyLoader.ccv(162524) : textRect.z));
							priceRect = new Vector4(AssemblyLoader.ccv(162528), AssemblyLoader.ccv(162532), textRect.x, textRect.y);
						} else {
							priceText.__n19d2caac5b173e21e7f0e6a7(AssemblyLoader.ccv(162536));
						}
						priceText.scale_to_fit_ = AssemblyLoader.ccv(162540) != 0;
						// scale_max_size_ takes the value GetFontSize returns after the call
						// above, so scale-to-fit starts from that size.
						priceText.scale_max_size_ = priceText.GetFontSize();
						priceText.__nf4078feff3099697b696ac32((float) AssemblyLoader.ccv(162544));
						priceText.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(162548), AssemblyLoader.ccv(162552), rect.z - AssemblyLoader.ccv(162556), AssemblyLoader.ccv(162560)));
						priceText.SetText(GetPriceText(row.rowData));
						// Subtracting font size times a factor from w moves the text by an amount
						// tied to its own size.
						priceText.__n9883f0e5243f679c63323ba7(priceRect - new Vector4(AssemblyLoader.ccv(162564), AssemblyLoader.ccv(162568), AssemblyLoader.ccv(162572), priceText.GetFontSize() * AssemblyLoader.uiy(162576)));
						priceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162580) != 0);
						// The original price appears only when the layout gives a rect for it. Its
						// text comes from GetOriginalPriceText, and it gets its own alpha.
						if (layout.ContainsKey(ScriptLoader.cda(98694))) {
							textRect = ReadRect(layout[ScriptLoader.cda(98694)] as Dictionary<string, object>, sprite);
							originalPriceText.__n19d2caac5b173e21e7f0e6a7((int) (textRect.z <= AssemblyLoader.ccv(162584) ? AssemblyLoader.ccv(162588) : textRect.z));
							originalPriceText.scale_to_fit_ = AssemblyLoader.ccv(162592) != 0;
							originalPriceText.scale_max_size_ = originalPriceText.GetFontSize();
							originalPriceText.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(162596), AssemblyLoader.ccv(162600), rect.z - AssemblyLoader.ccv(162604), AssemblyLoader.ccv(162608)));
							originalPriceText.SetText(GetOriginalPriceText(row.rowData));
							originalPriceText.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162612), AssemblyLoader.ccv(162616), textRect.x, textRect.y - originalPriceText.GetFontSize() * AssemblyLoader.uiy(162620)));
							originalPriceText.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(162624));
							originalPriceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162628) != 0);
						} else {
							originalPriceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162632) != 0);
						}
						buyButton.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162636), AssemblyLoader.ccv(162640), rect.x, rect.y));
						buyButton.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(162644), AssemblyLoader.ccv(162648), rect.z, rect.w));
						buyButton.__n25dfd29c09617dcc9852281c(AssemblyLoader.uiy(162652));
						// In single view the buy button has no handler. In the list it opens a
						// confirm dialog through ConfirmDialogAction, and confirming leads to
						// PurchasePackage.
						if (isSingleView) {
							buyButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162656) != 0);
							buyButton.__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)null);
						} else {
							buyButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162660) != 0);
							buyButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(new DFPackagesPanel.ConfirmDialogAction(this, row).ShowConfirm));
						}
					} else {
						buyButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162664) != 0);
						priceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162668) != 0);
						originalPriceText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162672) != 0);
					}
					// Detail button. In the list it opens the level or tier reward view through
					// DetailAction.
					if (layout.ContainsKey(ScriptLoader.cda(202581))) {
						rect = ReadRect(layout[ScriptLoader.cda(202581)] as Dictionary<string, object>, sprite);
						detailButton.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162676), AssemblyLoader.ccv(162680), rect.x, rect.y));
						detailButton.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(162684), AssemblyLoader.ccv(162688), rect.z, rect.w));
						detailButton.__n25dfd29c09617dcc9852281c(AssemblyLoader.uiy(162692));
						if (isSingleView) {
							detailButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162696) != 0);
						} else {
							detailButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162700) != 0);
							detailButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(new DFPackagesPanel.DetailAction(this, row).ShowDetail));
						}
					}
					Dictionary<string, object> state = null;
					if (packageStates.ContainsKey(id)) {
						state = (packageStates[id] as Dictionary<string, object>);
					}
					// Countdown mode needs a timer layout, a state with both a start time and a
					// duration, and a row that is not a variant. The end is start plus duration
					// seconds; for example, a start of 10:00 with 5400 gives 11:30.
					if (layout.ContainsKey(ScriptLoader.cda(103665)) && !RuntimeServices.EqualityOperator(state, null) && state.ContainsKey(ScriptLoader.cda(98758)) && state.ContainsKey(ScriptLoader.cda(103665)) && !isVariant) {
						// The try keeps a bad date or layout value from stopping the bind. The
						// error is logged, and the title, discount and rewards below are still
						// filled.
						try {
							DateTime startTime = Convert.ToDateTime((state[ScriptLoader.cda(98758)] as string));
							float duration = NullSettings.ToFloat((state[ScriptLoader.cda(103665)]));
							DateTime endTime = startTime.AddSeconds(duration);
							rect = ReadRect(layout[ScriptLoader.cda(103665)] as Dictionary<string, object>, sprite);
							color = ReadColor(layout[ScriptLoader.cda(103665)] as Dictionary<string, object>);
							Dictionary<string, object> timerLayout = (layout[ScriptLoader.cda(103665)] as Dictionary<string, object>);
							timer.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162704), AssemblyLoader.ccv(162708), rect.x, rect.y - ((JDynamicText)timer).GetFontSize() * AssemblyLoader.uiy(162712)));
							// A missing anchor key shares the first branch. Three string values
							// each choose an anchor, and any other value gets the last one.
							if (!timerLayout.ContainsKey(ScriptLoader.cda(179559)) || RuntimeServices.EqualityOperator(timerLayout[ScriptLoader.cda(179559)], ScriptLoader.cda(97302))) {
								((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162716)));
							} else if (RuntimeServices.EqualityOperator(timerLayout[ScriptLoader.cda(179559)], ScriptLoader.cda(8722))) {
								((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162720)));
							} else if (RuntimeServices.EqualityOperator(timerLayout[ScriptLoader.cda(179559)], ScriptLoader.cda(9012))) {
								((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162724)));
							} else {
								((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162728)));
							}
							timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162732) != 0);
							timer.SetTargetTime(endTime);
							((JDynamicText)timer).SetBaseColor(color);
							timer.__na5d1bfc41f7c667e3904d7c6(color.a);
						} catch (Exception e) {
							Debug.LogError(e);
						}
					} else if (layout.ContainsKey(ScriptLoader.cda(98758))) {
						if (row.rowData.ContainsKey(ScriptLoader.cda(103417)) && row.rowData.ContainsKey(ScriptLoader.cda(103438)) && !isVariant) {
							try {
								DateTime saleStart = Convert.ToDateTime((row.rowData[ScriptLoader.cda(103417)] as string));
								DateTime saleEnd = Convert.ToDateTime((row.rowData[ScriptLoader.cda(103438)] as string));
								rect = ReadRect(layout[ScriptLoader.cda(98758)] as Dictionary<string, object>, sprite);
								color = ReadColor(layout[ScriptLoader.cda(98758)] as Dictionary<string, object>);
								Dictionary<string, object> periodLayout = (layout[ScriptLoader.cda(98758)] as Dictionary<string, object>);
								timer.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162736), AssemblyLoader.ccv(162740), rect.x, rect.y - ((JDynamicText)timer).GetFontSize() * AssemblyLoader.uiy(162744)));
								// Here a missing anchor key shares the branch of a different value
								// than it does in the countdown block above.
								if (!periodLayout.ContainsKey(ScriptLoader.cda(179559)) || RuntimeServices.EqualityOperator(periodLayout[ScriptLoader.cda(179559)], ScriptLoader.cda(8722))) {
									((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162748)));
								} else if (RuntimeServices.EqualityOperator(periodLayout[ScriptLoader.cda(179559)], ScriptLoader.cda(97302))) {
									((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162752)));
								} else if (RuntimeServices.EqualityOperator(periodLayout[ScriptLoader.cda(179559)], ScriptLoader.cda(9012))) {
									((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162756)));
								} else {
									((JDynamicText)timer).SetAnchor(((TextAnchor) AssemblyLoader.ccv(162760)));
								}
								timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162764) != 0);
								timer.Refresh();
								((JDynamicText)timer).SetText(saleStart.ToString(ScriptLoader.cda(103489)) + ScriptLoader.cda(103510) + saleEnd.ToString(ScriptLoader.cda(103489)));
								((JDynamicText)timer).SetBaseColor(color);
								timer.__na5d1bfc41f7c667e3904d7c6(color.a);
							} catch (Exception e) {
								Debug.LogError(e);
							}
						}
					}
					// The title text comes from GetTitle, uses the rect's z minus a value as its
					// width, and is lowered by its font size times a factor.
					if (layout.ContainsKey(ScriptLoader.cda(17213))) {
						rect = ReadRect(layout[ScriptLoader.cda(17213)] as Dictionary<string, object>, sprite);
						titleText.scale_to_fit_ = AssemblyLoader.ccv(162768) != 0;
						titleText.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(162772), AssemblyLoader.ccv(162776), rect.z - AssemblyLoader.ccv(162780), rect.w));
						titleText.scale_max_size_ = AssemblyLoader.ccv(162784);
						titleText.__nf4078feff3099697b696ac32((float) AssemblyLoader.ccv(162788));
						titleText.SetText(GetTitle(row.rowData));
						titleText.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162792), AssemblyLoader.ccv(162796), rect.x, rect.y) - new Vector4(AssemblyLoader.ccv(162800), AssemblyLoader.ccv(162804), AssemblyLoader.ccv(162808), titleText.GetFontSize() * AssemblyLoader.uiy(162812)));
						titleText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162816) != 0);
					}
					// Discount badge. It shows GetDiscountPercent's result with a suffix, in the
					// layout's color, with the alpha also applied separately.
					if (layout.ContainsKey(ScriptLoader.cda(98734))) {
						rect = ReadRect(layout[ScriptLoader.cda(98734)] as Dictionary<string, object>, sprite);
						color = ReadColor(layout[ScriptLoader.cda(98734)] as Dictionary<string, object>);
						discountText.scale_to_fit_ = AssemblyLoader.ccv(162820) != 0;
						discountText.__n19d2caac5b173e21e7f0e6a7((int) (rect.z <= AssemblyLoader.ccv(162824) ? AssemblyLoader.ccv(162828) : rect.z));
						discountText.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162832), AssemblyLoader.ccv(162836), rect.x, rect.y) - new Vector4(AssemblyLoader.ccv(162840), AssemblyLoader.ccv(162844), AssemblyLoader.ccv(162848), discountText.GetFontSize() * AssemblyLoader.uiy(162852)));
						discountText.__nf4078feff3099697b696ac32((float) AssemblyLoader.ccv(162856));
						discountText.SetText(GetDiscountPercent(row.rowData) + ScriptLoader.cda(2540));
						discountText.SetBaseColor(color);
						discountText.__na5d1bfc41f7c667e3904d7c6(color.a);
						discountText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162860) != 0);
					}
					// Rewards strip. Reward items and separators are found by a name prefix plus
					// their index and are all set to one state first. Only the first
					// rewards.Length items are then shown, in order.
					if (layout.ContainsKey(ScriptLoader.cda(202570))) {
						rect = ReadRect(layout[ScriptLoader.cda(202570)] as Dictionary<string, object>, sprite);
						rewardsRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162864) != 0);
						rewardsRoot.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162868), AssemblyLoader.ccv(162872), rect.x, rect.y));
						DFRewardItem[] rewardItems = new DFRewardItem[AssemblyLoader.ccv(162876)];
						JSprite[] separators = new JSprite[AssemblyLoader.ccv(162880)];
						for (int i = AssemblyLoader.ccv(162884); i < rewardItems.Length; i += AssemblyLoader.ccv(162892)) {
							rewardItems[i] = ((DFRewardItem)rewardsRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9652) + i));
							rewardItems[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162888) != 0);
						}
						for (int i = AssemblyLoader.ccv(162896); i < separators.Length; i += AssemblyLoader.ccv(162904)) {
							separators[i] = ((JSprite)rewardsRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202596) + i));
							separators[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162900) != 0);
						}
						Dictionary<string, object>[] rewards = GetRewards(row.rowData);
						if (rewards != null && rewards.Length > AssemblyLoader.ccv(162908)) {
							float itemWidth = AssemblyLoader.ccv(162912);
							float spacing = AssemblyLoader.ccv(162916);
							// totalWidth is n items plus n minus a set count of gaps. The starting
							// offset is −(totalWidth − itemWidth) over a divisor, so it moves
							// further out as the set grows.
							float totalWidth = itemWidth * rewards.Length + spacing * (rewards.Length - AssemblyLoader.ccv(162920));
							float offset = -(totalWidth - itemWidth) / AssemblyLoader.uiy(162924);
							for (int i = AssemblyLoader.ccv(162928); i < rewards.Length; i += AssemblyLoader.ccv(162992)) {
								rewardItems[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162932) != 0);
								rewardItems[i].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162936), AssemblyLoader.ccv(162940), offset, AssemblyLoader.ccv(162944)));
								rewardItems[i].__nbabbe814463230d8abf59ea5(rewards[i]);
								rewardItems[i].__nd219416fecc60285212eb11f(AssemblyLoader.uiy(162948));
								// Between two items the offset advances in two equal steps. The
								// separator is placed after the first step and the next item after
								// the second, and no separator follows the last item.
								if (i < rewards.Length - AssemblyLoader.ccv(162952)) {
									separators[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162956) != 0);
									separators[i].SetScale(new Vector3(AssemblyLoader.ccv(162960), AssemblyLoader.ccv(162964), AssemblyLoader.ccv(162968)));
									offset = offset + (itemWidth + spacing) / AssemblyLoader.uiy(162972);
									separators[i].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(162976), AssemblyLoader.ccv(162980), offset, AssemblyLoader.ccv(162984)));
									offset = offset + (itemWidth + spacing) / AssemblyLoader.uiy(162988);
								}
							}
						}
					}
				}
			}
			// Variant rows set the banner image to a different state. Other rows get the sprite
			// and an x offset of (x of __nabaf3907d9d8ae0f0abff3e5() − sprite width) over a
			// divisor, the same shift ReadRect applies, so layout rects line up with the image.
			if (isVariant) {
				image.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(162996) != 0);
			} else {
				image.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163000) != 0);
				image.GetSpriteRenderer().sprite = sprite;
				image.__n05565904fe65aa6c49626e54(new Vector2(((__nabaf3907d9d8ae0f0abff3e5().x - sprite.rect.width) / AssemblyLoader.uiy(163004)), AssemblyLoader.ccv(163008)));
			}
			packageView.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163012) != 0);
			tierView.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163016) != 0);
		} else {
			// Tier rows set defaults first. They then take a stage (level mode) or a tier index
			// and remaining seconds (timed mode) from the row dictionary.
			row.tierIndex = AssemblyLoader.ccv(163020);
			row.remainingSeconds = AssemblyLoader.ccv(163024);
			row.stage = AssemblyLoader.ccv(163028);
			row.packageTitle = GetTitle(row.rowData);
			if (rows[row.rowIndex].ContainsKey(ScriptLoader.cda(202270))) {
				row.stage = NullSettings.ToInt((rows[row.rowIndex][ScriptLoader.cda(202270)]));
			} else {
				row.tierIndex = NullSettings.ToInt((rows[row.rowIndex][ScriptLoader.cda(202328)]));
				row.remainingSeconds = NullSettings.ToFloat((rows[row.rowIndex][ScriptLoader.cda(202346)]));
			}
			DFButton2 detailButton = ((DFButton2)tierView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202543)));
			// The tier row's detail button reopens the tier or level reward view for this row
			// through RetryOpenAction.
			detailButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(new DFPackagesPanel.RetryOpenAction(this, row).RetryOpen));
			row.maxTier = AssemblyLoader.ccv(163032);
			row.tierDetail = null;
			row.selectedTier = null;
			row.currentLevel = AssemblyLoader.ccv(163036);
			row.completedCount = AssemblyLoader.ccv(163040);
			row.lastLevel = AssemblyLoader.ccv(163044);
			if (row.rowData.ContainsKey(ScriptLoader.cda(102164))) {
				row.tierDetail = (row.rowData[ScriptLoader.cda(102164)] as Dictionary<string, object>);
			}
			if (row.tierDetail != null) {
				if (row.tierDetail.ContainsKey(ScriptLoader.cda(202607))) {
					row.maxTier = NullSettings.ToInt((row.tierDetail[ScriptLoader.cda(202607)]));
				}
				if (row.tierDetail.ContainsKey(ScriptLoader.cda(102164))) {
					// Below the stage bound, the tier detail's nested entry is read as an array
					// indexed by tierIndex. Otherwise the same key is read as a map of level keys
					// and scanned. The value of stage decides which shape is expected.
					if (row.stage < AssemblyLoader.ccv(163048)) {
						Dictionary<string, object>[] tiers = (row.tierDetail[ScriptLoader.cda(102164)] as Dictionary<string, object>[]);
						if (tiers != null) {
							// An index past the end selects an element counted back from Length,
							// so a finished run still shows a reward.
							if (row.tierIndex < tiers.Length) row.selectedTier = tiers[row.tierIndex]; else row.selectedTier = tiers[tiers.Length - AssemblyLoader.ccv(163052)];
						}
					} else {
						levels = (row.tierDetail[ScriptLoader.cda(102164)] as Dictionary<string, object>);
						if (levels != null) {
							row.lastLevel = AssemblyLoader.ccv(163056);
							// Truthy levels at or below stage count as completed. For the rest,
							// the first level above the session value is chosen and ends the scan
							// while lastLevel is below its bound. Otherwise each level at or below
							// that value replaces selectedTier, so the last one wins.
							foreach (string key in levels.Keys) {
								if (RuntimeServices.ToBool(levels[key])) {
									row.currentLevel = NullSettings.ToInt(key);
									if (row.currentLevel <= row.stage) {
										row.completedCount = row.completedCount + AssemblyLoader.ccv(163060);
									} else {
										if (row.lastLevel < AssemblyLoader.ccv(163064) && row.currentLevel > GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											row.selectedTier = (levels[key] as Dictionary<string, object>);
											break;
										}
										if (row.currentLevel <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											row.selectedTier = (levels[key] as Dictionary<string, object>);
										}
										row.lastLevel = row.currentLevel;
									}
								}
							}
						}
					}
				}
			}
			row.detailText = ((JDynamicText)tierView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117935)));
			// In timed mode detailText gets the title, tier index and max tier, using a fixed
			// string when maxTier is at or below a bound. In level mode it gets the title,
			// completed count and level count.
			if (row.stage < AssemblyLoader.ccv(163068)) {
				string[] detailArgs = new string[AssemblyLoader.ccv(163072)];
				detailArgs[AssemblyLoader.ccv(163076)] = row.packageTitle;
				detailArgs[AssemblyLoader.ccv(163080)] = row.tierIndex.ToString();
				detailArgs[AssemblyLoader.ccv(163084)] = (row.maxTier <= AssemblyLoader.ccv(163088) ? ScriptLoader.cda(98785) : row.maxTier.ToString());
				row.detailText.SetCode(ScriptLoader.cda(202616), detailArgs);
			} else if (levels != null) {
				string[] detailArgs = new string[AssemblyLoader.ccv(163092)];
				detailArgs[AssemblyLoader.ccv(163096)] = row.packageTitle;
				detailArgs[AssemblyLoader.ccv(163100)] = row.completedCount.ToString();
				detailArgs[AssemblyLoader.ccv(163104)] = levels.Count.ToString();
				row.detailText.SetCode(ScriptLoader.cda(202616), detailArgs);
			}
			// The reward item shows selectedTier when one was found, and is set to the other state
			// otherwise.
			row.rewardItem = ((DFRewardItem)tierView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(20059)));
			if (row.selectedTier != null) {
				row.rewardItem.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163108) != 0);
				row.rewardItem.size_scale_ = AssemblyLoader.uiy(163112);
				row.rewardItem.__nbabbe814463230d8abf59ea5(row.selectedTier);
			} else {
				row.rewardItem.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163116) != 0);
			}
			row.countText = ((JDynamicText)tierView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202683)));
			row.actionButton = ((DFButton2)tierView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(179453)));
			row.timerRoot = tierView.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(202698));
			row.countdown = ((JTimer)tierView.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(202715)));
			row.countText.__n19d2caac5b173e21e7f0e6a7(AssemblyLoader.ccv(163120));
			// Timed mode. The count text shows tierIndex plus a value. A remaining time above the
			// bound shows the countdown, with TierTimerHandler set to bring back the button.
			// Otherwise the button state depends on whether maxTier has been reached.
			if (row.stage < AssemblyLoader.ccv(163124)) {
				string[] countArgs = new string[AssemblyLoader.ccv(163128)];
				countArgs[AssemblyLoader.ccv(163132)] = (row.tierIndex + AssemblyLoader.ccv(163136)).ToString();
				row.countText.SetCode(ScriptLoader.cda(202744), countArgs);
				if (row.remainingSeconds > AssemblyLoader.ccv(163140)) {
					row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163144) != 0);
					row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163148) != 0);
					// The target is now plus the remaining seconds plus a value, so it is measured
					// from this bind, not from when the server sent the value.
					row.countdown.SetTargetTime(DateTime.Now.AddSeconds((row.remainingSeconds + AssemblyLoader.ccv(163152))));
					row.countdown.SetCallback(new CompilerGenerated.ObjectFlagCallback(new DFPackagesPanel.TierTimerHandler(row).OnTimerElapsed));
				} else {
					row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163156) != 0);
					row.countdown.SetCallback((Boo.Lang.ICallable)null);
					// At maxTier the count text switches to a completion code and the button takes
					// its end state.
					if (row.tierIndex == row.maxTier) {
						row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163160) != 0);
						row.countText.SetCode(ScriptLoader.cda(202795));
					} else {
						row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163164) != 0);
						row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163168) != 0);
					}
				}
			} else {
				// Level mode. When every level is completed the completion code is shown.
				// Otherwise the same level scan chooses the next level number for the count text
				// and the button state.
				row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163172) != 0);
				if (row.completedCount == levels.Count) {
					row.countText.SetCode(ScriptLoader.cda(202795));
					row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163176) != 0);
				} else {
					row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163180) != 0);
					if (row.tierDetail.ContainsKey(ScriptLoader.cda(102164)) && levels != null) {
						row.lastLevel = AssemblyLoader.ccv(163184);
						foreach (string key in levels.Keys) {
							if (RuntimeServices.ToBool(levels[key])) {
								row.currentLevel = NullSettings.ToInt(key);
								if (row.currentLevel <= row.stage) {
									continue;
								}
								if (row.lastLevel < AssemblyLoader.ccv(163188) && row.currentLevel > GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
									string[] nextArgs = new string[AssemblyLoader.ccv(163192)];
									nextArgs[AssemblyLoader.ccv(163196)] = (row.currentLevel + AssemblyLoader.ccv(163200)).ToString();
									row.countText.SetCode(ScriptLoader.cda(202842), nextArgs);
									row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163204) != 0);
									break;
								}
								if (row.currentLevel <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
									string[] readyArgs = new string[AssemblyLoader.ccv(163208)];
									readyArgs[AssemblyLoader.ccv(163212)] = (row.currentLevel + AssemblyLoader.ccv(163216)).ToString();
									row.countText.SetCode(ScriptLoader.cda(202842), readyArgs);
									row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163220) != 0);
								}
								row.lastLevel = row.currentLevel;
							}
						}
					}
				}
			}
			// Whatever the mode, the action button requests the purchase through
			// PurchaseRequestAction.
			row.actionButton.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(new DFPackagesPanel.PurchaseRequestAction(this, row).RequestPurchase));
			packageView.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163224) != 0);
			tierView.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163228) != 0);
		}
	}

	/// <summary>
	/// Opens the tier reward panel for a package, or only the reward-list overlay when its tier
	/// detail has no max-tier key. refreshData is kept in TierSelection, so whichever of the apply
	/// or close actions runs first can redraw the list with it. The pool is reset and tinted, with
	/// ApplyTierRequest as the tween's callback, and the lobby gets the close and closed handlers.
	/// </summary>
	private void ShowTierRewards(Dictionary<string, object> package, int tier, float seconds, string title, Dictionary<string, object> refreshData) {
		DFPackagesPanel.TierSelection selection = new DFPackagesPanel.TierSelection();
		selection.tierData = refreshData;
		// Returns before anything changes when the package or its tier detail is missing.
		if (RuntimeServices.EqualityOperator(package, null)) {
			return;
		}
		Dictionary<string, object> tierDetail = null;
		if (package.ContainsKey(ScriptLoader.cda(102164))) {
			tierDetail = (package[ScriptLoader.cda(102164)] as Dictionary<string, object>);
		}
		if (RuntimeServices.EqualityOperator(tierDetail, null)) {
			return;
		}
		if (!tierDetail.ContainsKey(ScriptLoader.cda(202607))) {
			DFOverlay.GetInstance().ShowRewardList(title, MathUtil.GetRewards(tierDetail), null);
		} else {
			selection.hasOpened = AssemblyLoader.ccv(163232) != 0;
			itemPool.__n7f5465b4bea12e7c94f8ff2e();
			itemPool.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(163236), AssemblyLoader.ccv(163240), AssemblyLoader.ccv(163244), AssemblyLoader.ccv(163248)), AssemblyLoader.uiy(163252)), AssemblyLoader.ccv(163256), AssemblyLoader.ccv(163260) != 0, new CompilerGenerated.VoidCallback(new DFPackagesPanel.TierPanelApplyAction(this, selection).ApplyTierRequest));
			selection.tierPanel = lobbyMaster.__n2fa1b377bf67309f65e5e7bc();
			selection.tierPanel.ShowBranchTiers(package, tier, seconds, title);
			lobbyMaster.__n4ff41ff56dd37f40c7b22378(new CompilerGenerated.VoidCallback(new DFPackagesPanel.TierPanelCloseAction(this, selection).CloseTierRequest), new CompilerGenerated.ListCallback(new DFPackagesPanel.TierPanelClosedHandler(selection).OnTierClosed));
		}
	}

	/// <summary>
	/// Same flow as ShowTierRewards, but it always opens the level view through ShowBranchLevels.
	/// Its RewardSelection is shared by its apply, close and closed handlers.
	/// </summary>
	private void ShowLevelRewards(Dictionary<string, object> package, int level, string title, Dictionary<string, object> refreshData) {
		Dictionary<string, object> levelDetail;
		DFPackagesPanel.RewardSelection selection = new DFPackagesPanel.RewardSelection();
		selection.rewardData = refreshData;
		if (RuntimeServices.EqualityOperator(package, null)) {
			return;
		}
		levelDetail = null;
		if (package.ContainsKey(ScriptLoader.cda(102164))) {
			levelDetail = (package[ScriptLoader.cda(102164)] as Dictionary<string, object>);
		}
		if (RuntimeServices.EqualityOperator(levelDetail, null)) {
			return;
		}
		selection.hasOpened = AssemblyLoader.ccv(163264) != 0;
		itemPool.__n7f5465b4bea12e7c94f8ff2e();
		itemPool.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(163268), AssemblyLoader.ccv(163272), AssemblyLoader.ccv(163276), AssemblyLoader.ccv(163280)), AssemblyLoader.uiy(163284)), AssemblyLoader.ccv(163288), AssemblyLoader.ccv(163292) != 0, new CompilerGenerated.VoidCallback(new DFPackagesPanel.RewardPanelApplyAction(selection, this).ApplyRewardRequest));
		selection.rewardPanel = lobbyMaster.__n2fa1b377bf67309f65e5e7bc();
		selection.rewardPanel.ShowBranchLevels(package, level, title);
		lobbyMaster.__n4ff41ff56dd37f40c7b22378(new CompilerGenerated.VoidCallback(new DFPackagesPanel.RewardPanelCloseAction(selection, this).CloseRewardRequest), new CompilerGenerated.ListCallback(new DFPackagesPanel.RewardPanelClosedHandler(selection).OnRewardClosed));
	}

	/// <summary>
	/// Checks and starts a package purchase. A product id is required, along with either a price
	/// key or a price not below a bound; otherwise an info message is shown and nothing is sent.
	/// The flag key sets forceRefresh, which PackagesLoadedHandler uses to sum level rewards.
	/// </summary>
	private void PurchasePackage(Dictionary<string, object> package) {
		DFPackagesPanel.PackageRequest request = new DFPackagesPanel.PackageRequest();
		request.requestData = package;
		string productId = null;
		string priceKey = null;
		int price = AssemblyLoader.ccv(163296);
		request.forceRefresh = AssemblyLoader.ccv(163300) != 0;
		if (request.requestData.ContainsKey(ScriptLoader.cda(192738))) {
			productId = (request.requestData[ScriptLoader.cda(192738)] as string);
		}
		if (request.requestData.ContainsKey(ScriptLoader.cda(100368))) {
			priceKey = (request.requestData[ScriptLoader.cda(100368)] as string);
		}
		if (request.requestData.ContainsKey(ScriptLoader.cda(100390))) {
			price = NullSettings.ToInt((request.requestData[ScriptLoader.cda(100390)]), AssemblyLoader.ccv(163304));
		}
		if (request.requestData.ContainsKey(ScriptLoader.cda(22465))) {
			request.forceRefresh = NullSettings.ToInt((request.requestData[ScriptLoader.cda(22465)])) == AssemblyLoader.ccv(163308);
		}
		if (productId == null || (priceKey == null && price < AssemblyLoader.ccv(163312))) {
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(117371), new string[AssemblyLoader.ccv(163316)], null);
			return;
		}
		// The countdown raised here is ticked in PackagesLoadedHandler's error branch and in its
		// reward branches.
		DFOverlay.GetInstance().IncreaseCountdown();
		ScriptState.GetInstance().__n2f0fd1e89b8de1d57292742e(productId, priceKey, new CompilerGenerated.ResultCallback(new DFPackagesPanel.PackagesLoadedHandler(this, request).OnPackagesLoaded));
	}

	/// <summary>
	/// Wraps RewardsLoader. Every call builds a new generator, so StartCoroutine gets a fresh
	/// enumerator.
	/// </summary>
	private System.Collections.IEnumerator LoadRewards(int fromIndex, int toIndex, Dictionary<string, object> data) {
		return new DFPackagesPanel.RewardsLoader(fromIndex, toIndex, data, this).GetEnumerator();
	}

	/// <summary>
	/// Wraps TierLoader in the same way, passing the purchase data, tier, seconds, title and
	/// fetched data through unchanged.
	/// </summary>
	private System.Collections.IEnumerator LoadTierRewards(int fromIndex, int toIndex, Dictionary<string, object> data, int tier, float seconds, string name, Dictionary<string, object> detail) {
		return new DFPackagesPanel.TierLoader(fromIndex, toIndex, data, tier, seconds, name, detail, this).GetEnumerator();
	}

	/// <summary>
	/// Reads x, y, z and w from a layout entry over default values. A fifth key, when present,
	/// overrides z, which BindRow uses as a width or size. y is then lowered by the sprite height
	/// and x shifted as the banner is; for example, with a 300-pixel-high sprite, a layout y of 40
	/// becomes −260.
	/// </summary>
	private Vector4 ReadRect(Dictionary<string, object> layout, Sprite sprite) {
		Vector4 rect = new Vector4(AssemblyLoader.ccv(163320), AssemblyLoader.ccv(163324), AssemblyLoader.ccv(163328), AssemblyLoader.ccv(163332));
		if (layout.ContainsKey(ScriptLoader.cda(98767))) {
			rect.x = NullSettings.ToFloat((layout[ScriptLoader.cda(98767)]));
		}
		if (layout.ContainsKey(ScriptLoader.cda(98770))) {
			rect.y = NullSettings.ToFloat((layout[ScriptLoader.cda(98770)]));
		}
		if (layout.ContainsKey(ScriptLoader.cda(3395))) {
			rect.z = NullSettings.ToFloat((layout[ScriptLoader.cda(3395)]));
		}
		if (layout.ContainsKey(ScriptLoader.cda(98773))) {
			rect.w = NullSettings.ToFloat((layout[ScriptLoader.cda(98773)]));
		}
		if (layout.ContainsKey(ScriptLoader.cda(98776))) {
			rect.z = NullSettings.ToFloat((layout[ScriptLoader.cda(98776)]));
		}
		rect.y = rect.y - sprite.rect.height;
		rect.x = rect.x + (__nabaf3907d9d8ae0f0abff3e5().x - sprite.rect.width) / AssemblyLoader.uiy(163336);
		return rect;
	}

	/// <summary>
	/// r, g and b are divided by a set scale while a is taken as given, so layouts give the colour
	/// channels and alpha on different scales. Missing keys keep the default colour.
	/// </summary>
	private Color ReadColor(Dictionary<string, object> layout) {
		Color color = new Color(AssemblyLoader.ccv(163340), AssemblyLoader.ccv(163344), AssemblyLoader.ccv(163348));
		if (layout.ContainsKey(ScriptLoader.cda(3413))) {
			color.r = NullSettings.ToFloat((layout[ScriptLoader.cda(3413)])) / AssemblyLoader.uiy(163352);
		}
		if (layout.ContainsKey(ScriptLoader.cda(3410))) {
			color.g = NullSettings.ToFloat((layout[ScriptLoader.cda(3410)])) / AssemblyLoader.uiy(163356);
		}
		if (layout.ContainsKey(ScriptLoader.cda(179638))) {
			color.b = NullSettings.ToFloat((layout[ScriptLoader.cda(179638)])) / AssemblyLoader.uiy(163360);
		}
		if (layout.ContainsKey(ScriptLoader.cda(3401))) {
			color.a = NullSettings.ToFloat((layout[ScriptLoader.cda(3401)]));
		}
		return color;
	}

	/// <summary>
	/// Returns null when the package or its reward section is missing or is not a dictionary.
	/// Otherwise it returns the section as MathUtil.GetRewards converts it.
	/// </summary>
	private Dictionary<string, object>[] GetRewards(Dictionary<string, object> package) {
		if (RuntimeServices.EqualityOperator(package, null) || !package.ContainsKey(ScriptLoader.cda(102164))) {
			return null;
		}
		Dictionary<string, object> rewards = (package[ScriptLoader.cda(102164)] as Dictionary<string, object>);
		return !RuntimeServices.EqualityOperator(rewards, null) ? MathUtil.GetRewards(rewards) : null;
	}

	/// <summary>
	/// Chooses the URL for the current language, then the fallback key, and returns null when the
	/// section or both entries are missing. The URL is also the key in sprites and
	/// pendingDownloads.
	/// </summary>
	private string GetImageUrl(Dictionary<string, object> package) {
		string url = null;
		if (package.ContainsKey(ScriptLoader.cda(103343))) {
			Dictionary<string, object> images = (package[ScriptLoader.cda(103343)] as Dictionary<string, object>);
			if (images != null) {
				string language = Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a();
				if (images.ContainsKey(language)) {
					url = (images[language] as string);
				} else if (images.ContainsKey(ScriptLoader.cda(1291))) {
					url = (images[ScriptLoader.cda(1291)] as string);
				}
			}
		}
		return url;
	}

	/// <summary>
	/// Chooses a title the same way GetImageUrl chooses a URL. When none is found it uses a
	/// localized default string.
	/// </summary>
	private string GetTitle(Dictionary<string, object> package) {
		string title = null;
		if (package.ContainsKey(ScriptLoader.cda(202891))) {
			Dictionary<string, object> titles = (package[ScriptLoader.cda(202891)] as Dictionary<string, object>);
			string language = Localizer.GetInstance().__ne7cf46a078fed4fafd0b5e3a();
			if (titles != null) {
				if (titles.ContainsKey(language)) {
					title = (titles[language] as string);
				} else if (titles.ContainsKey(ScriptLoader.cda(1291))) {
					title = (titles[ScriptLoader.cda(1291)] as string);
				}
			}
		}
		if (title == null) {
			title = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(202902));
		}
		return title;
	}

	/// <summary>
	/// A non-empty price key takes priority, and its text is read from ScriptState. Otherwise a
	/// numeric price above a bound is formatted with a localized pattern, and a lower price gives
	/// an empty string. Without either key, or when ScriptState returns null, a fixed fallback
	/// string is returned.
	/// </summary>
	private string GetPriceText(Dictionary<string, object> package) {
		string text = null;
		string priceKey = null;
		if (package.ContainsKey(ScriptLoader.cda(100368))) {
			priceKey = (package[ScriptLoader.cda(100368)] as string);
		}
		if (!string.IsNullOrEmpty(priceKey)) {
			text = ScriptState.GetInstance().__n084fed08b978af4d7d196a74(priceKey);
		} else if (package.ContainsKey(ScriptLoader.cda(100390))) {
			int price = NullSettings.ToInt((package[ScriptLoader.cda(100390)]), AssemblyLoader.ccv(163364));
			if (price > AssemblyLoader.ccv(163368)) {
				text = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(202957)), price);
			} else {
				text = string.Empty;
			}
		}
		return text != null ? text : ScriptLoader.cda(98785);
	}

	/// <summary>
	/// Returns either an explicit original price, when the base value is below a bound and a
	/// positive one is given, or the current price text with its first number scaled back by the
	/// price ratio.
	/// </summary>
	private string GetOriginalPriceText(Dictionary<string, object> package) {
		float ratioBase = AssemblyLoader.ccv(163372);
		if (package.ContainsKey(ScriptLoader.cda(103382))) {
			ratioBase = NullSettings.ToFloat((package[ScriptLoader.cda(103382)]), (float) AssemblyLoader.ccv(163376));
		}
		if (!(ratioBase >= AssemblyLoader.ccv(163380)) && package.ContainsKey(ScriptLoader.cda(202992))) {
			int originalPrice = NullSettings.ToInt((package[ScriptLoader.cda(202992)]), AssemblyLoader.ccv(163384));
			if (originalPrice > AssemblyLoader.ccv(163388)) {
				return string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(202957)), originalPrice);
			}
		}
		int productKey = AssemblyLoader.ccv(163392);
		if (package.ContainsKey(ScriptLoader.cda(203027))) {
			productKey = NullSettings.ToInt((package[ScriptLoader.cda(203027)]));
		}
		// ratio divides a ScriptState value for the product key by the definition's base value.
		float price = ScriptState.GetInstance().__ne52d9c508c502347344d8c07(productKey);
		float ratio = price / ratioBase;
		string text = GetPriceText(package);
		// When the text contains any of five markers, one string is removed and a second is
		// replaced with the first before matching. This changes how the number appears to the
		// regex.
		if (text.IndexOf(ScriptLoader.cda(98792)) >= AssemblyLoader.ccv(163396) || text.IndexOf(ScriptLoader.cda(98795)) >= AssemblyLoader.ccv(163400) || text.IndexOf(ScriptLoader.cda(98802)) >= AssemblyLoader.ccv(163404) || text.IndexOf(ScriptLoader.cda(98805)) >= AssemblyLoader.ccv(163408) || text.IndexOf(ScriptLoader.cda(98808)) >= AssemblyLoader.ccv(163412)) {
			text = text.Replace(ScriptLoader.cda(98815), string.Empty).Replace(ScriptLoader.cda(98818), ScriptLoader.cda(98815));
		}
		float amount = AssemblyLoader.ccv(163416);
		string pattern = ScriptLoader.cda(98821);
		// The first match's group is read with float.Parse, which follows the current culture.
		MatchCollection matches = Regex.Matches(text, pattern);
		if (matches != null && matches.Count > AssemblyLoader.ccv(163420)) {
			amount = float.Parse(matches[AssemblyLoader.ccv(163424)].Groups[AssemblyLoader.ccv(163428)].Value);
		}
		float originalAmount = amount;
		// Only a ratio above the bound divides the amount; for example, an amount of 90 with a
		// ratio of 0.9 gives 100. A ratio at or below the bound leaves the amount unchanged.
		if (!(ratio <= AssemblyLoader.ccv(163432))) {
			originalAmount /= ratio;
		}
		if (matches != null && matches.Count > AssemblyLoader.ccv(163436)) {
			// Replace swaps every occurrence of the matched text, not only the first, for the
			// rounded amount written in the given format.
			return (text.Replace(matches[AssemblyLoader.ccv(163440)].Groups[AssemblyLoader.ccv(163444)].Value, Mathf.Round(originalAmount).ToString(ScriptLoader.cda(20255))));
		} else {
			return text;
		}
	}

	/// <summary>
	/// discount = set value − (int)(ratio × factor), clamped at both ends. The int cast truncates
	/// toward zero, so a product of 79.6 becomes 79 before the subtraction.
	/// </summary>
	private int GetDiscountPercent(Dictionary<string, object> package) {
		float ratioBase = AssemblyLoader.ccv(163448);
		if (package.ContainsKey(ScriptLoader.cda(103382))) {
			ratioBase = NullSettings.ToFloat((package[ScriptLoader.cda(103382)]));
		}
		int productKey = AssemblyLoader.ccv(163452);
		if (package.ContainsKey(ScriptLoader.cda(203027))) {
			productKey = NullSettings.ToInt((package[ScriptLoader.cda(203027)]));
		}
		float price = ScriptState.GetInstance().__ne52d9c508c502347344d8c07(productKey);
		float ratio = price / ratioBase;
		int percent = ((int) (ratio * AssemblyLoader.ccv(163456)));
		int discount = AssemblyLoader.ccv(163460) - percent;
		if (discount < AssemblyLoader.ccv(163464)) {
			discount = AssemblyLoader.ccv(163468);
		}
		if (discount >= AssemblyLoader.ccv(163472)) {
			discount = AssemblyLoader.ccv(163476);
		}
		return discount;
	}

	/// <summary>
	/// Does all its work when called. For each definition with an image URL, it decodes the cached
	/// file first unless refresh is set, then starts ImageLoader. The returned enumerator is empty.
	/// </summary>
	public virtual System.Collections.IEnumerator __nfa58bada1a02110462585885(Dictionary<string, object> data, bool refresh) {
		if (data.ContainsKey(ScriptLoader.cda(184140))) {
			Dictionary<string, object> definitions = (data[ScriptLoader.cda(184140)] as Dictionary<string, object>);
			if (definitions != null) {
				List<string> keys = new List<string>(definitions.Keys);
				for (int i = AssemblyLoader.ccv(163480); i < keys.Count; i += AssemblyLoader.ccv(163492)) {
					Dictionary<string, object> definition = (definitions[keys[i]] as Dictionary<string, object>);
					string imageUrl = GetImageUrl(definition);
					if (!string.IsNullOrEmpty(imageUrl)) {
						if (!refresh) {
							// The cache path is derived from the URL. When that file exists it is
							// decoded at once, so a cached banner does not have to wait for
							// ImageLoader.
							string cachePath = CacheCleaner.GetCachePath(imageUrl, AssemblyLoader.ccv(163484) != 0);
							if (File.Exists(cachePath)) {
								__nbfce63de1d968e6fe96eeff1(DownloadSprite(imageUrl, cachePath, AssemblyLoader.ccv(163488) != 0));
							}
						}
						__nbfce63de1d968e6fe96eeff1(LoadImage(imageUrl, refresh));
					}
				}
			}
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}

	private System.Collections.IEnumerator DownloadSprite(string url, string cachePath, bool useCache) {
		return new DFPackagesPanel.SpriteDownloader(url, cachePath, useCache, this).GetEnumerator();
	}

	private System.Collections.IEnumerator LoadImage(string packageId, bool force) {
		return new DFPackagesPanel.ImageLoader(packageId, force, this).GetEnumerator();
	}

	/// <summary>
	/// Items drop their sprites through ClearItemSprite before the sprites and their textures are
	/// destroyed, so no item still points at a destroyed sprite. sprites is then empty, so the next
	/// BuildRows lists no package until its image loads again.
	/// </summary>
	public override void ReleaseResources() {
		itemPool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.ObjectCallback(this.ClearItemSprite));
		List<string> keys = new List<string>(sprites.Keys);
		for (int i = AssemblyLoader.ccv(163496); i < keys.Count; i += AssemblyLoader.ccv(163500)) {
			UnityEngine.Object.Destroy(sprites[keys[i]].texture);
			UnityEngine.Object.Destroy(sprites[keys[i]]);
		}
		sprites.Clear();
	}

	public virtual void HidePanel() {
		this.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163504) != 0);
	}

	/// <summary>
	/// Closes through lobbyMaster only when TouchInput's check on the close button passes.
	/// </summary>
	public virtual void HandleClose() {
		if (TouchInput.__n4bf5122f344554c53bde2ebb(((JObject)closeButton))) {
			lobbyMaster.__nd10c8375d0a88efd1bb0fa1a();
		}
	}

	internal void OpenHelpUrl() {
		Application.OpenURL(ScriptLoader.cda(98854));
	}

	internal void CloseLobby() {
		lobbyMaster.__nd10c8375d0a88efd1bb0fa1a();
	}

	internal void SetPanelActive() {
		this.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163508) != 0);
	}

	internal void SetItemActive(JObject item) {
		item.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163512) != 0);
	}

	internal void OpenShop() {
		lobbyMaster.RefreshVipStatus();
	}

	/// <summary>
	/// Network callback. An error or any status other than the expected one closes through
	/// lobbyMaster. Success stores the response in GameSession, ticks the overlay countdown and
	/// redraws the list from the response.
	/// </summary>
	internal void OnPurchaseConfirmed(object error, int status, Dictionary<string, object> response) {
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(163516)) {
			lobbyMaster.__nd10c8375d0a88efd1bb0fa1a();
		} else {
			GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(response);
			DFOverlay.GetInstance().TickCountdown();
			ShowPackages(response, AssemblyLoader.ccv(163520) != 0);
		}
	}

	/// <summary>
	/// Clears the sprite of every item, unlike SpriteClearAction, which clears only items showing
	/// one given sprite.
	/// </summary>
	internal void ClearItemSprite(JObject item) {
		JSimpleSprite image = ((JSimpleSprite)item.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(203058)));
		image.GetSpriteRenderer().sprite = null;
	}

	/// <summary>
	/// Per-bind state for one row, shared by that bind's detail, timer and purchase handlers.
	/// PurchaseResultHandler updates it after a purchase and writes tierIndex, remainingSeconds and
	/// stage back into owner.rows.
	/// </summary>
	[Serializable]
	internal sealed class PackageRow {
		internal Dictionary<string, object> rowData;

		/// <summary>
		/// Index into the tier array in timed mode. The count text shows it plus a value.
		/// </summary>
		internal int tierIndex;

		/// <summary>
		/// Seconds until the action returns; a value above the bound shows the countdown instead of
		/// the button.
		/// </summary>
		internal float remainingSeconds;

		/// <summary>
		/// Below a bound the row is in timed mode; otherwise it is in level mode, and levels at or
		/// below stage count as completed.
		/// </summary>
		internal int stage;

		internal string packageTitle;

		internal int maxTier;

		internal Dictionary<string, object> tierDetail;

		/// <summary>
		/// The tier or level whose rewards the row's reward item shows; null sets the item to its
		/// other state.
		/// </summary>
		internal Dictionary<string, object> selectedTier;

		internal int currentLevel;

		internal int completedCount;

		/// <summary>
		/// The previous level a scan passed. A level above the session value is chosen only while
		/// this is below a bound.
		/// </summary>
		internal int lastLevel;

		internal JDynamicText detailText;

		internal DFRewardItem rewardItem;

		internal JDynamicText countText;

		internal DFButton2 actionButton;

		internal JObject timerRoot;

		internal JTimer countdown;

		/// <summary>
		/// Index into owner.rows; it is the same value BindRow received.
		/// </summary>
		internal int rowIndex;

		public PackageRow() {
		}

	}

	/// <summary>
	/// State shared by one tier view's apply, close and closed handlers. hasOpened guards the
	/// redraw with tierData, and tierPanel is the panel the close handlers act on.
	/// </summary>
	[Serializable]
	internal sealed class TierSelection {
		internal bool hasOpened;

		internal DFRewardTierPanel tierPanel;

		internal Dictionary<string, object> tierData;

		public TierSelection() {
		}

	}

	/// <summary>
	/// Same role as TierSelection for the level view that ShowLevelRewards opens.
	/// </summary>
	[Serializable]
	internal sealed class RewardSelection {
		internal bool hasOpened;

		internal DFRewardTierPanel rewardPanel;

		internal Dictionary<string, object> rewardData;

		public RewardSelection() {
		}

	}

	/// <summary>
	/// Purchase input passed on to PackagesLoadedHandler: the package definition and the
	/// forceRefresh flag.
	/// </summary>
	[Serializable]
	internal sealed class PackageRequest {
		internal bool forceRefresh;

		internal Dictionary<string, object> requestData;

		public PackageRequest() {
		}

	}

	/// <summary>
	/// Lets the close handlers of the tier view TierLoader opens reach that panel.
	/// </summary>
	[Serializable]
	internal sealed class TierPanelHolder {
		internal DFRewardTierPanel panel;

		public TierPanelHolder() {
		}

	}

	/// <summary>
	/// Holds the sprite being replaced, so that SpriteClearAction compares against that exact
	/// object.
	/// </summary>
	[Serializable]
	internal sealed class SpriteHolder {
		internal Sprite sprite;

		public SpriteHolder() {
		}

	}

	/// <summary>
	/// One ImageLoader request. packageId here holds the image URL, and OnDownloaded reads
	/// isCancelled.
	/// </summary>
	[Serializable]
	internal sealed class PendingDownload {
		internal string packageId;

		internal bool isCancelled;

		public PendingDownload() {
		}

	}

	/// <summary>
	/// GameSession values read before and after a purchase response was applied, plus the response
	/// itself, passed on to the fetch and loader steps.
	/// </summary>
	[Serializable]
	internal sealed class ProgressState {
		internal int startIndex;

		internal int endIndex;

		internal Dictionary<string, object> resultData;

		public ProgressState() {
		}

	}

	[Serializable]
	internal sealed class RefreshAfterCloseAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRow row;

		public RefreshAfterCloseAction(DFPackagesPanel owner, DFPackagesPanel.PackageRow row) {
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// Closes the confirm message first, then starts the purchase with this row's definition.
		/// </summary>
		public void RefreshAfterClose() {
			DFOverlay.GetInstance().CloseMessage();
			owner.PurchasePackage(row.rowData);
		}

	}

	[Serializable]
	internal sealed class ConfirmDialogAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRow row;

		public ConfirmDialogAction(DFPackagesPanel owner, DFPackagesPanel.PackageRow row) {
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// Confirm dialog that takes the price text as its argument. Confirming runs
		/// RefreshAfterClose; no cancel handler is given.
		/// </summary>
		public void ShowConfirm() {
			DFOverlay overlay = DFOverlay.GetInstance();
			string code = ScriptLoader.cda(203099);
			string[] args = new string[AssemblyLoader.ccv(163524)];
			args[AssemblyLoader.ccv(163528)] = owner.GetPriceText(row.rowData);
			overlay.__n68bb2b3aada0988d8fa83885(code, args, new CompilerGenerated.VoidCallback(new DFPackagesPanel.RefreshAfterCloseAction(owner, row).RefreshAfterClose), (Boo.Lang.ICallable)null);
		}

	}

	[Serializable]
	internal sealed class DetailAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRow row;

		public DetailAction(DFPackagesPanel owner, DFPackagesPanel.PackageRow row) {
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// Packages whose flag key matches a set value open the level view; all others open the
		/// tier view. Both get fixed tier or level values and no refresh data, so closing them does
		/// not redraw the list.
		/// </summary>
		public void ShowDetail() {
			if (row.rowData.ContainsKey(ScriptLoader.cda(22465))) {
				if (NullSettings.ToInt((row.rowData[ScriptLoader.cda(22465)])) == AssemblyLoader.ccv(163532)) {
					owner.ShowLevelRewards(row.rowData, AssemblyLoader.ccv(163536), owner.GetTitle(row.rowData), null);
					return;
				}
			}
			owner.ShowTierRewards(row.rowData, AssemblyLoader.ccv(163540), AssemblyLoader.ccv(163544), owner.GetTitle(row.rowData), null);
		}

	}

	[Serializable]
	internal sealed class RetryOpenAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRow row;

		public RetryOpenAction(DFPackagesPanel owner, DFPackagesPanel.PackageRow row) {
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// Reopens the reward view that matches the row's mode, with the row's own tier index,
		/// remaining seconds and stage.
		/// </summary>
		public void RetryOpen() {
			if (row.stage < AssemblyLoader.ccv(163548)) {
				owner.ShowTierRewards(row.rowData, row.tierIndex, row.remainingSeconds, row.packageTitle, null);
			} else {
				owner.ShowLevelRewards(row.rowData, row.stage, row.packageTitle, null);
			}
		}

	}

	[Serializable]
	internal sealed class TierTimerHandler {
		internal DFPackagesPanel.PackageRow row;

		public TierTimerHandler(DFPackagesPanel.PackageRow row) {
			this.row = row;
		}

		/// <summary>
		/// Only a call that reports the countdown finished acts. It sets the timer and action
		/// button to their end states and removes itself so it runs once.
		/// </summary>
		public void OnTimerElapsed(object sender, bool finished) {
			if (finished) {
				row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163552) != 0);
				row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163556) != 0);
				row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163560) != 0);
				row.countdown.SetCallback((Boo.Lang.ICallable)null);
			}
		}

	}

	[Serializable]
	internal sealed class TierTimerResetHandler {
		internal DFPackagesPanel.PackageRow row;

		public TierTimerResetHandler(DFPackagesPanel.PackageRow row) {
			this.row = row;
		}

		/// <summary>
		/// Same steps as TierTimerHandler. PurchaseResultHandler sets this one after a purchase
		/// instead of at bind time.
		/// </summary>
		public void OnTimerReset(object sender, bool finished) {
			if (finished) {
				row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163564) != 0);
				row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163568) != 0);
				row.countdown.SetCallback((Boo.Lang.ICallable)null);
				row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163572) != 0);
			}
		}

	}

	[Serializable]
	internal sealed class PurchaseResultHandler {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRow row;

		public PurchaseResultHandler(DFPackagesPanel owner, DFPackagesPanel.PackageRow row) {
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// Purchase result for a tier row; it updates the bound item in place instead of rebuilding
		/// the list. The countdown is ticked first. On failure the network message is shown and the
		/// row is left unchanged.
		/// </summary>
		public void OnPurchased(object error, int status, Dictionary<string, object> response) {
			DFOverlay.GetInstance().TickCountdown();
			if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(163576)) {
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(163580)], null);
				return;
			}
			Dictionary<string, object> rewards = null;
			// Granted rewards go to the overlay, merged with the rest of the response.
			if (response.ContainsKey(ScriptLoader.cda(179641))) {
				rewards = (response[ScriptLoader.cda(179641)] as Dictionary<string, object>);
				if (rewards != null) {
					DFOverlay.GetInstance().HandleBatchResponse(MathUtil.MergeRewards(rewards, response), ScriptLoader.cda(21232), null);
				}
			}
			// The response's tier index replaces the row's value, then selectedTier is worked out
			// again from the tier detail.
			if (response.ContainsKey(ScriptLoader.cda(203152))) {
				row.tierIndex = NullSettings.ToInt((response[ScriptLoader.cda(203152)]));
			}
			row.selectedTier = null;
			Dictionary<string, object> levels = null;
			if (row.tierDetail != null) {
				if (row.tierDetail.ContainsKey(ScriptLoader.cda(202607))) row.maxTier = NullSettings.ToInt((row.tierDetail[ScriptLoader.cda(202607)]));
				if (row.tierDetail.ContainsKey(ScriptLoader.cda(102164))) {
					if (row.stage < AssemblyLoader.ccv(163584)) {
						Dictionary<string, object>[] tiers = (row.tierDetail[ScriptLoader.cda(102164)] as Dictionary<string, object>[]);
						if (tiers != null) {
							if (row.tierIndex < tiers.Length) row.selectedTier = tiers[row.tierIndex]; else row.selectedTier = tiers[tiers.Length - AssemblyLoader.ccv(163588)];
						}
					} else {
						levels = (row.tierDetail[ScriptLoader.cda(102164)] as Dictionary<string, object>);
						if (levels != null) {
							row.lastLevel = AssemblyLoader.ccv(163592);
							row.completedCount = AssemblyLoader.ccv(163596);
							foreach (string key in levels.Keys) {
								if (RuntimeServices.ToBool(levels[key])) {
									row.currentLevel = NullSettings.ToInt(key);
									// Here a level counts as completed when it is at or below the
									// session value rather than stage, because stage is moved to
									// that value below. completedCount is reset first so repeated
									// purchases do not add up.
									if (row.currentLevel <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) row.completedCount = row.completedCount + AssemblyLoader.ccv(163600);
									else {
										if (row.lastLevel < AssemblyLoader.ccv(163604) && row.currentLevel > GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											row.selectedTier = (levels[key] as Dictionary<string, object>);
											break;
										}
										if (row.currentLevel <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
											row.selectedTier = (levels[key] as Dictionary<string, object>);
										}
										row.lastLevel = row.currentLevel;
									}
								}
							}
						}
					}
				}
			}
			Dictionary<string, object> entry = null;
			if (row.stage < AssemblyLoader.ccv(163608)) {
				string[] detailArgs = new string[AssemblyLoader.ccv(163612)];
				detailArgs[AssemblyLoader.ccv(163616)] = row.packageTitle;
				detailArgs[AssemblyLoader.ccv(163620)] = row.tierIndex.ToString();
				detailArgs[AssemblyLoader.ccv(163624)] = (row.maxTier <= AssemblyLoader.ccv(163628) ? ScriptLoader.cda(98785) : row.maxTier.ToString());
				row.detailText.SetCode(ScriptLoader.cda(202616), detailArgs);
				string[] countArgs = new string[AssemblyLoader.ccv(163632)];
				countArgs[AssemblyLoader.ccv(163636)] = (row.tierIndex + AssemblyLoader.ccv(163640)).ToString();
				row.countText.SetCode(ScriptLoader.cda(202744), countArgs);
			} else if (levels != null) {
				string[] detailArgs = new string[AssemblyLoader.ccv(163644)];
				detailArgs[AssemblyLoader.ccv(163648)] = row.packageTitle;
				detailArgs[AssemblyLoader.ccv(163652)] = row.completedCount.ToString();
				detailArgs[AssemblyLoader.ccv(163656)] = levels.Count.ToString();
				row.detailText.SetCode(ScriptLoader.cda(202616), detailArgs);
				if (row.completedCount == levels.Count) {
					row.countText.SetCode(ScriptLoader.cda(202795));
				} else {
					string[] nextArgs = new string[AssemblyLoader.ccv(163660)];
					nextArgs[AssemblyLoader.ccv(163664)] = (row.currentLevel + AssemblyLoader.ccv(163668)).ToString();
					row.countText.SetCode(ScriptLoader.cda(202842), nextArgs);
				}
				// stage takes the session value and is written into the source tier entry. That
				// entry lives inside packageData, so storing packageData in GameSession keeps the
				// new stage.
				row.stage = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a();
				if (owner.rows[row.rowIndex].ContainsKey(ScriptLoader.cda(202371))) {
					entry = (owner.rows[row.rowIndex][ScriptLoader.cda(202371)] as Dictionary<string, object>);
					if (entry != null) {
						entry[ScriptLoader.cda(202270)] = row.stage;
						GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(owner.packageData);
					}
				}
			}
			if (row.selectedTier != null) {
				row.rewardItem.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163672) != 0);
				row.rewardItem.size_scale_ = AssemblyLoader.uiy(163676);
				row.rewardItem.__nbabbe814463230d8abf59ea5(row.selectedTier);
			} else {
				row.rewardItem.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163680) != 0);
			}
			// A new remaining time schedules a local notification that many seconds ahead, and is
			// written into the source entry in the same way.
			if (response.ContainsKey(ScriptLoader.cda(184186))) {
				row.remainingSeconds = NullSettings.ToFloat((response[ScriptLoader.cda(184186)]));
				string pushTitle = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(134435));
				string pushBody = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(203175));
				HiveBinder.send_local_push(pushTitle, pushBody, AssemblyLoader.ccv(163684), (long) row.remainingSeconds);
				if (owner.rows[row.rowIndex].ContainsKey(ScriptLoader.cda(202371))) {
					entry = (owner.rows[row.rowIndex][ScriptLoader.cda(202371)] as Dictionary<string, object>);
					if (entry != null) {
						entry[ScriptLoader.cda(184186)] = row.remainingSeconds;
						GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(owner.packageData);
					}
				}
			}
			if (row.stage < AssemblyLoader.ccv(163688)) {
				if (row.remainingSeconds > AssemblyLoader.ccv(163692)) {
					row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163696) != 0);
					// The countdown restarts from now, with TierTimerResetHandler bringing back
					// the button when it ends.
					row.countdown.SetTargetTime(DateTime.Now.AddSeconds((row.remainingSeconds + AssemblyLoader.ccv(163700))));
					row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163704) != 0);
					row.countdown.SetCallback(new CompilerGenerated.ObjectFlagCallback(new DFPackagesPanel.TierTimerResetHandler(row).OnTimerReset));
				} else {
					row.timerRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163708) != 0);
					row.countdown.SetCallback((Boo.Lang.ICallable)null);
					if (row.tierIndex == row.maxTier) {
						row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163712) != 0);
						row.countText.SetCode(ScriptLoader.cda(202795));
					} else {
						row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163716) != 0);
						row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163720) != 0);
					}
				}
			} else {
				// In level mode, the button's state follows whether every level is completed.
				if (row.completedCount == levels.Count) {
					row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163724) != 0);
					row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163728) != 0);
				} else {
					row.actionButton.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(163732) != 0);
					row.actionButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(163736) != 0);
				}
			}
			// BindRow reads these keys, so any later bind of this row shows the updated tier, time
			// and stage.
			owner.rows[row.rowIndex][ScriptLoader.cda(202328)] = row.tierIndex;
			owner.rows[row.rowIndex][ScriptLoader.cda(202346)] = row.remainingSeconds;
			if (owner.rows[row.rowIndex].ContainsKey(ScriptLoader.cda(202270))) owner.rows[row.rowIndex][ScriptLoader.cda(202270)] = row.stage;
			// After the row is updated, the session takes the response, and the lobby display and
			// currency texts are refreshed.
			GameSession.GetInstance().__n2d37035d29adb13da1bc43a5(ScriptLoader.cda(203230));
			GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
			owner.lobbyMaster.RefreshDisplay();
			owner.RefreshCurrencies();
		}

	}

	[Serializable]
	internal sealed class PurchaseRequestAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRow row;

		public PurchaseRequestAction(DFPackagesPanel owner, DFPackagesPanel.PackageRow row) {
			this.owner = owner;
			this.row = row;
		}

		/// <summary>
		/// Sends the tier purchase with the row's two ids from rows and a reset flag. The countdown
		/// raised here is ticked at the start of OnPurchased.
		/// </summary>
		public void RequestPurchase() {
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().__neda563dc67296b3286dea99a(owner.rows[row.rowIndex][ScriptLoader.cda(1837)] as string, owner.rows[row.rowIndex][ScriptLoader.cda(192953)] as string, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(new DFPackagesPanel.PurchaseResultHandler(owner, row).OnPurchased));
		}

	}

	[Serializable]
	internal sealed class TierPanelApplyAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.TierSelection tierRequest;

		public TierPanelApplyAction(DFPackagesPanel owner, DFPackagesPanel.TierSelection tierRequest) {
			this.owner = owner;
			this.tierRequest = tierRequest;
		}

		/// <summary>
		/// Only with tierData does this redraw the list. hasOpened is tested and reassigned before
		/// ShowPackages, and the close action tests the same flag on the same TierSelection.
		/// </summary>
		public void ApplyTierRequest() {
			if (tierRequest.tierData != null) {
				if (!tierRequest.hasOpened) {
					tierRequest.hasOpened = AssemblyLoader.ccv(163740) != 0;
					owner.ShowPackages(tierRequest.tierData, AssemblyLoader.ccv(163744) != 0);
				}
			}
		}

	}

	[Serializable]
	internal sealed class TierPanelCloseAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.TierSelection request;

		public TierPanelCloseAction(DFPackagesPanel owner, DFPackagesPanel.TierSelection request) {
			this.owner = owner;
			this.request = request;
		}

		/// <summary>
		/// Runs the same guarded redraw as the apply action, then gives the tier panel an action
		/// string and tints the pool with a second tween.
		/// </summary>
		public void CloseTierRequest() {
			if (request.tierData != null) {
				if (!request.hasOpened) {
					request.hasOpened = AssemblyLoader.ccv(163748) != 0;
					owner.ShowPackages(request.tierData, AssemblyLoader.ccv(163752) != 0);
				}
			}
			request.tierPanel.HandleAction(ScriptLoader.cda(20955));
			owner.itemPool.__n7f5465b4bea12e7c94f8ff2e();
			owner.itemPool.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(163756), AssemblyLoader.ccv(163760), AssemblyLoader.ccv(163764), AssemblyLoader.ccv(163768)), AssemblyLoader.uiy(163772)));
		}

	}

	[Serializable]
	internal sealed class TierPanelClosedHandler {
		internal DFPackagesPanel.TierSelection request;

		public TierPanelClosedHandler(DFPackagesPanel.TierSelection request) {
			this.request = request;
		}

		/// <summary>
		/// After the view is closed, the tier panel receives a null action.
		/// </summary>
		public void OnTierClosed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations) {
			request.tierPanel.HandleAction((null as string));
		}

	}

	[Serializable]
	internal sealed class RewardPanelApplyAction {
		internal DFPackagesPanel.RewardSelection request;

		internal DFPackagesPanel owner;

		public RewardPanelApplyAction(DFPackagesPanel.RewardSelection request, DFPackagesPanel owner) {
			this.request = request;
			this.owner = owner;
		}

		/// <summary>
		/// Same guard as ApplyTierRequest, using the level view's RewardSelection.
		/// </summary>
		public void ApplyRewardRequest() {
			if (request.rewardData != null) {
				if (!request.hasOpened) {
					request.hasOpened = AssemblyLoader.ccv(163776) != 0;
					owner.ShowPackages(request.rewardData, AssemblyLoader.ccv(163780) != 0);
				}
			}
		}

	}

	[Serializable]
	internal sealed class RewardPanelCloseAction {
		internal DFPackagesPanel.RewardSelection request;

		internal DFPackagesPanel owner;

		public RewardPanelCloseAction(DFPackagesPanel.RewardSelection request, DFPackagesPanel owner) {
			this.request = request;
			this.owner = owner;
		}

		/// <summary>
		/// Same steps as CloseTierRequest, for the level view.
		/// </summary>
		public void CloseRewardRequest() {
			if (request.rewardData != null) {
				if (!request.hasOpened) {
					request.hasOpened = AssemblyLoader.ccv(163784) != 0;
					owner.ShowPackages(request.rewardData, AssemblyLoader.ccv(163788) != 0);
				}
			}
			request.rewardPanel.HandleAction(ScriptLoader.cda(20955));
			owner.itemPool.__n7f5465b4bea12e7c94f8ff2e();
			owner.itemPool.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(163792), AssemblyLoader.ccv(163796), AssemblyLoader.ccv(163800), AssemblyLoader.ccv(163804)), AssemblyLoader.uiy(163808)));
		}

	}

	[Serializable]
	internal sealed class RewardPanelClosedHandler {
		internal DFPackagesPanel.RewardSelection request;

		public RewardPanelClosedHandler(DFPackagesPanel.RewardSelection request) {
			this.request = request;
		}

		public void OnRewardClosed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations) {
			request.rewardPanel.HandleAction((null as string));
		}

	}

	[Serializable]
	internal sealed class FetchResultHandler {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRequest requestHolder;

		internal DFPackagesPanel.ProgressState progress;

		public FetchResultHandler(DFPackagesPanel owner, DFPackagesPanel.PackageRequest requestHolder, DFPackagesPanel.ProgressState progress) {
			this.owner = owner;
			this.requestHolder = requestHolder;
			this.progress = progress;
		}

		/// <summary>
		/// Data fetch after a package's rewards were shown. A failed fetch becomes a null response,
		/// which is still handed to GameSession. tier and seconds come from the purchase response
		/// held in progress, not from this fetch.
		/// </summary>
		public void OnFetched(object error, int status, Dictionary<string, object> response) {
			if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(163812)) {
				response = null;
			}
			GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(response);
			int tier = AssemblyLoader.ccv(163816);
			float seconds = AssemblyLoader.ccv(163820);
			if (progress.resultData.ContainsKey(ScriptLoader.cda(203152))) {
				tier = NullSettings.ToInt((progress.resultData[ScriptLoader.cda(203152)]));
			}
			if (progress.resultData.ContainsKey(ScriptLoader.cda(184186))) {
				seconds = NullSettings.ToFloat((progress.resultData[ScriptLoader.cda(184186)]));
				string pushTitle = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(134435));
				string pushBody = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(203175));
				// A local notification is scheduled at the purchase's remaining seconds.
				HiveBinder.send_local_push(pushTitle, pushBody, AssemblyLoader.ccv(163824), (long) seconds);
			}
			// A tier purchase with a successful fetch has the next ShowPackages use the other
			// scroll position.
			if (tier > AssemblyLoader.ccv(163828) && seconds > AssemblyLoader.ccv(163832)) {
				if (!RuntimeServices.EqualityOperator(response, null)) {
					owner.restoreScroll = AssemblyLoader.ccv(163836) != 0;
				}
			}
			// When the session values changed, the VIP panel step runs first through a loader.
			// Otherwise the tier view opens directly, the list is redrawn, or, with no data, the
			// lobby closes.
			if (progress.startIndex < progress.endIndex) {
				DFOverlay.GetInstance().TickCountdown();
				if (tier > AssemblyLoader.ccv(163840) && seconds > AssemblyLoader.ccv(163844)) {
					owner.StartCoroutine(owner.LoadTierRewards(progress.startIndex, progress.endIndex, requestHolder.requestData, tier, seconds, owner.GetTitle(requestHolder.requestData), response));
				} else {
					owner.StartCoroutine(owner.LoadRewards(progress.startIndex, progress.endIndex, response));
				}
			} else {
				DFOverlay.GetInstance().TickCountdown();
				if (tier > AssemblyLoader.ccv(163848) && seconds > AssemblyLoader.ccv(163852)) {
					owner.ShowTierRewards(requestHolder.requestData, tier, seconds, owner.GetTitle(requestHolder.requestData), response);
					if (RuntimeServices.EqualityOperator(response, null)) {
						owner.lobbyMaster.__n167fa3bd837a7c1db48f1fdd();
					}
				} else if (RuntimeServices.EqualityOperator(response, null)) {
					owner.lobbyMaster.__nd10c8375d0a88efd1bb0fa1a();
				} else {
					owner.ShowPackages(response, AssemblyLoader.ccv(163856) != 0);
				}
			}
		}

	}

	[Serializable]
	internal sealed class CallbackReadyAction {
		internal DFPackagesPanel.ProgressState progress;

		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRequest requestHolder;

		public CallbackReadyAction(DFPackagesPanel.ProgressState progress, DFPackagesPanel owner, DFPackagesPanel.PackageRequest requestHolder) {
			this.progress = progress;
			this.owner = owner;
			this.requestHolder = requestHolder;
		}

		/// <summary>
		/// Hides the message panels, then fetches data with FetchResultHandler; the countdown
		/// raised here is ticked in OnFetched.
		/// </summary>
		public void OnCallbackReady() {
			DFOverlay.GetInstance().HideMessagePanels();
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().__n92eba72bd612cf1d4846597b(DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(new DFPackagesPanel.FetchResultHandler(owner, requestHolder, progress).OnFetched));
		}

	}

	[Serializable]
	internal sealed class RetryResultHandler {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.ProgressState progress;

		public RetryResultHandler(DFPackagesPanel owner, DFPackagesPanel.ProgressState progress) {
			this.owner = owner;
			this.progress = progress;
		}

		/// <summary>
		/// Same as OnFetched without the tier handling: it runs the rewards loader, closes on no
		/// data, or redraws the list.
		/// </summary>
		public void OnRetried(object error, int status, Dictionary<string, object> response) {
			if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(163860)) {
				response = null;
			}
			GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(response);
			if (progress.startIndex < progress.endIndex) {
				DFOverlay.GetInstance().TickCountdown();
				owner.StartCoroutine(owner.LoadRewards(progress.startIndex, progress.endIndex, response));
			} else if (RuntimeServices.EqualityOperator(response, null)) {
				owner.lobbyMaster.__nd10c8375d0a88efd1bb0fa1a();
			} else {
				DFOverlay.GetInstance().TickCountdown();
				owner.ShowPackages(response, AssemblyLoader.ccv(163864) != 0);
			}
		}

	}

	[Serializable]
	internal sealed class RetryFetchAction {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.ProgressState progress;

		public RetryFetchAction(DFPackagesPanel owner, DFPackagesPanel.ProgressState progress) {
			this.owner = owner;
			this.progress = progress;
		}

		/// <summary>
		/// Same fetch as OnCallbackReady, but the result goes to RetryResultHandler.
		/// </summary>
		public void RetryFetch() {
			DFOverlay.GetInstance().HideMessagePanels();
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().__n92eba72bd612cf1d4846597b(DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(new DFPackagesPanel.RetryResultHandler(owner, progress).OnRetried));
		}

	}

	[Serializable]
	internal sealed class PackagesLoadedHandler {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PackageRequest request;

		public PackagesLoadedHandler(DFPackagesPanel owner, DFPackagesPanel.PackageRequest request) {
			this.owner = owner;
			this.request = request;
		}

		/// <summary>
		/// Handles the purchase response. An error ticks the countdown and shows the network
		/// message. On success it records the sale, applies the response to GameSession and
		/// refreshes the lobby and currencies, then decides how the rewards are shown.
		/// </summary>
		public void OnPackagesLoaded(object error, int status, Dictionary<string, object> response) {
			bool hasTiers;
			DFPackagesPanel.ProgressState progress = new DFPackagesPanel.ProgressState();
			progress.resultData = response;
			if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(163868)) {
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, progress.resultData), new string[AssemblyLoader.ccv(163872)], null);
			} else {
				if (request.requestData != null) {
					if (request.requestData.ContainsKey(ScriptLoader.cda(203027))) {
						// The sale event's value is the ScriptState amount for the product key
						// times a factor, cast to long.
						DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(21206), ScriptLoader.cda(203255), string.Empty, (long) (ScriptState.GetInstance().__ne52d9c508c502347344d8c07(NullSettings.ToInt((request.requestData[ScriptLoader.cda(203027)]))) * AssemblyLoader.ccv(163876)));
					}
				}
				// startIndex and endIndex are read on either side of the session update, so the
				// pair spans what the response changed. Equal values later skip the VIP panel
				// step.
				progress.startIndex = GameSession.GetInstance().__naa885d1d2fc9879a4af1d726();
				GameSession.GetInstance().__n2d37035d29adb13da1bc43a5(ScriptLoader.cda(203230));
				GameSession.GetInstance().__n3d73c0c831c942c1996ca667(progress.resultData);
				owner.lobbyMaster.RefreshDisplay();
				owner.RefreshCurrencies();
				progress.endIndex = GameSession.GetInstance().__naa885d1d2fc9879a4af1d726();
				hasTiers = AssemblyLoader.ccv(163880) != 0;
				Dictionary<string, object> rewards = null;
				Dictionary<string, object> tierRewards = null;
				if (request.requestData.ContainsKey(ScriptLoader.cda(102164))) {
					rewards = (request.requestData[ScriptLoader.cda(102164)] as Dictionary<string, object>);
				}
				if (rewards != null) {
					// A package has tiers when its reward section has a max-tier value above a
					// bound. tierRewards is then the first tier.
					hasTiers = rewards.ContainsKey(ScriptLoader.cda(202607)) && NullSettings.ToInt((rewards[ScriptLoader.cda(202607)])) > AssemblyLoader.ccv(163884);
				}
				if (hasTiers) {
					Dictionary<string, object>[] tiers = null;
					if (rewards.ContainsKey(ScriptLoader.cda(102164))) {
						tiers = (rewards[ScriptLoader.cda(102164)] as Dictionary<string, object>[]);
					}
					if (tiers != null) {
						if (tiers.Length > AssemblyLoader.ccv(163888)) {
							tierRewards = tiers[AssemblyLoader.ccv(163892)];
						}
					}
				}
				// forceRefresh replaces the rewards with their sum over levels up to the session
				// value, stopping at the first key above it. For example, levels 1:{a:10}, 2:{a:5}
				// and 5:{a:7} with a value of 3 give {a:15}. rewards is read here, so the package
				// must have a reward section.
				if (request.forceRefresh) {
					tierRewards = new Dictionary<string, object>();
					Dictionary<string, object> levels = null;
					if (rewards.ContainsKey(ScriptLoader.cda(102164))) {
						levels = (rewards[ScriptLoader.cda(102164)] as Dictionary<string, object>);
						foreach (string key in levels.Keys) {
							int level = NullSettings.ToInt(key);
							if (level <= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a()) {
								Dictionary<string, object> levelRewards = (levels[key] as Dictionary<string, object>);
								foreach (string rewardKey in levelRewards.Keys) {
									if (tierRewards.ContainsKey(rewardKey)) {
										tierRewards[rewardKey] = (NullSettings.ToInt((tierRewards[rewardKey])) + NullSettings.ToInt((levelRewards[rewardKey])));
									} else {
										tierRewards[rewardKey] = NullSettings.ToInt((levelRewards[rewardKey]));
									}
								}
							} else {
								break;
							}
						}
					}
					rewards = tierRewards;
				}
				// There are three outcomes. Tiered rewards go through the overlay, then
				// CallbackReadyAction. Plain rewards go through the overlay, then
				// RetryFetchAction. With nothing to show, the data is fetched straight into
				// OnPurchaseConfirmed, and tiered packages keep the scroll.
				if (hasTiers && tierRewards != null) {
					DFOverlay.GetInstance().TickCountdown();
					DFOverlay.GetInstance().HandleBatchResponse(MathUtil.MergeRewards(tierRewards, progress.resultData), ScriptLoader.cda(21232), new CompilerGenerated.VoidCallback(new DFPackagesPanel.CallbackReadyAction(progress, owner, request).OnCallbackReady));
				} else if (!hasTiers && rewards != null) {
					DFOverlay.GetInstance().TickCountdown();
					DFOverlay.GetInstance().HandleBatchResponse(MathUtil.MergeRewards(rewards, progress.resultData), ScriptLoader.cda(21232), new CompilerGenerated.VoidCallback(new DFPackagesPanel.RetryFetchAction(owner, progress).RetryFetch));
				} else {
					if (hasTiers) owner.restoreScroll = AssemblyLoader.ccv(163896) != 0;
					DFNetwork.GetInstance().__n92eba72bd612cf1d4846597b(DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(owner.OnPurchaseConfirmed));
				}
			}
		}

	}

	[Serializable]
	internal sealed class ErrorCloseAction {
		internal DFPackagesPanel.TierPanelHolder panelHolder;

		internal DFPackagesPanel owner;

		public ErrorCloseAction(DFPackagesPanel.TierPanelHolder panelHolder, DFPackagesPanel owner) {
			this.panelHolder = panelHolder;
			this.owner = owner;
		}

		/// <summary>
		/// Used as the close action of the tier view TierLoader opens: the panel gets the action
		/// string and the pool is tinted back.
		/// </summary>
		public void CloseOnError() {
			panelHolder.panel.HandleAction(ScriptLoader.cda(20955));
			owner.itemPool.__n7f5465b4bea12e7c94f8ff2e();
			owner.itemPool.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.ccv(163900), AssemblyLoader.ccv(163904), AssemblyLoader.ccv(163908), AssemblyLoader.ccv(163912)), AssemblyLoader.uiy(163916)));
		}

	}

	[Serializable]
	internal sealed class ErrorClosedHandler {
		internal DFPackagesPanel.TierPanelHolder panelHolder;

		public ErrorClosedHandler(DFPackagesPanel.TierPanelHolder panelHolder) {
			this.panelHolder = panelHolder;
		}

		public void OnErrorClosed(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations) {
			panelHolder.panel.HandleAction((null as string));
		}

	}

	[Serializable]
	internal sealed class SpriteClearAction {
		internal DFPackagesPanel.SpriteHolder holder;

		public SpriteClearAction(DFPackagesPanel.SpriteHolder holder) {
			this.holder = holder;
		}

		/// <summary>
		/// Clears only items whose sprite is the one being replaced; other items keep theirs.
		/// </summary>
		public void ClearSprite(JObject item) {
			JSimpleSprite image = ((JSimpleSprite)item.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(203058)));
			if ((UnityEngine.Object) image.GetSpriteRenderer().sprite == (UnityEngine.Object) holder.sprite) {
				image.GetSpriteRenderer().sprite = null;
			}
		}

	}

	[Serializable]
	internal sealed class DownloadDoneHandler {
		internal DFPackagesPanel owner;

		internal DFPackagesPanel.PendingDownload pending;

		public DownloadDoneHandler(DFPackagesPanel owner, DFPackagesPanel.PendingDownload pending) {
			this.owner = owner;
			this.pending = pending;
		}

		/// <summary>
		/// The URL leaves pendingDownloads before the status check, so a later load can request it
		/// again. Only two status values lead to decoding the file at path.
		/// </summary>
		public void OnDownloaded(object error, int status, string path) {
			owner.pendingDownloads.Remove(pending.packageId);
			if (status != AssemblyLoader.ccv(163920) && status != AssemblyLoader.ccv(163924)) {
				return;
			}
			if (!pending.isCancelled) {
				owner.__nbfce63de1d968e6fe96eeff1(owner.DownloadSprite(pending.packageId, path, AssemblyLoader.ccv(163928) != 0));
			}
		}

	}

	[Serializable]
	internal sealed class PackagesLoader : Boo.Lang.GenericGenerator<Coroutine> {
		internal string packageId;

		internal DFPackagesPanel owner;

		public PackagesLoader(string packageId, DFPackagesPanel owner) {
			this.packageId = packageId;
			this.owner = owner;
		}

		/// <summary>
		/// Each GetEnumerator call makes a new state machine, so the same loader object can be
		/// started more than once.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
			return new DFPackagesPanel.PackagesLoader.LoaderEnumerator(packageId, owner);
		}

		[Serializable]
		internal sealed class LoaderEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
			internal string entryKey;

			internal string spritePath;

			internal bool isLoaded;

			internal Dictionary<string, object> entryData;

			internal string packageId;

			internal DFPackagesPanel owner;

			public LoaderEnumerator(string packageId, DFPackagesPanel owner) {
				this.packageId = packageId;
				this.owner = owner;
			}

			/// <summary>
			/// The package's banner is decoded from its cache file, when there is one, and
			/// downloaded, as the list's image loading does; once the sprite is there only the
			/// package's own row is listed and the panel is shown.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
				case 0:
					// packageId must be a key of packageDefinitions. entryKey is the image URL,
					// which is the key the wait below checks in sprites.
					entryData = (owner.packageDefinitions[packageId] as Dictionary<string, object>);
					entryKey = owner.GetImageUrl(entryData);
					spritePath = CacheCleaner.GetCachePath(entryKey, false);
					if (File.Exists(spritePath)) {
						owner.__nbfce63de1d968e6fe96eeff1(owner.DownloadSprite(entryKey, spritePath, true));
					}
					owner.__nbfce63de1d968e6fe96eeff1(owner.LoadImage(entryKey, false));
					goto case 1;
				case 1:
					// Yield(1, null) resumes in state 1 on a later frame, so this check repeats
					// until entryKey has a sprite.
					isLoaded = owner.sprites.ContainsKey(entryKey);
					if (!isLoaded) {
						return Yield(1, null);
					}
					// With the id as filter, BuildRows lists just this package and any variant
					// rows of it.
					owner.BuildRows(packageId);
					owner.__naa885d1d2fc9879a4af1d726(true);
					break;
				}
				return false;
			}

		}

	}

	[Serializable]
	internal sealed class RewardsLoader : Boo.Lang.GenericGenerator<Coroutine> {
		internal int fromIndex;

		internal int toIndex;

		internal Dictionary<string, object> data;

		internal DFPackagesPanel owner;

		public RewardsLoader(int fromIndex, int toIndex, Dictionary<string, object> data, DFPackagesPanel owner) {
			this.fromIndex = fromIndex;
			this.toIndex = toIndex;
			this.data = data;
			this.owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
			return new DFPackagesPanel.RewardsLoader.RewardsLoaderEnumerator(fromIndex, toIndex, data, owner);
		}

		[Serializable]
		internal sealed class RewardsLoaderEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
			internal int index;

			internal DFVipPanel vipPanel;

			internal int fromIndex;

			internal int toIndex;

			internal Dictionary<string, object> data;

			internal DFPackagesPanel owner;

			public RewardsLoaderEnumerator(int fromIndex, int toIndex, Dictionary<string, object> data, DFPackagesPanel owner) {
				this.fromIndex = fromIndex;
				this.toIndex = toIndex;
				this.data = data;
				this.owner = owner;
			}

			/// <summary>
			/// The VIP panel shows the exp the purchase added; the data fetched after it is then
			/// taken without redrawing the list, and a failed fetch closes the panel.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
				case 0:
					// Yielding the Coroutine that StartCoroutine returns waits until the VIP
					// panel's coroutine finishes before state 1 runs.
					vipPanel = owner.lobbyMaster.GetVipPanel();
					return Yield(1, owner.StartCoroutine(vipPanel.GenerateCoroutines(fromIndex, toIndex)));
				case 1:
					if (data == null) {
						owner.lobbyMaster.__nd10c8375d0a88efd1bb0fa1a();
					} else {
						owner.UpdateData(data);
					}
					break;
				}
				return false;
			}

		}

	}

	[Serializable]
	internal sealed class TierLoader : Boo.Lang.GenericGenerator<Coroutine> {
		internal int fromIndex;

		internal int toIndex;

		internal Dictionary<string, object> data;

		internal int tier;

		internal float seconds;

		internal string name;

		internal Dictionary<string, object> detail;

		internal DFPackagesPanel owner;

		public TierLoader(int fromIndex, int toIndex, Dictionary<string, object> data, int tier, float seconds, string name, Dictionary<string, object> detail, DFPackagesPanel owner) {
			this.fromIndex = fromIndex;
			this.toIndex = toIndex;
			this.data = data;
			this.tier = tier;
			this.seconds = seconds;
			this.name = name;
			this.detail = detail;
			this.owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
			return new DFPackagesPanel.TierLoader.TierLoaderEnumerator(fromIndex, toIndex, data, tier, seconds, name, detail, owner);
		}

		[Serializable]
		internal sealed class TierLoaderEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
			internal int index;

			internal DFVipPanel vipPanel;

			internal DFPackagesPanel.TierPanelHolder panelHolder;

			internal int fromIndex;

			internal int toIndex;

			internal Dictionary<string, object> data;

			internal int tier;

			internal float seconds;

			internal string name;

			internal Dictionary<string, object> detail;

			internal DFPackagesPanel owner;

			public TierLoaderEnumerator(int fromIndex, int toIndex, Dictionary<string, object> data, int tier, float seconds, string name, Dictionary<string, object> detail, DFPackagesPanel owner) {
				this.fromIndex = fromIndex;
				this.toIndex = toIndex;
				this.data = data;
				this.tier = tier;
				this.seconds = seconds;
				this.name = name;
				this.detail = detail;
				this.owner = owner;
			}

			/// <summary>
			/// The VIP panel shows the exp the purchase added; the data fetched after it is taken
			/// without redrawing the list, and the package's tiers open over it. Closing them puts
			/// the list back (ErrorCloseAction); with no data their handlers are dropped at once, as
			/// FetchResultHandler does.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
				case 0:
					vipPanel = owner.lobbyMaster.GetVipPanel();
					return Yield(1, owner.StartCoroutine(vipPanel.GenerateCoroutines(fromIndex, toIndex)));
				case 1:
					if (detail != null) {
						owner.UpdateData(detail);
					}
					panelHolder = new DFPackagesPanel.TierPanelHolder();
					panelHolder.panel = owner.lobbyMaster.__n2fa1b377bf67309f65e5e7bc();
					// The tiers open with the purchase data, and with the tier and seconds taken
					// from the purchase response.
					panelHolder.panel.ShowBranchTiers(data, tier, seconds, name);
					owner.lobbyMaster.__n4ff41ff56dd37f40c7b22378(new CompilerGenerated.VoidCallback(new DFPackagesPanel.ErrorCloseAction(panelHolder, owner).CloseOnError), new CompilerGenerated.ListCallback(new DFPackagesPanel.ErrorClosedHandler(panelHolder).OnErrorClosed));
					if (detail == null) {
						owner.lobbyMaster.__n167fa3bd837a7c1db48f1fdd();
					}
					break;
				}
				return false;
			}

		}

	}

	[Serializable]
	internal sealed class SpriteDownloader : Boo.Lang.GenericGenerator<WWW> {
		internal string url;

		internal string cachePath;

		internal bool useCache;

		internal DFPackagesPanel owner;

		public SpriteDownloader(string url, string cachePath, bool useCache, DFPackagesPanel owner) {
			this.url = url;
			this.cachePath = cachePath;
			this.useCache = useCache;
			this.owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<WWW> GetEnumerator() {
			return new DFPackagesPanel.SpriteDownloader.SpriteDownloaderEnumerator(url, cachePath, useCache, owner);
		}

		[Serializable]
		internal sealed class SpriteDownloaderEnumerator : Boo.Lang.GenericGeneratorEnumerator<WWW>, IEnumerator {
			internal WWW download;

			internal Texture2D texture;

			internal DFPackagesPanel.SpriteHolder spriteHolder;

			internal string url;

			internal string cachePath;

			internal bool useCache;

			internal DFPackagesPanel owner;

			public SpriteDownloaderEnumerator(string url, string cachePath, bool useCache, DFPackagesPanel owner) {
				this.url = url;
				this.cachePath = cachePath;
				this.useCache = useCache;
				this.owner = owner;
			}

			/// <summary>
			/// Decodes the downloaded file at cachePath into the sprite of url, the size of the
			/// image, as BuildRows and BindRow read it. A cached copy (useCache) is only taken while
			/// url has no sprite yet; a sprite it replaces is first taken off the items still
			/// showing it (ClearSprite), then destroyed with its texture.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
				case 0:
					if (useCache && owner.sprites.ContainsKey(url)) {
						break;
					}
					// WWW reads the local file through a file URL; yielding it waits until the
					// read is done.
					download = new WWW("file://" + cachePath);
					return Yield(1, download);
				case 1:
					texture = download.texture;
					spriteHolder = new DFPackagesPanel.SpriteHolder();
					if (owner.sprites.ContainsKey(url)) {
						spriteHolder.sprite = owner.sprites[url];
						// Pooled items that still show the old sprite are cleared before it is
						// destroyed.
						owner.itemPool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.ObjectCallback(new DFPackagesPanel.SpriteClearAction(spriteHolder).ClearSprite));
						UnityEngine.Object.Destroy(spriteHolder.sprite.texture);
						UnityEngine.Object.Destroy(spriteHolder.sprite);
					}
					// The pivot is at the centre and the scale is 100 pixels per unit. A 640×300
					// texture gives a sprite rect of 640 by 300.
					owner.sprites[url] = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
					break;
				}
				return false;
			}

		}

	}

	[Serializable]
	internal sealed class ImageLoader : Boo.Lang.GenericGenerator<Coroutine> {
		internal string packageId;

		internal bool force;

		internal DFPackagesPanel owner;

		public ImageLoader(string packageId, bool force, DFPackagesPanel owner) {
			this.packageId = packageId;
			this.force = force;
			this.owner = owner;
		}

		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
			return new DFPackagesPanel.ImageLoader.ImageLoaderEnumerator(packageId, force, owner);
		}

		[Serializable]
		internal sealed class ImageLoaderEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator {
			internal DFPackagesPanel.PendingDownload pending;

			internal string packageId;

			internal bool force;

			internal DFPackagesPanel owner;

			public ImageLoaderEnumerator(string packageId, bool force, DFPackagesPanel owner) {
				this.packageId = packageId;
				this.force = force;
				this.owner = owner;
			}

			/// <summary>
			/// Downloads the image at packageId (its URL) into the cache, one download at a time
			/// per URL; forced, the cached copy is not offered to the server. OnDownloaded then
			/// decodes the file.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
				case 0:
					// A URL already in flight stops here; its running download will decode the
					// file.
					if (owner.pendingDownloads.Contains(packageId)) {
						break;
					}
					owner.pendingDownloads.Add(packageId);
					pending = new DFPackagesPanel.PendingDownload();
					pending.packageId = packageId;
					// CacheCleaner.Get receives !force, a zero float and DownloadDoneHandler as
					// its callback. Its coroutine is yielded, so this loader ends when Get does.
					return Yield(1, owner.StartCoroutine(CacheCleaner.Get(packageId, !force, 0f, new CompilerGenerated.DownloadCallable(new DFPackagesPanel.DownloadDoneHandler(owner, pending).OnDownloaded))));
				}
				return false;
			}

		}

	}
}
