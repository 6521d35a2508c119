/*
 * Drives one full-screen panel that is reused for several unrelated views: a login screen with a
 * server picker and a turning ring of stat portraits, a ring of challenge cards with rank icons
 * and rewards, and a timed item offer with a purchase preview. Build must run once first, because
 * it resolves every child widget into the fields that all later methods use. Each Show* entry
 * point starts with ResetView and then turns on only what its view needs. The entry points also
 * re-point the shared ok button at the right handler (OnClose, OnNextReward or OnLoginButton).
 * Tick plays the ring rotations and the mark depth tween started by the prev/next buttons. Network
 * replies come back through ResultCallback handlers, which end in a purchase result, a reward
 * level, a lobby restart or a scene change.
 */
using System.Collections;
using System.Collections.Generic; // for List<string>
using UnityEngine;
using Core;

[System.Serializable]
public partial class DFNewAssetMaster : JObject
{
	/// <summary>
	/// Stat names filled in by the constructor; ShowLoading uses them as atlas and sprite names,
	/// and ShowStatPage uses them to choose meter values and to build icon and localisation keys.
	/// </summary>
	private	string[]	statNames;
	private	DFGame	game;
	private	JSprite[]	portraits;
	private	UnityEngine.GameObject	backgroundObject;
	private	UnityEngine.GameObject	effectObject;
	private	UnityEngine.GameObject	loadingObject;
	private	UnityEngine.GameObject[]	itemCards;
	/// <summary>
	/// Loaded asset lists that the Show* methods create on first use and then append to on every
	/// call; nothing in this class removes entries.
	/// </summary>
	private	System.Collections.Generic.List<tk2dSpriteCollectionData>	spriteCollections;
	private	System.Collections.Generic.List<tk2dSpriteAnimation>	spriteAnimations;
	private	System.Collections.Generic.List<UnityEngine.AudioClip>	audioClips;
	private	JObject	board;
	private	JSprite	markSprite;
	private	JSprite	titleBar;
	private	JDynamicText	titleLabel;
	/// <summary>
	/// Title bar layout position captured in Build before any Show* call moves it.
	/// </summary>
	private	UnityEngine.Vector4	titleBarPosition;
	private	JObject	countPanel;
	private	JObject	progressPanel;
	private	DFPartyStat	partyStat;
	private	DFButton2	okButton;
	private	JDynamicText	okLabel;
	private	JDynamicText	periodLabel;
	private	JDynamicText	weekLabel;
	private	JDynamicText	indexLabel;
	private	DFHeroPortrait	heroPortrait;
	/// <summary>
	/// Selects what prev/next turn: true turns the card ring and shows LevelRecords, false turns
	/// the portrait ring and shows stat pages. selectedIndex is shared by both modes.
	/// </summary>
	private	bool	cardMode;
	/// <summary>
	/// Index into records (card mode) or portraits (portrait mode). It is wrapped into range after
	/// each turn, while the target angle uses the unwrapped value.
	/// </summary>
	private	int	selectedIndex;
	private	int	previousIndex;
	private	bool	isRotating;
	/// <summary>
	/// Elapsed time of the current ring rotation. Tick turns it into a progress value and
	/// interpolates from rotateFrom to rotateTo.
	/// </summary>
	private	float	rotateTime;
	private	float	rotateFrom;
	private	float	rotateTo;
	private	bool	itemShown;
	private	DFButton2	prevButton;
	private	DFButton2	nextButton;
	/// <summary>
	/// Offer shown by ShowEncounter. ShowEncounterDetails, OnRetreat, BuyOffer and
	/// HandleLoginResult all dereference it, so ShowEncounter must have run first.
	/// </summary>
	private	Core.TimedOffer	offer;
	private	JObject	itemGroup;
	private	JObject	item;
	private	DFButton2	getButton;
	private	JSprite	itemBackground;
	private	DFBoardCharacter[]	cards;
	private	JSprite[]	rankIcons;
	private	JSprite[]	hpAnimations;
	private	bool	repeatMode;
	private	string	nextSceneName;
	private	bool	returnToLobby;
	/// <summary>
	/// One record per displayed id. ShowPartyLoad builds it, ResetView clears it, and OnClose tests
	/// it for null to decide whether rewards are still to be played.
	/// </summary>
	private	System.Collections.Generic.List<Core.LevelRecord>	records;
	private	UnityEngine.Vector4[]	cardPositions;
	/// <summary>
	/// Count of reward turns OnClose still has to play. PlayRewardSequence zeroes it once they are
	/// done.
	/// </summary>
	private	int	pendingRewards;
	private	bool	isMarkAnimating;
	private	float	markTime;
	private	float	markDuration;
	private	float	markFrom;
	private	float	markTo;
	private	DFButton2	serverButton;
	private	JObject[]	serverOptions;
	private	DFButton2	serverCloseButton;
	private	JObject	serverSelect;
	/// <summary>
	/// Position of the chosen server in the list built by SetupServerList; -1 when the current
	/// server name is not in that list, so no option is highlighted.
	/// </summary>
	private	int	selectedServer;
	private	string	selectedServerName;
	/// <summary>
	/// Set by ServerLoginRoutine and read by ChangeSceneLobby, which reconnects to the saved server
	/// when it is true and restarts the game otherwise.
	/// </summary>
	private	bool	serverChanged;
	/// <summary>
	/// Keyed by the vid that StartTransfer receives; each value is a dictionary that may hold the
	/// target server name. StartTransfer clears it after one lookup.
	/// </summary>
	public	System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>	vid2uuid_;

	/// <summary>
	/// Fills the stat name table and the mark tween range. Every method that reads statNames relies
	/// on these three entries being placed at indices inside the portraits array.
	/// </summary>
	public	DFNewAssetMaster()
	{
		string[]	names = new string[Core.AssemblyLoader.GetInt(157004)];
		names[Core.AssemblyLoader.GetInt(157008)] = "섬멸력";
		names[Core.AssemblyLoader.GetInt(157012)] = "방어력";
		names[Core.AssemblyLoader.GetInt(157016)] = "사기";
		statNames = names;
		markDuration = Core.AssemblyLoader.GetFloat(157020);
		markFrom = Core.AssemblyLoader.GetFloat(157024);
		markTo = Core.AssemblyLoader.GetFloat(157028);
	}

	/// <summary>
	/// Resolves all child widgets by name and wires the button handlers. It must run before
	/// ResetView or any Show* method, since they dereference these fields without null checks.
	/// </summary>
	public	virtual	void	Build()
	{
		JSprite[]	portraitSprites = new JSprite[Core.AssemblyLoader.GetInt(155256)];
		portraitSprites[Core.AssemblyLoader.GetInt(155260)] = FindChild("portrait1") as JSprite;
		portraitSprites[Core.AssemblyLoader.GetInt(155264)] = FindChild("portrait2") as JSprite;
		portraitSprites[Core.AssemblyLoader.GetInt(155268)] = FindChild("portrait3") as JSprite;
		portraits = portraitSprites;
		board = FindChild("typo");
		// The mark sprite is looked up under the board object, not under this panel, so it moves
		// and scales with the board.
		markSprite = (JSprite)board.FindChild(Core.ScriptLoader.GetString(15265));
		titleBar = (JSprite)FindChild("title_bar");
		titleLabel = (JDynamicText)titleBar.FindChild("label");
		titleBarPosition = titleBar.GetLayoutPosition();
		countPanel = FindChild("count");
		progressPanel = countPanel.FindDescendant("prog");
		partyStat = (DFPartyStat)countPanel.FindDescendant("stat");
		okButton = (DFButton2)countPanel.FindChild("ok_btn");
		okLabel = (JDynamicText)okButton.FindChild("label");
		periodLabel = (JDynamicText)countPanel.FindChild("period");
		weekLabel = (JDynamicText)countPanel.FindChild("week_label");
		indexLabel = (JDynamicText)countPanel.FindDescendant("index");
		serverButton = (DFButton2)countPanel.FindChild("data");
		// Buttons get method-group callbacks here. okButton is left out, because each view rebinds
		// it.
		serverButton.SetClickHandler(new CompilerGenerated.VoidCallback(OpenServerSelect));
		serverSelect = FindChild("vid_select");
		serverCloseButton = (DFButton2)serverSelect.FindChild(Core.ScriptLoader.GetString(197476));
		serverCloseButton.SetClickHandler(new CompilerGenerated.VoidCallback(CloseServerSelect));
		serverOptions = new JObject[Core.AssemblyLoader.GetInt(155272)];
		int	i;
		// Option widgets are named "select0", "select1", and so on. The array length fixes how
		// many servers the picker can show; SetupServerList hides any extras.
		for (i = 0; i < serverOptions.Length; i += 1)
		{
			serverOptions[i] = serverSelect.FindDescendant("select" + i);
		}
		prevButton = (DFButton2)FindChild("prev_btn");
		nextButton = (DFButton2)FindChild("next_btn");
		// The prev button calls RotateForward and the next button calls RotateBackward, so the
		// button names are the reverse of the index direction.
		prevButton.SetClickHandler(new CompilerGenerated.VoidCallback(RotateForward));
		nextButton.SetClickHandler(new CompilerGenerated.VoidCallback(RotateBackward));
		selectedIndex = Core.AssemblyLoader.GetInt(155284);
		itemGroup = FindChild(Core.ScriptLoader.GetString(197634));
		item = itemGroup.FindChild(Core.ScriptLoader.GetString(197634));
		getButton = (DFButton2)item.FindChild("get_btn");
		// The get button on the offer card starts the purchase path through OnRetreat.
		getButton.SetClickHandler(new CompilerGenerated.VoidCallback(OnRetreat));
		itemBackground = (JSprite)item.FindChild("bg");
		cards = new DFBoardCharacter[Core.AssemblyLoader.GetInt(155288)];
		rankIcons = new JSprite[Core.AssemblyLoader.GetInt(155292)];
		// Cards and rank icons are separate arrays under the board. ShowPartyLoad's rank-row
		// layout indexes rankIcons by record times a stride, so rankIcons has to be long enough
		// for every row of every shown card.
		for (i = 0; i < cards.Length; i += 1)
		{
			cards[i] = (DFBoardCharacter)board.FindChild("card" + i);
		}
		for (i = 0; i < rankIcons.Length; i += 1)
		{
			rankIcons[i] = (JSprite)board.FindChild("particle" + i);
		}
		hpAnimations = new JSprite[Core.AssemblyLoader.GetInt(155312)];
		for (i = 0; i < hpAnimations.Length; i += 1)
		{
			hpAnimations[i] = (JSprite)board.FindChild("hp_anime" + i);
		}
		heroPortrait = (DFHeroPortrait)countPanel.FindDescendant("portrait");
		SetTicking(Core.AssemblyLoader.GetInt(155324) != 0);
	}

	public	override	void	SetGame(DFGame	value)
	{
		game = value;
	}

	public	virtual	void	SetReturnToLobby(bool	value)
	{
		returnToLobby = value;
	}

	/// <summary>
	/// Puts the panel back to a neutral state that each Show* method builds on. It clears records
	/// and the next scene, hides optional widgets, resets selection, stops button animations and
	/// rebinds the ok button to OnClose. Because records becomes null, a later OnClose skips the
	/// reward sequence unless ShowPartyLoad has rebuilt it.
	/// </summary>
	private	void	ResetView()
	{
		records = null;
		pendingRewards = Core.AssemblyLoader.GetInt(155328);
		countPanel.SetActive(Core.AssemblyLoader.GetInt(155332) != 0);
		int	i;
		for (i = 0; i < portraits.Length; i += 1)
		{
			portraits[i].SetActive(Core.AssemblyLoader.GetInt(155340) != 0);
		}
		serverButton.SetActive(Core.AssemblyLoader.GetInt(155348) != 0);
		serverSelect.SetActive(Core.AssemblyLoader.GetInt(155352) != 0);
		itemGroup.SetActive(Core.AssemblyLoader.GetInt(155356) != 0);
		markSprite.SetDepth((float)Core.AssemblyLoader.GetInt(155360));
		titleBar.SetDepth((float)Core.AssemblyLoader.GetInt(155364));
		titleBar.SetActive(Core.AssemblyLoader.GetInt(155368) != 0);
		titleBar.SetOffset(new UnityEngine.Vector2((float)Core.AssemblyLoader.GetInt(155372), (float)Core.AssemblyLoader.GetInt(155376)));
		selectedIndex = Core.AssemblyLoader.GetInt(155380);
		for (i = 0; i < cards.Length; i += 1)
		{
			cards[i].SetActive(Core.AssemblyLoader.GetInt(155388) != 0);
		}
		for (i = 0; i < rankIcons.Length; i += 1)
		{
			rankIcons[i].SetActive(Core.AssemblyLoader.GetInt(155400) != 0);
		}
		for (i = 0; i < hpAnimations.Length; i += 1)
		{
			hpAnimations[i].SetActive(Core.AssemblyLoader.GetInt(155412) != 0);
		}
		okButton.SetClickHandler(new CompilerGenerated.VoidCallback(OnClose));
		isMarkAnimating = Core.AssemblyLoader.GetInt(155420) != 0;
		prevButton.StopAnimations();
		prevButton.SetActive(Core.AssemblyLoader.GetInt(155424) != 0);
		nextButton.StopAnimations();
		nextButton.SetActive(Core.AssemblyLoader.GetInt(155428) != 0);
		repeatMode = Core.AssemblyLoader.GetInt(155432) != 0;
		cardMode = Core.AssemblyLoader.GetInt(155436) != 0;
		nextSceneName = null;
		okButton.SetInteractable(Core.AssemblyLoader.GetInt(155440) != 0);
	}

	/// <summary>
	/// Clears the mode flags and the lobby return flag before ResetView; ResetView alone keeps
	/// returnToLobby.
	/// </summary>
	public	override	void	ResetState()
	{
		returnToLobby = Core.AssemblyLoader.GetInt(155444) != 0;
		cardMode = Core.AssemblyLoader.GetInt(155448) != 0;
		repeatMode = Core.AssemblyLoader.GetInt(155452) != 0;
		nextSceneName = null;
		ResetView();
	}

	/// <summary>
	/// Builds the challenge card ring for the given ids. The method contains no yield, so its whole
	/// body runs when it is called, and the EmptyEnumerator it returns does nothing. Callers that
	/// iterate it see it finish at once.
	/// </summary>
	public	virtual	System.Collections.IEnumerator	ShowPartyLoad(int[]	displayUUIDList, bool	isRepeat, string	nextSceneName)
	{
		ResetView();
		DFChattingPanel.GetInstance().SetActive(Core.AssemblyLoader.GetInt(155456) != 0);
		repeatMode = isRepeat;
		this.nextSceneName = nextSceneName;
		heroPortrait.SetActive(Core.AssemblyLoader.GetInt(155460) != 0);
		titleBar.SetActive(Core.AssemblyLoader.GetInt(155464) != 0);
		// A list of the configured length gets the daily-challenge title; any other length gets
		// the report title.
		if (displayUUIDList.Length == Core.AssemblyLoader.GetInt(155468))
		{
			titleLabel.SetCode("일일챌린지");
		}
		else
		{
			titleLabel.SetCode("챌린지 리포트");
		}
		if (spriteCollections == null)
		{
			spriteCollections = new System.Collections.Generic.List<tk2dSpriteCollectionData>();
		}
		if (spriteAnimations == null)
		{
			spriteAnimations = new System.Collections.Generic.List<tk2dSpriteAnimation>();
		}
		Core.AnimationLibrary.GetInstance().LoadCollection("AssetMasterDataTable");
		tk2dSpriteCollectionData	collection = Core.AnimationLibrary.GetInstance().GetCollection("AssetMasterDataTable");
		spriteCollections.Add(collection);
		Core.AnimationLibrary.GetInstance().LoadCharacterCollections(Core.AssemblyLoader.GetInt(155472) != 0);
		tk2dSpriteCollectionData[]	characterCollections = Core.AnimationLibrary.GetInstance().GetCharacterCollections();
		int	i;
		// Character collections may be null, and single entries in the array may be null; both are
		// skipped so the list never holds null entries.
		if (characterCollections != null)
		{
			for (i = 0; i < characterCollections.Length; i += 1)
			{
				if (characterCollections[i] != null)
				{
					spriteCollections.Add(characterCollections[i]);
				}
			}
		}
		markSprite.TrySetSprite(collection, "mark_0");
		markSprite.SetScale(new UnityEngine.Vector3((float)Core.AssemblyLoader.GetInt(155484), (float)Core.AssemblyLoader.GetInt(155488), (float)Core.AssemblyLoader.GetInt(155492)));
		markSprite.SetDepth(Core.AssemblyLoader.GetFloat(155496));
		DFFireWorks.GetInstance().Launch();
		// Each id is wrapped in a LevelRecord whose other two constructor arguments are fixed
		// values from Core.AssemblyLoader.
		records = new System.Collections.Generic.List<Core.LevelRecord>();
		for (i = 0; i < displayUUIDList.Length; i += 1)
		{
			records.Add(new Core.LevelRecord(Core.AssemblyLoader.GetInt(155504), displayUUIDList[i], Core.AssemblyLoader.GetInt(155508)));
		}
		// In repeat mode the records keep the caller's order, since rewards are claimed one by one
		// in that order. Otherwise they are sorted by rank with CompareByRank.
		if (!isRepeat)
		{
			records.Sort(CompareByRank);
		}
		// Only the first min(records, cards) records get a card and a loaded character animation.
		// Records past the card count still appear in the name summary.
		for (i = 0; i < UnityEngine.Mathf.Min(records.Count, cards.Length); i += 1)
		{
			Core.AnimationLibrary.GetInstance().LoadCharacterAnimation(records[i].GetCharacterId());
			spriteAnimations.Add(Core.AnimationLibrary.GetInstance().GetCharacterAnimation(records[i].GetCharacterId()));
			cards[i].SetCharacter(records[i].GetCharacterId());
			cards[i].SetActive(Core.AssemblyLoader.GetInt(155520) != 0);
		}
		UnityEngine.Vector4	basePosition = new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(155528), (float)Core.AssemblyLoader.GetInt(155532), (float)Core.AssemblyLoader.GetInt(155536), (float)Core.AssemblyLoader.GetInt(155540));
		// One layout slot per shown card. The count branches below write fixed slot indices, so
		// they depend on records.Count not exceeding cards.Length for those counts.
		UnityEngine.Vector4[]	positions = new UnityEngine.Vector4[UnityEngine.Mathf.Min(records.Count, cards.Length)];
		float	radiusX = Core.AssemblyLoader.GetInt(155544);
		float	radiusY = Core.AssemblyLoader.GetInt(155548);
		float	firstScale = Core.AssemblyLoader.GetInt(155552);
		float	otherScale = Core.AssemblyLoader.GetInt(155556);
		// Small record counts get hand-placed slots set from basePosition and radiusX. Larger
		// counts are spread by the repeat or arc rules in the last branch.
		if (records.Count == Core.AssemblyLoader.GetInt(155560))
		{
			positions[Core.AssemblyLoader.GetInt(155564)] = basePosition;
		}
		else if (records.Count == Core.AssemblyLoader.GetInt(155568))
		{
			positions[Core.AssemblyLoader.GetInt(155572)] = basePosition + new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(155576), Core.AssemblyLoader.GetInt(155580), -radiusX * Core.AssemblyLoader.GetFloat(155584), (float)Core.AssemblyLoader.GetInt(155588));
			positions[Core.AssemblyLoader.GetInt(155592)] = basePosition + new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(155596), Core.AssemblyLoader.GetInt(155600), radiusX * Core.AssemblyLoader.GetFloat(155604), (float)Core.AssemblyLoader.GetInt(155608));
		}
		else if (records.Count == Core.AssemblyLoader.GetInt(155612))
		{
			positions[Core.AssemblyLoader.GetInt(155616)] = basePosition;
			positions[Core.AssemblyLoader.GetInt(155620)] = basePosition + new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(155624), Core.AssemblyLoader.GetInt(155628), -radiusX * Core.AssemblyLoader.GetFloat(155632), (float)Core.AssemblyLoader.GetInt(155636));
			positions[Core.AssemblyLoader.GetInt(155640)] = basePosition + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(155644), (float)Core.AssemblyLoader.GetInt(155648), radiusX * Core.AssemblyLoader.GetFloat(155652), (float)Core.AssemblyLoader.GetInt(155656));
			firstScale = Core.AssemblyLoader.GetInt(155660);
			otherScale = Core.AssemblyLoader.GetInt(155664);
		}
		else
		{
			positions[Core.AssemblyLoader.GetInt(155668)] = basePosition;
			if (isRepeat)
			{
				for (i = 1; i < positions.Length; i += 1)
				{
					// In repeat mode, cards after the first alternate sides by the parity of i,
					// and step grows every two indices. Cards therefore fan outward in pairs, each
					// pair one radiusX multiple further from the centre.
					int	side = i % Core.AssemblyLoader.GetInt(155676) != Core.AssemblyLoader.GetInt(155680) ? Core.AssemblyLoader.GetInt(155688) : Core.AssemblyLoader.GetInt(155684);
					int	step = (i - Core.AssemblyLoader.GetInt(155692)) / Core.AssemblyLoader.GetInt(155696) + Core.AssemblyLoader.GetInt(155700);
					positions[i] = basePosition + new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(155704), Core.AssemblyLoader.GetInt(155708), radiusX * Core.AssemblyLoader.GetFloat(155712) * step * side, (float)Core.AssemblyLoader.GetInt(155716));
				}
				firstScale = Core.AssemblyLoader.GetInt(155724);
				otherScale = Core.AssemblyLoader.GetInt(155728);
			}
			else
			{
				for (i = 1; i < positions.Length; i += 1)
				{
					float	index = i;
					// For the ranked view, the cards after the first lie on an arc. angle runs
					// linearly with i over positions.Length minus an offset, and the third and
					// fourth layout components are -cos(angle)*radiusX and sin(angle)*radiusY.
					float	angle = Core.AssemblyLoader.GetFloat(155736) * (index / (positions.Length - Core.AssemblyLoader.GetInt(155740))) - Core.AssemblyLoader.GetFloat(155744);
					positions[i] = basePosition + new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(155748), Core.AssemblyLoader.GetInt(155752), -UnityEngine.Mathf.Cos(angle) * radiusX, UnityEngine.Mathf.Sin(angle) * radiusY);
				}
				firstScale = Core.AssemblyLoader.GetInt(155760);
				otherScale = Core.AssemblyLoader.GetInt(155764);
			}
		}
		cardPositions = positions;
		// In repeat mode only the card at the configured index stays visible, and all cards use
		// firstScale. The reward loop shows the others later.
		if (isRepeat)
		{
			for (i = 0; i < positions.Length; i += 1)
			{
				cards[i].ResetEffects();
				cards[i].SetColor(new Color(Core.AssemblyLoader.GetFloat(155772), Core.AssemblyLoader.GetFloat(155776), Core.AssemblyLoader.GetFloat(155780)));
				cards[i].SetActive(i == Core.AssemblyLoader.GetInt(155784));
				cards[i].SetScale(firstScale);
			}
		}
		else
		{
			for (i = 0; i < positions.Length; i += 1)
			{
				cards[i].ResetEffects();
				cards[i].SetColor(new Color(Core.AssemblyLoader.GetFloat(155796), Core.AssemblyLoader.GetFloat(155800), Core.AssemblyLoader.GetFloat(155804)));
				// Scale is adjusted by how far a card's fourth layout component is from the
				// reference slot's, in units of radiusX. A positive offset grows the card and a
				// negative offset shrinks it. For example, an offset of -radiusX subtracts exactly
				// the shrink factor from the base scale.
				float	depthOffset = positions[Core.AssemblyLoader.GetInt(155808)].w - positions[i].w;
				float	scale = Core.AssemblyLoader.GetInt(155812);
				if (!(depthOffset >= Core.AssemblyLoader.GetInt(155816)))
				{
					scale -= UnityEngine.Mathf.Abs(depthOffset) / radiusX * Core.AssemblyLoader.GetFloat(155820);
				}
				else
				{
					scale += UnityEngine.Mathf.Abs(depthOffset) / radiusX * Core.AssemblyLoader.GetFloat(155824);
				}
				cards[i].SetScale((i <= Core.AssemblyLoader.GetInt(155828) ? firstScale : otherScale) * scale);
			}
		}
		// Below the configured record count, each card shows a row of rank icons. Above it, each
		// card gets one icon whose sprite is chosen by rank.
		if (records.Count < Core.AssemblyLoader.GetInt(155836))
		{
			float	spacing = Core.AssemblyLoader.GetInt(155840);
			for (i = 0; i < positions.Length; i += 1)
			{
				cards[i].SetPosition(positions[i] + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(155848), (float)Core.AssemblyLoader.GetInt(155852), (float)Core.AssemblyLoader.GetInt(155856), (float)Core.AssemblyLoader.GetInt(155860)));
			}
			int	recordIndex;
			for (recordIndex = 0; recordIndex < records.Count; recordIndex += 1)
			{
				// The loop runs from 0 to the rank inclusive, so a record of rank r lights r+1
				// icons. Icon slots are taken from record index times a fixed stride, so one
				// card's row never reaches into the next card's slots while ranks stay below the
				// stride.
				for (i = 0; i <= records[recordIndex].GetRank(); i += 1)
				{
					rankIcons[recordIndex * Core.AssemblyLoader.GetInt(155876) + i].StopAnimations();
					rankIcons[recordIndex * Core.AssemblyLoader.GetInt(155880) + i].TrySetSprite(Core.ScriptLoader.GetString(197845));
					rankIcons[recordIndex * Core.AssemblyLoader.GetInt(155884) + i].SetScale(new UnityEngine.Vector3((float)Core.AssemblyLoader.GetInt(155888), (float)Core.AssemblyLoader.GetInt(155892), (float)Core.AssemblyLoader.GetInt(155896)));
					// Each icon is offset by i*spacing and then shifted back by rank*spacing over
					// a divisor, so the row stays near the card centre however long it is. With
					// rank 2 the icons sit at 0, spacing and 2*spacing, minus 2*spacing divided by
					// that divisor.
					rankIcons[recordIndex * Core.AssemblyLoader.GetInt(155900) + i].SetPosition(positions[recordIndex] + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(155904), (float)Core.AssemblyLoader.GetInt(155908), (float)Core.AssemblyLoader.GetInt(155912), (float)Core.AssemblyLoader.GetInt(155916)) + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(155920), (float)Core.AssemblyLoader.GetInt(155924), i * spacing, (float)Core.AssemblyLoader.GetInt(155928)) - new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(155932), Core.AssemblyLoader.GetInt(155936), records[recordIndex].GetRank() * spacing / Core.AssemblyLoader.GetFloat(155940), (float)Core.AssemblyLoader.GetInt(155944)));
					rankIcons[recordIndex * Core.AssemblyLoader.GetInt(155948) + i].SetDepth((float)Core.AssemblyLoader.GetInt(155952));
					rankIcons[recordIndex * Core.AssemblyLoader.GetInt(155956) + i].SetActive(Core.AssemblyLoader.GetInt(155960) != 0);
				}
			}
		}
		else
		{
			for (i = 0; i < positions.Length; i += 1)
			{
				if (isRepeat)
				{
					cards[i].SetPosition(positions[i]);
				}
				else
				{
					cards[i].SetPosition(positions[i] + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(155980), (float)Core.AssemblyLoader.GetInt(155984), (float)Core.AssemblyLoader.GetInt(155988), (float)Core.AssemblyLoader.GetInt(155992)));
				}
				rankIcons[i].StopAnimations();
				// The icon sprite is "hp_anime" plus the rank plus an offset, so each rank selects
				// its own frame. Its scale and offset follow the card's current scale.
				rankIcons[i].TrySetSprite("hp_anime" + (records[i].GetRank() + Core.AssemblyLoader.GetInt(155996)));
				rankIcons[i].SetScale(new UnityEngine.Vector3((float)Core.AssemblyLoader.GetInt(156000), (float)Core.AssemblyLoader.GetInt(156004), (float)Core.AssemblyLoader.GetInt(156008)) * cards[i].GetScale());
				rankIcons[i].SetPosition(positions[i] + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(156012), (float)Core.AssemblyLoader.GetInt(156016), (float)Core.AssemblyLoader.GetInt(156020), (float)Core.AssemblyLoader.GetInt(156024)) * cards[i].GetScale() / Core.AssemblyLoader.GetFloat(156028));
				// The icon takes the card's local z so that the two sort together instead of using
				// the icon's own layout depth.
				float	cardDepth = cards[i].cachedTransform.localPosition.z;
				UnityEngine.Vector3	localPosition = rankIcons[i].cachedTransform.localPosition;
				localPosition.z = cardDepth;
				rankIcons[i].cachedTransform.localPosition = localPosition;
				rankIcons[i].SetDepth((float)Core.AssemblyLoader.GetInt(156032));
				rankIcons[i].SetActive(Core.AssemblyLoader.GetInt(156036) != 0);
			}
		}
		countPanel.SetActive(Core.AssemblyLoader.GetInt(156044) != 0);
		progressPanel.SetActive(Core.AssemblyLoader.GetInt(156048) != 0);
		partyStat.SetActive(Core.AssemblyLoader.GetInt(156052) != 0);
		countPanel.SetPosition(new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(156056), (float)Core.AssemblyLoader.GetInt(156060), (float)Core.AssemblyLoader.GetInt(156064), (float)Core.AssemblyLoader.GetInt(156068)));
		// A single challenge from the configured length, or repeat mode, shows the first record's
		// full details. Otherwise the panel shows a count and a comma-separated list of names.
		if (displayUUIDList.Length == Core.AssemblyLoader.GetInt(156072) || isRepeat)
		{
			ShowRecord(records[Core.AssemblyLoader.GetInt(156076)]);
			heroPortrait.SetActive(Core.AssemblyLoader.GetInt(156080) != 0);
			progressPanel.SetActive(Core.AssemblyLoader.GetInt(156084) != 0);
			partyStat.SetActive(Core.AssemblyLoader.GetInt(156088) != 0);
			indexLabel.SetActive(Core.AssemblyLoader.GetInt(156092) != 0);
		}
		else
		{
			periodLabel.SetCode("성취한 챌린지들을 보여줍니다.");
			JDynamicText	countLabel = weekLabel;
			string	format = "총 <#EFB62E>{0}개</color>의 챌린지에 성공하였습니다.";
			string[]	formatArgs = new string[Core.AssemblyLoader.GetInt(156096)];
			formatArgs[Core.AssemblyLoader.GetInt(156100)] = displayUUIDList.Length.ToString();
			countLabel.SetCode(format, formatArgs);
			string	names = string.Empty;
			// A separator goes before every name whose index is above the configured start, so the
			// first name has no leading comma.
			for (i = 0; i < records.Count; i += 1)
			{
				if (i > Core.AssemblyLoader.GetInt(156108))
				{
					names = names + ", ";
				}
				names = names + records[i].GetName();
			}
			progressPanel.SetActive(Core.AssemblyLoader.GetInt(156116) != 0);
			partyStat.SetActive(Core.AssemblyLoader.GetInt(156120) != 0);
			indexLabel.SetActive(Core.AssemblyLoader.GetInt(156124) != 0);
			indexLabel.SetText(names);
			heroPortrait.SetActive(Core.AssemblyLoader.GetInt(156128) != 0);
		}
		Core.NullSettings.Apply(null);
		if (audioClips == null)
		{
			audioClips = new System.Collections.Generic.List<UnityEngine.AudioClip>();
		}
		Core.AnimationLibrary.GetInstance().LoadSound("PANEL_APPEAR");
		audioClips.Add(Core.AnimationLibrary.GetInstance().GetSound("PANEL_APPEAR"));
		// Repeat mode enables the card ring and turns the ok button into "next", which claims
		// rewards through OnNextReward. It also creates one item card object for each record
		// beyond the configured number.
		if (isRepeat)
		{
			prevButton.SetActive(Core.AssemblyLoader.GetInt(156132) != 0);
			nextButton.SetActive(Core.AssemblyLoader.GetInt(156136) != 0);
			cardMode = Core.AssemblyLoader.GetInt(156140) != 0;
			okLabel.SetCode("다음");
			okButton.SetClickHandler(new CompilerGenerated.VoidCallback(OnNextReward));
			Core.AnimationLibrary.GetInstance().LoadPrefab("item_card_obj");
			itemCards = new UnityEngine.GameObject[records.Count - Core.AssemblyLoader.GetInt(156144)];
			for (i = 0; i < itemCards.Length; i += 1)
			{
				itemCards[i] = Core.AnimationLibrary.GetInstance().InstantiatePrefab("item_card_obj", board.cachedTransform);
				itemCards[i].SetActive(Core.AssemblyLoader.GetInt(156152) != 0);
			}
			Core.AnimationLibrary.GetInstance().LoadSound("get_item_sound");
			audioClips.Add(Core.AnimationLibrary.GetInstance().GetSound("get_item_sound"));
		}
		else
		{
			okLabel.SetCode("닫기");
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Three-way comparison on GetRank, returning one of three configured values for greater, less
	/// and equal ranks. List.Sort is not stable, so records with equal rank may come out in any
	/// order.
	/// </summary>
	private	int	CompareByRank(Core.LevelRecord	lhs, Core.LevelRecord	rhs)
	{
		if (lhs.GetRank() <= rhs.GetRank())
		{
			if (lhs.GetRank() >= rhs.GetRank())
			{
				return Core.AssemblyLoader.GetInt(156168);
			}
			return Core.AssemblyLoader.GetInt(156164);
		}
		return Core.AssemblyLoader.GetInt(156160);
	}

	/// <summary>
	/// Builds the login view: server picker, stat portrait ring and loading object. Like
	/// ShowPartyLoad, its body runs in full at call time and returns an empty enumerator.
	/// </summary>
	public	virtual	System.Collections.IEnumerator	ShowLoading()
	{
		ResetView();
		SetupServerList();
		DFChattingPanel.GetInstance().SetActive(Core.AssemblyLoader.GetInt(156172) != 0);
		titleBar.SetActive(Core.AssemblyLoader.GetInt(156176) != 0);
		titleBar.SetDepth((float)Core.AssemblyLoader.GetInt(156180));
		titleLabel.SetCode(Core.ScriptLoader.GetString(197987));
		string[]	names = statNames;
		if (spriteCollections == null)
		{
			spriteCollections = new System.Collections.Generic.List<tk2dSpriteCollectionData>();
		}
		if (spriteAnimations == null)
		{
			spriteAnimations = new System.Collections.Generic.List<tk2dSpriteAnimation>();
		}
		if (audioClips == null)
		{
			audioClips = new System.Collections.Generic.List<UnityEngine.AudioClip>();
		}
		Core.AnimationLibrary.GetInstance().LoadCollection("AssetMasterDataTable");
		tk2dSpriteCollectionData	collection = Core.AnimationLibrary.GetInstance().GetCollection("AssetMasterDataTable");
		spriteCollections.Add(collection);
		Core.AnimationLibrary.GetInstance().LoadMusic(Core.ScriptLoader.GetString(198034));
		audioClips.Add(Core.AnimationLibrary.GetInstance().GetMusic(Core.ScriptLoader.GetString(198034)));
		markSprite.TrySetSprite(collection, "mark_0");
		markSprite.SetScale(new UnityEngine.Vector3((float)Core.AssemblyLoader.GetInt(156184), (float)Core.AssemblyLoader.GetInt(156188), (float)Core.AssemblyLoader.GetInt(156192)));
		markSprite.SetDepth(Core.AssemblyLoader.GetFloat(156196));
		int	i;
		// Each stat name is used as both atlas name and sprite name, and it is assigned to the
		// portrait at the same index. The portraits array must therefore be at least as long as
		// statNames.
		for (i = 0; i < names.Length; i += 1)
		{
			Core.AnimationLibrary.GetInstance().LoadAtlas(names[i]);
			collection = Core.AnimationLibrary.GetInstance().GetAtlas(names[i]);
			spriteCollections.Add(collection);
			portraits[i].TrySetSprite(collection, names[i]);
			portraits[i].SetActive(Core.AssemblyLoader.GetInt(156204) != 0);
			portraits[i].SetDepth((float)Core.AssemblyLoader.GetInt(156208));
		}
		UnityEngine.Vector2	screenSize = GetScreenSize();
		Core.AnimationLibrary.GetInstance().LoadPrefab(Core.ScriptLoader.GetString(173125));
		// A new loading object is created under this panel on every call. Of its direct children,
		// only those with the configured name are toggled.
		loadingObject = Core.AnimationLibrary.GetInstance().InstantiatePrefab(Core.ScriptLoader.GetString(173125), cachedTransform);
		loadingObject.transform.localPosition = new UnityEngine.Vector3(screenSize.x / Core.AssemblyLoader.GetInt(156216), screenSize.y / Core.AssemblyLoader.GetInt(156220) + Core.AssemblyLoader.GetInt(156224), (float)Core.AssemblyLoader.GetInt(156228));
		loadingObject.SetActive(Core.AssemblyLoader.GetInt(156232) != 0);
		foreach (UnityEngine.Transform child in loadingObject.transform)
		{
			if (child.name == Core.ScriptLoader.GetString(198055))
			{
				child.gameObject.SetActive(Core.AssemblyLoader.GetInt(156236) != 0);
			}
		}
		countPanel.SetPosition(new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(156240), Core.AssemblyLoader.GetFloat(156244), (float)Core.AssemblyLoader.GetInt(156248), (float)Core.AssemblyLoader.GetInt(156252)));
		countPanel.SetActive(Core.AssemblyLoader.GetInt(156256) != 0);
		prevButton.SetPosition(new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(156260), Core.AssemblyLoader.GetFloat(156264), (float)Core.AssemblyLoader.GetInt(156268), (float)Core.AssemblyLoader.GetInt(156272)));
		nextButton.SetPosition(new UnityEngine.Vector4(Core.AssemblyLoader.GetInt(156276), Core.AssemblyLoader.GetFloat(156280), (float)Core.AssemblyLoader.GetInt(156284), (float)Core.AssemblyLoader.GetInt(156288)));
		prevButton.SetActive(Core.AssemblyLoader.GetInt(156292) != 0);
		nextButton.SetActive(Core.AssemblyLoader.GetInt(156296) != 0);
		progressPanel.SetActive(Core.AssemblyLoader.GetInt(156300) != 0);
		weekLabel.SetActive(Core.AssemblyLoader.GetInt(156304) != 0);
		partyStat.SetActive(Core.AssemblyLoader.GetInt(156308) != 0);
		serverButton.SetActive(Core.AssemblyLoader.GetInt(156312) != 0);
		titleBar.SetOffset(new UnityEngine.Vector2((float)Core.AssemblyLoader.GetInt(156316), (float)Core.AssemblyLoader.GetInt(156320)));
		// On this view, ok triggers login (or a server switch) through OnLoginButton instead of
		// closing.
		okButton.SetClickHandler(new CompilerGenerated.VoidCallback(OnLoginButton));
		// Places the portraits at their starting angle before any rotation; Tick later calls
		// LayoutPortraits with interpolated angles.
		LayoutPortraits((float)Core.AssemblyLoader.GetInt(156324));
		okLabel.SetCode("다음");
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Shows one record in the compact hero portrait, name label, level label and party stat panel.
	/// Card-mode rotation and ShowPartyLoad both use it.
	/// </summary>
	private	void	ShowRecord(Core.LevelRecord	record)
	{
		heroPortrait.SetCompact(Core.AssemblyLoader.GetInt(156328) != 0);
		heroPortrait.SetPortrait(record);
		periodLabel.SetText(record.GetName());
		weekLabel.SetCode(Core.ScriptLoader.GetString(198082) + record.GetLevel());
		partyStat.ShowRecord(record);
	}

	/// <summary>
	/// Fills the progress panel for the stat at index. The two named stats each have fixed maxima
	/// and targets for the three meters, and any other name takes the last branch. The name also
	/// builds the icon sprite key (prefix + name + suffix) and the localisation key for the
	/// description.
	/// </summary>
	private	void	ShowStatPage(int	index)
	{
		DFPartyHPMeter	firstMeter = (DFPartyHPMeter)progressPanel.FindChild(Core.ScriptLoader.GetString(198093));
		DFPartyHPMeter	secondMeter = (DFPartyHPMeter)progressPanel.FindChild(Core.ScriptLoader.GetString(8258));
		DFPartyHPMeter	thirdMeter = (DFPartyHPMeter)progressPanel.FindChild(Core.ScriptLoader.GetString(198108));
		JDynamicText	nameLabel = periodLabel;
		string[]	names = statNames;
		string	statName = names[index];
		float	duration = Core.AssemblyLoader.GetFloat(156332);
		if (statName == "섬멸력")
		{
			firstMeter.SetMax((float)Core.AssemblyLoader.GetInt(156336));
			firstMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156340), duration);
			secondMeter.SetMax((float)Core.AssemblyLoader.GetInt(156344));
			secondMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156348), duration);
			thirdMeter.SetMax((float)Core.AssemblyLoader.GetInt(156352));
			thirdMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156356), duration);
		}
		else if (statName == "방어력")
		{
			firstMeter.SetMax((float)Core.AssemblyLoader.GetInt(156360));
			firstMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156364), duration);
			secondMeter.SetMax((float)Core.AssemblyLoader.GetInt(156368));
			secondMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156372), duration);
			thirdMeter.SetMax((float)Core.AssemblyLoader.GetInt(156376));
			thirdMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156380), duration);
		}
		else
		{
			firstMeter.SetMax((float)Core.AssemblyLoader.GetInt(156384));
			firstMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156388), duration);
			secondMeter.SetMax((float)Core.AssemblyLoader.GetInt(156392));
			secondMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156396), duration);
			thirdMeter.SetMax((float)Core.AssemblyLoader.GetInt(156400));
			thirdMeter.AnimateTo((float)Core.AssemblyLoader.GetInt(156404), duration);
		}
		nameLabel.SetCode(statName);
		weekLabel.SetCode(Core.ScriptLoader.GetString(198139) + statName);
		JSprite	icon = (JSprite)progressPanel.FindChild(Core.ScriptLoader.GetString(198170));
		icon.TrySetSprite(Core.AnimationLibrary.GetInstance().GetIconCollection(), Core.ScriptLoader.GetString(14971) + statName + Core.ScriptLoader.GetString(15001));
		JDynamicText	description = (JDynamicText)progressPanel.FindChild(Core.ScriptLoader.GetString(198191));
		string	text = Core.Localizer.GetInstance().Translate(Core.ScriptLoader.GetString(198212) + statName);
		description.SetText(text);
	}

	/// <summary>
	/// Stores the offer and prepares its card: background sprite chosen by the offer's icon index,
	/// mark sprite and item group reset to the message start position. It runs in full at call
	/// time, and ShowEncounterDetails relies on the offer stored here.
	/// </summary>
	public	virtual	System.Collections.IEnumerator	ShowEncounter(Core.TimedOffer	encounter)
	{
		ResetView();
		DFChattingPanel.GetInstance().SetActive(Core.AssemblyLoader.GetInt(156408) != 0);
		offer = encounter;
		titleBar.SetActive(Core.AssemblyLoader.GetInt(156412) != 0);
		titleLabel.SetCode(Core.ScriptLoader.GetString(198251));
		if (spriteCollections == null)
		{
			spriteCollections = new System.Collections.Generic.List<tk2dSpriteCollectionData>();
		}
		if (spriteAnimations == null)
		{
			spriteAnimations = new System.Collections.Generic.List<tk2dSpriteAnimation>();
		}
		if (audioClips == null)
		{
			audioClips = new System.Collections.Generic.List<UnityEngine.AudioClip>();
		}
		// Music clips are added only when GetMusic returns a live UnityEngine.Object; its implicit
		// bool conversion is false for null or destroyed clips.
		if (Core.AnimationLibrary.GetInstance().GetMusic(Core.ScriptLoader.GetString(6559)))
		{
			audioClips.Add(Core.AnimationLibrary.GetInstance().GetMusic(Core.ScriptLoader.GetString(6559)));
		}
		if (Core.AnimationLibrary.GetInstance().GetMusic(Core.ScriptLoader.GetString(13558)))
		{
			audioClips.Add(Core.AnimationLibrary.GetInstance().GetMusic(Core.ScriptLoader.GetString(13558)));
		}
		Core.AnimationLibrary.GetInstance().LoadCollection(Core.ScriptLoader.GetString(116169));
		tk2dSpriteCollectionData	collection = Core.AnimationLibrary.GetInstance().GetCollection(Core.ScriptLoader.GetString(116169));
		spriteCollections.Add(collection);
		itemBackground.TrySetSprite(collection, Core.ScriptLoader.GetString(198286) + encounter.GetIconIndex());
		markSprite.SetScale(new UnityEngine.Vector3((float)Core.AssemblyLoader.GetInt(156416), (float)Core.AssemblyLoader.GetInt(156420), (float)Core.AssemblyLoader.GetInt(156424)));
		markSprite.TrySetSprite(collection, Core.ScriptLoader.GetString(172925));
		itemGroup.SetActive(Core.AssemblyLoader.GetInt(156428) != 0);
		itemGroup.StopAnimations();
		itemGroup.SetPosition(Core.Message.StartPosition);
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Fills the purchase preview for the stored offer: remaining time, cost, point meter and level
	/// change. ShowEncounter must have run before it so that offer is set.
	/// </summary>
	public	virtual	System.Collections.IEnumerator	ShowEncounterDetails()
	{
		ResetView();
		DFChattingPanel.GetInstance().SetActive(Core.AssemblyLoader.GetInt(156432) != 0);
		int	cost = offer.GetCost();
		JTimer	timer = (JTimer)itemBackground.FindChild(Core.ScriptLoader.GetString(198305)).FindChild(Core.ScriptLoader.GetString(142372));
		// An expired offer gets the current time as its target, so the timer has nothing left to
		// count.
		if (offer.IsExpired())
		{
			timer.SetTargetTime(System.DateTime.Now);
		}
		else
		{
			timer.SetTargetTime(offer.GetEndTime());
		}
		JObject	info = item.FindChild(Core.ScriptLoader.GetString(118577));
		JDynamicText	costLabel = (JDynamicText)info.FindChild(Core.ScriptLoader.GetString(160810));
		string[]	costArgs = new string[Core.AssemblyLoader.GetInt(156436)];
		costArgs[Core.AssemblyLoader.GetInt(156440)] = cost.ToString();
		costLabel.SetArgs(costArgs);
		DFPartyHPMeter	meter = (DFPartyHPMeter)info.FindChild(Core.ScriptLoader.GetString(14617));
		meter.SetMax((float)offer.GetMaxPoints());
		// The meter animates to the points left after paying the cost, which previews the balance
		// after purchase.
		meter.AnimateTo((float)(offer.GetPoints() - cost), (float)Core.AssemblyLoader.GetInt(156444));
		JDynamicText	levelLabel = (JDynamicText)info.FindChild(Core.ScriptLoader.GetString(100964));
		// The level after purchase is computed from experience plus cost. For example, with
		// experience 90 and cost 20, GetLevelFor(110) is compared with GetLevelFor(90). If the
		// difference passes the threshold, the label shows the new level and the gain; otherwise
		// it shows the current level.
		int	levelAfter = offer.GetLevelFor(offer.GetExperience() + cost);
		int	levelNow = offer.GetLevelFor(offer.GetExperience());
		int	levelDifference = levelAfter - levelNow;
		if (levelDifference > Core.AssemblyLoader.GetInt(156448))
		{
			string[]	levelArgs = new string[Core.AssemblyLoader.GetInt(156452)];
			levelArgs[Core.AssemblyLoader.GetInt(156456)] = levelAfter.ToString();
			levelArgs[Core.AssemblyLoader.GetInt(156460)] = levelDifference.ToString();
			levelLabel.SetCode(Core.ScriptLoader.GetString(198326), levelArgs);
		}
		else
		{
			string[]	levelArgs = new string[Core.AssemblyLoader.GetInt(156464)];
			levelArgs[Core.AssemblyLoader.GetInt(156468)] = offer.GetLevel().ToString();
			levelLabel.SetCode(Core.ScriptLoader.GetString(198373), levelArgs);
		}
		itemGroup.PlayAnimation(new Core.Message(Core.ScriptLoader.GetString(116311)));
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Handler for ok in the ranked and details views. While records exist and rewards are pending,
	/// it disables ok and plays the reward turns, which end in LeaveScreen. Otherwise it leaves at
	/// once.
	/// </summary>
	public	virtual	void	OnClose()
	{
		DFFireWorks.GetInstance().Stop();
		if (records != null)
		{
			if (pendingRewards > Core.AssemblyLoader.GetInt(156472))
			{
				okButton.SetInteractable(Core.AssemblyLoader.GetInt(156476) != 0);
				StartCoroutine(PlayRewardSequence(pendingRewards));
				return;
			}
		}
		LeaveScreen();
	}

	/// <summary>
	/// Returning to the lobby clears returnToLobby first, so a later LeaveScreen goes to
	/// nextSceneName instead. nextSceneName is null unless ShowPartyLoad has set it since the last
	/// ResetView.
	/// </summary>
	private	void	LeaveScreen()
	{
		if (returnToLobby)
		{
			returnToLobby = Core.AssemblyLoader.GetInt(156480) != 0;
			UnityEngine.Coroutine	coroutine = StartCoroutine(game.ReturnToLobby());
		}
		else
		{
			StartCoroutine(game.ChangeScene(nextSceneName));
		}
	}

	/// <summary>
	/// Both paths end in BuyOffer. When points minus cost is at or below the threshold, the buy
	/// happens only after the warning message is dismissed, through OnRetreatConfirmed.
	/// </summary>
	public	virtual	void	OnRetreat()
	{
		DFFireWorks.GetInstance().Stop();
		if (offer.GetPoints() - offer.GetCost() <= Core.AssemblyLoader.GetInt(156484))
		{
			DFOverlay.GetInstance().PlayFireworks();
			DFOverlay.GetInstance().ShowInfoMessage("주의\n비콘이 부족합니다. 아이템을 구매할 수 없습니다.", new string[Core.AssemblyLoader.GetInt(156488)], new CompilerGenerated.VoidCallback(OnRetreatConfirmed));
		}
		else
		{
			BuyOffer();
		}
	}

	/// <summary>
	/// Raises the overlay countdown before the request; the reply arrives in HandleLoginResult,
	/// which always goes on to CompletePurchase.
	/// </summary>
	private	void	BuyOffer()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().BuyItem(offer.GetProductId(), offer.GetCost(), Core.GameSession.GetInstance().GetPlayer().GetUserId(), offer.GetItemType(), offer.GetPrice(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(HandleLoginResult));
	}

	private	void	CompletePurchase()
	{
		UnityEngine.Coroutine	coroutine = StartCoroutine(game.ShowPurchaseResult(offer));
	}

	/// <summary>
	/// After a server switch, it saves the chosen server name, reconnects and fades out. Otherwise
	/// it reinitialises the platform binder and restarts the game. Every login and transfer path in
	/// this class ends here.
	/// </summary>
	private	void	ChangeSceneLobby()
	{
		if (serverChanged)
		{
			UnityEngine.PlayerPrefs.SetString(Core.ScriptLoader.GetString(198465), selectedServerName);
			UnityEngine.PlayerPrefs.Save();
			DFNetwork.GetInstance().Reconnect(Core.AssemblyLoader.GetFloat(156492));
			TouchInput.FadeOut(Core.AssemblyLoader.GetFloat(156496));
		}
		else
		{
			HiveBinder.initialize();
			UnityEngine.Coroutine	coroutine = StartCoroutine(game.Restart());
		}
	}

	/// <summary>
	/// Lays the portraits out on a ring. Each one sits at angle minus step*i, with step equal to a
	/// full configured span divided by the portrait count. The vertical value is squashed and
	/// offset by baseY, and the sine term also drives scale, brightness and local z.
	/// </summary>
	private	void	LayoutPortraits(float	value)
	{
		float	angle = Core.AssemblyLoader.GetFloat(156500) * (value - Core.AssemblyLoader.GetInt(156504)) / Core.AssemblyLoader.GetFloat(156508);
		float	step = Core.AssemblyLoader.GetFloat(156512) / portraits.Length;
		float	radius = (GetScreenSize().x - Core.AssemblyLoader.GetInt(156516)) / Core.AssemblyLoader.GetFloat(156520);
		float	baseY = Core.AssemblyLoader.GetInt(156524);
		float	squash = Core.AssemblyLoader.GetFloat(156528);
		int	i;
		for (i = 0; i < portraits.Length; i += 1)
		{
			float	z = UnityEngine.Mathf.Cos(angle - step * i) * radius;
			float	y = UnityEngine.Mathf.Sin(angle - step * i) * radius;
			portraits[i].SetPosition(new UnityEngine.Vector4(Core.AssemblyLoader.GetFloat(156536), Core.AssemblyLoader.GetFloat(156540), z, y * squash + baseY));
			// depthFraction runs from 0 when y equals radius, through 1 when y is 0, to 2 when y
			// equals -radius. Scale, brightness and z all grow linearly with it, so items lower on
			// the ring come out larger, brighter and deeper.
			float	depthFraction = (radius - y) / radius;
			float	scale = depthFraction * Core.AssemblyLoader.GetFloat(156544) + Core.AssemblyLoader.GetFloat(156548);
			float	brightness = depthFraction * Core.AssemblyLoader.GetFloat(156552) + Core.AssemblyLoader.GetFloat(156556);
			float	depth = depthFraction * Core.AssemblyLoader.GetInt(156560);
			portraits[i].SetColor(new Color(brightness, brightness, brightness));
			float	size = Core.AssemblyLoader.GetInt(156564);
			// Portraits above the configured index use a different base size from the ones before
			// it.
			if (i > Core.AssemblyLoader.GetInt(156568))
			{
				size = Core.AssemblyLoader.GetFloat(156572);
			}
			portraits[i].SetScale(new UnityEngine.Vector3(size, size, size) * scale);
			// Local z is overwritten after SetPosition so that draw order follows ring depth.
			UnityEngine.Vector3	localPosition = portraits[i].cachedTransform.localPosition;
			localPosition.z = depth;
			portraits[i].cachedTransform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// Card version of LayoutPortraits. The step comes from records.Count, but only the cards that
	/// exist are placed. Brightness is fixed, and each card's rank icon is moved and scaled with
	/// it.
	/// </summary>
	private	void	LayoutCards(float	angle, float	oldAngle)
	{
		float	currentAngle = Core.AssemblyLoader.GetFloat(156580) * (angle - Core.AssemblyLoader.GetInt(156584)) / Core.AssemblyLoader.GetFloat(156588);
		float	step = Core.AssemblyLoader.GetFloat(156592) / records.Count;
		float	radius = (GetScreenSize().x - Core.AssemblyLoader.GetInt(156596)) / Core.AssemblyLoader.GetFloat(156600);
		float	baseY = Core.AssemblyLoader.GetInt(156604);
		float	squash = Core.AssemblyLoader.GetFloat(156608);
		int	i;
		for (i = 0; i < UnityEngine.Mathf.Min(records.Count, cards.Length); i += 1)
		{
			float	z = UnityEngine.Mathf.Cos(currentAngle - step * i) * radius;
			float	y = UnityEngine.Mathf.Sin(currentAngle - step * i) * radius;
			UnityEngine.Vector4	position = new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(156644), (float)Core.AssemblyLoader.GetInt(156648), z, y * squash + baseY);
			cards[i].SetPosition(position);
			float	depthFraction = (radius - y) / radius;
			float	scale = depthFraction * Core.AssemblyLoader.GetFloat(156652) + Core.AssemblyLoader.GetFloat(156656);
			float	brightness = Core.AssemblyLoader.GetInt(156660);
			float	depth = depthFraction * Core.AssemblyLoader.GetInt(156664);
			cards[i].SetColor(new Color(brightness, brightness, brightness));
			float	cardScale = Core.AssemblyLoader.GetInt(156668);
			rankIcons[i].SetPosition(position + new UnityEngine.Vector4((float)Core.AssemblyLoader.GetInt(156672), (float)Core.AssemblyLoader.GetInt(156676), (float)Core.AssemblyLoader.GetInt(156680), (float)Core.AssemblyLoader.GetInt(156684)) * cardScale * scale / Core.AssemblyLoader.GetFloat(156688));
			cards[i].SetScale(cardScale * scale);
			UnityEngine.Vector3	cardPosition = cards[i].cachedTransform.localPosition;
			cardPosition.z = depth;
			cards[i].cachedTransform.localPosition = cardPosition;
			UnityEngine.Vector3	iconPosition = rankIcons[i].cachedTransform.localPosition;
			// The icon's z is offset from its card's by a fixed amount so that the two never share
			// a depth and sort consistently.
			iconPosition.z = depth - Core.AssemblyLoader.GetFloat(156692);
			rankIcons[i].cachedTransform.localPosition = iconPosition;
		}
	}

	/// <summary>
	/// Ignored while a rotation is running, so repeated clicks cannot stack. rotateTo is computed
	/// from the index before it is wrapped, so the tween keeps turning the same way past the first
	/// slot and does not swing back round the ring.
	/// </summary>
	private	void	RotateBackward()
	{
		if (isRotating)
		{
			return;
		}
		isRotating = Core.AssemblyLoader.GetInt(156700) != 0;
		rotateTime = Core.AssemblyLoader.GetInt(156704);
		if (cardMode)
		{
			rotateFrom = CardAngle((float)selectedIndex);
			selectedIndex -= Core.AssemblyLoader.GetInt(156708);
			rotateTo = CardAngle((float)selectedIndex);
			// One addition of the count brings a negative index back into range. This is enough
			// only while the step is no larger than the count.
			if (selectedIndex < Core.AssemblyLoader.GetInt(156712))
			{
				selectedIndex += records.Count;
			}
			ShowRecord(records[selectedIndex]);
			int	i;
			for (i = 0; i < UnityEngine.Mathf.Min(records.Count, cards.Length); i += 1)
			{
				// Card effects are reset so that only the card highlighted when the rotation ends
				// is lit.
				cards[i].ResetEffects();
			}
		}
		else
		{
			rotateFrom = PortraitAngle((float)selectedIndex);
			selectedIndex -= Core.AssemblyLoader.GetInt(156724);
			rotateTo = PortraitAngle((float)selectedIndex);
			if (selectedIndex < Core.AssemblyLoader.GetInt(156728))
			{
				selectedIndex += portraits.Length;
			}
			ShowStatPage(selectedIndex);
		}
		SetTicking(Core.AssemblyLoader.GetInt(156732) != 0);
	}

	/// <summary>
	/// Mirror of RotateBackward. The index moves up, and the modulo wraps it after the unwrapped
	/// target angle has been taken. For example, from the last of three cards with step s, the
	/// target is CardAngle(2+s) and the index becomes (2+s)%3.
	/// </summary>
	private	void	RotateForward()
	{
		if (isRotating)
		{
			return;
		}
		isRotating = Core.AssemblyLoader.GetInt(156736) != 0;
		rotateTime = Core.AssemblyLoader.GetInt(156740);
		if (cardMode)
		{
			rotateFrom = CardAngle((float)selectedIndex);
			selectedIndex += Core.AssemblyLoader.GetInt(156744);
			rotateTo = CardAngle((float)selectedIndex);
			selectedIndex %= records.Count;
			ShowRecord(records[selectedIndex]);
			int	i;
			for (i = 0; i < UnityEngine.Mathf.Min(records.Count, cards.Length); i += 1)
			{
				cards[i].ResetEffects();
			}
		}
		else
		{
			rotateFrom = PortraitAngle((float)selectedIndex);
			selectedIndex += Core.AssemblyLoader.GetInt(156756);
			rotateTo = PortraitAngle((float)selectedIndex);
			selectedIndex %= portraits.Length;
			ShowStatPage(selectedIndex);
		}
		SetTicking(Core.AssemblyLoader.GetInt(156760) != 0);
	}

	/// <summary>
	/// Login is attempted only when the network singleton exists; otherwise the press does nothing.
	/// </summary>
	private	void	OnLoginButton()
	{
		if (DFNetwork.GetInstance() != null)
		{
			RunCoroutine(ServerLoginRoutine());
		}
	}

	/// <summary>
	/// Asks to confirm the reward for the currently selected record. The lambda captures that
	/// record, so the request is for the record shown when the dialog opened, whatever happens to
	/// selectedIndex afterwards.
	/// </summary>
	private	void	OnNextReward()
	{
		Core.LevelRecord	record = records[selectedIndex];
		Core.GameSession.GetInstance().GetRewardAmount(record.GetId());
		string	recordName = record.GetName();
		DFOverlay	overlay = DFOverlay.GetInstance();
		string	message = Core.ScriptLoader.GetString(198498);
		string[]	messageArgs = new string[Core.AssemblyLoader.GetInt(156764)];
		messageArgs[Core.AssemblyLoader.GetInt(156768)] = recordName;
		overlay.ShowConfirmMessage(message, messageArgs, new CompilerGenerated.VoidCallback(() =>
		{
			DFOverlay.GetInstance().CloseMessage();
			DFOverlay.GetInstance().IncreaseCountdown();
			// The reply goes to HandleRewardResult, which either shows the level for the reward or
			// reports the error and closes.
			UnityEngine.Coroutine	coroutine = DFNetwork.GetInstance().SendRequest("PERSONAL_CHALLENGE_GET_REWARD", record.GetId(), null, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(HandleRewardResult));
		}), null);
	}

	private	void	ShowLevel(Core.LevelRecord	record)
	{
		UnityEngine.Coroutine	coroutine = StartCoroutine(game.ShowLevel(Core.DataMarker.FromRecord(record)));
	}

	/// <summary>
	/// Angle for a slot, equal to a configured span divided evenly among the items and multiplied
	/// by the index; unwrapped indices give angles past the span.
	/// </summary>
	private	float	PortraitAngle(float	index)
	{
		return Core.AssemblyLoader.GetFloat(156772) / portraits.Length * index;
	}

	private	float	CardAngle(float	index)
	{
		return Core.AssemblyLoader.GetFloat(156776) / records.Count * index;
	}

	/// <summary>
	/// Advances the ring rotation and the mark depth tween, then handles the configured key.
	/// Progress values are clamped so the final frame lands exactly on rotateTo. A rotation ends
	/// once progress reaches the end value, and in card mode the selected card is then highlighted.
	/// </summary>
	public	override	void	Tick(float	deltaTime)
	{
		if (isRotating)
		{
			// previousProgress is taken before deltaTime is added, giving the angle of the last
			// frame alongside the current one.
			float	previousProgress = rotateTime / Core.AssemblyLoader.GetFloat(156788);
			rotateTime += deltaTime;
			float	progress = rotateTime / Core.AssemblyLoader.GetFloat(156792);
			if (!(previousProgress <= Core.AssemblyLoader.GetInt(156796)))
			{
				previousProgress = Core.AssemblyLoader.GetInt(156800);
			}
			if (!(progress <= Core.AssemblyLoader.GetInt(156804)))
			{
				progress = Core.AssemblyLoader.GetInt(156808);
			}
			// Linear interpolation: at progress 0 the angle is rotateFrom, at the end value it is
			// rotateTo, and halfway it is their mean.
			float	angle = rotateFrom * (Core.AssemblyLoader.GetInt(156812) - progress) + rotateTo * progress;
			float	previousAngle = rotateFrom * (Core.AssemblyLoader.GetInt(156816) - previousProgress) + rotateTo * previousProgress;
			if (cardMode)
			{
				LayoutCards(angle, previousAngle);
			}
			else
			{
				LayoutPortraits(angle);
			}
			if (!(progress < Core.AssemblyLoader.GetInt(156820)))
			{
				isRotating = Core.AssemblyLoader.GetInt(156824) != 0;
				if (cardMode)
				{
					// selectedIndex was already wrapped by the rotate method, so this indexes the
					// card that ends up in front.
					cards[selectedIndex].PlayHighlight();
				}
			}
		}
		if (isMarkAnimating)
		{
			markTime += deltaTime;
			float	markProgress = markTime / markDuration;
			if (!(markProgress <= Core.AssemblyLoader.GetInt(156828)))
			{
				markProgress = Core.AssemblyLoader.GetInt(156832);
			}
			float	depth = markFrom * (Core.AssemblyLoader.GetInt(156836) - markProgress) + markTo * markProgress;
			markSprite.SetDepth(depth);
			if (!(markProgress < Core.AssemblyLoader.GetInt(156840)))
			{
				isMarkAnimating = Core.AssemblyLoader.GetInt(156844) != 0;
			}
		}
		// The key press is offered first to the ok button, then to the offer's get button while
		// the item group is shown, and finally to the overlay's back handling.
		if (UnityEngine.Input.GetKeyDown((UnityEngine.KeyCode)Core.AssemblyLoader.GetInt(156848)))
		{
			if (TouchInput.IsTouchable(okButton))
			{
				okButton.SimulateClick();
			}
			else
			{
				if (itemGroup.IsActive())
				{
					if (TouchInput.IsTouchable(getButton))
					{
						getButton.SimulateClick();
						return;
					}
				}
				if (DFOverlay.GetInstance().CanInteract())
				{
					DFOverlay.GetInstance().HandleBackPressed();
				}
			}
		}
	}

	/// <summary>
	/// Platform login callback, registered in RegisterHiveCallbacks. It passes the platform id and
	/// server on to LoginRoutine.
	/// </summary>
	public	virtual	void	StartLoginFlow(string	url, string	jsonData)
	{
		UnityEngine.Coroutine	coroutine = RunCoroutine(LoginRoutine(url, jsonData));
	}

	public	virtual	void	StartSelectLogin(string	url, string	jsonData)
	{
		UnityEngine.Coroutine	coroutine = RunCoroutine(SyncRoutine(url, jsonData));
	}

	/// <summary>
	/// Platform transfer callback. The server name comes from the vid's entry when present,
	/// otherwise the current one. The dictionary indexer throws when vid is not a key, and
	/// vid2uuid_ is cleared after the lookup.
	/// </summary>
	public	virtual	void	StartTransfer(string	vid, string	uuid)
	{
		System.Collections.Generic.Dictionary<string, object>	serverInfo = vid2uuid_[vid] as System.Collections.Generic.Dictionary<string, object>;
		string	serverName = Language.ServerName;
		if (serverInfo != null)
		{
			serverName = serverInfo[Core.ScriptLoader.GetString(198561)] as string;
		}
		vid2uuid_ = null;
		DFNetwork.GetInstance().TransferAccount(serverName, vid, uuid, DFNetwork.EXCEPTION_FORCE_RESET, new CompilerGenerated.ResultCallback((argv, argc, dataDict) =>
		{
			// Failure signs the platform out and shows a message. The close handler then calls
			// ChangeSceneLobby.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(argv) || argc != Core.AssemblyLoader.GetInt(157068))
			{
				HiveBinder.sns_logout();
				DFOverlay.GetInstance().ShowInfoMessage("서버 변경에 실패하였습니다!", new string[Core.AssemblyLoader.GetInt(157072)], new CompilerGenerated.VoidCallback(OnTransferFailedClosed));
			}
			else
			{
				HiveBinder.instance().sync_flag = Core.AssemblyLoader.GetInt(157076) != 0;
				// Moving to a different server marks the downloaded json as stale.
				if (Language.ServerName != serverName)
				{
					DFTitleScreen.json_data_downloaded_ = Core.AssemblyLoader.GetInt(157080) != 0;
				}
				string	gameLogin = dataDict["game.login"] as string;
				UnityEngine.PlayerPrefs.SetString("game.login", gameLogin);
				UnityEngine.PlayerPrefs.SetString(Core.ScriptLoader.GetString(186654), serverName);
				UnityEngine.PlayerPrefs.Save();
				UnityEngine.Debug.Log(Core.ScriptLoader.GetString(199029) + Core.ScriptLoader.GetString(198949) + serverName);
				Core.Localizer.GetInstance().Reload();
				DFNetwork.GetInstance().ResetSession();
				// The server name was saved above, but serverChanged still holds whatever
				// ServerLoginRoutine last set, and that decides which branch of ChangeSceneLobby
				// runs.
				ChangeSceneLobby();
			}
		}));
	}

	/// <summary>
	/// Signs the platform's account in on this game's server; the reply goes on in
	/// HandleGameLogin. The platform callbacks are dropped first, so one sign-in starts one login.
	/// </summary>
	private	System.Collections.IEnumerator	LoginRoutine(string	uid, string	platformServer)
	{
		// Removing a freshly created delegate works because delegate equality compares target and
		// method, so this matches the handlers added in RegisterHiveCallbacks.
		HiveBinder.login_cb -= new HiveBinder.HiveLoginCallBack(StartLoginFlow);
		HiveBinder.login_select_cb -= new HiveBinder.HiveLoginSelectCallBack(StartSelectLogin);
		HiveBinder.transfer_cb -= new HiveBinder.HiveTransferCallBack(StartTransfer);
		HiveBinder.cancel_hive_window -= new HiveBinder.HiveInitCallBack(CancelHiveWindow);
		yield return DFNetwork.GetInstance().__nc12e4186f7d657a96bedc0d0(Language.ServerName, uid, platformServer, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(HandleGameLogin));
	}

	/// <summary>
	/// The account chosen in the platform's window signs in as a new sign-in does.
	/// </summary>
	private	System.Collections.IEnumerator	SyncRoutine(string	uid, string	platformServer)
	{
		return LoginRoutine(uid, platformServer);
	}

	/// <summary>
	/// Another server chosen in the list is saved and reconnected (ChangeSceneLobby); on the same
	/// server the platform's account signs in, and HandleGameLogin asks for a platform sign-in when
	/// there is none.
	/// </summary>
	private	System.Collections.IEnumerator	ServerLoginRoutine()
	{
		// Compares the picker's choice with the active server; ChangeSceneLobby reads the result.
		serverChanged = selectedServerName != Language.ServerName;
		if (serverChanged)
		{
			ChangeSceneLobby();
			yield break;
		}
		// The countdown raised here is lowered by HandleGameLogin on error.
		DFOverlay.GetInstance().IncreaseCountdown();
		yield return DFNetwork.GetInstance().__nc12e4186f7d657a96bedc0d0(Language.ServerName, HiveBinder.instance().hive_uid, HiveBinder.instance().server_name, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(HandleGameLogin));
	}

	/// <summary>
	/// Turns the ring once for each unclaimed reward, waiting for each turn to end, then leaves
	/// the screen.
	/// </summary>
	private	System.Collections.IEnumerator	PlayRewardSequence(int	count)
	{
		int	i;
		for (i = 0; i < count; i += 1)
		{
			// The wait loop depends on Tick clearing isRotating, so the sequence moves on only
			// while the panel is ticking.
			RotateForward();
			while (isRotating)
			{
				yield return null;
			}
		}
		// The ok button is re-enabled only after all turns, which keeps OnClose from starting a
		// second sequence.
		pendingRewards = 0;
		okButton.SetInteractable(true);
		LeaveScreen();
	}

	/// <summary>
	/// When the platform window is cancelled, the game goes back through the normal restart or
	/// reconnect path.
	/// </summary>
	public	virtual	void	CancelHiveWindow()
	{
		ChangeSceneLobby();
	}

	/// <summary>
	/// Builds the picker's list. The two main servers always come first. A current staging or QA
	/// server is added alone, and any other current name adds all four test servers. For example,
	/// with "Global QA" active the list is Global, Gamev2, Global QA, and selectedServer is 2.
	/// </summary>
	private	void	SetupServerList()
	{
		selectedServerName = Language.ServerName;
		JDynamicText	buttonLabel = (JDynamicText)serverButton.FindChild("label");
		buttonLabel.SetCode("서버 : " + selectedServerName);
		System.Collections.Generic.List<string>	serverNames = new System.Collections.Generic.List<string>();
		serverNames.Add("Global");
		serverNames.Add("Gamev2");
		if (selectedServerName == "Global Stage")
		{
			serverNames.Add("Global Stage");
		}
		else if (selectedServerName == "Game v2 Stage")
		{
			serverNames.Add("Game v2 Stage");
		}
		else if (selectedServerName == "Global QA")
		{
			serverNames.Add("Global QA");
		}
		else if (selectedServerName == "Game v2 QA")
		{
			serverNames.Add("Game v2 QA");
		}
		else
		{
			serverNames.Add("Global Stage");
			serverNames.Add("Global QA");
			serverNames.Add("Game v2 Stage");
			serverNames.Add("Game v2 QA");
		}
		selectedServer = serverNames.IndexOf(selectedServerName);
		int	i;
		// Options past the list are hidden, and list entries past the option count are never
		// shown.
		for (i = 0; i < serverOptions.Length; i += 1)
		{
			if (i >= serverNames.Count)
			{
				serverOptions[i].SetActive(Core.AssemblyLoader.GetInt(156856) != 0);
			}
			else
			{
				serverOptions[i].SetActive(Core.AssemblyLoader.GetInt(156860) != 0);
				BindServerButton(serverOptions[i], i, serverNames);
				JDynamicText	optionLabel = (JDynamicText)serverOptions[i].FindDescendant("label");
				optionLabel.SetCode("서버 : " + serverNames[i]);
			}
		}
	}

	/// <summary>
	/// Passing index as a parameter gives each handler its own copy. The loop variable in
	/// SetupServerList is declared outside the for, so a lambda capturing it would see only its
	/// final value.
	/// </summary>
	private	void	BindServerButton(JObject	button, int	index, System.Collections.Generic.List<string>	serverNames)
	{
		button.SetClickHandler(new CompilerGenerated.VoidCallback(() =>
		{
			selectedServer = index;
			// Only the choice is recorded here; it takes effect when ok runs ServerLoginRoutine.
			selectedServerName = serverNames[index];
			JDynamicText	buttonLabel = (JDynamicText)serverButton.FindChild("label");
			buttonLabel.SetCode("서버 : " + serverNames[index]);
			RefreshServerList();
		}));
	}

	/// <summary>
	/// Restyles the visible options, with the selected one checked and highlighted and all others
	/// set to default; hidden options are skipped.
	/// </summary>
	private	void	RefreshServerList()
	{
		int	i;
		for (i = 0; i < serverOptions.Length; i += 1)
		{
			if (!serverOptions[i].IsActive())
			{
				continue;
			}
			JSlicedSprite	background = (JSlicedSprite)serverOptions[i].FindChild(Core.ScriptLoader.GetString(15265));
			JSprite	checkbox = (JSprite)serverOptions[i].FindChild("checkbox");
			JDynamicText	label = (JDynamicText)serverOptions[i].FindChild("label");
			if (i == selectedServer)
			{
				checkbox.TrySetSprite("checkbox_selected");
				background.TrySetSprite("custom_bg_highlight");
				label.SetBaseColor(new Color((float)Core.AssemblyLoader.GetInt(156872), (float)Core.AssemblyLoader.GetInt(156876), (float)Core.AssemblyLoader.GetInt(156880)));
			}
			else
			{
				checkbox.TrySetSprite("checkbox_default");
				background.TrySetSprite("custom_bg_default");
				label.SetBaseColor(new Color((float)Core.AssemblyLoader.GetInt(156884), (float)Core.AssemblyLoader.GetInt(156888), (float)Core.AssemblyLoader.GetInt(156892)));
			}
		}
	}

	private	void	OpenServerSelect()
	{
		// Opening pushes an overlay depth layout, and CloseServerSelect pops it, so the two must
		// stay paired.
		DFOverlay.GetInstance().ApplyDepthLayout();
		serverSelect.SetActive(Core.AssemblyLoader.GetInt(156900) != 0);
		RefreshServerList();
	}

	private	void	CloseServerSelect()
	{
		DFOverlay.GetInstance().PopDepth();
		serverSelect.SetActive(Core.AssemblyLoader.GetInt(156904) != 0);
	}

	internal	void	ShowNetworkError()
	{
		Core.TimerQueue.GetInstance().Schedule(Core.AssemblyLoader.GetFloat(156908), "core.reward.message", Core.AssemblyLoader.GetInt(156912) != 0);
		TouchInput.FadeOut(Core.AssemblyLoader.GetFloat(156916), new Color((float)Core.AssemblyLoader.GetInt(156920), (float)Core.AssemblyLoader.GetInt(156924), (float)Core.AssemblyLoader.GetInt(156928)));
		board.PlayAnimation(new Core.VectorTween(board.GetScale().x, Core.AssemblyLoader.GetInt(156932), Core.AssemblyLoader.GetFloat(156936), Core.AssemblyLoader.GetInt(156940) != 0));
	}

	/// <summary>
	/// Runs when the low-balance warning closes. It hides the message panels, shows the parent's
	/// result object if one exists, and then buys anyway.
	/// </summary>
	internal	void	OnRetreatConfirmed()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		if (this != null)
		{
			if (GetParentObject() != null)
			{
				if (GetParentObject().FindDescendant("result_parent") != null)
				{
					GetParentObject().FindDescendant("result_parent").SetActive(Core.AssemblyLoader.GetInt(156944) != 0);
				}
			}
		}
		BuyOffer();
	}

	/// <summary>
	/// Purchase reply. It pulls the hero instance array out of result, if there is one. A reply
	/// with no error, no error-code key and no heroes is turned into an error. Every branch reaches
	/// CompletePurchase, either directly or when its message is closed.
	/// </summary>
	internal	void	HandleLoginResult(object	argv, int	argc, System.Collections.Generic.Dictionary<string, object>	dataDict)
	{
		System.Collections.Generic.Dictionary<string, object>[]	heroInstArray = null;
		if (dataDict != null)
		{
			if (dataDict.ContainsKey("result"))
			{
				System.Collections.Generic.Dictionary<string, object>	result = dataDict["result"] as System.Collections.Generic.Dictionary<string, object>;
				if (result != null)
				{
					if (result.ContainsKey("Hero.Instances"))
					{
						heroInstArray = result["Hero.Instances"] as System.Collections.Generic.Dictionary<string, object>[];
					}
				}
			}
		}
		if (argv == null)
		{
			// A reply carrying neither the error-code key nor hero data is treated as malformed
			// and set to the error message string, so the error branch below runs.
			if (dataDict == null || !dataDict.ContainsKey(Core.ScriptLoader.GetString(23047)))
			{
				if (heroInstArray == null)
				{
					argv = "응답이 이상합니다.";
				}
			}
		}
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(argv) || argc != Core.AssemblyLoader.GetInt(156948))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(argv, dataDict), new string[Core.AssemblyLoader.GetInt(156952)], new CompilerGenerated.VoidCallback(OnErrorClosed));
		}
		else
		{
			if (dataDict != null)
			{
				// A successful reply whose flag key is set shows a notice instead of applying
				// heroes; the purchase result still follows when the notice closes.
				if (dataDict.ContainsKey(Core.ScriptLoader.GetString(198814)))
				{
					if (Core.NullSettings.IsSet(dataDict[Core.ScriptLoader.GetString(198814)]))
					{
						DFOverlay.GetInstance().ShowInfoMessage(Core.ScriptLoader.GetString(198833), new string[Core.AssemblyLoader.GetInt(156956)], new CompilerGenerated.VoidCallback(OnCancelClosed));
						return;
					}
				}
			}
			offer.ApplyHeroes(heroInstArray);
			CompletePurchase();
		}
	}

	internal	void	OnErrorClosed()
	{
		CompletePurchase();
	}

	internal	void	OnCancelClosed()
	{
		CompletePurchase();
	}

	/// <summary>
	/// Game-server login reply. An "auth" error code goes to the network's auth handling without a
	/// message, and other errors show their message. On success the login token is stored and
	/// saved, and the code may ask for a platform sign-in before ChangeSceneLobby.
	/// </summary>
	internal	void	HandleGameLogin(object	argv, int	argc, System.Collections.Generic.Dictionary<string, object>	dataDict)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(argv) || argc != Core.AssemblyLoader.GetInt(156960))
		{
			DFOverlay.GetInstance().TickCountdown();
			string	message = DFNetwork.GetInstance().GetErrorMessage(argv, dataDict);
			if (dataDict != null && dataDict.ContainsKey(Core.ScriptLoader.GetString(23047)))
			{
				if (dataDict[Core.ScriptLoader.GetString(23047)] as string == "auth")
				{
					message = "auth";
					DFNetwork.GetInstance().HandleAuthError(message);
					return;
				}
			}
			DFOverlay.GetInstance().ShowInfoMessage(message, new string[Core.AssemblyLoader.GetInt(156964)], null);
		}
		else if (dataDict.ContainsKey("game.login"))
		{
			UnityEngine.Debug.Log("getJsonFromServerJson - ");
			string	gameLogin = dataDict["game.login"] as string;
			DFNetwork.GetInstance().SetLoginToken(gameLogin);
			UnityEngine.PlayerPrefs.SetString("game.login", gameLogin);
			UnityEngine.PlayerPrefs.SetInt(Core.ScriptLoader.GetString(124466), Core.AssemblyLoader.GetInt(156968));
			UnityEngine.PlayerPrefs.SetInt(Core.ScriptLoader.GetString(11969), Core.AssemblyLoader.GetInt(156972));
			UnityEngine.PlayerPrefs.Save();
			// With no platform id and the platform enabled, the user is asked to sign in. Yes
			// registers the callbacks and starts sign-in, and no goes straight to
			// ChangeSceneLobby.
			if (string.IsNullOrEmpty(HiveBinder.instance().hive_uid))
			{
				if (Core.GameRules.GetInstance().IsHiveEnabled())
				{
					DFOverlay.GetInstance().TickCountdown();
					DFOverlay.GetInstance().ShowConfirmMessage("hive데이터가 없습니다.\n로그인 하시겠습니까?", new string[Core.AssemblyLoader.GetInt(156976)], Core.AssemblyLoader.GetInt(156980) != 0, new CompilerGenerated.VoidCallback(RegisterHiveCallbacks), new CompilerGenerated.VoidCallback(OnLoginDeclined));
					return;
				}
			}
			ChangeSceneLobby();
		}
	}

	/// <summary>
	/// Adds the platform callbacks before starting sign-in so that its result reaches
	/// StartLoginFlow, StartSelectLogin, StartTransfer or CancelHiveWindow. LoginRoutine removes
	/// them again.
	/// </summary>
	internal	void	RegisterHiveCallbacks()
	{
		HiveBinder.login_cb += new HiveBinder.HiveLoginCallBack(StartLoginFlow);
		HiveBinder.login_select_cb += new HiveBinder.HiveLoginSelectCallBack(StartSelectLogin);
		HiveBinder.transfer_cb += new HiveBinder.HiveTransferCallBack(StartTransfer);
		HiveBinder.cancel_hive_window += new HiveBinder.HiveInitCallBack(CancelHiveWindow);
		HiveBinder.sns_login(null);
		DFOverlay.GetInstance().CloseMessage();
		DFOverlay.GetInstance().IncreaseCountdown();
	}

	internal	void	OnLoginDeclined()
	{
		ChangeSceneLobby();
	}

	/// <summary>
	/// Reward claim reply. On error it shows the message and closes the screen when it is
	/// dismissed, also clearing repeatMode and the pending event. On success it records the event
	/// name and data and shows the selected record's level.
	/// </summary>
	internal	void	HandleRewardResult(object	argv, int	argc, System.Collections.Generic.Dictionary<string, object>	dataDict)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(argv) || argc != Core.AssemblyLoader.GetInt(156984))
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(argv, dataDict), new string[Core.AssemblyLoader.GetInt(156988)], new CompilerGenerated.VoidCallback(OnClose));
			repeatMode = Core.AssemblyLoader.GetInt(156992) != 0;
			Core.GameSession.GetInstance().SetPendingEvent(null);
		}
		else
		{
			Core.GameSession.GetInstance().SetEventName("Challenge.Reward");
			Core.GameSession.GetInstance().SetEventData(dataDict);
			ShowLevel(records[selectedIndex]);
		}
	}

	internal	void	OnLogoutClosed()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		ChangeSceneLobby();
	}

	/// <summary>
	/// Close handler for the failed transfer message in StartTransfer; after clearing the panels it
	/// takes the same restart or reconnect path as other login endings.
	/// </summary>
	internal	void	OnTransferFailedClosed()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		ChangeSceneLobby();
	}
}
