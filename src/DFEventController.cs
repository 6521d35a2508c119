[System.Serializable]
public partial class DFEventController : JObject {
	/// <summary>
	/// Assigned only through SetBoardMaster and handed back unchanged by GetBoardMaster.
	/// </summary>
	DFBoardMaster Board;
	/// <summary>
	/// Created in InitializeSprites, which also gives it a reference back to this controller
	/// through SetController.
	/// </summary>
	DFEventControllerActions Actions;

	/// <summary>
	/// The sprite arrays and single sprites are filled by InitializeSprites and walked again by
	/// ResetAll. ResetAll dereferences them without null checks, so InitializeSprites must run
	/// first.
	/// </summary>
	JAnimatedSprite[] AnimatedSprites;
	JAnimatedSprite MainAnimatedSprite;
	JAnimatedSprite SecondaryAnimatedSprite;

	string PendingAnimation;
	JSprite[] Sprites;

	private Core.StageData State;
	private System.Collections.Generic.List<tk2dSpriteCollectionData> SpriteCollections;
	private System.Collections.Generic.List<tk2dSpriteAnimation> SpriteAnimations;
	private System.Collections.Generic.List<UnityEngine.AudioClip> AudioClips;
	private bool IsInitialized;

	private UnityEngine.GameObject[] ObjectSlots;
	private int SlotCount;
	
	private UnityEngine.GameObject RootObject;
	private System.Collections.Generic.List<UnityEngine.GameObject> SpawnedObjects;
	
	private bool HasStarted;
	private bool IsLocked;
	
	System.Collections.Generic.Dictionary<string, System.Object> Parameters;
	int CurrentIndex;
	System.Object CurrentValue;
	
	private bool IsCompleted;
	private System.Collections.Generic.Dictionary<string, System.Object> Arguments;
	private int ArgumentIndex;
	private System.Object ArgumentValue;
	
	JAnimatedSprite[] Effects;
	JRectangle Bounds; // tracks mouse over boundaries

	bool IsDirty;
	float Delay;
	float InitialDelay;
	float Elapsed;
	float Interval;
	float Duration;
	bool IsRunning;
	float Speed;
	
	int MaxCount;
	float Threshold;

	/// <summary>
	/// Timing and count settings come from Core.AssemblyLoader lookups rather than literals.
	/// Threshold is the one read through uiy instead of ccv.
	/// </summary>
	public DFEventController() {
		InitialDelay = Core.AssemblyLoader.ccv( 78494 );
		Interval = Core.AssemblyLoader.ccv( 78498 );
		Duration = Core.AssemblyLoader.ccv( 78502 );
		MaxCount = Core.AssemblyLoader.ccv( 78506 );
		Threshold = Core.AssemblyLoader.uiy( 78510 );
	}
	
	// Use this for initialization
	public override void InitializeSprites () {
	    
		// The array length, the loop start and the loop step all come from lookups. Each element
		// is fetched by a name built by appending the loop index to a base string: with a start of
		// 0 and a step of 1, the names are base+0, base+1, and so on.
		AnimatedSprites = new JAnimatedSprite[ Core.AssemblyLoader.ccv( 74018 ) ];
		for ( int i = Core.AssemblyLoader.ccv( 74022 ); i < AnimatedSprites.Length; i += Core.AssemblyLoader.ccv( 74026 ) ) {
			AnimatedSprites[i] = (JAnimatedSprite)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 100841 ) + i );
		}
		
		MainAnimatedSprite = (JAnimatedSprite)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 120340 ) );
		SecondaryAnimatedSprite = (JAnimatedSprite)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 120347 ) );
		// Unlike the other lookups, this call uses a lookup value turned into a bool by comparing
		// it against zero. The same pattern is used for every bool argument in this class.
		SecondaryAnimatedSprite.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74030 ) != 0 );
		
		Sprites = new JSprite[ Core.AssemblyLoader.ccv( 74034 ) ];
		for ( int i = Core.AssemblyLoader.ccv( 74038 ); i < Sprites.Length; i += Core.AssemblyLoader.ccv( 74046 ) ) {
			Sprites[i] = (JSprite)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 8149 ) + i );
			Sprites[i].__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74042 ) != 0 );
		}

		Effects = new JAnimatedSprite[ Core.AssemblyLoader.ccv( 74050 ) ];
		for ( int i = Core.AssemblyLoader.ccv( 74054 ); i < Effects.Length; i += Core.AssemblyLoader.ccv( 74062 ) ) {
			Effects[i] = (JAnimatedSprite)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 120368 ) + i );
			Effects[i].__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74058 ) != 0 );
		}
		
		// actions for clicks
		Actions = (DFEventControllerActions)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 120389 ) );
		// Gives the actions object a handle on this controller so its click handlers can reach
		// back into it.
		Actions.SetController( this );

		//--
		// back panel for mouse rollovers
		//--
		Bounds = (JRectangle)__nf2b7ac36c085b4414e994c3a( Core.ScriptLoader.cda( 99298 ) );
		
		__nee9040f65c341855e070ff43( Core.AssemblyLoader.ccv( 74066 ) != 0 );
    }

	/// <summary>
	/// Reset does no work of its own and simply delegates to ResetAll.
	/// </summary>
	public override void Reset() {
		ResetAll(); 		
	}

	//--
	// Perform any operations that will reset / deininitialize the 
	//	stuff back to a non-loaded state
	//--
	public override void ResetAll() {
		for ( int i = Core.AssemblyLoader.ccv( 74070 ); i < AnimatedSprites.Length; i += Core.AssemblyLoader.ccv( 74082 ) ) {
			AnimatedSprites[i].__n7f5465b4bea12e7c94f8ff2e();
			// Rotation is put back to identity on each animated sprite's cached transform, so a
			// rotation applied during play does not carry over to the next use.
			AnimatedSprites[i].Cache.localRotation = UnityEngine.Quaternion.identity;
			AnimatedSprites[i].__na5d1bfc41f7c667e3904d7c6( (float)Core.AssemblyLoader.ccv( 74074 ) );
			AnimatedSprites[i].__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74078 ) != 0 );
		}
		
		for ( int i = Core.AssemblyLoader.ccv( 74086 ); i < Sprites.Length; i += Core.AssemblyLoader.ccv( 74094 ) ) {
			Sprites[i].__n7f5465b4bea12e7c94f8ff2e();
			Sprites[i].__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74090 ) != 0 );
		}

		for ( int i = Core.AssemblyLoader.ccv( 74098 ); i < Effects.Length; i += Core.AssemblyLoader.ccv( 74106 ) ) {
			Effects[i].__n7f5465b4bea12e7c94f8ff2e();
			Effects[i].__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74102 ) != 0 );
		}
		
		MainAnimatedSprite.__n7f5465b4bea12e7c94f8ff2e();
		MainAnimatedSprite.__na5d1bfc41f7c667e3904d7c6( (float)Core.AssemblyLoader.ccv( 74110 ) );
		MainAnimatedSprite.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74114 ) != 0 );
		
		// Clearing the pending animation name keeps a queued animation from firing after the
		// reset.
		PendingAnimation = null;
		
		__n58e19a2d939dc4bbd0cebf51( Core.AssemblyLoader.ccv( 74118 ) != 0 );
		__n92eba72bd612cf1d4846597b( null );
		
		SecondaryAnimatedSprite.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74122 ) != 0 );
		
		Bounds.__n7f5465b4bea12e7c94f8ff2e();
		Bounds.__naa885d1d2fc9879a4af1d726( Core.AssemblyLoader.ccv( 74126 ) != 0 );
		
		// IsDirty is recomputed from a lookup, not simply cleared.
		IsDirty = Core.AssemblyLoader.ccv( 74130 ) != 0;
	}

	public override void SetBoardMaster( DFBoardMaster board ) {
		this.Board = board;
	}

	public virtual DFBoardMaster GetBoardMaster() {
		return Board;
	}

	//------------------
	// Getters & look ups
	//--------------------

	public virtual UnityEngine.GameObject GetSpawnedObject( int key ) {
		// Returns null when the list has never been created, when key is at or beyond its end, or
		// when that slot was padded with null by InstantiateEventPrefab.
		return ( SpawnedObjects != null && key < SpawnedObjects.Count ) ? SpawnedObjects[ key ] : null;
	}

	// Instantiates a new object at the given index
	public virtual void InstantiateEventPrefab( string prefabName, int key ) {
		
		// if list is empty create one
		if ( SpawnedObjects == null ) SpawnedObjects = new System.Collections.Generic.List<UnityEngine.GameObject>();
		
		// make sure list has at least enough positions to store 
		if ( SpawnedObjects.Count <= key ) {
			while( SpawnedObjects.Count <= key ) SpawnedObjects.Add( null ); 
		}

		// delete any game objects at the key if the value exists
		if ( SpawnedObjects[ key ] ) {
			// The old object is handed to the AnimationLibrary together with this controller's
			// Cache before the slot is cleared, so the slot never points at it afterwards.
			Core.AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155( SpawnedObjects[ key ], Cache );
			SpawnedObjects[ key ] = null;	
		}
						
		// instantiate the prefab
		SpawnedObjects[ key ] = Core.AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e( prefabName, Cache );
		// The activation call is guarded because the AnimationLibrary call may yield no object,
		// leaving the slot null.
		if ( SpawnedObjects[ key ] ) SpawnedObjects[ key ].SetActive( Core.AssemblyLoader.ccv( 74134 ) != 0 );
	}


	bool CheckSlotCondition( System.Int32 index ) {
		// The configs array is fetched fresh on every call, using the same lookup key that is
		// passed into the per-config method below.
		Core.StageConfig[] configs = Core.GameDataCache.GetInstance().__n2d37035d29adb13da1bc43a5( Core.ScriptLoader.cda( 7514 ) );
		int result;
		// An index outside the configs range gets one fixed result, and a null State gets another,
		// before any comparison is made. Otherwise the State value is compared with the config's
		// value.
		if ( index >= Core.AssemblyLoader.ccv( 74154 ) && index < configs.Length ) {
			if ( State == null ) result = Core.AssemblyLoader.ccv( 74162 );
			else result = State.__n4bf5122f344554c53bde2ebb() != configs[ index ].__n7cb7c4547cf2653590d7a9ac( Core.AssemblyLoader.ccv( 74166 ), Core.ScriptLoader.cda( 7514 ) ) ? Core.AssemblyLoader.ccv( 74174 ) : Core.AssemblyLoader.ccv( 74170 );
		} else {
			result = Core.AssemblyLoader.ccv( 74158 );
		}
		// Every branch yields an int from a lookup, and that int is turned into a bool by testing
		// it against zero.
		return result != 0;
	}
}
