/*
 * Sets up and runs one battle board as part of a larger partial class. Setup calls
 * BindSceneObjects, which looks up the board's child objects under one root, wires each to this
 * board or to the shared hit and item managers, and registers four input handlers on the board.
 * AttachDungeon then links the dungeon master. SetStage, SetTimedOffer or SetCustomStats each end
 * in PrepareBattle, which points characters at the party and targets at the monsters. QueueDamage
 * hands queued damage to delayed coroutines, ResetState puts flags, counts and queues back to
 * their starting values, and FinishBattleRoutine stops input and calls ReleaseResources.
 */
using Core;
using Boo.Lang.Runtime;
using CompilerGenerated;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public partial class DFBoardMaster: JObject{
	[System.NonSerialized]
	public static int MAX_NUM_TILES=GameRules.BoardSize;
	[System.NonSerialized]
	static int GRID_SIZE_PIXELS=AssemblyLoader.ccv(20093);
	[System.NonSerialized]
	static int defaultLayer=AssemblyLoader.ccv(20097);
	[System.NonSerialized]
	static float highlightAlpha=AssemblyLoader.uiy(20101);
	[System.NonSerialized]
	static Color highlightColor=new Color(AssemblyLoader.uiy(20105),AssemblyLoader.uiy(20109),AssemblyLoader.uiy(20113));
	/// <summary>
	/// Indexed [x, y] with whole tile coordinates; each entry is an index into tileEnabled, read by
	/// GetTileIndex.
	/// </summary>
	int[,] tileIndices;
	int[,] tileOwners;
	int[,] tileDistances;
	int[,] tileCosts;
	int[,] tileGrid;
	string layoutName;
	GestureState gestureState;
	StageData stageData;
	TimedOffer timedOffer;
	PlayerStats customStats;
	Vector4 defaultBounds;
	DFDungeonMaster dungeonMaster;
	JObject root;
	JObject characterRoot;
	JObject dustRoot;
	DFBoardCharacter[] partyCharacters;
	DFBoardCharacter[] allyCharacters;
	/// <summary>
	/// Null until PrepareBattle makes it the same array as partyCharacters, not a copy, and null
	/// again after ResetState; GetCharacter, GetLeader and GetActiveCharacters index it without a
	/// null check.
	/// </summary>
	DFBoardCharacter[] characters;
	DFBoardCharacter[] reserveCharacters;
	DFBoardCharacter activeCharacter;
	DFBoardCharacter[] enemyCharacters;
	DFMonster[] monsters;
	/// <summary>
	/// Holds five slots that BindSceneObjects fills with null, so each slot can be written through
	/// the list indexer, which throws for an index at or past Count.
	/// </summary>
	List<Vector2[]>movePaths;
	List<Vector2[]>attackPaths;
	Color[] tileColors;
	/// <summary>
	/// Set by PrepareBattle to the monsters array; FindNearestTarget, FindNearestTargetIndex and
	/// DealDamageRoutine all read it at the moment they run.
	/// </summary>
	DFTarget[] targets;
	DFMonster[] boardMonsters;
	Vector2[] spawnTiles;
	Vector2[] openTiles;
	bool[] tileVisible;
	bool[] tileEnabled;
	int comboCount=AssemblyLoader.ccv(20061);
	int comboLimit=AssemblyLoader.ccv(20065);
	bool isDragging;
	bool isMoving;
	DFPartySkill partySkill;
	DFField field;
	DFBoard board;
	JObject entityRoot;
	DFChest chest;
	DFHitManager hitManager;
	DFBoardItemManager itemManager;
	DFFieldMapEffects mapEffects;
	/// <summary>
	/// partyReady, partyActed and partyStunned are parallel arrays of the same length and are
	/// filled together in BindSceneObjects and ResetState, both of which loop over partyReady's
	/// length.
	/// </summary>
	bool[] partyReady;
	bool[] partyActed;
	bool[] partyStunned;
	bool isBusy;
	bool isPaused;
	bool isLocked;
	bool isFinished;
	float speedScale=AssemblyLoader.ccv(20069);
	int actionCount=AssemblyLoader.ccv(20073);
	int reserveActions=AssemblyLoader.ccv(20077);
	int selectedIndex;
	int hoverIndex;
	int targetIndex;
	int stockCount=AssemblyLoader.ccv(20081);
	int turn;
	int round;
	bool isHolding;
	DFPerfectController perfectController;
	DFProjectileController projectileController;
	DFBombController bombController;
	PathSet pathSet;
	bool isIntro;
	bool isOutro;
	JObject[] markers;
	bool isChained;
	bool isBoosted;
	int defaultCount=AssemblyLoader.ccv(20085);
	int maxStock=AssemblyLoader.ccv(20089);
	bool skipEnabled;
	bool autoplay;
	bool frozen;
	bool eventActive;
	bool hintEnabled;
	int[] selectedTiles;
	Boo.Lang.ICallable turnCallback;
	bool waiting;
	DFEventController eventController;
	DFTextBaloon[] textBalloons;
	/// <summary>
	/// Next slot NextTextBalloon hands out; it always stays below textBalloons.Length because of
	/// the modulo there.
	/// </summary>
	int nextBalloonIndex;
	JObject[] damageLabels;
	JDynamicText[] damageTexts;
	DFBoostItem[] boostItems;
	DFBoostItem[] enemyBoostItems;
	string pendingMessage;
	/// <summary>
	/// Objects in this list and in lastExecutedSkillSpell are handed back through AnimationLibrary
	/// in ReleaseResources, then both lists are set to null, so a second release skips them.
	/// </summary>
	List<GameObject> monsterStillGuardingMe;
	List<GameObject> lastExecutedSkillSpell;
	GameObject lastExecutedSkillSpellSenderMark;
	bool useCustomStats;
	string lastSkillName;
	List<Vector2>tilePath;
	List<List<int>>tileGroups;
	/// <summary>
	/// Created lazily by PrepareBattle or QueueDamage; an entry stays here only until its
	/// DealDamageRoutine removes it.
	/// </summary>
	List<DFDamageInstance>damageInstances;
	List<DFSupportInstance>supportInstances;
	List<DFTrapInstance>trapInstances;
	/// <summary>
	/// Lookups go in dependency order: root first, then entityRoot, then the objects under it.
	/// hitManager and itemManager are found before the monsters wired to them, and the dust array
	/// is built before the party and ally characters that take it. Each lookup passes a key from
	/// ScriptLoader.cda, and loop keys add the slot number to that key.
	/// </summary>
	public virtual void BindSceneObjects(){
		root=__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9702));
		// The as cast gives null when the found object is of another type, and the next call would
		// then throw NullReferenceException.
		field=root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9715))as DFField;
		field.__nfaed07d98482fa52db5fdef1(this);
		board=root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9726))as DFBoard;
		board.__nfaed07d98482fa52db5fdef1(this);
		entityRoot=root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9737));
		movePaths=new List<Vector2[]>();
		movePaths.Add(null);
		movePaths.Add(null);
		movePaths.Add(null);
		movePaths.Add(null);
		movePaths.Add(null);
		attackPaths=new List<Vector2[]>();
		attackPaths.Add(null);
		attackPaths.Add(null);
		attackPaths.Add(null);
		attackPaths.Add(null);
		attackPaths.Add(null);
		gestureState=new GestureState();
		// One colour per party slot, GameRules.PartySize in all.
		tileColors=new Color[GameRules.PartySize];
		// All five tile arrays are square, MAX_NUM_TILES on each side.
		tileIndices=new int[MAX_NUM_TILES,MAX_NUM_TILES];
		tileOwners=new int[MAX_NUM_TILES,MAX_NUM_TILES];
		tileGrid=new int[MAX_NUM_TILES,MAX_NUM_TILES];
		tileDistances=new int[MAX_NUM_TILES,MAX_NUM_TILES];
		tileCosts=new int[MAX_NUM_TILES,MAX_NUM_TILES];
		board=(DFBoard)root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9726));
		chest=(DFChest)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9752));
		chest.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15557)!=0);
		hitManager=entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9763))as DFHitManager;
		itemManager=root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9786))as DFBoardItemManager;
		mapEffects=entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9811))as DFFieldMapEffects;
		mapEffects.__nfaed07d98482fa52db5fdef1(this);
		boardMonsters=new DFMonster[AssemblyLoader.ccv(15561)];
		for(int index=AssemblyLoader.ccv(15565);index<boardMonsters.Length;index+=AssemblyLoader.ccv(15573)){
			// The parentheses add the offset to the index before the string concatenation. With an
			// offset of k, slot i looks up the key with suffix i+k. Without them both numbers
			// would be appended as text, so slot 2 with k of 1 would read 21 instead of 3.
			boardMonsters[index]=entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9844)+(index+AssemblyLoader.ccv(15569)))as DFMonster;
			boardMonsters[index].__nfaed07d98482fa52db5fdef1(this);
			boardMonsters[index].__n5e85a80a2860b31e0ded8881(hitManager);
			boardMonsters[index].__n7bc885c3b15bf63ac1577c93(itemManager);
		}
		dustRoot=root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9859));
		// A local array, and the same instance is handed to every party and ally character below,
		// so they share one set of dust objects.
		DFCharacterDust[]dusts=new DFCharacterDust[AssemblyLoader.ccv(15577)];
		for(int index=AssemblyLoader.ccv(15581);index<dusts.Length;index+=AssemblyLoader.ccv(15589)){
			dusts[index]=dustRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9870)+index)as DFCharacterDust;
			dusts[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15585)!=0);
		}
		characterRoot=root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9681));
		partyCharacters=new DFBoardCharacter[AssemblyLoader.ccv(15593)];
		for(int index=AssemblyLoader.ccv(15597);index<partyCharacters.Length;index+=AssemblyLoader.ccv(15605)){
			partyCharacters[index]=characterRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(3207)+index)as DFBoardCharacter;
			partyCharacters[index].__n37f7510cba6b76d8d24293f0(dusts);
			partyCharacters[index].__n5e85a80a2860b31e0ded8881(hitManager);
			partyCharacters[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15601)!=0);
		}
		allyCharacters=new DFBoardCharacter[AssemblyLoader.ccv(15609)];
		for(int index=AssemblyLoader.ccv(15613);index<allyCharacters.Length;index+=AssemblyLoader.ccv(15621)){
			// A direct cast, unlike the as cast for party characters, throws InvalidCastException
			// when the found object is of another type.
			allyCharacters[index]=(DFBoardCharacter)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9879)+index);
			allyCharacters[index].__n37f7510cba6b76d8d24293f0(dusts);
			allyCharacters[index].__n5e85a80a2860b31e0ded8881(hitManager);
			allyCharacters[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15617)!=0);
		}
		// Enemy characters are wired only to the hit manager; unlike party and ally characters
		// they get no dust array.
		enemyCharacters=new DFBoardCharacter[AssemblyLoader.ccv(15625)];
		for(int index=AssemblyLoader.ccv(15629);index<enemyCharacters.Length;index+=AssemblyLoader.ccv(15633)){
			enemyCharacters[index]=(DFBoardCharacter)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9910)+index);
			enemyCharacters[index].__n5e85a80a2860b31e0ded8881(hitManager);
		}
		monsters=new DFMonster[AssemblyLoader.ccv(15637)];
		for(int index=AssemblyLoader.ccv(15641);index<monsters.Length;index+=AssemblyLoader.ccv(15645)){
			monsters[index]=(DFMonster)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9941)+index);
			monsters[index].__n5e85a80a2860b31e0ded8881(hitManager);
		}
		boostItems=new DFBoostItem[AssemblyLoader.ccv(15649)];
		for(int index=AssemblyLoader.ccv(15653);index<boostItems.Length;index+=AssemblyLoader.ccv(15657))
			boostItems[index]=(DFBoostItem)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9968)+index);
		enemyBoostItems=new DFBoostItem[AssemblyLoader.ccv(15661)];
		for(int index=AssemblyLoader.ccv(15665);index<enemyBoostItems.Length;index+=AssemblyLoader.ccv(15669))
			enemyBoostItems[index]=(DFBoostItem)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9989)+index);
		board.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15673)!=0);
		// The four handlers are passed in the order press, drag, release, click; each only updates
		// isHolding and isDragging.
		board.__nb5fdf3f56ae63088b9030ed7(new MethodCallable(ujx),new MethodCallable(dpq),new MethodCallable(dps),new MethodCallable(dpt));
		partySkill=(DFPartySkill)root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10008));
		partySkill.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15677)!=0);
		partySkill.__nfaed07d98482fa52db5fdef1(this);
		// Captured once here, so every later ResetState restores the same bounds.
		defaultBounds=__n37421fb83261f3ac6e20752a();
		// The three party flag arrays may be longer than the party by a constant, so loops over
		// them must use their own length, not GameRules.PartySize.
		partyReady=new bool[GameRules.PartySize+AssemblyLoader.ccv(15681)];
		partyActed=new bool[GameRules.PartySize+AssemblyLoader.ccv(15685)];
		partyStunned=new bool[GameRules.PartySize+AssemblyLoader.ccv(15689)];
		for(int index=AssemblyLoader.ccv(15693);index<partyReady.Length;index+=AssemblyLoader.ccv(15709)){
			partyReady[index]=AssemblyLoader.ccv(15697)!=0;
			partyActed[index]=AssemblyLoader.ccv(15701)!=0;
			partyStunned[index]=AssemblyLoader.ccv(15705)!=0;
		}
		perfectController=(DFPerfectController)root.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10031));
		perfectController.__nfaed07d98482fa52db5fdef1(this);
		projectileController=(DFProjectileController)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10068));
		projectileController.__nfaed07d98482fa52db5fdef1(this);
		bombController=(DFBombController)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10111));
		bombController.__nfaed07d98482fa52db5fdef1(this);
		eventController=(DFEventController)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10142));
		eventController.__nfaed07d98482fa52db5fdef1(this);
		textBalloons=new DFTextBaloon[AssemblyLoader.ccv(15713)];
		for(int index=AssemblyLoader.ccv(15717);index<textBalloons.Length;index+=AssemblyLoader.ccv(15725)){
			textBalloons[index]=(DFTextBaloon)entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10175)+index);
			textBalloons[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15721)!=0);
		}
		// The loop runs over damageLabels.Length and writes damageTexts at the same index, so
		// damageTexts must be at least as long as damageLabels.
		damageLabels=new JObject[AssemblyLoader.ccv(15729)];
		damageTexts=new JDynamicText[AssemblyLoader.ccv(15733)];
		for(int index=AssemblyLoader.ccv(15737);index<damageLabels.Length;index+=AssemblyLoader.ccv(15741)){
			damageLabels[index]=entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10210)+index);
			damageTexts[index]=(JDynamicText)damageLabels[index].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		}
		markers=new JObject[AssemblyLoader.ccv(15745)];
		for(int index=AssemblyLoader.ccv(15749);index<markers.Length;index+=AssemblyLoader.ccv(15757)){
			markers[index]=entityRoot.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10242)+index);
			markers[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15753)!=0);
		}
		isBusy=AssemblyLoader.ccv(15761)!=0;
		isPaused=AssemblyLoader.ccv(15765)!=0;
		isIntro=AssemblyLoader.ccv(15769)!=0;
		isLocked=AssemblyLoader.ccv(15773)!=0;
		// Called last, after every object and flag above is in place.
		__nee9040f65c341855e070ff43(AssemblyLoader.ccv(15777)!=0);
	}
	/// <summary>
	/// The board binds its scene objects when it wakes, before the dungeon master's Initialize
	/// attaches itself.
	/// </summary>
	public override void Setup(){BindSceneObjects();}
	/// <summary>
	/// Resets flags, counters, the event controller, balloons, boost items and queued lists, then
	/// resets this board and the field and restores the bounds. It needs BindSceneObjects to have
	/// run, because it dereferences eventController, the balloon and boost arrays, field and
	/// defaultBounds without null checks.
	/// </summary>
	public override void ResetState(){
		isPaused=AssemblyLoader.ccv(15781)!=0;
		isBusy=AssemblyLoader.ccv(15785)!=0;
		isLocked=AssemblyLoader.ccv(15789)!=0;
		isIntro=AssemblyLoader.ccv(15793)!=0;
		skipEnabled=AssemblyLoader.ccv(15797)!=0;
		autoplay=AssemblyLoader.ccv(15801)!=0;
		frozen=AssemblyLoader.ccv(15805)!=0;
		eventActive=AssemblyLoader.ccv(15809)!=0;
		hintEnabled=AssemblyLoader.ccv(15813)!=0;
		pendingMessage=null;
		isFinished=AssemblyLoader.ccv(15817)!=0;
		// With characters cleared, GetCharacterTilePosition returns its fallback vector, while
		// GetCharacter and GetActiveCharacters would throw until the next PrepareBattle.
		characters=null;
		activeCharacter=null;
		isChained=AssemblyLoader.ccv(15821)!=0;
		isBoosted=AssemblyLoader.ccv(15825)!=0;
		stockCount=AssemblyLoader.ccv(15829);
		defaultCount=AssemblyLoader.ccv(15833);
		maxStock=AssemblyLoader.ccv(15837);
		turnCallback=null;
		actionCount=AssemblyLoader.ccv(15841);
		reserveActions=AssemblyLoader.ccv(15845);
		waiting=AssemblyLoader.ccv(15849)!=0;
		useCustomStats=AssemblyLoader.ccv(15853)!=0;
		eventController.ResetAll();
		for(int index=AssemblyLoader.ccv(15857);index<partyReady.Length;index+=AssemblyLoader.ccv(15873)){
			partyReady[index]=AssemblyLoader.ccv(15861)!=0;
			partyActed[index]=AssemblyLoader.ccv(15865)!=0;
			partyStunned[index]=AssemblyLoader.ccv(15869)!=0;
		}
		for(int index=AssemblyLoader.ccv(15877);index<textBalloons.Length;index+=AssemblyLoader.ccv(15885))textBalloons[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15881)!=0);
		nextBalloonIndex=AssemblyLoader.ccv(15889);
		for(int index=AssemblyLoader.ccv(15893);index<boostItems.Length;index+=AssemblyLoader.ccv(15901))boostItems[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15897)!=0);
		for(int index=AssemblyLoader.ccv(15905);index<enemyBoostItems.Length;index+=AssemblyLoader.ccv(15913))enemyBoostItems[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(15909)!=0);
		// Clear leaves each pending DealDamageRoutine running; when its delay ends, Remove fails
		// and the coroutine stops without dealing damage. The lists are kept rather than set to
		// null, so later queues reuse them.
		if(damageInstances!=null)damageInstances.Clear();
		if(tileGroups!=null)tileGroups.Clear();
		if(supportInstances!=null)supportInstances.Clear();
		if(trapInstances!=null)trapInstances.Clear();
		__n7f5465b4bea12e7c94f8ff2e();
		__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(15917),AssemblyLoader.ccv(15921)));
		// This method is called twice on this board: first with a constant vector, then, after the
		// field is reset, with defaultBounds. The last value passed is therefore always the
		// captured bounds.
		__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(15925),AssemblyLoader.ccv(15929),AssemblyLoader.ccv(15933),AssemblyLoader.ccv(15937)));
		field.__n7f5465b4bea12e7c94f8ff2e();
		field.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(15941),AssemblyLoader.ccv(15945)));
		__n9883f0e5243f679c63323ba7(defaultBounds);
		__nf4078feff3099697b696ac32(AssemblyLoader.ccv(15949));
		// Forwards to SetTurn, so turn goes back to a constant here.
		__ne6ee04203ed8830f5f46564c(AssemblyLoader.ccv(15953));
	}
	public virtual int GetTurn(){return turn;}
	public virtual int GetRound(){return round;}
	public virtual void SetSkipEnabled(bool value){skipEnabled=value;}
	public virtual void SetAutoplay(bool value){autoplay=value;}
	public virtual void SetFrozen(bool value){frozen=value;}
	public virtual void SetEventActive(bool value){eventActive=value;}
	public virtual void SetSelectedTiles(int[] value){selectedTiles=value;}
	public virtual void SetHintEnabled(bool value){hintEnabled=value;}
	public virtual void SetReserveActions(int value){reserveActions=value;}
	public virtual void SetDefaultCount(int value){defaultCount=value;}
	public virtual void SetMaxStock(int value){maxStock=value;}
	public virtual void SetTurnCallback(Boo.Lang.ICallable value){turnCallback=value;}
	public virtual void SetWaiting(bool value){waiting=value;}
	/// <summary>
	/// Releases the board, hit manager, characters, boost effects and board monsters, returns
	/// pooled animation objects, then cleans up party skill, perfect, event, bomb and map-effect
	/// objects. FinishBattleRoutine calls it.
	/// </summary>
	public override void ReleaseResources(){
		board.__n4674d5929bf80d90d5d455d3();
		hitManager.__n4674d5929bf80d90d5d455d3();
		for(int index=AssemblyLoader.ccv(15957);index<partyCharacters.Length;index+=AssemblyLoader.ccv(15961))partyCharacters[index].__n4674d5929bf80d90d5d455d3();
		for(int index=AssemblyLoader.ccv(15965);index<allyCharacters.Length;index+=AssemblyLoader.ccv(15969))allyCharacters[index].__n4674d5929bf80d90d5d455d3();
		for(int index=AssemblyLoader.ccv(15973);index<boostItems.Length;index+=AssemblyLoader.ccv(15977))boostItems[index].DestroyEffectObject();
		for(int index=AssemblyLoader.ccv(15981);index<enemyBoostItems.Length;index+=AssemblyLoader.ccv(15985))enemyBoostItems[index].DestroyEffectObject();
		for(int index=AssemblyLoader.ccv(15989);index<boardMonsters.Length;index+=AssemblyLoader.ccv(15993)){
			boardMonsters[index].__n4674d5929bf80d90d5d455d3();
			// Each board monster is also passed two nulls after its release call.
			boardMonsters[index].__na3ef50697d61ac21fa7fd798(null,null);
		}
		// Each object goes back through AnimationLibrary together with its current parent
		// transform.
		if(monsterStillGuardingMe!=null)
			for(int index=AssemblyLoader.ccv(15997);index<monsterStillGuardingMe.Count;index+=AssemblyLoader.ccv(16001))
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(monsterStillGuardingMe[index],monsterStillGuardingMe[index].transform.parent);
		if(lastExecutedSkillSpell!=null)
			for(int index=AssemblyLoader.ccv(16005);index<lastExecutedSkillSpell.Count;index+=AssemblyLoader.ccv(16009))
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(lastExecutedSkillSpell[index],lastExecutedSkillSpell[index].transform.parent);
		monsterStillGuardingMe=null;
		lastExecutedSkillSpell=null;
		// Unity's implicit bool test is false for a destroyed object as well as for null; this
		// mark is handed back with characterRoot as its parent rather than its own.
		if(lastExecutedSkillSpellSenderMark)AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(lastExecutedSkillSpellSenderMark,characterRoot.transform);
		lastExecutedSkillSpellSenderMark=null;
		partySkill.InitializeComponents();
		perfectController.Cleanup();
		eventController.ReleaseObjects();
		bombController.DestroyAll();
		mapEffects.__n4674d5929bf80d90d5d455d3();
	}
	/// <summary>
	/// Must follow BindSceneObjects, because it uses itemManager, which is found there.
	/// </summary>
	public virtual void AttachDungeon(DFDungeonMaster dungeon){
		dungeonMaster=dungeon;
		itemManager.__n445e0909b6677030f4ba1cdb(dungeon.GetTopPanel());
	}
	public virtual DFDungeonMaster GetDungeonMaster(){return dungeonMaster;}
	public virtual DFHitManager GetHitManager(){return hitManager;}
	public virtual DFBoardItemManager GetItemManager(){return itemManager;}
	public virtual DFProjectileController GetProjectileController(){return projectileController;}
	public virtual DFBombController GetBombController(){return bombController;}
	public virtual DFBoard GetBoard(){return board;}
	public virtual DFEventController GetEventController(){return eventController;}
	public virtual DFPerfectController GetPerfectController(){return perfectController;}
	public virtual Vector2 GetCharacterTilePosition(int index){
		// Only an index at or past Length, or a null array, gets the fallback vector; a negative
		// index throws IndexOutOfRangeException.
		if(characters==null||characters.Length<=index)return new Vector2(AssemblyLoader.ccv(16013),AssemblyLoader.ccv(16017));
		Vector2 result=characters[index].__na7c8b8d447cd4c99415c906a();
		// Subtracts the z and w parts of the board's Vector4 from the character's position before
		// the board converts the result.
		result-=new Vector2(board.__n37421fb83261f3ac6e20752a().z,board.__n37421fb83261f3ac6e20752a().w);
		return board.__n0a958ab6cf3ee6df451fd2db(result);
	}
	public virtual DFBoardCharacter[]GetActiveCharacters(){
		List<DFBoardCharacter>active=new List<DFBoardCharacter>();
		// Walks the layout's array and keeps each character whose layout flag is false. characters
		// must be at least as long as that array, so this needs PrepareBattle first.
		for(int index=AssemblyLoader.ccv(16021);index<GetActiveLayout().__n37421fb83261f3ac6e20752a().Length;index+=AssemblyLoader.ccv(16025))
			if(!GetActiveLayout().__n19d2caac5b173e21e7f0e6a7(index))active.Add(characters[index]);
		return active.ToArray();
	}
	public virtual DFBoardCharacter GetCharacter(int index){return characters[index];}
	public virtual DFBoardCharacter[]GetAllCharacters(){return characters;}
	public virtual int[,]GetTileGrid(){return tileGrid;}
	public virtual int GetTileIndex(Vector2 position){
		// Rejects a position outside [constant, MAX_NUM_TILES) on either axis before indexing; the
		// float coordinates are then truncated to ints.
		if(position.x<AssemblyLoader.ccv(16029)||position.y<AssemblyLoader.ccv(16033)||position.x>=MAX_NUM_TILES||!(position.y<MAX_NUM_TILES))return AssemblyLoader.ccv(16037);
		int index=tileIndices[(int)position.x,(int)position.y];
		if(index<AssemblyLoader.ccv(16041)||index>=GRID_SIZE_PIXELS)return AssemblyLoader.ccv(16045);
		bool open=AssemblyLoader.ccv(16049)!=0;
		// Unity's Vector2 == compares with a small tolerance, so a position only close to an open
		// tile still counts as a match.
		for(int tile=AssemblyLoader.ccv(16053);tile<openTiles.Length;tile+=AssemblyLoader.ccv(16061))
			if(position==openTiles[tile]){
				open=AssemblyLoader.ccv(16057)!=0;
				break;
			}
		// Equivalent to open == tileEnabled[index]: open starts at one constant and takes another
		// on a match, and the index is returned only when the two agree.
		if(open&&tileEnabled[index]||!open&&!tileEnabled[index])return index;
		return AssemblyLoader.ccv(16065);
	}
	public virtual JObject GetDustRoot(){return dustRoot;}
	public virtual DFTarget[]GetTargets(){return targets;}
	public virtual DFBoardCharacter GetEnemyCharacter(int index){return enemyCharacters[index];}
	public virtual DFMonster GetMonster(int index){return monsters[index];}
	public virtual JObject GetEntityRoot(){return entityRoot;}
	public virtual JObject GetCharacterRoot(){return characterRoot;}
	public virtual DFPartySkill GetPartySkill(){return partySkill;}
	public virtual DFField GetField(){return field;}
	public DFPartySkill __na278fcf5fb0aa30f8eaff61b(){return GetPartySkill();}
	public override DFCutScenes GetCutScenes(){return dungeonMaster.GetCutScenes();}
	public virtual PlayerStats GetActiveLayout(){
		// Custom stats are used only when they are set and useCustomStats is on; a null stats
		// object falls back to the session's layout even after SetCustomStats.
		if(RuntimeServices.EqualityOperator(customStats,null)||!useCustomStats)return GameSession.GetInstance().__ne52d9c508c502347344d8c07();
		return customStats;
	}
	public virtual DFTextBaloon NextTextBalloon(){
		int index=nextBalloonIndex;
		// Advances by a constant step and wraps with modulo, so the balloons are reused
		// round-robin; the one returned may still be showing.
		nextBalloonIndex+=AssemblyLoader.ccv(16069);
		nextBalloonIndex%=textBalloons.Length;
		return textBalloons[index];
	}
	public virtual DFTarget FindNearestTarget(){
		if(targets==null)return null;
		DFTarget target=null;
		int nearest=AssemblyLoader.ccv(16073);
		for(int index=AssemblyLoader.ccv(16077);index<targets.Length;index+=AssemblyLoader.ccv(16081)){
			// Targets for which this check is true are skipped entirely.
			if(targets[index].__n929f712bdbcee4ef549745c0())continue;
			// When custom stats are not in use, the first such target is returned at once, ahead
			// of any nearer one.
			if(targets[index].__nae3da26252ff31478ab64ae9())if(RuntimeServices.EqualityOperator(customStats,null)||!useCustomStats)return targets[index];
			if(target==null){
				target=targets[index];
				nearest=targets[index].__naa82886a801543e2a5ab4f99();
				continue;
			}
			// The strict comparison keeps the earlier target on a tie.
			if(targets[index].__naa82886a801543e2a5ab4f99()<nearest){
				nearest=targets[index].__naa82886a801543e2a5ab4f99();
				target=targets[index];
			}
		}
		// Null when targets is null or every target was skipped.
		return target;
	}
	public virtual int FindNearestTargetIndex(){
		// Here nearest holds the chosen index and nearestIndex holds that target's compared value;
		// the first kept target is detected by nearest still being below a constant.
		if(targets==null)return AssemblyLoader.ccv(16085);
		int nearest=AssemblyLoader.ccv(16089);
		int nearestIndex=AssemblyLoader.ccv(16093);
		for(int index=AssemblyLoader.ccv(16097);index<targets.Length;index+=AssemblyLoader.ccv(16105)){
			if(targets[index].__n929f712bdbcee4ef549745c0())continue;
			if(targets[index].__nae3da26252ff31478ab64ae9())if(RuntimeServices.EqualityOperator(customStats,null)||!useCustomStats)return index;
			if(nearest<AssemblyLoader.ccv(16101)){
				nearest=index;
				nearestIndex=targets[index].__naa82886a801543e2a5ab4f99();
				continue;
			}
			if(targets[index].__naa82886a801543e2a5ab4f99()<nearestIndex){
				nearestIndex=targets[index].__naa82886a801543e2a5ab4f99();
				nearest=index;
			}
		}
		// Returns the initial constant when every target was skipped.
		return nearest;
	}
	/// <summary>
	/// The most effect slots a board can hold at once: one for each tile.
	/// </summary>
	[System.NonSerialized]
	public static int MAX_COUNT=MAX_NUM_TILES*MAX_NUM_TILES;
	/// <summary>
	/// Turned on by PrepareBattle and off by FinishBattleRoutine or SetInputEnabled; ujx reads it
	/// on each press.
	/// </summary>
	bool inputEnabled;
	float comboPower;
	/// <summary>
	/// Readies the party and the targets for a battle on the given stage.
	/// </summary>
	public virtual void SetStage(StageData data){
		stageData=data;
		// Clearing the flag makes GetActiveLayout, FindNearestTarget and FindNearestTargetIndex
		// behave as in a normal stage.
		useCustomStats=false;
		PrepareBattle();
	}
	public void __ne16f1596201850fd4a63680b(StageData data){SetStage(data);}
	/// <summary>
	/// Readies a battle for a timed offer.
	/// </summary>
	public virtual void SetTimedOffer(TimedOffer offer){
		timedOffer=offer;
		// Unlike the other two setters, this leaves useCustomStats as the last SetStage,
		// SetCustomStats or ResetState set it.
		PrepareBattle();
	}
	public void __n3e60aa79a49adc360cb6fd1b(TimedOffer offer){SetTimedOffer(offer);}
	/// <summary>
	/// Readies a challenge battle: the challenge's stats are used in place of the session's layout.
	/// </summary>
	public virtual void SetCustomStats(PlayerStats stats){
		customStats=stats;
		useCustomStats=true;
		PrepareBattle();
	}
	public void __nbe626255b985e345f5d5e023(PlayerStats stats){SetCustomStats(stats);}
	void PrepareBattle(){
		// Both are reference assignments. Because targets is typed DFTarget[] but holds a
		// DFMonster[], storing a DFTarget that is not a DFMonster into it throws
		// ArrayTypeMismatchException.
		characters=partyCharacters;
		targets=monsters;
		inputEnabled=true;
		// The lists are created only when missing, so entries already queued survive a new battle
		// unless ResetState cleared them.
		if(damageInstances==null)damageInstances=new List<DFDamageInstance>();
		if(supportInstances==null)supportInstances=new List<DFSupportInstance>();
	}
	/// <summary>
	/// Hides the base member with new and forwards to ResetState.
	/// </summary>
	public new void __n17fe3a39eabb7d60ae4c9e76(){ResetState();}
	public virtual void SetTurn(int value){turn=value;}
	public void __ne6ee04203ed8830f5f46564c(int value){SetTurn(value);}
	public virtual DFBoardCharacter[]GetCharacters(){return GetAllCharacters();}
	public virtual DFBoardCharacter[]GetPartyCharacters(){return partyCharacters;}
	public DFBoardCharacter[]__n0d95dedc99951bc847fe9999(){return GetPartyCharacters();}
	public virtual DFBoardCharacter GetPartyMember(int index){return partyCharacters[index];}
	public virtual DFBoardCharacter[]getGuildMembers(){return allyCharacters;}
	/// <summary>
	/// The party's first character.
	/// </summary>
	public virtual JObject GetLeader(){return characters[0];}
	public DFBoardCharacter __n1e663005acad0bb6b5e951ce(int index){return GetCharacter(index);}
	public virtual DFMonster[]GetMonsters(){return monsters;}
	public DFMonster[]getMonsters(){return GetMonsters();}
	public DFMonster[]__n3583fc672f8bba139cdb6f8a(){return GetMonsters();}
	public virtual JObject GetUiRoot(){return root;}
	public JObject __nbea0b72e71bfe7f15a88c253(){return GetUiRoot();}
	/// <summary>
	/// The dungeon this board plays in; it is the scene, its manager and the holder of the globals.
	/// </summary>
	public virtual DFDungeonMaster GetScene(){return dungeonMaster;}
	public virtual DFDungeonMaster GetSceneManager(){return dungeonMaster;}
	public virtual DFDungeonMaster GetGlobals(){return dungeonMaster;}
	public virtual bool IsAutoplay(){return autoplay;}
	public bool __n34ea94b308fcf29ba95c68fb(){return IsAutoplay();}
	public virtual bool IsSkipEnabled(){return skipEnabled;}
	public bool __n9e82bb955651b8b2f97e1afc(){return IsSkipEnabled();}
	public void __nfe1c811e922813a94675d5a8(bool value){SetAutoplay(value);}
	public virtual void SetInputEnabled(bool value){inputEnabled=value;}
	public virtual void AddComboPower(float power){comboPower+=power;}
	public void __nf16950782cd9b28c9a3e86ea(float power){AddComboPower(power);}
	/// <summary>
	/// Heals every active party character by the amount, one character a frame.
	/// </summary>
	public virtual System.Collections.IEnumerator HealPartyRoutine(int amount){
		// Takes the party list once at the start, so changes to characters later in the routine do
		// not change who is healed.
		DFBoardCharacter[]party=GetActiveCharacters();
		for(int index=0;index<party.Length;index++){
			party[index].Heal(amount);
			// Waits one frame after each character, including the last.
			yield return null;
		}
	}
	public System.Collections.IEnumerator __n6f7ede00fead96f7cefe77e6(int amount){return HealPartyRoutine(amount);}
	/// <summary>
	/// Heals the party count times over, each round after the previous one has finished.
	/// </summary>
	public virtual System.Collections.IEnumerator HealPartyRepeatedRoutine(int amount,int count){
		// Yielding the Coroutine from StartCoroutine waits for each full round; a count of zero or
		// less heals nobody.
		for(int index=0;index<count;index++)yield return StartCoroutine(HealPartyRoutine(amount));
	}
	public System.Collections.IEnumerator __n6456cfef01e1298d66c83f01(int amount,int count){return HealPartyRepeatedRoutine(amount,count);}
	/// <summary>
	/// Heals the character in the slot by the amount and returns the hit points it gained (0 for an
	/// empty slot).
	/// </summary>
	public virtual float HealCharacter(int amount,int turns,int index,string effect,bool showNumber,bool playSound){
		// A negative index is caught here too.
		if(characters==null||index<0||index>=characters.Length)return 0f;
		return characters[index].Heal(amount);
	}
	public float __n1d2df808ddc5f9f6b7c02a15(int amount,int turns,int index,string effect,bool showNumber,bool playSound){return HealCharacter(amount,turns,index,effect,showNumber,playSound);}
	/// <summary>
	/// Queues damage for target index, dealt after delay seconds. ResetState cancels what is still
	/// queued.
	/// </summary>
	public virtual void QueueDamage(string name,int[] damages,Dictionary<string,int> modifiers,bool critical,float power,int index,float delay){
		// The instance joins the list before its coroutine starts, so a reset can drop it at any
		// time. The target index is checked only at delivery.
		DFDamageInstance instance=new DFDamageInstance(name,damages,modifiers,critical,index);
		if(damageInstances==null)damageInstances=new List<DFDamageInstance>();
		damageInstances.Add(instance);
		StartCoroutine(DealDamageRoutine(instance,delay));
	}
	public void __n216aad30ea7f64d1050f8268(string name,int[] damages,Dictionary<string,int> modifiers,bool critical,float power,int index,float delay){QueueDamage(name,damages,modifiers,critical,power,index,delay);}
	System.Collections.IEnumerator DealDamageRoutine(DFDamageInstance instance,float delay){
		// With no delay, Unity runs the coroutine synchronously up to its first yield, so the
		// damage is dealt inside the QueueDamage call itself.
		if(delay>0f)yield return new WaitForSeconds(delay);
		// Remove succeeds only once, so each instance deals damage at most once and not at all
		// after a Clear.
		if(damageInstances==null||!damageInstances.Remove(instance))yield break;
		// Checks the index against targets as it is at delivery, which may differ from when the
		// damage was queued.
		if(targets==null||instance.target<0||instance.target>=targets.Length)yield break;
		targets[instance.target].ReceiveDamage(instance.damages,instance.critical,instance.name,instance.modifiers);
	}
	/// <summary>
	/// Puts count support effects of the given name on the board at the offset.
	/// </summary>
	public virtual void AddSupport(string name,int count,Vector2 offset){
		if(supportInstances==null)supportInstances=new List<DFSupportInstance>();
		// Adds a separate instance for each count; a count of zero or less adds none.
		for(int index=0;index<count;index++)supportInstances.Add(new DFSupportInstance(name,offset));
	}
	public void __n75a11da44c802486bc6f6564(string name,int count,Vector2 offset){AddSupport(name,count,offset);}
	/// <summary>
	/// Ends the battle on the board: input stops and the pooled effects are released.
	/// </summary>
	public virtual System.Collections.IEnumerator FinishBattleRoutine(){
		// Having no yield before its end, the whole body runs on the first step, so StartCoroutine
		// finishes it immediately.
		isFinished=true;
		inputEnabled=false;
		ReleaseResources();
		yield break;
	}
	public System.Collections.IEnumerator __n64ced9c7bf3d2b9c785e38ab(){return FinishBattleRoutine();}
	/// <summary>
	/// Board input, registered on the board: press, drag, release and click. Input counts only while
	/// it is enabled and the board is not frozen, locked or busy.
	/// </summary>
	void ujx(){
		// Whether a press is accepted is decided once, here; later changes to the flags do not
		// affect a hold that has already begun.
		isHolding=inputEnabled&&!frozen&&!isLocked&&!isBusy;
		isDragging=false;
	}
	void dpq(){
		// A drag counts only after an accepted press.
		if(isHolding)isDragging=true;
	}
	void dps(){
		// Release ends the hold but leaves isDragging as it was, so a drag can still be read after
		// release.
		isHolding=false;
	}
	void dpt(){
		// Click clears both states.
		isHolding=false;
		isDragging=false;
	}
}
