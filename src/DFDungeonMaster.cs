/*
 * Runs one dungeon session. Initialize finds the child panels, records the rest positions of the
 * top and bottom panels and binds the result panel's buttons. One of three entry routines then
 * sets up the session: EnterDungeonRoutine for a stage, EnterSelectionRoutine for a timed offer,
 * or EnterChallengeRoutine for a PlayerStats. Each sets one of stage, offer and stats to its
 * argument, clears the other two, creates new asset lists and calls ResetDungeonState to preload
 * shared and per-record assets. Results then move through DFNetwork requests whose callbacks test
 * error and status, raise or tick the DFOverlay countdown, show messages, and end in LeaveDungeon
 * or a FinishWith* method that hands control to a DFGame coroutine. Separately, the Record* and
 * Add*Total methods collect integer samples during play, and BuildRecordSummary turns them into
 * one formatted string and clears them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Core;
using UnityEngine;

[System.Serializable]
public partial class DFDungeonMaster : JObject
{
	/// <summary>
	/// Child panels and controllers are looked up by name in Initialize and kept for the life of
	/// the object; the methods below use them without null checks, so Initialize must run first.
	/// </summary>
	private DFBottom bottom;
	private DFTop top;
	private DFBoardMaster boardMaster;
	private DFGame game;
	private DFCutScenes cutScenes;
	private DFDungeonResultPanel resultPanel;
	private DFGuildHuntResultPanel guildHuntResultPanel;
	private JObject fadePanel;
	private DFHeader header;
	private DFGameOver gameOver;
	private DFTimer timer;
	private DFProgressBar progressBar;
	private DFStoryConversation storyConversation;
	private DFBattleTooltip tooltip;
	private JSprite cursor;
	/// <summary>
	/// Rest placement of the top panel, read once in Initialize before any tween moves it.
	/// OffsetPanels tweens relative to it, ResetPanelPositions tweens back to it, and
	/// RestorePanelPositions and ResetDungeonState set it directly.
	/// </summary>
	private Vector4 topPosition;
	/// <summary>
	/// Rest placement of the bottom panel, used in the same places as topPosition.
	/// </summary>
	private Vector4 bottomPosition;
	/// <summary>
	/// The stage set by EnterDungeonRoutine; the offer and challenge entries set it to null.
	/// EnterRoom, RequestTarget and ContinueFromResult call methods on it without checks, so they
	/// only work on the stage path.
	/// </summary>
	private StageData stage;
	/// <summary>
	/// Tells whether a server result is held for this stage. ApplyServerData assigns it,
	/// ResetDungeonState resets it, and BeginScene, ContinueDungeon and EnterRoom send a fresh
	/// request only while it is false.
	/// </summary>
	private bool hasServerData;
	/// <summary>
	/// The last dictionary given to ApplyServerData, possibly null; ResetDungeonState clears it.
	/// </summary>
	private Dictionary<string, object> serverData;
	/// <summary>
	/// Set by ApplyServerData to the level after the merge minus the level before. Callers compare
	/// it with a constant and, when it is larger, show the level-up overlay before going on.
	/// </summary>
	private int levelGain;
	/// <summary>
	/// Set only by EnterSelectionRoutine; ShowEntryStatus tests it before stats and stage to choose
	/// the offer prompt.
	/// </summary>
	private TimedOffer offer;
	/// <summary>
	/// Set only by EnterChallengeRoutine. Its fields select one of four result flows in
	/// ShowEntryStatus and in ResolveRewardRoutine, and both test them in the same order.
	/// </summary>
	private PlayerStats stats;
	/// <summary>
	/// Compared with two keys by ProcessPendingMode and RunStartupRoutine; ResetDungeonState sets
	/// it back to null as its last step.
	/// </summary>
	private string pendingMode;
	/// <summary>
	/// The value last passed to SetFlag. ToggleFlag derives the new value from it, and
	/// ResetDungeonState applies it again.
	/// </summary>
	private bool flagEnabled;
	private bool isFinishing;
	/// <summary>
	/// ResolveRewardRoutine sends its request only while this is false. RetryNetwork, ReloadDungeon
	/// and StartRewardRequest assign it when they send the matching request from the status prompt.
	/// </summary>
	private bool requestSent;
	/// <summary>
	/// Asset lists that each entry routine creates anew and the preload code fills. They are null
	/// until the first entry routine runs, so PreloadSound, PreloadRecordAssets and
	/// ResetDungeonState must not be called before one. They may hold the same asset more than
	/// once.
	/// </summary>
	private List<tk2dSpriteCollectionData> spriteCollections;
	/// <summary>
	/// Filled per record by PreloadRecordAssets and ProcessPendingMode; ProcessPendingMode creates
	/// it if it is still null.
	/// </summary>
	private List<tk2dSpriteAnimation> cutsceneAnimations;
	private List<tk2dSpriteAnimation> spriteAnimations;
	private List<AudioClip> audioClips;
	/// <summary>
	/// Integer samples that the Record* methods sort into four main lists or the fallback list;
	/// BuildRecordSummary summarises and clears them.
	/// </summary>
	private List<int> primaryValues;
	private List<int> secondaryValues;
	private List<int> tertiaryValues;
	private List<int> quaternaryValues;
	private List<int> fallbackValues;
	/// <summary>
	/// Counters raised by the Add*Total methods; BuildRecordSummary reports them and then resets
	/// them.
	/// </summary>
	private int primaryTotal;
	private int secondaryTotal;
	private int tertiaryTotal;

	/// <summary>
	/// Shared by all instances. Initialize stores the instance being initialised, so GetCurrent
	/// returns whichever instance ran Initialize last.
	/// </summary>
	[System.NonSerialized]
	private static DFDungeonMaster current;

	/// <summary>
	/// Only the record lists are created here, so the Record* methods and ResetRecords work right
	/// after construction; the asset lists wait for an entry routine.
	/// </summary>
	public DFDungeonMaster()
	{
		primaryValues = new List<int>();
		secondaryValues = new List<int>();
		tertiaryValues = new List<int>();
		quaternaryValues = new List<int>();
		fallbackValues = new List<int>();
	}

	public static DFDungeonMaster GetCurrent()
	{
		// Null until some instance has run Initialize.
		return current;
	}

	/// <summary>
	/// Wiring follows a fixed order. Panels are looked up first, then the rest positions of top and
	/// bottom are read before anything can tween them. After that each child gets its flag and
	/// back-reference, and the result panel's buttons are bound to the handlers that drive the
	/// stage flow.
	/// </summary>
	public override void Initialize()
	{
		// Stored before any child is wired, so any code reached from the calls below that uses
		// GetCurrent sees this instance.
		current = this;
		// Each lookup uses a key from ScriptLoader.cda. The "as" form leaves the field null if the
		// found object has another type, while the casts further down throw InvalidCastException
		// instead.
		bottom = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107037)) as DFBottom;
		top = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107050)) as DFTop;
		// Read now, before any tween, as the rest positions that the later placement methods
		// return to.
		topPosition = top.__n37421fb83261f3ac6e20752a();
		bottomPosition = bottom.__n37421fb83261f3ac6e20752a();
		boardMaster = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(9726)) as DFBoardMaster;
		cutScenes = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107057)) as DFCutScenes;
		header = (DFHeader)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107076));
		gameOver = (DFGameOver)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(13558));
		// Each __naa885d1d2fc9879a4af1d726 call takes a bool made by testing an AssemblyLoader.ccv
		// value against zero; the class uses this pattern wherever it needs a bool.
		bottom.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68194) != 0);
		// The bottom panel receives both the board master and this object, so it can call into
		// either.
		bottom.__nfaed07d98482fa52db5fdef1(boardMaster);
		bottom.__n31bf9e1978b6a90511a0b7c3(this);
		top.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68198) != 0);
		boardMaster.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68202) != 0);
		cutScenes.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68206) != 0);
		resultPanel = (DFDungeonResultPanel)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107089));
		// The result panel's buttons drive the stage flow: the secondary one enters a room, the
		// tertiary one starts a scene through BeginScene, and the fourth continues through
		// ContinueFromResult.
		resultPanel.AddSecondaryClickHandler(new VoidCallback(EnterRoomFromResult));
		resultPanel.AddTertiaryClickHandler(new VoidCallback(OnDungeonLoaded));
		resultPanel.AddFourthClickHandler(new VoidCallback(ContinueFromResult));
		resultPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68210) != 0);
		guildHuntResultPanel = (DFGuildHuntResultPanel)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107130));
		guildHuntResultPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68214) != 0);
		fadePanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6608));
		fadePanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68218) != 0);
		// Back-references let the result panel, board master, top panel and game-over panel call
		// into this object.
		resultPanel.SetDungeonMaster(this);
		boardMaster.AttachDungeon(this);
		top.__n31bf9e1978b6a90511a0b7c3(this);
		gameOver.__n31bf9e1978b6a90511a0b7c3(this);
		timer = (DFTimer)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107177));
		// The timer gets __n7f5465b4bea12e7c94f8ff2e before its flag, the same call this class
		// makes on an object before giving it a new tween.
		timer.__n7f5465b4bea12e7c94f8ff2e();
		timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68222) != 0);
		progressBar = (DFProgressBar)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107202));
		storyConversation = (DFStoryConversation)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107227));
		tooltip = (DFBattleTooltip)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107264));
		cursor = (JSprite)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(107279));
		__nee9040f65c341855e070ff43(AssemblyLoader.ccv(68226) != 0);
	}

	/// <summary>
	/// Must be called before any routine that starts a DFGame coroutine, such as LeaveDungeon or
	/// RunStartupRoutine, because game is used without a null check.
	/// </summary>
	public override void SetGame(DFGame value)
	{
		game = value;
	}

	/// <summary>
	/// With a stage set that passes __ne52d9c508c502347344d8c07, the first constant decides the
	/// result. In every other case, including a null stage, the second constant decides.
	/// </summary>
	public virtual bool IsEntryReady()
	{
		int result;
		if (stage != null && stage.__ne52d9c508c502347344d8c07())
		{
			result = AssemblyLoader.ccv(68230);
		}
		else
		{
			result = AssemblyLoader.ccv(68234);
		}
		return result != 0;
	}

	/// <summary>
	/// Chooses one overlay prompt for the current session. A stage that passes
	/// __ne52d9c508c502347344d8c07 gets none; otherwise offer is tested first, then stats, then the
	/// stage path. Each prompt's accept callback resumes the matching flow further down.
	/// </summary>
	public virtual void ShowEntryStatus()
	{
		if (stage != null && stage.__ne52d9c508c502347344d8c07())
		{
			return;
		}
		if (offer != null)
		{
			// Only the offer prompt has a cancel callback (CloseOverlay); the other prompts pass
			// null.
			DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(107296), new string[AssemblyLoader.ccv(68238)], new VoidCallback(OnIntroFinished), new VoidCallback(CloseOverlay));
		}
		else if (stats != null)
		{
			// These four tests follow ResolveRewardRoutine. A __n4bf5122f344554c53bde2ebb value
			// above a constant leads to RetryNetwork, a non-empty __nf28d714f2fcaedaf89eea0b3 to
			// ReloadDungeon, a non-empty __n959922c5ae9c15211d38f141 to StartRewardRequest, and
			// none of them to RestartAfterError.
			if (stats.__n4bf5122f344554c53bde2ebb() > AssemblyLoader.ccv(68242))
			{
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(107341), new string[AssemblyLoader.ccv(68246)], new VoidCallback(RetryNetwork), null);
			}
			else if (!string.IsNullOrEmpty(stats.__nf28d714f2fcaedaf89eea0b3()))
			{
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(107384), new string[AssemblyLoader.ccv(68250)], new VoidCallback(ReloadDungeon), null);
			}
			else if (!string.IsNullOrEmpty(stats.__n959922c5ae9c15211d38f141()))
			{
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(107341), new string[AssemblyLoader.ccv(68254)], new VoidCallback(StartRewardRequest), null);
			}
			else
			{
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(107445), new string[AssemblyLoader.ccv(68258)], new VoidCallback(RestartAfterError), null);
			}
		}
		else
		{
			// Stages of kind cda(12170) get a prompt that resumes the battle report through
			// ReopenBattle; other stages, and a null stage, get the RetryDungeonEntry prompt.
			if (stage != null && stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(12170))
			{
				int count = stage.__n742ef2bb209e9ea73760a276();
				string key = ScriptLoader.cda(107506);
				string[] args = new string[AssemblyLoader.ccv(68262)];
				// When count exceeds the constant, the key changes and count.ToString() goes into
				// the argument array. Otherwise the default key is sent with a constant-length
				// array whose entries stay null.
				if (count > AssemblyLoader.ccv(68266))
				{
					key = ScriptLoader.cda(107569);
					string[] values = new string[AssemblyLoader.ccv(68270)];
					values[AssemblyLoader.ccv(68274)] = count.ToString();
					args = values;
				}
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(key, args, new VoidCallback(ReopenBattle), null);
				return;
			}
			DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(107642), new string[AssemblyLoader.ccv(68278)], new VoidCallback(RetryDungeonEntry), null);
		}
	}

	/// <summary>
	/// Follow-up for the pending-mode key cda(107693). Every board character gets a flag, each
	/// session record's animation is loaded and tracked, and the result panel then refreshes and
	/// reveals its rewards. Any other value, including null, is only logged.
	/// </summary>
	public virtual void ProcessPendingMode()
	{
		if (pendingMode == ScriptLoader.cda(107693))
		{
			AnimationLibrary.GetInstance().__ne52a17ac92fe77c8d553d5a4(AssemblyLoader.ccv(68282) != 0);
			DFBoardCharacter[] characters = boardMaster.__n0d95dedc99951bc847fe9999();
			for (int i = AssemblyLoader.ccv(68286); i < characters.Length; i += AssemblyLoader.ccv(68294))
			{
				characters[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68290) != 0);
			}
			// Created here if no entry routine has created it yet, so this method can run without
			// one.
			if (cutsceneAnimations == null)
			{
				cutsceneAnimations = new List<tk2dSpriteAnimation>();
			}
			// Records come from the session's current PlayerStats, not from stats;
			// ResetDungeonState preloads from the same source.
			LevelRecord[] records = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n37421fb83261f3ac6e20752a();
			for (int i = AssemblyLoader.ccv(68298); i < records.Length; i += AssemblyLoader.ccv(68302))
			{
				AnimationLibrary.GetInstance().__n2f0fd1e89b8de1d57292742e(records[i].__n1f18d650d205d71d934c3646());
				cutsceneAnimations.Add(AnimationLibrary.GetInstance().__n8f11b05da785e43e713d0377(records[i].__n1f18d650d205d71d934c3646()));
			}
			resultPanel.RefreshBoardCharacters();
			resultPanel.__n60734cbaf376719209137b4a();
			resultPanel.RevealPendingRewards();
		}
		else
		{
			Debug.LogError(ScriptLoader.cda(107732) + pendingMode);
		}
	}

	/// <summary>
	/// This method has no yield, so it is not an iterator: everything below runs at the moment of
	/// the call. The empty enumerator it returns lets a caller yield on it without waiting for the
	/// coroutines started inside.
	/// </summary>
	public virtual IEnumerator RunStartupRoutine()
	{
		__n8fbd8129c92fdd46450a45ea();
		// There are three outcomes. The retry key starts ShowRetryRoutine, the ProcessPendingMode
		// key does nothing here, and any other value, null included, is logged and sends the game
		// to scene cda(107993).
		if (pendingMode == ScriptLoader.cda(107853))
		{
			StartCoroutine_Auto(ShowRetryRoutine(AssemblyLoader.ccv(68306) != 0, AssemblyLoader.ccv(68310) != 0));
		}
		else if (pendingMode != ScriptLoader.cda(107693))
		{
			Debug.LogError(ScriptLoader.cda(107880) + pendingMode);
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028(ScriptLoader.cda(107993)));
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	public virtual void ShowPanelsIntro()
	{
		// Every __ncde0a477c1bd5d1169068fae call in this class comes after a
		// __n7f5465b4bea12e7c94f8ff2e call on the same object earlier in the same method; keep the
		// two together when adding tweens.
		resultPanel.__n7f5465b4bea12e7c94f8ff2e();
		resultPanel.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4((float)AssemblyLoader.ccv(68314), (float)AssemblyLoader.ccv(68318), (float)AssemblyLoader.ccv(68322), (float)AssemblyLoader.ccv(68326)), AssemblyLoader.uiy(68330)), (float)AssemblyLoader.ccv(68334), AssemblyLoader.ccv(68338) != 0);
		fadePanel.__n7f5465b4bea12e7c94f8ff2e();
		fadePanel.__ncde0a477c1bd5d1169068fae(new FadeTween(AssemblyLoader.uiy(68342), (float)AssemblyLoader.ccv(68346), AssemblyLoader.uiy(68350)), (float)AssemblyLoader.ccv(68354), AssemblyLoader.ccv(68358) != 0);
		// Ends by tweening top and bottom back to their rest positions.
		ResetPanelPositions();
	}

	/// <summary>
	/// Tweens both panels to their rest position plus a fixed offset vector. ResetPanelPositions
	/// undoes this with a tween, and RestorePanelPositions undoes it immediately.
	/// </summary>
	public virtual void OffsetPanels()
	{
		top.__n7f5465b4bea12e7c94f8ff2e();
		top.__ncde0a477c1bd5d1169068fae(new TintTween(topPosition + new Vector4((float)AssemblyLoader.ccv(68362), (float)AssemblyLoader.ccv(68366), (float)AssemblyLoader.ccv(68370), (float)AssemblyLoader.ccv(68374)), AssemblyLoader.uiy(68378)));
		bottom.__n7f5465b4bea12e7c94f8ff2e();
		bottom.__ncde0a477c1bd5d1169068fae(new TintTween(bottomPosition + new Vector4((float)AssemblyLoader.ccv(68382), (float)AssemblyLoader.ccv(68386), (float)AssemblyLoader.ccv(68390), (float)AssemblyLoader.ccv(68394)), AssemblyLoader.uiy(68398)));
	}

	public virtual void ResetPanelPositions()
	{
		top.__n7f5465b4bea12e7c94f8ff2e();
		top.__ncde0a477c1bd5d1169068fae(new TintTween(topPosition, AssemblyLoader.uiy(68402)));
		bottom.__n7f5465b4bea12e7c94f8ff2e();
		bottom.__ncde0a477c1bd5d1169068fae(new TintTween(bottomPosition, AssemblyLoader.uiy(68406)));
	}

	/// <summary>
	/// Unlike ResetPanelPositions, sets both positions at once with no tween; SetFooterVisible uses
	/// it.
	/// </summary>
	private void RestorePanelPositions()
	{
		top.__n9883f0e5243f679c63323ba7(topPosition);
		bottom.__n9883f0e5243f679c63323ba7(bottomPosition);
	}

	/// <summary>
	/// List.Remove drops only the first match, so the loop repeats until every copy is gone. Copies
	/// arise because the preload code adds an asset each time a record or call asks for it. A null
	/// list or an asset that is not present leaves everything unchanged.
	/// </summary>
	public virtual void RemoveSpriteAnimation(tk2dSpriteAnimation animation)
	{
		if (spriteAnimations != null && spriteAnimations.Contains(animation))
		{
			while (spriteAnimations.Contains(animation))
			{
				spriteAnimations.Remove(animation);
			}
		}
	}

	/// <summary>
	/// Same duplicate-removing rule as RemoveSpriteAnimation, applied to sprite collections.
	/// </summary>
	public virtual void RemoveSpriteCollection(tk2dSpriteCollectionData collection)
	{
		if (spriteCollections != null && spriteCollections.Contains(collection))
		{
			while (spriteCollections.Contains(collection))
			{
				spriteCollections.Remove(collection);
			}
		}
	}

	/// <summary>
	/// Starts the load through __n88a570240d07fd1ed883b7b9, then fetches the clip through
	/// __nb0dc5c381a7c21a3fa9fdc2b and keeps it in audioClips. It throws if audioClips is still
	/// null, and loading the same name twice adds the clip twice.
	/// </summary>
	private void PreloadSound(string name)
	{
		AnimationLibrary.GetInstance().__n88a570240d07fd1ed883b7b9(name);
		audioClips.Add(AnimationLibrary.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(name));
	}

	/// <summary>
	/// Makes four passes over records. The first loads per-record assets, the second loads assets
	/// chosen by each record's kind, the third hands an optional per-record pair to the animation
	/// library, and the fourth loads a sound picked by a second kind field. Callers pass the
	/// session records, a one-element array holding the extra record, or the challenge records.
	/// </summary>
	private void PreloadRecordAssets(LevelRecord[] records)
	{
		string kind;
		for (int i = AssemblyLoader.ccv(68410); i < records.Length; i += AssemblyLoader.ccv(68414))
		{
			// Every record's animation and sprite collection are loaded and tracked, followed by a
			// sound named cda(11134) plus the record's __nf5ced90fd1be73a76a863237 value.
			AnimationLibrary.GetInstance().__n2f0fd1e89b8de1d57292742e(records[i].__n1f18d650d205d71d934c3646());
			cutsceneAnimations.Add(AnimationLibrary.GetInstance().__n8f11b05da785e43e713d0377(records[i].__n1f18d650d205d71d934c3646()));
			AnimationLibrary.GetInstance().__n68aa2e2ee5dff96e3355e6c7(records[i].__n1f18d650d205d71d934c3646());
			spriteCollections.Add(AnimationLibrary.GetInstance().__ne7cf46a078fed4fafd0b5e3a(records[i].__n1f18d650d205d71d934c3646()));
			PreloadSound(ScriptLoader.cda(11134) + records[i].__nf5ced90fd1be73a76a863237());
		}
		for (int i = AssemblyLoader.ccv(68418); i < records.Length; i += AssemblyLoader.ccv(68422))
		{
			// Kinds are compared with ==, which for C# strings compares contents. A null kind
			// matches no branch and is skipped. A kind not listed falls to the last else, which
			// passes it and all three lists to the board master's __na278fcf5fb0aa30f8eaff61b
			// object so that object can add its own assets.
			kind = records[i].__n8655173af1ec080de2dae0c6().__nef6cbd2161eaea7943ce8693();
			if (kind == null)
			{
			}
			else if (kind == ScriptLoader.cda(11454) || kind == ScriptLoader.cda(100566))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108006));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108043));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__naf961ba7901c3a3e529d2cfc();
				PreloadSound(ScriptLoader.cda(108088));
			}
			else if (kind == ScriptLoader.cda(4067) || kind == ScriptLoader.cda(108123))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108142));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108197));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nc7714e4c088f745cdeac234f();
			}
			else if (kind == ScriptLoader.cda(108242))
			{
				PreloadSound(ScriptLoader.cda(6234));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108257));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n25769fbd069de7680503449d();
			}
			else if (kind == ScriptLoader.cda(108296) || kind == ScriptLoader.cda(108305))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108320));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108353));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n3643a335c76302d783ae5d71();
				PreloadSound(ScriptLoader.cda(108394));
			}
			else if (kind == ScriptLoader.cda(108433))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108448));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n736869cc72bbe6cca3cbc346();
				PreloadSound(ScriptLoader.cda(108487));
			}
			else if (kind == ScriptLoader.cda(108528))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108541));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108578));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nbf7549c772035998011f3be3();
				PreloadSound(ScriptLoader.cda(108633));
			}
			else if (kind == ScriptLoader.cda(108672))
			{
				// This kind only notifies the board master; nothing is loaded.
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n89608f282038306a3504871e();
			}
			else if (kind == ScriptLoader.cda(108685))
			{
				// Here the animation is loaded with __ndbc1b4c900ffe48d575b5da5 and fetched with
				// __n3ff9292ba5f21031dff50cc2, so it ends up in spriteAnimations. The
				// __n742ef2bb209e9ea73760a276 calls in other branches add nothing to the lists.
				AnimationLibrary.GetInstance().__ndbc1b4c900ffe48d575b5da5(ScriptLoader.cda(108696));
				spriteAnimations.Add(AnimationLibrary.GetInstance().__n3ff9292ba5f21031dff50cc2(ScriptLoader.cda(108696)));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n4bbe3dd48387187c5ccf1591();
			}
			else if (kind == ScriptLoader.cda(108715))
			{
				PreloadSound(ScriptLoader.cda(6257));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108728));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n7f971a562ef8c0bb1915c72d();
			}
			else if (kind == ScriptLoader.cda(98949))
			{
				PreloadSound(ScriptLoader.cda(108765));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108802));
				AnimationLibrary.GetInstance().__ndbc1b4c900ffe48d575b5da5(ScriptLoader.cda(108837));
				spriteAnimations.Add(AnimationLibrary.GetInstance().__n3ff9292ba5f21031dff50cc2(ScriptLoader.cda(108837)));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n66c1df6141663e17c6d7d556();
			}
			else if (kind == ScriptLoader.cda(108856))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108871));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nb6aad21ef38e7515298a058f();
				PreloadSound(ScriptLoader.cda(108910));
			}
			else if (kind == ScriptLoader.cda(106972))
			{
				// The only branch that tracks both an animation and a sprite collection under one
				// key; it also loads two sounds.
				AnimationLibrary.GetInstance().__ndbc1b4c900ffe48d575b5da5(ScriptLoader.cda(108945));
				spriteAnimations.Add(AnimationLibrary.GetInstance().__n3ff9292ba5f21031dff50cc2(ScriptLoader.cda(108945)));
				spriteCollections.Add(AnimationLibrary.GetInstance().__n8655173af1ec080de2dae0c6(ScriptLoader.cda(108945)));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__na7b366ee9f5c37b2ba164ef1();
				PreloadSound(ScriptLoader.cda(108956));
				PreloadSound(ScriptLoader.cda(108999));
			}
			else if (kind == ScriptLoader.cda(109050))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109069));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n7ed1b33c10c52740020bd65c();
			}
			else if (kind == ScriptLoader.cda(100623))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109088));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n33df0b30d0ac919d7db0dd6f();
			}
			else if (kind == ScriptLoader.cda(106797))
			{
				// Several kinds share sound keys, such as cda(13933) here and further down, so
				// audioClips can end up with repeated clips.
				PreloadSound(ScriptLoader.cda(13933));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109109));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n928cf35f55cdc1c3fbbff084();
			}
			else if (kind == ScriptLoader.cda(109152))
			{
				PreloadSound(ScriptLoader.cda(109169));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109202));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__na931d129b821068d95acda08();
			}
			else if (kind == ScriptLoader.cda(109245))
			{
				PreloadSound(ScriptLoader.cda(109264));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109303));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n9ecd1e9b0157eeeddf8f98a9();
			}
			else if (kind == ScriptLoader.cda(109348))
			{
				PreloadSound(ScriptLoader.cda(109367));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109402));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n2fda2690c3ebb1dc124d2c5b();
			}
			else if (kind == ScriptLoader.cda(109447))
			{
				PreloadSound(ScriptLoader.cda(109464));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109501));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n0724763235ea51d75211f508();
			}
			else if (kind == ScriptLoader.cda(109546))
			{
				PreloadSound(ScriptLoader.cda(109563));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109596));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n1f08d63f5d84e008bc8cb3fe();
			}
			else if (kind == ScriptLoader.cda(109641))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109662));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n26b5f1e408462cccbd57d344();
			}
			else if (kind == ScriptLoader.cda(109689))
			{
				PreloadSound(ScriptLoader.cda(109710));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109737));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n599abfefd80a19e86fe80553();
			}
			else if (kind == ScriptLoader.cda(109760))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109777));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n2d40f6fe3fbdbee7eb623eb8();
			}
			else if (kind == ScriptLoader.cda(100598))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109796));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n1b1b4f02ebee684a1dedaf6f();
			}
			else if (kind == ScriptLoader.cda(109837))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109860));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__ncf58abe0e289fd47ea42ea54();
				PreloadSound(ScriptLoader.cda(13933));
			}
			else if (kind == ScriptLoader.cda(109889))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109914));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__ne80c4bcbbde4b48dd09e5048();
				PreloadSound(ScriptLoader.cda(109264));
			}
			else if (kind == ScriptLoader.cda(109945))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(109968));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n2f1b886978424b79d08dc56c();
				PreloadSound(ScriptLoader.cda(109464));
			}
			else if (kind == ScriptLoader.cda(109997))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110028));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n5a29869c8b71261d6d119f42();
				PreloadSound(ScriptLoader.cda(109563));
			}
			else if (kind == ScriptLoader.cda(110059))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110088));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n06ba418a9d68fc66eb5a4cda();
				PreloadSound(ScriptLoader.cda(109169));
			}
			else if (kind == ScriptLoader.cda(110151))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110180));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n31626d66395c69a1f9cdd6c3();
				PreloadSound(ScriptLoader.cda(109563));
			}
			else if (kind == ScriptLoader.cda(110243))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110274));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n244c802f6abef59fcd83216c();
				PreloadSound(ScriptLoader.cda(109367));
			}
			else if (kind == ScriptLoader.cda(9208))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110339));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n4f694416be900265f029bcc7();
			}
			else if (kind == ScriptLoader.cda(9231))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110356));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n28e6ac5d1510cc6fce0709ba();
				PreloadSound(ScriptLoader.cda(109169));
			}
			else if (kind == ScriptLoader.cda(110415))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110432));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__ne6482ebe1dfe259ba5fead56();
			}
			else if (kind == ScriptLoader.cda(106391))
			{
				PreloadSound(ScriptLoader.cda(109169));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110459));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n855ea6378a2833b97ab2e326();
			}
			else if (kind == ScriptLoader.cda(110488))
			{
				PreloadSound(ScriptLoader.cda(109169));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110503));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n063f37ac9f10f12eee2478dc();
			}
			else if (kind == ScriptLoader.cda(110542))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110561));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n15cb5504e103b5d10a5b2768();
				PreloadSound(ScriptLoader.cda(108487));
			}
			else if (kind == ScriptLoader.cda(110604))
			{
				PreloadSound(ScriptLoader.cda(109563));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110621));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n5cd737d31d54d0c1d0d12376();
			}
			else if (kind == ScriptLoader.cda(106782))
			{
				PreloadSound(ScriptLoader.cda(109367));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110642));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n511cc4d085413824292bf146();
			}
			else if (kind == ScriptLoader.cda(106765))
			{
				PreloadSound(ScriptLoader.cda(109169));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110681));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n4559ad09b755e29651755b4f();
			}
			else if (kind == ScriptLoader.cda(110722))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110743));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n7596ebc6ac75f5164e2e1fae();
			}
			else if (kind == ScriptLoader.cda(110788))
			{
				PreloadSound(ScriptLoader.cda(110819));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110844));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n110e44229185e9ad4e7f321a();
			}
			else if (kind == ScriptLoader.cda(110873))
			{
				PreloadSound(ScriptLoader.cda(108910));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110902));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n063f84c4a51510f04baaa5b4();
			}
			else if (kind == ScriptLoader.cda(110937))
			{
				PreloadSound(ScriptLoader.cda(109563));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110954));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__ncc915ceb93037493636e0eee();
			}
			else if (kind == ScriptLoader.cda(14931) || kind == ScriptLoader.cda(14896))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(110977));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(108578));
				PreloadSound(ScriptLoader.cda(108633));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n7585832a91c37c315ee23276();
			}
			else if (kind == ScriptLoader.cda(111026))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111039));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__neb5bcb4a72761b1a09887baa();
				PreloadSound(ScriptLoader.cda(109264));
			}
			else if (kind == ScriptLoader.cda(111062))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111075));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nd85a499f1133501fae055914();
				PreloadSound(ScriptLoader.cda(109169));
			}
			else if (kind == ScriptLoader.cda(111114))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111127));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111146));
				PreloadSound(ScriptLoader.cda(13933));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nea1ebf56d18766fb9aad8b59();
			}
			else if (kind == ScriptLoader.cda(111169))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111194));
				PreloadSound(ScriptLoader.cda(6150));
				PreloadSound(ScriptLoader.cda(111225));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n26693dc292cafc9944b7ccd0();
			}
			else if (kind == ScriptLoader.cda(111260))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111273));
				PreloadSound(ScriptLoader.cda(109563));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nbda786a578491f1447d445e0();
			}
			else if (kind == ScriptLoader.cda(111292))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111309));
				PreloadSound(ScriptLoader.cda(6092));
				PreloadSound(ScriptLoader.cda(13933));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__nf7b539980ffcbc74949e42f9();
			}
			else if (kind == ScriptLoader.cda(111332))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111355));
				PreloadSound(ScriptLoader.cda(111384));
				PreloadSound(ScriptLoader.cda(109367));
				PreloadSound(ScriptLoader.cda(5962));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n18a24bc8c6d6cd19c98eace4();
			}
			else if (kind == ScriptLoader.cda(111421))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111436));
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111475));
				PreloadSound(ScriptLoader.cda(108088));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n4b2374f9964b3865d1aab132();
			}
			else if (kind == ScriptLoader.cda(111530))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111547));
				PreloadSound(ScriptLoader.cda(13933));
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n68685f305d16c5c340ca2913();
			}
			else
			{
				boardMaster.__na278fcf5fb0aa30f8eaff61b().__n55f0c62e00420399f434fb4e(kind, spriteCollections, spriteAnimations, audioClips);
			}
		}
		// Third pass: only records with a non-null __n01ba4719c80b6fe911b091a7 value pass it,
		// together with __n4d7b3ef7300acf70c892d832, to the library.
		for (int i = AssemblyLoader.ccv(68426); i < records.Length; i += AssemblyLoader.ccv(68430))
		{
			string soundKind = records[i].__n01ba4719c80b6fe911b091a7();
			if (soundKind != null)
			{
				AnimationLibrary.GetInstance().__nee9040f65c341855e070ff43(records[i].__n01ba4719c80b6fe911b091a7(), records[i].__n4d7b3ef7300acf70c892d832());
			}
		}
		for (int i = AssemblyLoader.ccv(68434); i < records.Length; i += AssemblyLoader.ccv(68438))
		{
			// The fourth pass reuses kind for a different record field; a value matching none of
			// the three keys loads nothing.
			kind = records[i].__n7cb7c4547cf2653590d7a9ac();
			if (kind == ScriptLoader.cda(102438))
			{
				PreloadSound(ScriptLoader.cda(108956));
			}
			else if (kind == ScriptLoader.cda(111588))
			{
				PreloadSound(ScriptLoader.cda(111599));
			}
			else if (kind == ScriptLoader.cda(111632))
			{
				PreloadSound(ScriptLoader.cda(111643));
			}
		}
	}

	/// <summary>
	/// Returns session, UI and asset state to a fresh start for an entry routine. It adds shared
	/// sounds and all record assets to the asset lists, so it expects them to exist; each entry
	/// routine creates them before calling it.
	/// </summary>
	public virtual void ResetDungeonState()
	{
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nc3cc23dd4a7202e19f344b6a(AssemblyLoader.ccv(68442) != 0, AssemblyLoader.ccv(68446) != 0);
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0dd1a999b50e3409634e47cb(string.Empty);
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n332078622e9d44ebffd2e1df();
		GameSession.GetInstance().__n452ba1ddef80246c48be7690();
		// ResetRecords clears the sample lists and totals, so the next BuildRecordSummary covers
		// only this session.
		ResetRecords();
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		// Server-result state is reset from constants, and the stored dictionary is dropped.
		hasServerData = AssemblyLoader.ccv(68450) != 0;
		serverData = null;
		levelGain = AssemblyLoader.ccv(68454);
		LevelRecord[] records = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n37421fb83261f3ac6e20752a();
		GameRules.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(AssemblyLoader.ccv(68458) != 0);
		// Shared sounds are handled in two steps. The first loop starts every load, one more clip
		// is loaded through a different call, and only then does the second loop fetch the clips
		// in the same order. Loads through __n88a570240d07fd1ed883b7b9 pair with fetches through
		// __nb0dc5c381a7c21a3fa9fdc2b, and __ne707bb0255363ce4af4d59c8 pairs with
		// __n690ba5b8a42559f61d848e99; keep the pairs matched when adding names.
		string[] sounds = new string[]
		{
			ScriptLoader.cda(5937),
			ScriptLoader.cda(5912),
			ScriptLoader.cda(111666),
			ScriptLoader.cda(6032),
			ScriptLoader.cda(8435),
			ScriptLoader.cda(111693),
			ScriptLoader.cda(5889),
			ScriptLoader.cda(10645),
			ScriptLoader.cda(111724),
			ScriptLoader.cda(111751),
			ScriptLoader.cda(6057),
			ScriptLoader.cda(111384),
			ScriptLoader.cda(5962),
			ScriptLoader.cda(10666),
			ScriptLoader.cda(97488),
			ScriptLoader.cda(6344),
			ScriptLoader.cda(14468),
			ScriptLoader.cda(6429)
		};
		foreach (string sound in sounds)
		{
			AnimationLibrary.GetInstance().__n88a570240d07fd1ed883b7b9(sound);
		}
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(13558));
		foreach (string sound in sounds)
		{
			audioClips.Add(AnimationLibrary.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(sound));
		}
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(13558)));
		AnimationLibrary.GetInstance().__ne52a17ac92fe77c8d553d5a4(AssemblyLoader.ccv(68462) != 0);
		PreloadRecordAssets(records);
		// An optional extra record from the session is wrapped in an array, so the same preload
		// code handles it after the session records.
		LevelRecord extra = GameSession.GetInstance().__n68aa2e2ee5dff96e3355e6c7();
		if (extra != null)
		{
			LevelRecord[] extras = new LevelRecord[AssemblyLoader.ccv(68466)];
			extras[AssemblyLoader.ccv(68470)] = extra;
			PreloadRecordAssets(extras);
		}
		AnimationLibrary.GetInstance().__ne77b9a9ae9e30b0dbdb6f510();
		spriteAnimations.Add(AnimationLibrary.GetInstance().__nbd4fc42a21f1f860a1030e6e());
		spriteCollections.Add(AnimationLibrary.GetInstance().__n9d1e0e2d9459d06523ad13e2());
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111784));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111817));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111846));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111875));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(14096));
		// One more sound and animation are loaded only when the session's
		// __n2d88972e9536ba54deed37db test passes; EnterChallengeRoutine runs the same test on the
		// challenge.
		if (GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n2d88972e9536ba54deed37db())
		{
			PreloadSound(ScriptLoader.cda(6294));
			AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(10275));
		}
		AnimationLibrary.GetInstance().__n556fc67dccaa745d4770d698();
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111926));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111945));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111964));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(111983));
		AnimationLibrary.GetInstance().__nc8375c97ff4de7ffd388c9d4(ScriptLoader.cda(6559));
		AnimationLibrary.GetInstance().__nc8375c97ff4de7ffd388c9d4(ScriptLoader.cda(112002));
		AnimationLibrary.GetInstance().__nc8375c97ff4de7ffd388c9d4(ScriptLoader.cda(7613));
		AnimationLibrary.GetInstance().__nf5ced90fd1be73a76a863237(ScriptLoader.cda(11504));
		AnimationLibrary.GetInstance().__nf5ced90fd1be73a76a863237(ScriptLoader.cda(15633));
		AnimationLibrary.GetInstance().__nf5ced90fd1be73a76a863237(ScriptLoader.cda(11526));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(112017));
		AnimationLibrary.GetInstance().__nc79b932e1e1da3c0e098e5ad();
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(11535));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(11562));
		cutScenes.__ne8fbc046b37b15f6f6b27470();
		header.__ne8fbc046b37b15f6f6b27470();
		header.__nc1d6126f82e0c9693fa673c4();
		header.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68474) != 0);
		tooltip.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68478) != 0);
		if (DFChattingPanel.GetInstance() != null)
		{
			DFChattingPanel.GetInstance().ResetState();
		}
		// Three session resets come first. Then the bottom panel is reset, and both panels are
		// placed at their rest positions without tweens before their flags are set.
		PlayerStats session = GameSession.GetInstance().__ne52d9c508c502347344d8c07();
		session.__nf4078feff3099697b696ac32();
		session.__neda563dc67296b3286dea99a();
		session.__nc12e4186f7d657a96bedc0d0();
		bottom.__n5ef358b2b0d9ec7733f53e68();
		bottom.__nccbc7e295b64b8522d1a9776();
		bottom.__n21b307391d037faa2db9418c();
		bottom.__n38b8bc5c86db41a80615b2f4();
		bottom.__n4b84350f693b6609a1fcf87e(AssemblyLoader.ccv(68482) != 0);
		bottom.__n9883f0e5243f679c63323ba7(bottomPosition);
		top.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(68486));
		top.__n9883f0e5243f679c63323ba7(topPosition);
		bottom.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(68490));
		bottom.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68494) != 0);
		top.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68498) != 0);
		boardMaster.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68502) != 0);
		boardMaster.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(68506));
		((JObject)boardMaster.GetBoard()).__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(68510));
		gameOver.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68514) != 0);
		gameOver.__ne8fbc046b37b15f6f6b27470();
		resultPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68518) != 0);
		guildHuntResultPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68522) != 0);
		fadePanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68526) != 0);
		timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68530) != 0);
		progressBar.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68534) != 0);
		storyConversation.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68538) != 0);
		cursor.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68542) != 0);
		boardMaster.__na278fcf5fb0aa30f8eaff61b().__ne8fbc046b37b15f6f6b27470();
		// flagEnabled is overwritten from a constant only when the session check with cda(12640)
		// fails; otherwise the earlier value stays. SetFlag then pushes it to the board master and
		// bottom panel.
		if (!GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(12640)))
		{
			flagEnabled = AssemblyLoader.ccv(68546) != 0;
		}
		SetFlag(flagEnabled);
		// Cleared last, so RunStartupRoutine and ProcessPendingMode see null until something
		// assigns it after this reset.
		pendingMode = null;
	}

	/// <summary>
	/// Entry for a normal stage, and data must not be null: the first statement and several later
	/// ones call methods on it without a check. Steps: pick the session mode, create the asset
	/// lists, preload stage assets, run ResetDungeonState, apply boosts, hand the stage to the
	/// panels, set flags, and make the two DFGA calls.
	/// </summary>
	public virtual IEnumerator EnterDungeonRoutine(StageData data, string sceneName, List<string> boosts)
	{
		GameSession.GetInstance().__nb54c26f3f5dd6a451639c64c(data.__nab897fbdedfa502b2d839b6a());
		__n8fbd8129c92fdd46450a45ea();
		// Finishing and request flags from an earlier session are reset first.
		isFinishing = AssemblyLoader.ccv(68550) != 0;
		requestSent = AssemblyLoader.ccv(68554) != 0;
		stage = data;
		offer = null;
		stats = null;
		// One of three session calls sets the mode: one for a stage passing
		// __ne52d9c508c502347344d8c07, one for a stage of kind cda(12170), and one for any other
		// stage.
		if (data != null && data.__ne52d9c508c502347344d8c07())
		{
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nb4cc09a903fa62a167ff8ad0(AssemblyLoader.ccv(68558));
		}
		else if (data != null && data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(12170))
		{
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ndf1c7d07bd188b3007b2521e();
		}
		else
		{
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n2d8a2f07b3508ed650e91220();
		}
		// New lists replace those of an earlier session, so later RemoveSprite* calls affect only
		// the new lists.
		spriteCollections = new List<tk2dSpriteCollectionData>();
		spriteAnimations = new List<tk2dSpriteAnimation>();
		cutsceneAnimations = new List<tk2dSpriteAnimation>();
		audioClips = new List<AudioClip>();
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6452));
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6559));
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6574));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6452)));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6559)));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6574)));
		// Each campaign of the stage loads its animation. Its effect is registered only when the
		// effect name is non-null, together with the campaign's effect path.
		string[] campaignIds = data.__nc8375c97ff4de7ffd388c9d4();
		for (int i = AssemblyLoader.ccv(68562); i < campaignIds.Length; i += AssemblyLoader.ccv(68566))
		{
			CampaignDefinition campaign = GameDataCache.GetInstance().__nc555eab45d08845ae9f10d45(campaignIds[i]);
			string animationName = campaign.__nbeead77994cf573341ec17b5();
			AnimationLibrary.GetInstance().__n2b4c342f5433ebe591a1da77(animationName);
			spriteAnimations.Add(AnimationLibrary.GetInstance().__n4a64a107f0cb32536e5bce6c(animationName));
			string effectName = campaign.__ndbc1b4c900ffe48d575b5da5();
			if (effectName != null)
			{
				string effectPath = campaign.__ne7cf46a078fed4fafd0b5e3a();
				AnimationLibrary.GetInstance().__n6aed3d9583fd4a13463ca873(effectName, effectPath);
			}
		}
		// The stage asset named by __nca358758f6d27e6cf4527293 is loaded as a sprite collection
		// and also as an animation, and both are tracked.
		AnimationLibrary.GetInstance().__nca358758f6d27e6cf4527293(data.__nca358758f6d27e6cf4527293());
		spriteCollections.Add(AnimationLibrary.GetInstance().__n7cb7c4547cf2653590d7a9ac(data.__nca358758f6d27e6cf4527293()));
		AnimationLibrary.GetInstance().__n67586e98fad27da0b9968bc0(data.__nca358758f6d27e6cf4527293());
		spriteAnimations.Add(AnimationLibrary.GetInstance().__n452ba1ddef80246c48be7690(data.__nca358758f6d27e6cf4527293()));
		// Must come after the lists above exist, because ResetDungeonState appends to them.
		ResetDungeonState();
		if (data != null && data.__ne52d9c508c502347344d8c07())
		{
			gameOver.__n912611417c08af462ff7cc01();
		}
		// Boost accumulators start from constants. Each recognised boost name adds its value, so a
		// name listed twice adds it twice.
		float first = AssemblyLoader.ccv(68570);
		float second = AssemblyLoader.ccv(68574);
		float third = AssemblyLoader.ccv(68578);
		float fourth = AssemblyLoader.ccv(68582);
		float fifth = AssemblyLoader.ccv(68586);
		// Kind cda(12170) takes values from the GameDataCache table under the field cda(20213). A
		// name counts only if the table has it; unknown names and names the table lacks are
		// logged. Example: boosts holding cda(20306) twice, with a table value of 0.5, raise
		// second by 1.0.
		if (data != null && data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(12170))
		{
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0dd1a999b50e3409634e47cb(ScriptLoader.cda(12170));
			if (boosts != null)
			{
				Dictionary<string, object> boostTable = GameDataCache.GetInstance().__n4e94a349ac855273f3075374();
				Dictionary<string, object> entry;
				for (int i = AssemblyLoader.ccv(68590); i < boosts.Count; i += AssemblyLoader.ccv(68594))
				{
					if (boosts[i] == ScriptLoader.cda(20260) && boostTable.ContainsKey(ScriptLoader.cda(20260)))
					{
						// A table entry that is not a dictionary makes entry null, and the indexer
						// on the next line then throws; a missing cda(20213) key throws
						// KeyNotFoundException.
						entry = boostTable[ScriptLoader.cda(20260)] as Dictionary<string, object>;
						first += NullSettings.ToFloat(entry[ScriptLoader.cda(20213)]);
						continue;
					}
					if (boosts[i] == ScriptLoader.cda(20306) && boostTable.ContainsKey(ScriptLoader.cda(20306)))
					{
						entry = boostTable[ScriptLoader.cda(20306)] as Dictionary<string, object>;
						second += NullSettings.ToFloat(entry[ScriptLoader.cda(20213)]);
						continue;
					}
					if (boosts[i] == ScriptLoader.cda(20366) && boostTable.ContainsKey(ScriptLoader.cda(20366)))
					{
						entry = boostTable[ScriptLoader.cda(20366)] as Dictionary<string, object>;
						third += NullSettings.ToFloat(entry[ScriptLoader.cda(20213)]);
						continue;
					}
					if (boosts[i] == ScriptLoader.cda(20430) && boostTable.ContainsKey(ScriptLoader.cda(20430)))
					{
						entry = boostTable[ScriptLoader.cda(20430)] as Dictionary<string, object>;
						fourth += NullSettings.ToFloat(entry[ScriptLoader.cda(20213)]);
						continue;
					}
					Debug.LogError(ScriptLoader.cda(112058) + boosts[i]);
				}
			}
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nc1d7ee327f42fac60c033cf6(first, second, third, fourth);
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n5ec139605eb9fcef51721f0f();
			bottom.__n67294d0eff78c6dbf4ae9157();
			bottom.__n4b84350f693b6609a1fcf87e(AssemblyLoader.ccv(68598) != 0);
		}
		else if (data != null && data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(10720) && data.__n2f0fd1e89b8de1d57292742e() == ScriptLoader.cda(102438))
		{
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n0dd1a999b50e3409634e47cb(ScriptLoader.cda(102415));
			if (boosts != null)
			{
				for (int i = AssemblyLoader.ccv(68602); i < boosts.Count; i += AssemblyLoader.ccv(68606))
				{
					if (boosts[i] == ScriptLoader.cda(20260))
					{
						first += GameRules.GetInstance().__n067ed4c6df693296a14bf61f(ScriptLoader.cda(20260));
					}
					else if (boosts[i] == ScriptLoader.cda(20306))
					{
						second += GameRules.GetInstance().__n067ed4c6df693296a14bf61f(ScriptLoader.cda(20306));
					}
					else if (boosts[i] == ScriptLoader.cda(20430))
					{
						fourth += GameRules.GetInstance().__n067ed4c6df693296a14bf61f(ScriptLoader.cda(20430));
					}
					else if (boosts[i] == ScriptLoader.cda(112117))
					{
						fifth += GameRules.GetInstance().__n067ed4c6df693296a14bf61f(ScriptLoader.cda(112117));
					}
					else
					{
						Debug.LogError(ScriptLoader.cda(112144) + boosts[i]);
					}
				}
			}
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nb66a097e998ed718a95d7da0(first, second, fourth, fifth);
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n332078622e9d44ebffd2e1df();
			bottom.__n67294d0eff78c6dbf4ae9157();
			bottom.__n4b84350f693b6609a1fcf87e(AssemblyLoader.ccv(68610) != 0);
		}
		else if (data.__nee9040f65c341855e070ff43() != null)
		{
			GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n332078622e9d44ebffd2e1df(data.__nee9040f65c341855e070ff43());
			bottom.__n67294d0eff78c6dbf4ae9157();
		}
		// From here on, every stage kind hands data to the progress bar, top panel and board
		// master.
		progressBar.__ne8fbc046b37b15f6f6b27470(data.__n83891d7fe85c33e52c8b4e58());
		top.__nccbc7e295b64b8522d1a9776(data);
		boardMaster.__ne16f1596201850fd4a63680b(data);
		// The same kind test as above decides the flag and bottom setup. Other stages instead pass
		// the session's check on the stage's __n4bf5122f344554c53bde2ebb value to the bottom
		// panel.
		if (data != null && data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(10720) && data.__n2f0fd1e89b8de1d57292742e() == ScriptLoader.cda(102438))
		{
			SetFlag(AssemblyLoader.ccv(68614) != 0);
			bottom.__n8c24f6eb9292be470d9c849e();
		}
		else if (data != null)
		{
			bottom.__n4194a5dedabc2c8d12aefadf(GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(data.__n4bf5122f344554c53bde2ebb()));
		}
		// This later SetFlag overrides the earlier one when the GameRules test passes and the
		// session check on the stage fails.
		if (GameRules.GetInstance().__n9eefa461c6e7babd740914c9() && data != null && !GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(data.__n4bf5122f344554c53bde2ebb()))
		{
			SetFlag(AssemblyLoader.ccv(68618) != 0);
		}
		boardMaster.GetEventController().__ne16f1596201850fd4a63680b(data);
		// An extra clip is loaded only when the stage's test passes and the event controller's
		// check, made after it received data on the line above, is false.
		if (data.__n62c5e5f8411632eb7f39af42() && !boardMaster.GetEventController().__n39ba007e4f3123afdea23f20())
		{
			AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6469));
			audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6469)));
		}
		if (!data.__ne52d9c508c502347344d8c07() && data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(7514))
		{
			game.__ne95c1453fdd9f6e5a90ab8c3().__n218dce40be32f613cff79013(data.__n1f18d650d205d71d934c3646());
		}
		if (data.__n01ba4719c80b6fe911b091a7() == ScriptLoader.cda(106418))
		{
			bottom.__n17564af7f02d007fde572f14();
		}
		else
		{
			bottom.__n1b696403d8982756c236afbc();
		}
		NullSettings.LogScreen((string)null);
		NullSettings.cqo();
		// Two DFGA calls per entry: the first with a key chosen by stage kind, the second with
		// that key, cda(112222), a label and a constant. Stages passing
		// __ne52d9c508c502347344d8c07 use __n01ba4719c80b6fe911b091a7 as the label, the other
		// listed kinds use __nc555eab45d08845ae9f10d45().ToString(), and a kind matching none
		// makes no call.
		if (data.__ne52d9c508c502347344d8c07())
		{
			DFGA.GetInstance().__nffe679bb831c95b67dc17819(ScriptLoader.cda(112205));
			DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(112205), ScriptLoader.cda(112222), data.__n01ba4719c80b6fe911b091a7(), (long)AssemblyLoader.ccv(68622));
		}
		else if (data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(7514))
		{
			DFGA.GetInstance().__nffe679bb831c95b67dc17819(ScriptLoader.cda(13650));
			DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(13650), ScriptLoader.cda(112222), data.__nc555eab45d08845ae9f10d45().ToString(), (long)AssemblyLoader.ccv(68626));
		}
		else if (data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(13687))
		{
			DFGA.GetInstance().__nffe679bb831c95b67dc17819(ScriptLoader.cda(13702));
			DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(13702), ScriptLoader.cda(112222), data.__nc555eab45d08845ae9f10d45().ToString(), (long)AssemblyLoader.ccv(68630));
		}
		else if (data.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(10720))
		{
			DFGA.GetInstance().__nffe679bb831c95b67dc17819(ScriptLoader.cda(13676));
			DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(13676), ScriptLoader.cda(112222), data.__nc555eab45d08845ae9f10d45().ToString(), (long)AssemblyLoader.ccv(68634));
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Hides the cursor and starts the event controller's coroutine only when its check passes; as
	/// in the other routines here, the returned enumerator is empty.
	/// </summary>
	public virtual IEnumerator PlayIntroRoutine()
	{
		__n8fbd8129c92fdd46450a45ea();
		if (boardMaster.GetEventController().__n8bac5e2264527776efce144e())
		{
			StartCoroutine_Auto(boardMaster.GetEventController().__n433b4a8a8f6146424ec91f28());
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Optionally tweens the panels back first, starts a fade tween on the fade panel, then starts
	/// the story conversation coroutine.
	/// </summary>
	public virtual IEnumerator ShowStoryRoutine(bool resetPanels)
	{
		if (resetPanels)
		{
			ResetPanelPositions();
		}
		fadePanel.__n7f5465b4bea12e7c94f8ff2e();
		fadePanel.__ncde0a477c1bd5d1169068fae(new FadeTween(AssemblyLoader.uiy(68638), AssemblyLoader.ccv(68642), AssemblyLoader.uiy(68646)), (float)AssemblyLoader.ccv(68650), AssemblyLoader.ccv(68654) != 0);
		StartCoroutine_Auto(storyConversation.__n7938d4fe66471ff1ea33fa31());
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Counterpart of ShowStoryRoutine: optionally moves the panels to rest at once without a
	/// tween, then sets flags on the fade panel and the story conversation.
	/// </summary>
	public virtual void SetFooterVisible(bool restorePanels)
	{
		if (restorePanels)
		{
			RestorePanelPositions();
		}
		fadePanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68658) != 0);
		storyConversation.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68662) != 0);
	}

	/// <summary>
	/// Entry for a timed offer, and offerData must not be null. Session stats and the scheduled
	/// event are cleared, stage becomes null, and the offer's two named animations and some fixed
	/// assets are preloaded. ResetDungeonState then runs, and the offer goes to the top panel and
	/// board master.
	/// </summary>
	public virtual IEnumerator EnterSelectionRoutine(TimedOffer offerData)
	{
		isFinishing = AssemblyLoader.ccv(68666) != 0;
		requestSent = AssemblyLoader.ccv(68670) != 0;
		GameSession.GetInstance().__nb54c26f3f5dd6a451639c64c((PlayerStats)null);
		__n8fbd8129c92fdd46450a45ea();
		stage = null;
		offer = offerData;
		stats = null;
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n2d8a2f07b3508ed650e91220();
		GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a((ScheduledEvent)null);
		spriteCollections = new List<tk2dSpriteCollectionData>();
		spriteAnimations = new List<tk2dSpriteAnimation>();
		cutsceneAnimations = new List<tk2dSpriteAnimation>();
		audioClips = new List<AudioClip>();
		AnimationLibrary.GetInstance().__n2b4c342f5433ebe591a1da77(offerData.__n2f0fd1e89b8de1d57292742e());
		spriteAnimations.Add(AnimationLibrary.GetInstance().__n4a64a107f0cb32536e5bce6c(offerData.__n2f0fd1e89b8de1d57292742e()));
		AnimationLibrary.GetInstance().__n2b4c342f5433ebe591a1da77(offerData.__nbeead77994cf573341ec17b5());
		spriteAnimations.Add(AnimationLibrary.GetInstance().__n4a64a107f0cb32536e5bce6c(offerData.__nbeead77994cf573341ec17b5()));
		AnimationLibrary.GetInstance().__nca358758f6d27e6cf4527293(ScriptLoader.cda(7334));
		spriteCollections.Add(AnimationLibrary.GetInstance().__n7cb7c4547cf2653590d7a9ac(ScriptLoader.cda(7334)));
		PreloadSound(ScriptLoader.cda(6369));
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6491));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6491)));
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6559));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6559)));
		AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(112233));
		ResetDungeonState();
		top.__nccbc7e295b64b8522d1a9776(offerData);
		boardMaster.__n3e60aa79a49adc360cb6fd1b(offerData);
		bottom.__nac80478fc27a2d8588cea3d7();
		SetFlag(AssemblyLoader.ccv(68674) != 0);
		bottom.__n1b696403d8982756c236afbc();
		NullSettings.LogScreen((string)null);
		NullSettings.cqo();
		DFGA.GetInstance().__nffe679bb831c95b67dc17819(ScriptLoader.cda(112266));
		// The parentheses make the offer value and the constant combine first; the result is then
		// appended to the cda(112275) prefix to form the label.
		DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(112266), ScriptLoader.cda(112222), ScriptLoader.cda(112275) + (offerData.__n084fed08b978af4d7d196a74() + AssemblyLoader.ccv(68678)), (long)AssemblyLoader.ccv(68682));
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Entry for a challenge described by a PlayerStats, and challenge must not be null. Its
	/// records are preloaded in addition to the session records that ResetDungeonState preloads.
	/// </summary>
	public virtual IEnumerator EnterChallengeRoutine(PlayerStats challenge, List<string> boosts)
	{
		isFinishing = AssemblyLoader.ccv(68686) != 0;
		requestSent = AssemblyLoader.ccv(68690) != 0;
		GameSession.GetInstance().__nb54c26f3f5dd6a451639c64c((PlayerStats)null);
		__n8fbd8129c92fdd46450a45ea();
		stage = null;
		offer = null;
		stats = challenge;
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n2d8a2f07b3508ed650e91220();
		GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a((ScheduledEvent)null);
		spriteCollections = new List<tk2dSpriteCollectionData>();
		spriteAnimations = new List<tk2dSpriteAnimation>();
		cutsceneAnimations = new List<tk2dSpriteAnimation>();
		audioClips = new List<AudioClip>();
		string background = challenge.__naa885d1d2fc9879a4af1d726();
		// A null background falls back to cda(6601). The matching animation is loaded only for a
		// background other than that fallback.
		if (background == null)
		{
			background = ScriptLoader.cda(6601);
		}
		AnimationLibrary.GetInstance().__nca358758f6d27e6cf4527293(background);
		spriteCollections.Add(AnimationLibrary.GetInstance().__n7cb7c4547cf2653590d7a9ac(background));
		if (background != ScriptLoader.cda(6601))
		{
			AnimationLibrary.GetInstance().__n67586e98fad27da0b9968bc0(background);
			spriteAnimations.Add(AnimationLibrary.GetInstance().__n452ba1ddef80246c48be7690(background));
		}
		ResetDungeonState();
		GameRules.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(AssemblyLoader.ccv(68694) != 0);
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6601));
		AnimationLibrary.GetInstance().__ne707bb0255363ce4af4d59c8(ScriptLoader.cda(6559));
		AnimationLibrary.GetInstance().__n88a570240d07fd1ed883b7b9(ScriptLoader.cda(6392));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6601)));
		audioClips.Add(AnimationLibrary.GetInstance().__n690ba5b8a42559f61d848e99(ScriptLoader.cda(6559)));
		audioClips.Add(AnimationLibrary.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(ScriptLoader.cda(6392)));
		if (challenge.__n2d88972e9536ba54deed37db())
		{
			PreloadSound(ScriptLoader.cda(6294));
			AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(10275));
		}
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nc3cc23dd4a7202e19f344b6a(AssemblyLoader.ccv(68698) != 0, AssemblyLoader.ccv(68702) != 0);
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nc12e4186f7d657a96bedc0d0();
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__neda563dc67296b3286dea99a();
		// Boosts here read GameRules.__n88a570240d07fd1ed883b7b9 and accept cda(20260),
		// cda(20306), cda(20366) and cda(112117); cda(20430), which the stage path accepts, is
		// logged as unknown. Example: boosts [cda(20366), cda(20366)] add that rule value to third
		// twice.
		float first = AssemblyLoader.ccv(68706);
		float second = AssemblyLoader.ccv(68710);
		float third = AssemblyLoader.ccv(68714);
		float fourth = AssemblyLoader.ccv(68718);
		if (boosts != null)
		{
			for (int i = AssemblyLoader.ccv(68722); i < boosts.Count; i += AssemblyLoader.ccv(68726))
			{
				if (boosts[i] == ScriptLoader.cda(20260))
				{
					first += GameRules.GetInstance().__n88a570240d07fd1ed883b7b9(ScriptLoader.cda(20260));
				}
				else if (boosts[i] == ScriptLoader.cda(20306))
				{
					second += GameRules.GetInstance().__n88a570240d07fd1ed883b7b9(ScriptLoader.cda(20306));
				}
				else if (boosts[i] == ScriptLoader.cda(20366))
				{
					third += GameRules.GetInstance().__n88a570240d07fd1ed883b7b9(ScriptLoader.cda(20366));
				}
				else if (boosts[i] == ScriptLoader.cda(112117))
				{
					fourth += GameRules.GetInstance().__n88a570240d07fd1ed883b7b9(ScriptLoader.cda(112117));
				}
				else
				{
					Debug.LogError(ScriptLoader.cda(112286) + boosts[i]);
				}
			}
		}
		// The session and the challenge get the same reset calls, so both start alike before the
		// challenge records are preloaded.
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n6e61200f6320e9f257233a7b(first, second, third, fourth);
		GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n332078622e9d44ebffd2e1df();
		challenge.__nc3cc23dd4a7202e19f344b6a(AssemblyLoader.ccv(68730) != 0, AssemblyLoader.ccv(68734) != 0);
		challenge.__nc12e4186f7d657a96bedc0d0();
		challenge.__neda563dc67296b3286dea99a();
		challenge.__n332078622e9d44ebffd2e1df();
		PreloadRecordAssets(challenge.__n37421fb83261f3ac6e20752a());
		top.__nccbc7e295b64b8522d1a9776(challenge);
		boardMaster.__nbe626255b985e345f5d5e023(challenge);
		bottom.__nc979d5f872609b04c5d8f05f();
		bottom.__n4b84350f693b6609a1fcf87e(AssemblyLoader.ccv(68738) != 0);
		bottom.__n67294d0eff78c6dbf4ae9157();
		SetFlag(AssemblyLoader.ccv(68742) != 0);
		bottom.__n1b696403d8982756c236afbc();
		NullSettings.LogScreen((string)null);
		NullSettings.cqo();
		DFGA.GetInstance().__nffe679bb831c95b67dc17819(ScriptLoader.cda(112331));
		DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(112331), ScriptLoader.cda(112222), string.Empty, (long)AssemblyLoader.ccv(68746));
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// Picks one of two sprites from highlighted, reads the sprite's size, sets the cursor at a
	/// start point offset from a size-based target, and tweens it to that target.
	/// </summary>
	public virtual void UpdateCursor(bool highlighted)
	{
		cursor.__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(68750));
		cursor.__n7f5465b4bea12e7c94f8ff2e();
		cursor.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(68754) != 0);
		if (highlighted)
		{
			cursor.TrySetSprite(AnimationLibrary.GetInstance().__n9d1e0e2d9459d06523ad13e2(), ScriptLoader.cda(112338));
		}
		else
		{
			cursor.TrySetSprite(AnimationLibrary.GetInstance().__n9d1e0e2d9459d06523ad13e2(), ScriptLoader.cda(112367));
		}
		// The size has to be read after TrySetSprite, because the two sprites can differ in size
		// and the target depends on it.
		Vector2 size = cursor.__nbeead77994cf573341ec17b5();
		// The target's z and w are constants plus or minus the size divided by uiy constants. The
		// start point also subtracts size.x over another constant from z, so the tween moves the
		// cursor from there to the target.
		Vector4 target = new Vector4((float)AssemblyLoader.ccv(68758), (float)AssemblyLoader.ccv(68762), AssemblyLoader.ccv(68766) + size.x / AssemblyLoader.uiy(68770), AssemblyLoader.ccv(68774) - size.y / AssemblyLoader.uiy(68778));
		cursor.__n9883f0e5243f679c63323ba7(target + new Vector4((float)AssemblyLoader.ccv(68782), (float)AssemblyLoader.ccv(68786), AssemblyLoader.ccv(68790) - size.x / AssemblyLoader.ccv(68794), (float)AssemblyLoader.ccv(68798)));
		cursor.__ncde0a477c1bd5d1169068fae(new TintTween(target, AssemblyLoader.uiy(68802), AssemblyLoader.ccv(68806) != 0), (float)AssemblyLoader.ccv(68810));
	}

	/// <summary>
	/// Fades the cursor only when its __n421dd6c30feb9149b349ae67 check passes, starting from its
	/// current __nc3cc23dd4a7202e19f344b6a value; otherwise only the first call runs.
	/// </summary>
	public virtual void HideCursor()
	{
		cursor.__n7f5465b4bea12e7c94f8ff2e();
		if (cursor.__n421dd6c30feb9149b349ae67())
		{
			cursor.__ncde0a477c1bd5d1169068fae(new FadeTween(cursor.__nc3cc23dd4a7202e19f344b6a(), (float)AssemblyLoader.ccv(68814), AssemblyLoader.uiy(68818)), (float)AssemblyLoader.ccv(68822), AssemblyLoader.ccv(68826) != 0);
		}
	}

	/// <summary>
	/// Merges a server result into the session and computes levelGain. The three fields are
	/// assigned before the null check, so a null data still updates hasServerData and serverData
	/// and resets levelGain. stage must be set, because it is used without a check.
	/// </summary>
	private void ApplyServerData(Dictionary<string, object> data)
	{
		hasServerData = AssemblyLoader.ccv(68830) != 0;
		serverData = data;
		levelGain = AssemblyLoader.ccv(68834);
		if (data == null)
		{
			return;
		}
		// Stages passing __n4a64a107f0cb32536e5bce6c notify the session, and also MessageSender
		// when __ndbc1b4c900ffe48d575b5da5 passes as well.
		if (stage.__n4a64a107f0cb32536e5bce6c())
		{
			GameSession.GetInstance().__n9429193a40303966886d9f1d(stage.__n4bf5122f344554c53bde2ebb());
			if (stage.__ndbc1b4c900ffe48d575b5da5())
			{
				MessageSender.GetInstance().__n2f0fd1e89b8de1d57292742e(stage.__nf299791cddd3d6664f667084());
			}
		}
		// The level is read before and after the merge. Example: 12 before and 14 after gives
		// levelGain 2. Stages passing __ne52d9c508c502347344d8c07 keep the reset value.
		int levelBefore = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a();
		GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
		GameSession.GetInstance().__n2aebe12132ddb192f4a5160f(stage);
		// The game's list is first cleared with null, then set again only if the response holds
		// cda(112396) as an object array; elements that are not strings become null entries.
		game.__ne95c1453fdd9f6e5a90ab8c3().__ne4c4dc8820db4972223043f6((List<string>)null);
		int levelAfter = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nab897fbdedfa502b2d839b6a();
		if (stage != null && !stage.__ne52d9c508c502347344d8c07())
		{
			levelGain = levelAfter - levelBefore;
		}
		if (data.ContainsKey(ScriptLoader.cda(112396)))
		{
			object[] items = data[ScriptLoader.cda(112396)] as object[];
			if (items != null)
			{
				List<string> names = new List<string>();
				for (int i = AssemblyLoader.ccv(68838); i < items.Length; i += AssemblyLoader.ccv(68842))
				{
					names.Add(items[i] as string);
				}
				game.__ne95c1453fdd9f6e5a90ab8c3().__ne4c4dc8820db4972223043f6(names);
			}
		}
	}

	/// <summary>
	/// Starts the next scene, asking the server first when no result is held.
	/// Non-__ne52d9c508c502347344d8c07 stages send the request and continue through
	/// ApplyServerData, the level-up overlay and ConfirmScene; a failure shows the message and then
	/// runs the scene anyway. Other stages skip the request and use the stored levelGain.
	/// </summary>
	private void BeginScene(string sceneName)
	{
		GameSession.GetInstance().__nb54c26f3f5dd6a451639c64c((PlayerStats)null);
		if (!hasServerData)
		{
			// Read before the branch and captured by the request below.
			bool refresh = stage.__n4a64a107f0cb32536e5bce6c();
			if (!stage.__ne52d9c508c502347344d8c07())
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				DFNetwork.GetInstance().__nc8375c97ff4de7ffd388c9d4(stage.__nbd4fc42a21f1f860a1030e6e(), stage.__nc555eab45d08845ae9f10d45(), stage.__ne7cf46a078fed4fafd0b5e3a(), refresh, GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nabaf3907d9d8ae0f0abff3e5(), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
				{
					if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69646))
					{
						DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69650)], new VoidCallback(() => RunScene(sceneName)));
					}
					else
					{
						ApplyServerData(response);
						if (levelGain > AssemblyLoader.ccv(69654))
						{
							DFOverlay.GetInstance().ShowLevelUp(levelGain, new VoidCallback(() =>
							{
								DFOverlay.GetInstance().HideMessagePanels();
								ConfirmScene(sceneName);
							}));
						}
						else
						{
							ConfirmScene(sceneName);
						}
					}
				}));
			}
			else if (levelGain > AssemblyLoader.ccv(68846))
			{
				// The level-up overlay gets an IntCallback to BuildSceneRoutine, which returns the
				// game's scene coroutine for a null scene.
				DFOverlay.GetInstance().ShowLevelUp(levelGain, new IntCallback(BuildSceneRoutine));
			}
			else
			{
				StartCoroutine_Auto(game.__nc28013376a1c6957dee88028((string)null));
			}
		}
		else
		{
			// With a result already held, the scene runs at once.
			RunScene(sceneName);
		}
	}

	/// <summary>
	/// Before the scene, offers a linked scheduled event, but only when one exists, is not done,
	/// and its id is at least a constant. Whether the player accepts or declines, and whether the
	/// request succeeds or fails, the flow ends in RunScene(sceneName).
	/// </summary>
	private void ConfirmScene(string sceneName)
	{
		ScheduledEvent scheduled = GameSession.GetInstance().__n1f18d650d205d71d934c3646();
		if (scheduled != null && !scheduled.__nbeead77994cf573341ec17b5() && scheduled.__nffe679bb831c95b67dc17819() >= AssemblyLoader.ccv(68850))
		{
			// The countdown is ticked before the message, and raised again only when the player
			// accepts and the request goes out.
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowLinkedMessage(scheduled, new VoidCallback(() =>
			{
				DFOverlay.GetInstance().CloseMessage();
				DFOverlay.GetInstance().IncreaseCountdown();
				DFNetwork.GetInstance().__n452ba1ddef80246c48be7690(scheduled.__nffe679bb831c95b67dc17819(), DFNetwork.EXCEPTION_CB, new ResultCallback((error, status, response) =>
				{
					DFOverlay.GetInstance().TickCountdown();
					if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69658))
					{
						DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69662)], new VoidCallback(() => RunScene(sceneName)));
					}
					else
					{
						DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(114008), new string[AssemblyLoader.ccv(69666)], new VoidCallback(() => RunScene(sceneName)));
					}
				}));
			}), new VoidCallback(() => RunScene(sceneName)));
			return;
		}
		RunScene(sceneName);
	}

	/// <summary>
	/// Leaves the stage after a choice, and without a stage it leaves at once. Otherwise the
	/// callback built here logs a failure but still merges the response and calls
	/// LeaveDungeon(record, mode), so a failed request does not stop the exit.
	/// </summary>
	public virtual void ShowSelectionDialog(LevelRecord record, string mode, bool refresh)
	{
		if (stage == null)
		{
			LeaveDungeon(null, null);
		}
		else
		{
			Boo.Lang.ICallable callback = new ResultCallback((error, status, response) =>
			{
				if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69670))
				{
					Debug.LogError(!RuntimeServices.ToBool(error) ? response[ScriptLoader.cda(23047)] : error);
				}
				GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
				LeaveDungeon(record, mode);
			});
			DFOverlay.GetInstance().TryCloseMessage();
			// For stages not of kind cda(12170), refresh chooses between two requests that share
			// that callback. cda(12170) stages go to StartBattleRequest instead, and record, mode
			// and the callback do not reach that path.
			if (stage.__nffe679bb831c95b67dc17819() != ScriptLoader.cda(12170))
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				if (refresh)
				{
					DFNetwork.GetInstance().__nc8375c97ff4de7ffd388c9d4(stage.__nbd4fc42a21f1f860a1030e6e(), stage.__nc555eab45d08845ae9f10d45(), stage.__ne7cf46a078fed4fafd0b5e3a(), AssemblyLoader.ccv(68854) != 0, GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nabaf3907d9d8ae0f0abff3e5(), DFNetwork.EXCEPTION_CB, callback);
				}
				else
				{
					DFNetwork.GetInstance().__n332078622e9d44ebffd2e1df(stage.__nbd4fc42a21f1f860a1030e6e(), stage.__nc555eab45d08845ae9f10d45(), GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nabaf3907d9d8ae0f0abff3e5(), DFNetwork.EXCEPTION_CB, callback);
				}
			}
			else
			{
				StartBattleRequest(AssemblyLoader.ccv(68858) != 0);
			}
		}
	}

	/// <summary>
	/// Reports the battle to the server. It builds one entry per session record and one slot per
	/// stage slot, filled from qualifying board monsters, then decides isValid and complete and
	/// sends them. A board with no qualifying monster gets a message and no request.
	/// </summary>
	public virtual void StartBattleRequest(bool isRetry)
	{
		string stageId = stage.__nbd4fc42a21f1f860a1030e6e();
		Dictionary<int, object> recordValues = new Dictionary<int, object>();
		LevelRecord[] records = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n37421fb83261f3ac6e20752a();
		bool hasProgress = AssemblyLoader.ccv(68862) != 0;
		for (int i = AssemblyLoader.ccv(68866); i < records.Length; i += AssemblyLoader.ccv(68878))
		{
			Dictionary<string, object> entry = new Dictionary<string, object>();
			// ratio is the record's first value divided by its second, as a float; for example 30
			// and 120 give 0.25. A zero divisor gives infinity or NaN rather than an exception.
			float ratio = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n690ba5b8a42559f61d848e99(i);
			ratio /= GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ne707bb0255363ce4af4d59c8(i);
			float amount = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nc8375c97ff4de7ffd388c9d4(i);
			entry[ScriptLoader.cda(19827)] = ratio;
			entry[ScriptLoader.cda(19880)] = amount;
			// Written as a negated <=, so any ratio above the constant sets hasProgress, and so
			// does NaN.
			if (!(ratio <= AssemblyLoader.ccv(68870)))
			{
				hasProgress = AssemblyLoader.ccv(68874) != 0;
			}
			// Keyed by the record's __nbeead77994cf573341ec17b5 value; when two records share a
			// key, only the later entry remains.
			recordValues[records[i].__nbeead77994cf573341ec17b5()] = entry;
		}
		bool isValid = AssemblyLoader.ccv(68882) != 0;
		List<Dictionary<string, object>> slots = new List<Dictionary<string, object>>();
		// Every slot starts with the same constant under cda(19827), and a slot no monster writes
		// to keeps it.
		int slotCount = stage.__n907fc8ee5625eb4ce539e155();
		for (int i = AssemblyLoader.ccv(68886); i < slotCount; i += AssemblyLoader.ccv(68894))
		{
			Dictionary<string, object> slot = new Dictionary<string, object>();
			slot[ScriptLoader.cda(19827)] = AssemblyLoader.ccv(68890);
			slots.Add(slot);
		}
		bool hasMonster = AssemblyLoader.ccv(68898) != 0;
		DFMonster[] monsters = boardMaster.__n3583fc672f8bba139cdb6f8a();
		// Monsters failing __nb16c77e9d14cf52de908d28e are skipped, and the rest set hasMonster.
		// Those that also fail __n929f712bdbcee4ef549745c0 write their value into the slot at
		// their index when it is in range, and mark isValid; out-of-range indexes are ignored.
		for (int i = AssemblyLoader.ccv(68902); i < monsters.Length; i += AssemblyLoader.ccv(68918))
		{
			if (!monsters[i].__nb16c77e9d14cf52de908d28e())
			{
				continue;
			}
			hasMonster = AssemblyLoader.ccv(68906) != 0;
			if (!monsters[i].__n929f712bdbcee4ef549745c0())
			{
				int index = monsters[i].__n4da14e80d297191b717a2055().__n60f36778672960a29dea1793();
				if (index >= AssemblyLoader.ccv(68910) && index < slots.Count)
				{
					Dictionary<string, object> slot = slots[index];
					slot[ScriptLoader.cda(19827)] = monsters[i].__naa82886a801543e2a5ab4f99();
					isValid = AssemblyLoader.ccv(68914) != 0;
				}
			}
		}
		if (!hasMonster)
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112445), new string[AssemblyLoader.ccv(68922)], null);
		}
		else
		{
			// complete starts as the 0/1 form of isValid compared with a constant. It is then
			// overridden from constants when the stage's __n742ef2bb209e9ea73760a276 is 0 or when
			// no record showed progress.
			bool complete = (isValid ? 1 : 0) == AssemblyLoader.ccv(68926);
			if (complete)
			{
				if (stage.__n742ef2bb209e9ea73760a276() == 0)
				{
					complete = AssemblyLoader.ccv(68930) != 0;
				}
				if (!hasProgress)
				{
					complete = AssemblyLoader.ccv(68934) != 0;
				}
			}
			DFOverlay.GetInstance().IncreaseCountdown();
			// On failure the reply's message chooses the follow-up: one key offers
			// RequestFreshData, cda(21167) ends in ShowCancelNotice, and anything else ends in
			// ReturnToStart. On success the response is merged; a valid report continues through
			// ShowPartyConfirm on a retry and through RequestRecovery otherwise, and an invalid
			// one sends the exit request that OnExitResult handles.
			DFNetwork.GetInstance().__n5997c763bd78d24edb6c453d(stageId, isValid, complete, recordValues, slots.ToArray(), isRetry, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
			{
				if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69674))
				{
					DFOverlay.GetInstance().TickCountdown();
					string message = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response);
					if (message == ScriptLoader.cda(114061))
					{
						DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885(ScriptLoader.cda(114098), new string[AssemblyLoader.ccv(69678)], new VoidCallback(RequestFreshData), null);
					}
					else if (message == ScriptLoader.cda(21167))
					{
						DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(21167), new string[AssemblyLoader.ccv(69682)], new VoidCallback(ShowCancelNotice));
					}
					else
					{
						DFOverlay.GetInstance().ShowInfoMessage(message, new string[AssemblyLoader.ccv(69686)], new VoidCallback(ReturnToStart));
					}
				}
				else
				{
					GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
					if (isValid)
					{
						DFOverlay.GetInstance().HideMessagePanels();
						if (isRetry)
						{
							DFOverlay.GetInstance().HandleBatchResponse(stage.__nf038decc242e73ab95e6a7bc(), ScriptLoader.cda(113822), new VoidCallback(ShowPartyConfirm));
						}
						else
						{
							DFOverlay.GetInstance().HandleBatchResponse(stage.__n3d73c0c831c942c1996ca667(), ScriptLoader.cda(113822), new CoroutineCallback(RequestRecovery));
						}
					}
					else
					{
						DFNetwork.GetInstance().__n0356de000a28a7798a3e9289(AssemblyLoader.ccv(69690) != 0, DFNetwork.EXCEPTION_CB, new ResultCallback(OnExitResult));
					}
				}
			}));
		}
	}

	/// <summary>
	/// Hands control back to the game. With a record, it starts the game's record coroutine with
	/// the given destination. Without one, it starts the scene coroutine for destination, or, when
	/// destination is null, for a target derived from the stage kind.
	/// </summary>
	public virtual void LeaveDungeon(LevelRecord record, string destination)
	{
		if (record != null)
		{
			StartCoroutine_Auto(game.__n8cc9ce257862fcf6e3697359(record, destination));
		}
		else
		{
			string target = ScriptLoader.cda(107993);
			if (destination == null)
			{
				// Checks run in order: kind cda(10720) (with sub-kind cda(102438) choosing
				// cda(112524)), then cda(13687), then cda(12170), then a stage config value below
				// a constant. A null stage, or one that matches none, keeps cda(107993).
				if (stage != null && stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(10720))
				{
					if (stage.__n2f0fd1e89b8de1d57292742e() == ScriptLoader.cda(102438))
					{
						target = ScriptLoader.cda(112524);
					}
					else
					{
						target = ScriptLoader.cda(10720);
					}
				}
				else if (stage != null && stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(13687))
				{
					target = ScriptLoader.cda(112547);
				}
				else if (stage != null && stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(12170))
				{
					target = ScriptLoader.cda(12170);
				}
				else if (stage != null && stage.__n1f18d650d205d71d934c3646().__nab897fbdedfa502b2d839b6a() < AssemblyLoader.ccv(68938))
				{
					target = ScriptLoader.cda(112578);
				}
			}
			else
			{
				target = destination;
			}
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028(target));
		}
	}

	/// <summary>
	/// Continues after a stage result. The countdown is raised before RequestEntry, so each of
	/// RequestEntry's message branches has a raise to undo. The level-up path ticks before its
	/// overlay, and ReturnToMapFromOverlay raises again before calling RequestEntry.
	/// </summary>
	private void ContinueDungeon()
	{
		// A session value below a constant blocks continuing: a message is shown and no request is
		// sent.
		if (GameSession.GetInstance().__n742ef2bb209e9ea73760a276() < AssemblyLoader.ccv(68942))
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112605), new string[AssemblyLoader.ccv(68946)], null);
		}
		else if (!hasServerData)
		{
			// With no DFNetwork instance, nothing happens and no countdown is raised.
			if (DFNetwork.GetInstance() != null)
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				DFNetwork.GetInstance().__nc8375c97ff4de7ffd388c9d4(stage.__nbd4fc42a21f1f860a1030e6e(), stage.__nc555eab45d08845ae9f10d45(), stage.__ne7cf46a078fed4fafd0b5e3a(), AssemblyLoader.ccv(68950) != 0, GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nabaf3907d9d8ae0f0abff3e5(), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(OnDungeonFinishResult));
			}
		}
		else
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			if (levelGain > AssemblyLoader.ccv(68954))
			{
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowLevelUp(levelGain, new VoidCallback(ReturnToMapFromOverlay));
			}
			else
			{
				RequestEntry();
			}
		}
	}

	/// <summary>
	/// Requests entry to the next stage unless one of two session checks redirects to a message and
	/// a fixed scene coroutine. The scene id comes from the stage config for a constant room and
	/// variant cda(7514), and the scheduled event is cleared before the request.
	/// </summary>
	private void RequestEntry()
	{
		if (GameSession.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d())
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112656), new string[AssemblyLoader.ccv(68958)], new CoroutineCallback(StartDefaultSceneRoutine));
		}
		else
		{
			if (GameRules.GetInstance().__nad9ae260ecf269e84d4fa79c() && GameSession.GetInstance().__nf4078feff3099697b696ac32())
			{
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112695), new string[AssemblyLoader.ccv(68962)], new CoroutineCallback(StartSceneForEntryRoutine));
				return;
			}
			int sceneId = stage.__n1f18d650d205d71d934c3646().__n7cb7c4547cf2653590d7a9ac(AssemblyLoader.ccv(68966), ScriptLoader.cda(7514));
			GameSession.GetInstance().__ne7cf46a078fed4fafd0b5e3a((ScheduledEvent)null);
			DFNetwork.GetInstance().__nae592fea7a46588094901044(sceneId, AssemblyLoader.ccv(68970), AssemblyLoader.ccv(68974) != 0, AssemblyLoader.ccv(68978) != 0, AssemblyLoader.ccv(68982) != 0, (string[])null, AssemblyLoader.ccv(68986) != 0, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(OnEntryResult));
		}
	}

	private void EnterRoomFromResult()
	{
		// Bound to the result panel's secondary button; passes a constant as isRetreat.
		EnterRoom(AssemblyLoader.ccv(68990) != 0);
	}

	/// <summary>
	/// Bound to the fourth button. Stages of kind cda(10720) with sub-kind cda(7514) go through
	/// ContinueDungeon; all others enter a room.
	/// </summary>
	private void ContinueFromResult()
	{
		if (stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(10720) && stage.__n2f0fd1e89b8de1d57292742e() == ScriptLoader.cda(7514))
		{
			ContinueDungeon();
			return;
		}
		EnterRoom(AssemblyLoader.ccv(68994) != 0);
	}

	/// <summary>
	/// Moves to a room: isRetreat picks the current room plus a constant, otherwise the current
	/// room. After the branch the config call is made again with room, so the last call uses room.
	/// Stages passing __ne52d9c508c502347344d8c07 reopen the current stage at once; the rest check
	/// cost, then the server, then call RequestTarget.
	/// </summary>
	private void EnterRoom(bool isRetreat)
	{
		int room;
		if (isRetreat)
		{
			room = stage.__n9652595f37edd08c51dfa265() + AssemblyLoader.ccv(68998);
			stage.__n1f18d650d205d71d934c3646().__n7cb7c4547cf2653590d7a9ac(room - AssemblyLoader.ccv(69002), stage.__n36a9e7f1c95b82ffb99743e0());
		}
		else
		{
			room = stage.__n9652595f37edd08c51dfa265();
			stage.__n1f18d650d205d71d934c3646().__n7cb7c4547cf2653590d7a9ac(room, stage.__n36a9e7f1c95b82ffb99743e0());
		}
		stage.__n1f18d650d205d71d934c3646().__n7cb7c4547cf2653590d7a9ac(room, stage.__n36a9e7f1c95b82ffb99743e0());
		GameSession.GetInstance().__nb54c26f3f5dd6a451639c64c((PlayerStats)null);
		if (stage.__ne52d9c508c502347344d8c07())
		{
			boardMaster.__n17fe3a39eabb7d60ae4c9e76();
			StartCoroutine_Auto(ProcessRoomRoutine(null, ScriptLoader.cda(112736)));
		}
		else
		{
			StageConfig config = stage.__n1f18d650d205d71d934c3646();
			string variant = stage.__n36a9e7f1c95b82ffb99743e0();
			// Cost for the room and variant, multiplied by a GameRules factor when the stage's
			// __ne7cf46a078fed4fafd0b5e3a passes. Example: cost 5 with factor 3 needs 15, so a
			// session value of 14 shows the message and stops.
			int cost = config.__ne52d9c508c502347344d8c07(room, variant);
			if (stage.__ne7cf46a078fed4fafd0b5e3a())
			{
				cost *= GameRules.GetInstance().__nc79b932e1e1da3c0e098e5ad();
			}
			if (GameSession.GetInstance().__n5ef358b2b0d9ec7733f53e68() < cost)
			{
				DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112745), new string[AssemblyLoader.ccv(69006)], null);
			}
			else if (!hasServerData)
			{
				if (DFNetwork.GetInstance() != null)
				{
					DFOverlay.GetInstance().IncreaseCountdown();
					// As in BeginScene, a missing result is fetched first; a failure ticks the
					// countdown and shows the message without moving on.
					DFNetwork.GetInstance().__nc8375c97ff4de7ffd388c9d4(stage.__nbd4fc42a21f1f860a1030e6e(), stage.__nc555eab45d08845ae9f10d45(), stage.__ne7cf46a078fed4fafd0b5e3a(), AssemblyLoader.ccv(69010) != 0, GameSession.GetInstance().__ne52d9c508c502347344d8c07().__nabaf3907d9d8ae0f0abff3e5(), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
					{
						if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69694))
						{
							DFOverlay.GetInstance().TickCountdown();
							DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69698)], null);
						}
						else
						{
							ApplyServerData(response);
							if (levelGain > AssemblyLoader.ccv(69702))
							{
								DFOverlay.GetInstance().ShowLevelUp(levelGain, new VoidCallback(() =>
								{
									DFOverlay.GetInstance().HideMessagePanels();
									RequestTarget(isRetreat);
								}));
							}
							else
							{
								RequestTarget(isRetreat);
							}
						}
					}));
				}
			}
			else
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				if (levelGain > AssemblyLoader.ccv(69014))
				{
					DFOverlay.GetInstance().TickCountdown();
					DFOverlay.GetInstance().ShowLevelUp(levelGain, new VoidCallback(() =>
					{
						DFOverlay.GetInstance().HideMessagePanels();
						RequestTarget(isRetreat);
					}));
				}
				else
				{
					RequestTarget(isRetreat);
				}
			}
		}
	}

	/// <summary>
	/// Asks the server for the target scene of a room (the current one, or the current one plus a
	/// constant when advance is set), then opens it through ProcessRoomRoutine. The same two
	/// session checks as in RequestEntry can redirect first.
	/// </summary>
	private void RequestTarget(bool advance)
	{
		if (GameSession.GetInstance().__n6f8e3f8a2ed1bae0b2916b0d())
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112656), new string[AssemblyLoader.ccv(69018)], new CoroutineCallback(StartDefaultRoutine));
		}
		else
		{
			if (GameRules.GetInstance().__nad9ae260ecf269e84d4fa79c() && GameSession.GetInstance().__nf4078feff3099697b696ac32())
			{
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(112695), new string[AssemblyLoader.ccv(69022)], new CoroutineCallback(StartEntrySceneRoutine));
				return;
			}
			int room;
			if (advance)
			{
				room = stage.__n9652595f37edd08c51dfa265() + AssemblyLoader.ccv(69026);
			}
			else
			{
				room = stage.__n9652595f37edd08c51dfa265();
			}
			int sceneId = stage.__n1f18d650d205d71d934c3646().__n7cb7c4547cf2653590d7a9ac(room, stage.__n36a9e7f1c95b82ffb99743e0());
			StageConfig selection = stage.__n1f18d650d205d71d934c3646();
			ScheduledEvent target = GameSession.GetInstance().__n1f18d650d205d71d934c3646();
			// With no scheduled event, targetId and targetDone keep constant defaults.
			int targetId = AssemblyLoader.ccv(69030);
			bool targetDone = AssemblyLoader.ccv(69034) != 0;
			if (target != null)
			{
				targetId = target.__nffe679bb831c95b67dc17819();
				targetDone = target.__nbeead77994cf573341ec17b5();
			}
			// forced comes from the PlayerPrefs int cda(112788), with a constant default, matching
			// a constant. If it does not match, it comes from the session check on sceneId
			// compared with a constant.
			bool forced = PlayerPrefs.GetInt(ScriptLoader.cda(112788), AssemblyLoader.ccv(69038)) == AssemblyLoader.ccv(69042);
			if (!forced)
			{
				forced = (GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(sceneId) ? 1 : 0) == AssemblyLoader.ccv(69046);
			}
			DFNetwork.GetInstance().__nae592fea7a46588094901044(sceneId, targetId, targetDone, AssemblyLoader.ccv(69050) != 0, stage.__ne7cf46a078fed4fafd0b5e3a(), (string[])null, forced, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
			{
				// These lines run before the error check. A failing reply that still carries both
				// keys updates the session, and the scheduled event is stamped with the local
				// DateTime.Now whatever the outcome.
				if (response != null && response.ContainsKey(ScriptLoader.cda(114175)) && response.ContainsKey(ScriptLoader.cda(114204)))
				{
					GameSession.GetInstance().__ne52a17ac92fe77c8d553d5a4(NullSettings.ToInt(response[ScriptLoader.cda(114175)]), NullSettings.ToFloat(response[ScriptLoader.cda(114204)]));
				}
				if (target != null)
				{
					target.__n8f11b05da785e43e713d0377(DateTime.Now);
				}
				// Only two failure messages are shown; any other failure just ticks the countdown.
				if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69706))
				{
					DFOverlay.GetInstance().TickCountdown();
					string message = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response);
					if (message == ScriptLoader.cda(112745))
					{
						DFOverlay.GetInstance().ShowInfoMessage(message, new string[AssemblyLoader.ccv(69710)], null);
					}
					else if (message == ScriptLoader.cda(114247))
					{
						DFOverlay.GetInstance().ShowInfoMessage(message, new string[AssemblyLoader.ccv(69714)], null);
					}
				}
				else
				{
					if (stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(7514))
					{
						// Only stages of kind cda(7514) store sceneId in PlayerPrefs.
						PlayerPrefs.SetInt(ScriptLoader.cda(114302), sceneId);
					}
					// The scene name must be present, since a missing key throws
					// KeyNotFoundException; a value that is not a string is coerced with
					// RuntimeServices.Coerce.
					object value = response[ScriptLoader.cda(21066)];
					if (!(value is string))
					{
						value = RuntimeServices.Coerce(value, typeof(string));
					}
					string sceneName = (string)value;
					// The new StageData keeps the current selection and variant with the new room,
					// and passes the __ne7cf46a078fed4fafd0b5e3a condition on through
					// __n68aa2e2ee5dff96e3355e6c7.
					StageData next = new StageData(selection, stage.__n36a9e7f1c95b82ffb99743e0(), room, sceneName, response);
					if (stage.__ne7cf46a078fed4fafd0b5e3a())
					{
						next.__n68aa2e2ee5dff96e3355e6c7(AssemblyLoader.ccv(69718) != 0);
					}
					boardMaster.__n17fe3a39eabb7d60ae4c9e76();
					StartCoroutine_Auto(ProcessRoomRoutine(next, sceneName));
				}
			}));
		}
	}

	/// <summary>
	/// Clears cursor and overlay state, resets the board, sets the result panel's flag and sends it
	/// a Message, then lets the game open data under sceneName.
	/// </summary>
	private IEnumerator OpenStageRoutine(StageData data, string sceneName)
	{
		__n8fbd8129c92fdd46450a45ea();
		DFOverlay.GetInstance().ResetState();
		boardMaster.__n17fe3a39eabb7d60ae4c9e76();
		resultPanel.__n7f5465b4bea12e7c94f8ff2e();
		resultPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(69054) != 0);
		resultPanel.__ncde0a477c1bd5d1169068fae(new Message(ScriptLoader.cda(5326)));
		StartCoroutine_Auto(game.__n6a4e7d531af0e70baca4811e(data, sceneName));
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	private void RunScene(string sceneName)
	{
		StartCoroutine_Auto(SceneRoutine(sceneName));
	}

	private void StartLoading()
	{
		StartCoroutine_Auto(RunLoadingRoutine());
	}

	public virtual void StartGameRoutine()
	{
		StartCoroutine_Auto(game.__n2ddedf015e6c0e0dd7763db9());
	}

	/// <summary>
	/// Settles a challenge's result, and stats must be set. The branch order matches
	/// ShowEntryStatus. Each of the first three sends one request, and only while requestSent is
	/// false; the fourth only updates the result panel. The returned enumerator is empty.
	/// </summary>
	public virtual IEnumerator ResolveRewardRoutine(bool isReturning, int value)
	{
		__n8fbd8129c92fdd46450a45ea();
		if (stats.__n4bf5122f344554c53bde2ebb() > AssemblyLoader.ccv(69062))
		{
			if (!requestSent)
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				DFOverlay.GetInstance().CloseMessage();
				// A returning result sends cda(112827), otherwise cda(112834) is sent;
				// RetryNetwork sends cda(112834).
				DFNetwork.GetInstance().__n05565904fe65aa6c49626e54(stats.__n23262ad17bb267f2cdb7101d(), stats.__n4bf5122f344554c53bde2ebb().ToString(), !isReturning ? ScriptLoader.cda(112834) : ScriptLoader.cda(112827), AssemblyLoader.ccv(69066), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
				{
					DFOverlay.GetInstance().TickCountdown();
					if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69730))
					{
						DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69734)], new VoidCallback(ReturnToSelection));
					}
					else
					{
						GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
						resultPanel.ApplyProgressState(isReturning, response);
						DFGA.GetInstance().__n1f18d650d205d71d934c3646(ScriptLoader.cda(112331), ScriptLoader.cda(114447), !isReturning ? ScriptLoader.cda(114461) : ScriptLoader.cda(114454), (long)AssemblyLoader.ccv(69738));
						// The summary is built when the primary button is pressed. It holds the
						// amount from cda(114319) and, for a returning result only, a bonus from
						// the response, added to the summary only when above a constant.
						resultPanel.AddPrimaryClickHandler(new VoidCallback(() =>
						{
							int amount = NullSettings.ToInt(response[ScriptLoader.cda(114319)]);
							string key = ScriptLoader.cda(114352);
							int bonus = AssemblyLoader.ccv(69722);
							if (!isReturning)
							{
								key = ScriptLoader.cda(21232);
							}
							else if (response.ContainsKey(ScriptLoader.cda(114389)))
							{
								bonus = NullSettings.ToInt(response[ScriptLoader.cda(114389)]);
							}
							Dictionary<string, object> summary = new Dictionary<string, object>();
							summary[ScriptLoader.cda(114428)] = amount;
							if (bonus > AssemblyLoader.ccv(69726))
							{
								summary[ScriptLoader.cda(114389)] = bonus;
							}
							DFOverlay.GetInstance().HandleBatchResponse(summary, key, new VoidCallback(RequestPlayerStatus));
						}));
						if (isReturning)
						{
							DFFireWorks.GetInstance().__n97ae777c54464fb76b4a9f1f((JObject)DFOverlay.GetInstance(), AssemblyLoader.uiy(69742), AssemblyLoader.ccv(69746) != 0);
						}
						// WaitForPanel applies the panel flag only after the result panel stops
						// animating.
						StartCoroutine(WaitForPanel(AssemblyLoader.ccv(69750) != 0));
					}
				}));
			}
		}
		else if (!string.IsNullOrEmpty(stats.__nf28d714f2fcaedaf89eea0b3()))
		{
			if (!requestSent)
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				DFOverlay.GetInstance().CloseMessage();
				// Score, turn and round are read now and sent together.
				float score = stats.__n0356de000a28a7798a3e9289();
				int level = boardMaster.GetTurn();
				int round = boardMaster.GetRound();
				DFNetwork.GetInstance().__nb8c9e440ead3ddaccf7cc7e8(stats.__nf28d714f2fcaedaf89eea0b3(), score, stats.__nfe5cf5195cdb009f63dc7c78(), level, round, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
				{
					DFOverlay.GetInstance().TickCountdown();
					if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69774))
					{
						DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69778)], new VoidCallback(ResumeDungeon));
					}
					else
					{
						// The response dictionary gains the score and level before
						// ApplyResultRoutine merges it.
						response[ScriptLoader.cda(114527)] = score;
						response[ScriptLoader.cda(114562)] = level;
						int count = AssemblyLoader.ccv(69782);
						if (response != null && response.ContainsKey(ScriptLoader.cda(114573)))
						{
							count = NullSettings.ToInt(response[ScriptLoader.cda(114573)]);
						}
						// The guild-hunt panel's callback makes a second request. Its failure ends
						// in ExitDungeon; its success ends in FinishWithTitle, preceded by a
						// message showing count when count exceeds a constant.
						guildHuntResultPanel.__n9eef1d31f476d5414aeb8817(new VoidCallback(() =>
						{
							DFOverlay.GetInstance().IncreaseCountdown();
							DFNetwork.GetInstance().__n23262ad17bb267f2cdb7101d(DFNetwork.EXCEPTION_CB, new ResultCallback((countError, countStatus, countResponse) =>
							{
								if (RuntimeServices.ToBool(countError) || countStatus != AssemblyLoader.ccv(69754))
								{
									DFOverlay.GetInstance().TickCountdown();
									DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(countError, countResponse), new string[AssemblyLoader.ccv(69758)], new VoidCallback(ExitDungeon));
									return;
								}
								if (count > AssemblyLoader.ccv(69762))
								{
									DFOverlay.GetInstance().TickCountdown();
									DFOverlay.GetInstance().PlayFireworks();
									DFOverlay overlay = DFOverlay.GetInstance();
									string key = ScriptLoader.cda(114470);
									string[] args = new string[AssemblyLoader.ccv(69766)];
									args[AssemblyLoader.ccv(69770)] = count.ToString();
									overlay.ShowInfoMessage(key, args, new VoidCallback(() => FinishWithTitle(countResponse)));
								}
								else
								{
									FinishWithTitle(countResponse);
								}
							}));
						}));
						// Fireworks start at once when count is above the constant;
						// ApplyResultRoutine then merges the response and shows the panel.
						if (count > AssemblyLoader.ccv(69786))
						{
							DFFireWorks.GetInstance().__n97ae777c54464fb76b4a9f1f((JObject)DFOverlay.GetInstance(), AssemblyLoader.uiy(69790), AssemblyLoader.ccv(69794) != 0);
						}
						StartCoroutine_Auto(ApplyResultRoutine(response));
					}
				}));
			}
		}
		else if (!string.IsNullOrEmpty(stats.__n959922c5ae9c15211d38f141()))
		{
			if (!requestSent)
			{
				DFOverlay.GetInstance().IncreaseCountdown();
				DFOverlay.GetInstance().CloseMessage();
				DFNetwork.GetInstance().__n91f2c23bfd965fd6fbf8c7b3(stats.__n959922c5ae9c15211d38f141(), !isReturning ? ScriptLoader.cda(112834) : ScriptLoader.cda(112827), AssemblyLoader.ccv(69070), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback((error, status, response) =>
				{
					DFOverlay.GetInstance().TickCountdown();
					if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69798))
					{
						DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69802)], new VoidCallback(RestartDungeon));
					}
					else
					{
						string prefix = ScriptLoader.cda(114600);
						string suffix;
						if (isReturning)
						{
							suffix = ScriptLoader.cda(112827);
						}
						else
						{
							suffix = ScriptLoader.cda(112834);
						}
						string label = prefix + suffix;
						// A string built from a fixed key, the returning or not-returning label
						// and the stats' __n01ba4719c80b6fe911b091a7 value goes to DFNetwork
						// before the response is merged.
						DFNetwork.GetInstance().__nc9639fbd20b05d9d8e23967a(ScriptLoader.cda(114635) + label + ScriptLoader.cda(114654) + stats.__n01ba4719c80b6fe911b091a7() + ScriptLoader.cda(113817));
						GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
						// Both outcomes continue through RequestConfirmData: a returning result
						// via a batch summary, any other via an info message.
						Boo.Lang.ICallable next = new VoidCallback(RequestConfirmData);
						if (isReturning)
						{
							Dictionary<string, object> summary = new Dictionary<string, object>();
							summary[ScriptLoader.cda(114693)] = AssemblyLoader.ccv(69806);
							DFOverlay.GetInstance().HandleBatchResponse(summary, ScriptLoader.cda(114712), next);
						}
						else
						{
							DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(114753), new string[AssemblyLoader.ccv(69810)], next);
						}
					}
				}));
			}
		}
		else
		{
			// With none of the three stats values set, nothing is sent; the panel is updated and
			// its primary button leads to ReturnAfterDecline.
			resultPanel.ApplyProgressState(isReturning, null);
			resultPanel.AddPrimaryClickHandler(new VoidCallback(ReturnAfterDecline));
			StartCoroutine_Auto(WaitForPanel(AssemblyLoader.ccv(69074) != 0));
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// The three Finish methods share one shape: pass data, possibly null, to a game sub-object,
	/// then start a named scene when data is present or the null scene when it is not. The error
	/// handlers in this class call FinishWithRecord(null).
	/// </summary>
	private void FinishWithRecord(Dictionary<string, object> data)
	{
		game.__n6a94b0ff28c31a5657c26454().__nee3747da99ef96634d147b4b().__nc086d62aecdc7277f649cf91(data);
		if (data != null)
		{
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028(ScriptLoader.cda(6601)));
		}
		else
		{
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028((string)null));
		}
	}

	private void FinishWithTitle(Dictionary<string, object> data)
	{
		game.__n6a94b0ff28c31a5657c26454().__n9fb9d223021739797a567e44().__nc086d62aecdc7277f649cf91(data);
		if (data != null)
		{
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028(ScriptLoader.cda(112843)));
		}
		else
		{
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028((string)null));
		}
	}

	private void FinishWithConfirm(Dictionary<string, object> data)
	{
		game.__n6a94b0ff28c31a5657c26454().__n39d286a801db89a2f9790778().__nc086d62aecdc7277f649cf91(data);
		if (data != null)
		{
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028(ScriptLoader.cda(112864)));
		}
		else
		{
			StartCoroutine_Auto(game.__nc28013376a1c6957dee88028((string)null));
		}
	}

	/// <summary>
	/// Tweens the panels home, sets the game-over flag and starts the board master's coroutine.
	/// </summary>
	public virtual IEnumerator FinishDungeonRoutine()
	{
		ResetPanelPositions();
		gameOver.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(69078) != 0);
		StartCoroutine_Auto(boardMaster.__n64ced9c7bf3d2b9c785e38ab());
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	public override DFGame GetGame()
	{
		return game;
	}

	public override DFCutScenes GetCutScenes()
	{
		return cutScenes;
	}

	public virtual DFTop GetTopPanel()
	{
		return top;
	}

	public virtual DFBottom GetBottomPanel()
	{
		return bottom;
	}

	public virtual DFHeader GetHeader()
	{
		return header;
	}

	public virtual DFTimer GetTimer()
	{
		return timer;
	}

	public virtual DFProgressBar GetProgressBar()
	{
		return progressBar;
	}

	public virtual DFStoryConversation GetStoryConversation()
	{
		return storyConversation;
	}

	/// <summary>
	/// Sets the timer at its start point, gives it seconds and callback, and tweens it to a point
	/// whose w is the negative of this object's __nabaf3907d9d8ae0f0abff3e5 value scaled with
	/// MathUtil.ScaleLength.
	/// </summary>
	public virtual void ShowTimer(int seconds, Boo.Lang.ICallable callback)
	{
		timer.__n7f5465b4bea12e7c94f8ff2e();
		timer.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(69082), (float)AssemblyLoader.ccv(69086), (float)AssemblyLoader.ccv(69090), (float)AssemblyLoader.ccv(69094)));
		timer.__n2da7af2ef881e536629ef341(seconds, callback);
		timer.__n952d1301c1d3a2d2d12395ac();
		timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(69098) != 0);
		timer.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.uiy(69102), AssemblyLoader.ccv(69106), AssemblyLoader.ccv(69110), -MathUtil.ScaleLength(__nabaf3907d9d8ae0f0abff3e5(), (float)AssemblyLoader.ccv(69114), (float)AssemblyLoader.ccv(69118))), AssemblyLoader.uiy(69122), AssemblyLoader.ccv(69126) != 0));
	}

	/// <summary>
	/// Gives the timer a delayed tween away from view, after its usual preceding calls.
	/// </summary>
	public virtual void HideTimer()
	{
		timer.__n7f5465b4bea12e7c94f8ff2e();
		timer.__n952d1301c1d3a2d2d12395ac();
		timer.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.uiy(69130), (float)AssemblyLoader.ccv(69134), (float)AssemblyLoader.ccv(69138), (float)AssemblyLoader.ccv(69142)), AssemblyLoader.uiy(69146)), (float)AssemblyLoader.ccv(69150), AssemblyLoader.ccv(69154) != 0);
	}

	/// <summary>
	/// Like ShowTimer, but with a fixed colour built from constants and no callback.
	/// </summary>
	public virtual void ShowTimerWithColor(int seconds)
	{
		timer.__n7f5465b4bea12e7c94f8ff2e();
		timer.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(69158), (float)AssemblyLoader.ccv(69162), (float)AssemblyLoader.ccv(69166), (float)AssemblyLoader.ccv(69170)));
		timer.__nfff838c445d97f6936a40919(seconds, new Color((float)AssemblyLoader.ccv(69174), (float)AssemblyLoader.ccv(69178), (float)AssemblyLoader.ccv(69182)));
		timer.__n952d1301c1d3a2d2d12395ac();
		timer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(69186) != 0);
		timer.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(AssemblyLoader.uiy(69190), (float)AssemblyLoader.ccv(69194), (float)AssemblyLoader.ccv(69198), (float)AssemblyLoader.ccv(69202)), AssemblyLoader.uiy(69206), AssemblyLoader.ccv(69210) != 0));
	}

	/// <summary>
	/// (flagEnabled ? 1 : 0) is compared with a constant, so the new flag is true exactly when the
	/// current flag's 0/1 form equals it.
	/// </summary>
	public virtual void ToggleFlag()
	{
		SetFlag((flagEnabled ? 1 : 0) == AssemblyLoader.ccv(69214));
	}

	/// <summary>
	/// Stores the value and passes it to the board master and bottom panel in one place. Code that
	/// assigns flagEnabled directly, as ResetDungeonState does, calls this straight after so all
	/// three match.
	/// </summary>
	public virtual void SetFlag(bool value)
	{
		flagEnabled = value;
		boardMaster.__nfe1c811e922813a94675d5a8(value);
		bottom.__nfe1c811e922813a94675d5a8(value);
	}

	public virtual void PulseBottomPanel()
	{
		bottom.__n39cc92c170c478c2de707cba((float)AssemblyLoader.ccv(69218));
	}

	public virtual void RefreshBattleTooltip()
	{
		tooltip.__nccbc7e295b64b8522d1a9776();
	}

	/// <summary>
	/// Handles one key, a constant cast to KeyCode, in priority order: an open chat panel, the top
	/// panel's menu button, the tooltip, the result panel's primary button, the overlay's back
	/// handling, then the story conversation. Only the first match acts.
	/// </summary>
	public virtual void HandleInput(float deltaTime)
	{
		if (Input.GetKeyDown((KeyCode)AssemblyLoader.ccv(69222)))
		{
			if (DFChattingPanel.GetInstance() != null && DFChattingPanel.GetInstance().IsShown())
			{
				DFChattingPanel.GetInstance().__n32d601c70a69e1bafea7da46();
				return;
			}
			// The menu button and the result button act only when their owner's
			// __n421dd6c30feb9149b349ae67 check passes and TouchInput accepts them.
			if (top.__n421dd6c30feb9149b349ae67() && TouchInput.__n4bf5122f344554c53bde2ebb((JObject)top.__nb713ee8f3620ad00c243f69f()))
			{
				((JObject)top.__nb713ee8f3620ad00c243f69f()).__na7f9045547466ec8dd4ae6db();
				return;
			}
			if (TouchInput.__n4bf5122f344554c53bde2ebb(tooltip))
			{
				tooltip.__na7f9045547466ec8dd4ae6db();
			}
			else
			{
				if (resultPanel.__n421dd6c30feb9149b349ae67() && TouchInput.__n4bf5122f344554c53bde2ebb((JObject)resultPanel.GetPrimaryButton()))
				{
					((JObject)resultPanel.GetPrimaryButton()).__na7f9045547466ec8dd4ae6db();
					return;
				}
				if (DFOverlay.GetInstance().CanInteract())
				{
					DFOverlay.GetInstance().HandleBackPressed();
				}
				else if (storyConversation.__n421dd6c30feb9149b349ae67() && TouchInput.__n4bf5122f344554c53bde2ebb(storyConversation))
				{
					storyConversation.__na7f9045547466ec8dd4ae6db();
				}
			}
		}
	}

	/// <summary>
	/// Routing shared by all four Record* methods. When the board master's
	/// __n34ea94b308fcf29ba95c68fb fails, or passes together with __n9e82bb955651b8b2f97e1afc, the
	/// value goes to the main list; when only the first passes, it goes to fallbackValues.
	/// </summary>
	public virtual void RecordPrimaryValue(int value)
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			primaryValues.Add(value);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			primaryValues.Add(value);
		}
		else
		{
			fallbackValues.Add(value);
		}
	}

	public virtual void RecordFallbackValue(int value)
	{
		fallbackValues.Add(value);
	}

	public virtual void RecordSecondaryValue(int value)
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			secondaryValues.Add(value);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			secondaryValues.Add(value);
		}
		else
		{
			fallbackValues.Add(value);
		}
	}

	public virtual void RecordTertiaryValue(int value)
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			tertiaryValues.Add(value);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			tertiaryValues.Add(value);
		}
		else
		{
			fallbackValues.Add(value);
		}
	}

	public virtual void RecordQuaternaryValue(int value)
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			quaternaryValues.Add(value);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			quaternaryValues.Add(value);
		}
		else
		{
			fallbackValues.Add(value);
		}
	}

	/// <summary>
	/// Totals use the same two conditions but have no fallback: when only
	/// __n34ea94b308fcf29ba95c68fb passes, nothing is added.
	/// </summary>
	public virtual void AddPrimaryTotal()
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			primaryTotal += AssemblyLoader.ccv(69226);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			primaryTotal += AssemblyLoader.ccv(69230);
		}
	}

	public virtual void AddSecondaryTotal()
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			secondaryTotal += AssemblyLoader.ccv(69234);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			secondaryTotal += AssemblyLoader.ccv(69238);
		}
	}

	public virtual void AddTertiaryTotal()
	{
		if (!boardMaster.__n34ea94b308fcf29ba95c68fb())
		{
			tertiaryTotal += AssemblyLoader.ccv(69242);
		}
		else if (boardMaster.__n9e82bb955651b8b2f97e1afc())
		{
			tertiaryTotal += AssemblyLoader.ccv(69246);
		}
	}

	/// <summary>
	/// Called by ResetDungeonState and by BuildRecordSummary after it has read the lists, so each
	/// summary covers only the samples since the previous one.
	/// </summary>
	public virtual void ResetRecords()
	{
		primaryValues.Clear();
		secondaryValues.Clear();
		tertiaryValues.Clear();
		quaternaryValues.Clear();
		fallbackValues.Clear();
		primaryTotal = AssemblyLoader.ccv(69250);
		secondaryTotal = AssemblyLoader.ccv(69254);
		tertiaryTotal = AssemblyLoader.ccv(69258);
	}

	/// <summary>
	/// Reports max, min, average and count for each list, plus the three totals, then clears
	/// everything. Sums are kept as long so that adding many int samples cannot overflow.
	/// </summary>
	public virtual string BuildRecordSummary()
	{
		int primaryMax = AssemblyLoader.ccv(69262);
		int primaryMin = AssemblyLoader.ccv(69266);
		long primarySum = AssemblyLoader.ccv(69270);
		int primaryCount = primaryValues.Count;
		for (int i = AssemblyLoader.ccv(69274); i < primaryCount; i += AssemblyLoader.ccv(69278))
		{
			primaryMax = Mathf.Max(primaryMax, primaryValues[i]);
			primaryMin = Mathf.Min(primaryMin, primaryValues[i]);
			primarySum += primaryValues[i];
		}
		int fallbackMax = AssemblyLoader.ccv(69282);
		int fallbackMin = AssemblyLoader.ccv(69286);
		long fallbackSum = AssemblyLoader.ccv(69290);
		int fallbackCount = fallbackValues.Count;
		for (int i = AssemblyLoader.ccv(69294); i < fallbackCount; i += AssemblyLoader.ccv(69298))
		{
			fallbackMax = Mathf.Max(fallbackMax, fallbackValues[i]);
			fallbackMin = Mathf.Min(fallbackMin, fallbackValues[i]);
			fallbackSum += fallbackValues[i];
		}
		int secondaryMax = AssemblyLoader.ccv(69302);
		int secondaryMin = AssemblyLoader.ccv(69306);
		long secondarySum = AssemblyLoader.ccv(69310);
		int secondaryCount = secondaryValues.Count;
		for (int i = AssemblyLoader.ccv(69314); i < secondaryCount; i += AssemblyLoader.ccv(69318))
		{
			secondaryMax = Mathf.Max(secondaryMax, secondaryValues[i]);
			secondaryMin = Mathf.Min(secondaryMin, secondaryValues[i]);
			secondarySum += secondaryValues[i];
		}
		int tertiaryMax = AssemblyLoader.ccv(69322);
		int tertiaryMin = AssemblyLoader.ccv(69326);
		long tertiarySum = AssemblyLoader.ccv(69330);
		int tertiaryCount = tertiaryValues.Count;
		for (int i = AssemblyLoader.ccv(69334); i < tertiaryCount; i += AssemblyLoader.ccv(69338))
		{
			tertiaryMax = Mathf.Max(tertiaryMax, tertiaryValues[i]);
			tertiaryMin = Mathf.Min(tertiaryMin, tertiaryValues[i]);
			tertiarySum += tertiaryValues[i];
		}
		int quaternaryMax = AssemblyLoader.ccv(69342);
		int quaternaryMin = AssemblyLoader.ccv(69346);
		long quaternarySum = AssemblyLoader.ccv(69350);
		int quaternaryCount = quaternaryValues.Count;
		for (int i = AssemblyLoader.ccv(69354); i < quaternaryCount; i += AssemblyLoader.ccv(69358))
		{
			quaternaryMax = Mathf.Max(quaternaryMax, quaternaryValues[i]);
			quaternaryMin = Mathf.Min(quaternaryMin, quaternaryValues[i]);
			quaternarySum += quaternaryValues[i];
		}
		// Totals are copied before ResetRecords zeroes them; the counts and sums were already
		// taken above, so clearing here loses nothing the summary needs.
		int firstTotal = primaryTotal;
		int secondTotal = secondaryTotal;
		int thirdTotal = tertiaryTotal;
		ResetRecords();
		// An empty list gets constant max, min and count before the averages are computed; its sum
		// keeps its starting value.
		if (fallbackCount == 0)
		{
			fallbackMax = fallbackMin = AssemblyLoader.ccv(69362);
			fallbackCount = AssemblyLoader.ccv(69366);
		}
		if (primaryCount == 0)
		{
			primaryMax = primaryMin = AssemblyLoader.ccv(69370);
			primaryCount = AssemblyLoader.ccv(69374);
		}
		if (secondaryCount == 0)
		{
			secondaryMax = secondaryMin = AssemblyLoader.ccv(69378);
			secondaryCount = AssemblyLoader.ccv(69382);
		}
		if (tertiaryCount == 0)
		{
			tertiaryMax = tertiaryMin = AssemblyLoader.ccv(69386);
			tertiaryCount = AssemblyLoader.ccv(69390);
		}
		if (quaternaryCount == 0)
		{
			quaternaryMax = quaternaryMin = AssemblyLoader.ccv(69394);
			quaternaryCount = AssemblyLoader.ccv(69398);
		}
		string format = ScriptLoader.cda(112889);
		object[] args = new object[AssemblyLoader.ccv(69402)];
		args[AssemblyLoader.ccv(69406)] = primaryMax;
		args[AssemblyLoader.ccv(69410)] = primaryMin;
		// Each average is a long divided by an int, which truncates toward zero: a sum of 25 over
		// a count of 4 gives 6. The position of each value in args comes from a constant.
		args[AssemblyLoader.ccv(69414)] = primarySum / primaryCount;
		args[AssemblyLoader.ccv(69418)] = primaryCount;
		args[AssemblyLoader.ccv(69422)] = secondaryMax;
		args[AssemblyLoader.ccv(69426)] = secondaryMin;
		args[AssemblyLoader.ccv(69430)] = secondarySum / secondaryCount;
		args[AssemblyLoader.ccv(69434)] = secondaryCount;
		args[AssemblyLoader.ccv(69438)] = tertiaryMax;
		args[AssemblyLoader.ccv(69442)] = tertiaryMin;
		args[AssemblyLoader.ccv(69446)] = tertiarySum / tertiaryCount;
		args[AssemblyLoader.ccv(69450)] = tertiaryCount;
		args[AssemblyLoader.ccv(69454)] = quaternaryMax;
		args[AssemblyLoader.ccv(69458)] = quaternaryMin;
		args[AssemblyLoader.ccv(69462)] = quaternarySum / quaternaryCount;
		args[AssemblyLoader.ccv(69466)] = quaternaryCount;
		args[AssemblyLoader.ccv(69470)] = firstTotal;
		args[AssemblyLoader.ccv(69474)] = secondTotal;
		args[AssemblyLoader.ccv(69478)] = thirdTotal;
		args[AssemblyLoader.ccv(69482)] = fallbackMax;
		args[AssemblyLoader.ccv(69486)] = fallbackMin;
		args[AssemblyLoader.ccv(69490)] = fallbackSum / fallbackCount;
		args[AssemblyLoader.ccv(69494)] = fallbackCount;
		// string.Format throws FormatException if the format refers to a position beyond the end
		// of args.
		return string.Format(format, args);
	}

	/// <summary>
	/// Bound to the result panel's tertiary button.
	/// </summary>
	internal void OnDungeonLoaded()
	{
		BeginScene(ScriptLoader.cda(113701));
	}

	/// <summary>
	/// Accept callback of the offer prompt: stops the timer, applies an audio value, clears the
	/// timer queue and starts the game's loading coroutine.
	/// </summary>
	internal void OnIntroFinished()
	{
		timer.__n952d1301c1d3a2d2d12395ac();
		DFAudioPlayer.GetInstance().__nbeead77994cf573341ec17b5(AssemblyLoader.uiy(69498));
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		StartLoading();
	}

	internal void CloseOverlay()
	{
		DFOverlay.GetInstance().CloseMessage();
	}

	/// <summary>
	/// Status-prompt retry for a stats value above the threshold. It sends the same request that
	/// ResolveRewardRoutine sends for a result that is not returning.
	/// </summary>
	internal void RetryNetwork()
	{
		DFOverlay.GetInstance().CloseMessage();
		DFOverlay.GetInstance().IncreaseCountdown();
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		requestSent = AssemblyLoader.ccv(69502) != 0;
		DFNetwork.GetInstance().__n05565904fe65aa6c49626e54(stats.__n23262ad17bb267f2cdb7101d(), stats.__n4bf5122f344554c53bde2ebb().ToString(), ScriptLoader.cda(112834), AssemblyLoader.ccv(69506), DFNetwork.EXCEPTION_CB, new ResultCallback(OnSaveResult));
	}

	internal void OnSaveResult(object error, int status, Dictionary<string, object> response)
	{
		// Tests error against null directly instead of with RuntimeServices.ToBool. A success is
		// merged first, and either way FinishWithRecord(null) follows.
		if (error == null && status == AssemblyLoader.ccv(69510))
		{
			GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
		}
		FinishWithRecord(null);
	}

	/// <summary>
	/// Replays the second stats flow from the prompt, using the board's current turn and round.
	/// OnLoadResult then sends the follow-up request, and OnRetryResult finishes with the title
	/// data.
	/// </summary>
	internal void ReloadDungeon()
	{
		DFOverlay.GetInstance().IncreaseCountdown();
		DFOverlay.GetInstance().CloseMessage();
		requestSent = AssemblyLoader.ccv(69514) != 0;
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		DFNetwork.GetInstance().__nb8c9e440ead3ddaccf7cc7e8(stats.__nf28d714f2fcaedaf89eea0b3(), stats.__n0356de000a28a7798a3e9289(), stats.__nfe5cf5195cdb009f63dc7c78(), boardMaster.GetTurn(), boardMaster.GetRound(), DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(OnLoadResult));
	}

	internal void OnLoadResult(object error, int status, Dictionary<string, object> response)
	{
		DFOverlay.GetInstance().TickCountdown();
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69518))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69522)], new VoidCallback(ReturnAfterError));
		}
		else
		{
			// Raised again because the follow-up is a new request; only its failure branch in
			// OnRetryResult ticks it.
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.GetInstance().__n23262ad17bb267f2cdb7101d(DFNetwork.EXCEPTION_CB, new ResultCallback(OnRetryResult));
		}
	}

	internal void ReturnAfterError()
	{
		FinishWithRecord(null);
	}

	internal void OnRetryResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69526))
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69530)], new VoidCallback(ReturnToMapAfterError));
		}
		else
		{
			FinishWithTitle(response);
		}
	}

	internal void ReturnToMapAfterError()
	{
		FinishWithRecord(null);
	}

	/// <summary>
	/// Reward chain started from the prompt: the reward request, then a DFNetwork string call, then
	/// a follow-up request. A failure at either request ends in FinishWithRecord(null), and success
	/// ends in FinishWithConfirm.
	/// </summary>
	internal void StartRewardRequest()
	{
		DFOverlay.GetInstance().CloseMessage();
		DFOverlay.GetInstance().IncreaseCountdown();
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		requestSent = AssemblyLoader.ccv(69534) != 0;
		DFNetwork.GetInstance().__n91f2c23bfd965fd6fbf8c7b3(stats.__n959922c5ae9c15211d38f141(), ScriptLoader.cda(112834), AssemblyLoader.ccv(69538), DFNetwork.EXCEPTION_CB, new ResultCallback(OnRewardResult));
	}

	internal void OnRewardResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69542))
		{
			FinishWithRecord(null);
			return;
		}
		DFNetwork.GetInstance().__nc9639fbd20b05d9d8e23967a(ScriptLoader.cda(113718) + stats.__n01ba4719c80b6fe911b091a7() + ScriptLoader.cda(113817));
		DFNetwork.GetInstance().__nad9ae260ecf269e84d4fa79c(DFNetwork.EXCEPTION_CB, new ResultCallback(OnRewardFollowUpResult));
	}

	internal void OnRewardFollowUpResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69546))
		{
			FinishWithRecord(null);
			return;
		}
		FinishWithConfirm(response);
	}

	/// <summary>
	/// The next three prompt callbacks each clear the timer queue first. This one leaves,
	/// ReopenBattle resends the battle report with a constant, and RetryDungeonEntry reopens
	/// selection with no record or mode.
	/// </summary>
	internal void RestartAfterError()
	{
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		LeaveDungeon(null, null);
	}

	internal void ReopenBattle()
	{
		DFOverlay.GetInstance().CloseMessage();
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		StartBattleRequest(AssemblyLoader.ccv(69550) != 0);
	}

	internal void RetryDungeonEntry()
	{
		DFOverlay.GetInstance().CloseMessage();
		TimerQueue.GetInstance().__nab897fbdedfa502b2d839b6a();
		ShowSelectionDialog(null, null, AssemblyLoader.ccv(69554) != 0);
	}

	/// <summary>
	/// Used as the level-up callback in BeginScene; returns the game's scene coroutine for a null
	/// scene without starting it.
	/// </summary>
	internal IEnumerator BuildSceneRoutine()
	{
		return game.__nc28013376a1c6957dee88028((string)null);
	}

	internal void RequestFreshData()
	{
		DFOverlay.GetInstance().CloseMessage();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n0356de000a28a7798a3e9289(AssemblyLoader.ccv(69558) != 0, DFNetwork.EXCEPTION_CB, new ResultCallback(OnFreshDataResult));
	}

	/// <summary>
	/// These result handlers share one rule: failure leaves for cda(107993), while success passes
	/// the response to the same game sub-object and leaves with a null destination, so LeaveDungeon
	/// derives it from the stage.
	/// </summary>
	internal void OnFreshDataResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69562))
		{
			LeaveDungeon(null, ScriptLoader.cda(107993));
		}
		else
		{
			game.__n6a94b0ff28c31a5657c26454().__ned84881810218c8698a054fd().__nc086d62aecdc7277f649cf91(response);
			LeaveDungeon(null, null);
		}
	}

	internal void ShowCancelNotice()
	{
		DFOverlay.GetInstance().HideMessagePanels();
	}

	internal void ReturnToStart()
	{
		LeaveDungeon(null, ScriptLoader.cda(107993));
	}

	/// <summary>
	/// Second batch response shown after a retried battle report, followed by RequestPartyData.
	/// </summary>
	internal void ShowPartyConfirm()
	{
		DFOverlay.GetInstance().HandleBatchResponse(stage.__n3d73c0c831c942c1996ca667(), ScriptLoader.cda(113822), new CoroutineCallback(RequestPartyData));
	}

	internal Coroutine RequestPartyData()
	{
		return DFNetwork.GetInstance().__n0356de000a28a7798a3e9289(AssemblyLoader.ccv(69566) != 0, DFNetwork.EXCEPTION_CB, new ResultCallback(OnPartyDataResult));
	}

	internal void OnPartyDataResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69570))
		{
			LeaveDungeon(null, ScriptLoader.cda(107993));
		}
		else
		{
			game.__n6a94b0ff28c31a5657c26454().__ned84881810218c8698a054fd().__nc086d62aecdc7277f649cf91(response);
			LeaveDungeon(null, null);
		}
	}

	internal Coroutine RequestRecovery()
	{
		return DFNetwork.GetInstance().__n0356de000a28a7798a3e9289(AssemblyLoader.ccv(69574) != 0, DFNetwork.EXCEPTION_CB, new ResultCallback(OnRecoveryResult));
	}

	internal void OnRecoveryResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69578))
		{
			LeaveDungeon(null, ScriptLoader.cda(107993));
		}
		else
		{
			game.__n6a94b0ff28c31a5657c26454().__ned84881810218c8698a054fd().__nc086d62aecdc7277f649cf91(response);
			LeaveDungeon(null, null);
		}
	}

	internal void OnExitResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69582))
		{
			LeaveDungeon(null, ScriptLoader.cda(107993));
		}
		else
		{
			game.__n6a94b0ff28c31a5657c26454().__ned84881810218c8698a054fd().__nc086d62aecdc7277f649cf91(response);
			LeaveDungeon(null, null);
		}
	}

	/// <summary>
	/// ContinueDungeon's callback merges the result, then either shows the level-up overlay leading
	/// to ReturnAfterRewardOverlay, or calls RequestEntry directly.
	/// </summary>
	internal void OnDungeonFinishResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69586))
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69590)], null);
		}
		else
		{
			ApplyServerData(response);
			if (levelGain > AssemblyLoader.ccv(69594))
			{
				DFOverlay.GetInstance().TickCountdown();
				DFOverlay.GetInstance().ShowLevelUp(levelGain, new VoidCallback(ReturnAfterRewardOverlay));
			}
			else
			{
				RequestEntry();
			}
		}
	}

	/// <summary>
	/// Both overlay callbacks raise the countdown that was ticked before the level-up overlay, then
	/// request entry.
	/// </summary>
	internal void ReturnAfterRewardOverlay()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		DFOverlay.GetInstance().IncreaseCountdown();
		RequestEntry();
	}

	internal void ReturnToMapFromOverlay()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		DFOverlay.GetInstance().IncreaseCountdown();
		RequestEntry();
	}

	/// <summary>
	/// Returns the started scene coroutine for CoroutineCallback users; RequestTarget redirects
	/// through an identical pair of methods.
	/// </summary>
	internal Coroutine StartDefaultSceneRoutine()
	{
		return StartCoroutine(game.__nc28013376a1c6957dee88028(ScriptLoader.cda(113883)));
	}

	internal Coroutine StartSceneForEntryRoutine()
	{
		return StartCoroutine(game.__n8cc9ce257862fcf6e3697359(GameSession.GetInstance().__nc00af464cb316e706c0f8f97(), ScriptLoader.cda(113892)));
	}

	/// <summary>
	/// On success the next stage is built from the current config, variant cda(7514) and a constant
	/// room; the response is merged and the stage opens.
	/// </summary>
	internal void OnEntryResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69598))
		{
			DFOverlay.GetInstance().TickCountdown();
			string message = DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response);
			DFOverlay.GetInstance().ShowInfoMessage(message, new string[AssemblyLoader.ccv(69602)], null);
		}
		else
		{
			object value = response[ScriptLoader.cda(21066)];
			if (!(value is string))
			{
				value = RuntimeServices.Coerce(value, typeof(string));
			}
			string sceneName = (string)value;
			StageData next = new StageData(stage.__n1f18d650d205d71d934c3646(), ScriptLoader.cda(7514), AssemblyLoader.ccv(69606), sceneName, response);
			boardMaster.__n17fe3a39eabb7d60ae4c9e76();
			GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
			StartCoroutine_Auto(OpenStageRoutine(next, sceneName));
		}
	}

	internal Coroutine StartDefaultRoutine()
	{
		return StartCoroutine(game.__nc28013376a1c6957dee88028(ScriptLoader.cda(113883)));
	}

	internal Coroutine StartEntrySceneRoutine()
	{
		return StartCoroutine(game.__n8cc9ce257862fcf6e3697359(GameSession.GetInstance().__nc00af464cb316e706c0f8f97(), ScriptLoader.cda(113892)));
	}

	/// <summary>
	/// cda(12170) stages resend the battle report; other stages start a scene through BeginScene
	/// with a null name.
	/// </summary>
	internal void ContinueOrRetry()
	{
		if (stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(12170))
		{
			StartBattleRequest(AssemblyLoader.ccv(69610) != 0);
		}
		else
		{
			BeginScene(null);
		}
	}

	/// <summary>
	/// Only cda(12170) stages get this prompt, with the count and a MathUtil.ToJson rendering of a
	/// stage value as arguments; accepting resends the battle report.
	/// </summary>
	internal void ShowTargetInfo()
	{
		if (stage.__nffe679bb831c95b67dc17819() == ScriptLoader.cda(12170))
		{
			DFOverlay overlay = DFOverlay.GetInstance();
			string key = ScriptLoader.cda(113919);
			string[] args = new string[AssemblyLoader.ccv(69614)];
			args[AssemblyLoader.ccv(69618)] = stage.__n434437dd2e551013d4d24b6c().ToString();
			args[AssemblyLoader.ccv(69622)] = MathUtil.ToJson(stage.__nf038decc242e73ab95e6a7bc());
			overlay.__n68bb2b3aada0988d8fa83885(key, args, new VoidCallback(OnInfoConfirmed), new VoidCallback(CloseInfo));
		}
	}

	internal void OnInfoConfirmed()
	{
		DFOverlay.GetInstance().CloseMessage();
		StartBattleRequest(AssemblyLoader.ccv(69626) != 0);
	}

	internal void CloseInfo()
	{
		DFOverlay.GetInstance().CloseMessage();
	}

	/// <summary>
	/// This handler and the matching ones below all end the flow with FinishWithRecord(null).
	/// </summary>
	internal void ReturnToSelection()
	{
		FinishWithRecord(null);
	}

	/// <summary>
	/// Last step of the first stats flow: a status request, then FinishWithRecord with the response
	/// on success.
	/// </summary>
	internal void RequestPlayerStatus()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__n9883f0e5243f679c63323ba7(DFNetwork.EXCEPTION_CB, new ResultCallback(OnStatusResult));
	}

	internal void OnStatusResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69630))
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69634)], new VoidCallback(ReturnToDefault));
		}
		else
		{
			FinishWithRecord(response);
		}
	}

	internal void ReturnToDefault()
	{
		FinishWithRecord(null);
	}

	internal void ResumeDungeon()
	{
		FinishWithRecord(null);
	}

	internal void ExitDungeon()
	{
		FinishWithRecord(null);
	}

	internal void RestartDungeon()
	{
		FinishWithRecord(null);
	}

	/// <summary>
	/// Last step of the third stats flow, for both returning and non-returning results.
	/// </summary>
	internal void RequestConfirmData()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__nad9ae260ecf269e84d4fa79c(DFNetwork.EXCEPTION_CB, new ResultCallback(OnConfirmResult));
	}

	internal void OnConfirmResult(object error, int status, Dictionary<string, object> response)
	{
		if (RuntimeServices.ToBool(error) || status != AssemblyLoader.ccv(69638))
		{
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[AssemblyLoader.ccv(69642)], new VoidCallback(ReturnAfterConfirm));
		}
		else
		{
			FinishWithConfirm(response);
		}
	}

	internal void ReturnAfterConfirm()
	{
		FinishWithRecord(null);
	}

	internal void ReturnAfterDecline()
	{
		FinishWithRecord(null);
	}

	private bool paused;

	/// <summary>
	/// Every routine starts by taking the cursor away.
	/// </summary>
	public void __n8fbd8129c92fdd46450a45ea()
	{
		HideCursor();
	}

	/// <summary>
	/// While paused, the battle waits (the event controller pauses it around its requests).
	/// </summary>
	public virtual void SetPaused(bool value)
	{
		paused = value;
	}

	/// <summary>
	/// The top panel's menu button, closed when the battle is paused.
	/// </summary>
	public virtual JObject GetMenu()
	{
		// The same object that HandleInput checks when the key is pressed.
		return top.__nb713ee8f3620ad00c243f69f();
	}

	/// <summary>
	/// The game loads stages and scenes for the dungeon.
	/// </summary>
	public virtual DFGame GetStageLoader()
	{
		// Returns the same field as GetGame.
		return game;
	}

	/// <summary>
	/// The player of sounds and music.
	/// </summary>
	public virtual DFAudioPlayer getSoundCenter()
	{
		return DFAudioPlayer.GetInstance();
	}

	public virtual DFAudioPlayer GetMusicPlayer()
	{
		// Delegates, so both accessors return the same DFAudioPlayer instance.
		return getSoundCenter();
	}

	/// <summary>
	/// Opens the next room: the given stage, or the current one when none is given.
	/// </summary>
	private IEnumerator ProcessRoomRoutine(StageData next, string sceneName)
	{
		// EnterRoom passes null here for stages passing __ne52d9c508c502347344d8c07; RequestTarget
		// passes the stage it has just built.
		return OpenStageRoutine(next != null ? next : stage, sceneName);
	}

	private IEnumerator SceneRoutine(string sceneName)
	{
		return game.__nc28013376a1c6957dee88028(sceneName);
	}

	/// <summary>
	/// After the intro, the game starts.
	/// </summary>
	private IEnumerator RunLoadingRoutine()
	{
		return game.__n2ddedf015e6c0e0dd7763db9();
	}

	/// <summary>
	/// Waits until the result panel has finished moving in, then shows or hides it.
	/// </summary>
	private IEnumerator WaitForPanel(bool visible)
	{
		// Polls once per frame, since yielding null in a Unity coroutine resumes on the next
		// frame.
		while (resultPanel.IsAnimating())
			yield return null;
		resultPanel.__naa885d1d2fc9879a4af1d726(visible);
	}

	/// <summary>
	/// Merges the result into the session and shows the guild hunt result panel.
	/// </summary>
	private IEnumerator ApplyResultRoutine(Dictionary<string, object> response)
	{
		// An iterator, so this body runs only when the coroutine is started, in a single step
		// ending at yield break.
		GameSession.GetInstance().__n3d73c0c831c942c1996ca667(response);
		guildHuntResultPanel.__naa885d1d2fc9879a4af1d726(true);
		yield break;
	}

	/// <summary>
	/// A retry: the panels come back (when asked) and the battle request goes out again.
	/// </summary>
	private IEnumerator ShowRetryRoutine(bool resetPanels, bool isRetry)
	{
		if (resetPanels)
		{
			ResetPanelPositions();
		}
		// Started by RunStartupRoutine for the retry key, with two constants.
		StartBattleRequest(isRetry);
		yield break;
	}
}
