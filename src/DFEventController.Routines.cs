/*
 * Drives one board event as a chain of Unity coroutines. SetupAnimations resets the controller,
 * lays out and starts the character and effect sprites, and schedules OnSetupFinished. That leads
 * on to IntroRoutine, StartCombatPhase, OnCombatPhaseDelay and RunPlayerTurn. Most IEnumerator
 * methods wrap a small nested iterator that holds this controller; most of these wait one frame
 * and then call one controller method, while NetworkRoutine, SummaryRoutine and ScoreRoutine poll
 * shared state every frame. SendEventRequest and ShowSummary reset their reply fields before
 * calling DFNetwork, and the response callbacks fill them, so a waiting routine can only finish
 * once its request has been sent and answered.
 */
using UnityScript.Lang;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;
using Core;

public partial class DFEventController : JObject
{
	/// <summary>
	/// Runs at the head of the setup chain. ResetAll clears earlier state first, and the rest lays
	/// out the sprites. The first AnimatedSprites entry plays a clip from the animation that State
	/// names; the later clips all come from the shared effect animation.
	/// </summary>
	private void SetupAnimations()
	{
		ResetAll();
		// Begins the chain OnSetupFinished, IntroRoutine, StartCombatPhase once the loaded wait
		// ends.
		StartCoroutine_Auto(WaitAndCall(AssemblyLoader.GetFloat(75726), new CompilerGenerated.VoidCallback(OnSetupFinished)));
		string animationName = State.GetAnimationName();
		// PendingAnimation keeps the name, so the offset lookup below builds the same
		// name-plus-suffix string that the clip was played under.
		PendingAnimation = animationName;
		tk2dSpriteAnimation characterAnimation = AnimationLibrary.GetInstance().GetAnimation(animationName);
		// Looping and the last argument are loaded values; a loaded int becomes a flag by
		// comparing it with zero, as with every '!= 0' in this file.
		AnimatedSprites[AssemblyLoader.GetInt(75730)].PlayClip(animationName + ScriptLoader.GetString(121751), characterAnimation, AssemblyLoader.GetInt(75734) != 0, AssemblyLoader.GetInt(75738));
		AnimatedSprites[AssemblyLoader.GetInt(75742)].SetOffset(DFBoardCharacter.GetOffset(PendingAnimation + ScriptLoader.GetString(121751), AssemblyLoader.GetInt(75746)));
		AnimatedSprites[AssemblyLoader.GetInt(75750)].SetVisible(AssemblyLoader.GetInt(75754) != 0);
		// Vector3 and Vector4 take floats, so the loaded ints are widened here; a fractional scale
		// or layout value cannot come through GetInt.
		AnimatedSprites[AssemblyLoader.GetInt(75758)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(75762), AssemblyLoader.GetInt(75766), AssemblyLoader.GetInt(75770)));
		AnimatedSprites[AssemblyLoader.GetInt(75774)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(75778), AssemblyLoader.GetInt(75782), AssemblyLoader.GetInt(75786), AssemblyLoader.GetInt(75790)));
		// The depth is the only value in each block loaded with GetFloat. ApplySpriteDepth
		// receives the keys rather than the indices and looks them up itself.
		ApplySpriteDepth(75798, 75802, AssemblyLoader.GetFloat(75794));

		// The plain Sprites get layout, scale and visibility the same way, but no clip is started
		// on them.
		Sprites[AssemblyLoader.GetInt(75806)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(75810), AssemblyLoader.GetInt(75814), AssemblyLoader.GetInt(75818), AssemblyLoader.GetInt(75822)));
		Sprites[AssemblyLoader.GetInt(75826)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(75830), AssemblyLoader.GetInt(75834), AssemblyLoader.GetInt(75838)));
		Sprites[AssemblyLoader.GetInt(75842)].SetVisible(AssemblyLoader.GetInt(75846) != 0);

		// Loaded once and shared by every effect clip below.
		tk2dSpriteAnimation effectAnimation = AnimationLibrary.GetInstance().GetEffectAnimation();

		// Unlike the character clip, the effect clips pass no fourth argument to PlayClip.
		AnimatedSprites[AssemblyLoader.GetInt(75850)].PlayClip(ScriptLoader.GetString(121668), effectAnimation, AssemblyLoader.GetInt(75854) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(75858)].SetVisible(AssemblyLoader.GetInt(75862) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(75866)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(75870), AssemblyLoader.GetInt(75874), AssemblyLoader.GetInt(75878)));
		AnimatedSprites[AssemblyLoader.GetInt(75882)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(75886), AssemblyLoader.GetInt(75890), AssemblyLoader.GetInt(75894), AssemblyLoader.GetInt(75898)));
		ApplySpriteDepth(75906, 75910, AssemblyLoader.GetFloat(75902));

		Sprites[AssemblyLoader.GetInt(75914)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(75918), AssemblyLoader.GetInt(75922), AssemblyLoader.GetInt(75926), AssemblyLoader.GetInt(75930)));
		Sprites[AssemblyLoader.GetInt(75934)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(75938), AssemblyLoader.GetInt(75942), AssemblyLoader.GetInt(75946)));
		Sprites[AssemblyLoader.GetInt(75950)].SetVisible(AssemblyLoader.GetInt(75954) != 0);

		AnimatedSprites[AssemblyLoader.GetInt(75958)].PlayClip(ScriptLoader.GetString(121697), effectAnimation, AssemblyLoader.GetInt(75962) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(75966)].SetVisible(AssemblyLoader.GetInt(75970) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(75974)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(75978), AssemblyLoader.GetInt(75982), AssemblyLoader.GetInt(75986)));
		AnimatedSprites[AssemblyLoader.GetInt(75990)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(75994), AssemblyLoader.GetInt(75998), AssemblyLoader.GetInt(76002), AssemblyLoader.GetInt(76006)));
		ApplySpriteDepth(76014, 76018, AssemblyLoader.GetFloat(76010));

		AnimatedSprites[AssemblyLoader.GetInt(76022)].PlayClip(ScriptLoader.GetString(121710), effectAnimation, AssemblyLoader.GetInt(76026) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76030)].SetVisible(AssemblyLoader.GetInt(76034) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76038)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(76042), AssemblyLoader.GetInt(76046), AssemblyLoader.GetInt(76050)));
		AnimatedSprites[AssemblyLoader.GetInt(76054)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76058), AssemblyLoader.GetInt(76062), AssemblyLoader.GetInt(76066), AssemblyLoader.GetInt(76070)));
		ApplySpriteDepth(76078, 76082, AssemblyLoader.GetFloat(76074));

		AnimatedSprites[AssemblyLoader.GetInt(76086)].PlayClip(ScriptLoader.GetString(121719), effectAnimation, AssemblyLoader.GetInt(76090) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76094)].SetVisible(AssemblyLoader.GetInt(76098) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76102)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(76106), AssemblyLoader.GetInt(76110), AssemblyLoader.GetInt(76114)));
		AnimatedSprites[AssemblyLoader.GetInt(76118)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76122), AssemblyLoader.GetInt(76126), AssemblyLoader.GetInt(76130), AssemblyLoader.GetInt(76134)));
		ApplySpriteDepth(76142, 76146, AssemblyLoader.GetFloat(76138));

		AnimatedSprites[AssemblyLoader.GetInt(76150)].PlayClip(ScriptLoader.GetString(121726), effectAnimation, AssemblyLoader.GetInt(76154) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76158)].SetVisible(AssemblyLoader.GetInt(76162) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76166)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(76170), AssemblyLoader.GetInt(76174), AssemblyLoader.GetInt(76178)));
		AnimatedSprites[AssemblyLoader.GetInt(76182)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76186), AssemblyLoader.GetInt(76190), AssemblyLoader.GetInt(76194), AssemblyLoader.GetInt(76198)));
		ApplySpriteDepth(76206, 76210, AssemblyLoader.GetFloat(76202));

		AnimatedSprites[AssemblyLoader.GetInt(76214)].PlayClip(ScriptLoader.GetString(121733), effectAnimation, AssemblyLoader.GetInt(76218) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76222)].SetVisible(AssemblyLoader.GetInt(76226) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76230)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(76234), AssemblyLoader.GetInt(76238), AssemblyLoader.GetInt(76242)));
		AnimatedSprites[AssemblyLoader.GetInt(76246)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76250), AssemblyLoader.GetInt(76254), AssemblyLoader.GetInt(76258), AssemblyLoader.GetInt(76262)));
		ApplySpriteDepth(76270, 76274, AssemblyLoader.GetFloat(76266));

		// This block and the next reuse the clip name from the block above, so three sprites play
		// the same effect clip, each with its own layout and depth.
		AnimatedSprites[AssemblyLoader.GetInt(76278)].PlayClip(ScriptLoader.GetString(121733), effectAnimation, AssemblyLoader.GetInt(76282) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76286)].SetVisible(AssemblyLoader.GetInt(76290) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76294)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(76298), AssemblyLoader.GetInt(76302), AssemblyLoader.GetInt(76306)));
		AnimatedSprites[AssemblyLoader.GetInt(76310)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76314), AssemblyLoader.GetInt(76318), AssemblyLoader.GetInt(76322), AssemblyLoader.GetInt(76326)));
		ApplySpriteDepth(76334, 76338, AssemblyLoader.GetFloat(76330));

		AnimatedSprites[AssemblyLoader.GetInt(76342)].PlayClip(ScriptLoader.GetString(121733), effectAnimation, AssemblyLoader.GetInt(76346) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76350)].SetVisible(AssemblyLoader.GetInt(76354) != 0);
		AnimatedSprites[AssemblyLoader.GetInt(76358)].SetScale(new UnityEngine.Vector3(AssemblyLoader.GetInt(76362), AssemblyLoader.GetInt(76366), AssemblyLoader.GetInt(76370)));
		AnimatedSprites[AssemblyLoader.GetInt(76374)].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76378), AssemblyLoader.GetInt(76382), AssemblyLoader.GetInt(76386), AssemblyLoader.GetInt(76390)));
		ApplySpriteDepth(76398, 76402, AssemblyLoader.GetFloat(76394));
	}
	
	/// <summary>
	/// Copies the reading sprite's local position, replaces z with depth and writes the result to
	/// the writing sprite. Vector3 is a value type, so editing position changes only the copy until
	/// the assignment. When both keys load the same index, only that sprite's depth changes;
	/// otherwise the writing sprite also takes the reading sprite's x and y.
	/// </summary>
	private void ApplySpriteDepth(int readKey, int writeKey, float depth)
	{
		UnityEngine.Vector3 position = AnimatedSprites[AssemblyLoader.GetInt(readKey)].CachedTransform.localPosition;
		position.z = depth;
		AnimatedSprites[AssemblyLoader.GetInt(writeKey)].CachedTransform.localPosition = position;
	}
	
	private IEnumerator IntroRoutine()
	{
		// Each wrapper builds a new iterator object, so every call gives a fresh run. Unity
		// advances it once per frame after StartCoroutine_Auto, as with the other wrappers below.
		return new IntroIterator(this).GetEnumerator();
	}
	
	private IEnumerator OutroRoutine()
	{
		return new OutroIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Reached from IntroIterator one frame after the intro starts. It schedules
	/// OnCombatPhaseDelay, then shows the leader and lays the living monsters out in a row.
	/// Board.GetMonsters must return more entries than the loaded leader index, or the lookup
	/// throws IndexOutOfRangeException.
	/// </summary>
	public virtual void StartCombatPhase()
	{
		StartCoroutine_Auto(WaitAndCall(AssemblyLoader.GetFloat(76406), new CompilerGenerated.VoidCallback(OnCombatPhaseDelay)));
		DFMonster[] monsters = Board.GetMonsters();
		DFMonster leader = monsters[AssemblyLoader.GetInt(76410)];
		leader.SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76414), AssemblyLoader.GetInt(76418), AssemblyLoader.GetInt(76422), AssemblyLoader.GetInt(76426)));
		leader.SetVisible(AssemblyLoader.GetInt(76430) != 0);
		// First pass: count starts from a loaded value and grows by a loaded step for each living
		// monster; dead ones add nothing.
		int count = AssemblyLoader.GetInt(76434);
		int i = AssemblyLoader.GetInt(76438);
		for (; i < monsters.Length; i += AssemblyLoader.GetInt(76446))
		{
			if (monsters[i].IsDead()) continue;
			count += AssemblyLoader.GetInt(76442);
		}
		// The second pass skips exactly the same dead monsters, so index walks the same set that
		// count measured.
		int index = AssemblyLoader.GetInt(76450);
		// unit is loaded as an int and held as a float, so the layout arithmetic below is done in
		// float and its division does not truncate.
		float unit = AssemblyLoader.GetInt(76454);
		i = AssemblyLoader.GetInt(76458);
		for (; i < monsters.Length; i += AssemblyLoader.GetInt(76490))
		{
			if (monsters[i].IsDead()) continue;
			// The third component is index * unit minus (count - loaded offset) * unit / loaded
			// divisor. Each later living monster moves one more unit along, and the whole row
			// shifts by an amount that grows with count.
			monsters[i].SetLayout(new UnityEngine.Vector4(AssemblyLoader.GetInt(76462), AssemblyLoader.GetInt(76466), index * unit - (count - AssemblyLoader.GetInt(76470)) * unit / AssemblyLoader.GetFloat(76474), AssemblyLoader.GetInt(76478)));
			monsters[i].SetVisible(AssemblyLoader.GetInt(76482) != 0);
			index += AssemblyLoader.GetInt(76486);
		}
	}
	
	public virtual IEnumerator RunPlayerTurn()
	{
		return new TurnIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by TurnIterator before its one-frame yield. Besides playing the sound, it sets the
	/// board's event-active flag from a loaded value.
	/// </summary>
	public virtual void PlayTurnSound()
	{
		DFAudioPlayer.GetInstance().PlaySound(ScriptLoader.GetString(6452), AssemblyLoader.GetInt(76494), AssemblyLoader.GetFloat(76498), AssemblyLoader.GetInt(76502) != 0);
		Board.SetEventActive(AssemblyLoader.GetInt(76506) != 0);
	}
	
	public virtual IEnumerator ShowTurnRoutine()
	{
		return new ShowTurnIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by ShowTurnIterator. The monster at the loaded index gets Appear, and then each
	/// living monster from the loaded start index gets one loaded visibility. Dead monsters keep
	/// their state. If the loop covers the first monster's index, its visibility is set again after
	/// Appear.
	/// </summary>
	public virtual void HideOtherMonsters()
	{
		DFMonster[] monsters = Board.GetMonsters();
		monsters[AssemblyLoader.GetInt(76510)].Appear();
		for (int i = AssemblyLoader.GetInt(76514); i < monsters.Length; i += AssemblyLoader.GetInt(76522))
		{
			if (monsters[i].IsDead()) continue;
			monsters[i].SetVisible(AssemblyLoader.GetInt(76518) != 0);
		}
	}
	
	public virtual IEnumerator MonsterTurnRoutine()
	{
		return new MonsterTurnIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by MonsterTurnIterator. It sets the freeze, pause and event flags from loaded values
	/// and closes the menu before sending the request.
	/// </summary>
	public virtual void SendEventRequest()
	{
		DFAudioPlayer.GetInstance().PlaySound(ScriptLoader.GetString(6452), AssemblyLoader.GetInt(76526), AssemblyLoader.GetFloat(76530), AssemblyLoader.GetInt(76534) != 0);
		Board.SetFrozen(AssemblyLoader.GetInt(76538) != 0);
		Board.GetScene().SetPaused(AssemblyLoader.GetInt(76542) != 0);
		Board.GetScene().GetMenu().Close();
		Board.SetEventActive(AssemblyLoader.GetInt(76546) != 0);
		// Parameters must be null before the request goes out, because NetworkRoutine waits
		// exactly while it is null; a reply kept from an earlier request would end that wait at
		// once.
		Parameters = null;
		CurrentValue = null;
		CurrentIndex = AssemblyLoader.GetInt(76550);
		IsLocked = AssemblyLoader.GetInt(76554) != 0;
		// Errors go to DFNetwork.EXCEPTION_CB; a reply goes to OnEventResponse, which stores it in
		// Parameters.
		DFNetwork.GetInstance().Request(ScriptLoader.GetString(16837), AssemblyLoader.GetInt(76558), null, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnEventResponse));
	}
	
	public virtual IEnumerator NetworkRoutine()
	{
		return new NetworkIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Run by NetworkIterator once Parameters is set. It gives each living monster the same loaded
	/// visibility.
	/// </summary>
	public virtual void ResetMonsterStates()
	{
		DFMonster[] monsters = Board.GetMonsters();
		for (int i = AssemblyLoader.GetInt(76562); i < monsters.Length; i += AssemblyLoader.GetInt(76570))
		{
			// Dead monsters are skipped, so their visibility is left as it was.
			if (monsters[i].IsDead()) continue;
			monsters[i].SetVisible(AssemblyLoader.GetInt(76566) != 0);
		}
	}
	
	public virtual IEnumerator ExitRoutine()
	{
		return new ExitIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by ExitIterator. A pending stage is resumed only when GameSession holds both a stage
	/// and a non-empty key. A null stage, or a null or empty key, falls through to clearing player
	/// stats and loading the scene named by ScriptLoader.
	/// </summary>
	private void ResumeOrStart()
	{
		StageData stage = GameSession.GetInstance().GetPendingStage();
		string key = GameSession.GetInstance().GetPendingKey();
		if (stage != null && !string.IsNullOrEmpty(key))
		{
			StartCoroutine_Auto(Board.GetScene().GetStageLoader().ResumeStage(stage, key));
			// Returning here keeps the resume path from also clearing player stats and starting
			// the fallback scene load.
			return;
		}
		GameSession.GetInstance().SetPlayerStats(null);
		StartCoroutine_Auto(Board.GetScene().GetStageLoader().LoadScene(ScriptLoader.GetString(107993)));
	}
	
	public virtual IEnumerator ExitSequenceRoutine()
	{
		return new ExitSequenceIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by ExitSequenceIterator. It sets the board's frozen, event-active and input flags and
	/// the scene pause from loaded values, then closes the menu; unlike ShowSummary, it sends no
	/// request.
	/// </summary>
	public virtual void ShowResultPanel()
	{
		DFAudioPlayer.GetInstance().PlaySound(ScriptLoader.GetString(6452), AssemblyLoader.GetInt(76574), AssemblyLoader.GetFloat(76578), AssemblyLoader.GetInt(76582) != 0);
		Board.SetFrozen(AssemblyLoader.GetInt(76586) != 0);
		Board.SetEventActive(AssemblyLoader.GetInt(76590) != 0);
		Board.SetInputEnabled(AssemblyLoader.GetInt(76594) != 0);
		Board.GetScene().SetPaused(AssemblyLoader.GetInt(76598) != 0);
		Board.GetScene().GetMenu().Close();
	}
	
	public virtual IEnumerator ResultRoutine()
	{
		return new ResultIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Has the same loop shape as ResetMonsterStates, with its own start, step and flag keys. An
	/// empty monster array leaves it with nothing to do.
	/// </summary>
	public virtual void ClearMonsterFlags()
	{
		DFMonster[] monsters = Board.GetMonsters();
		for (int i = AssemblyLoader.GetInt(76602); i < monsters.Length; i += AssemblyLoader.GetInt(76610))
		{
			if (monsters[i].IsDead()) continue;
			monsters[i].SetVisible(AssemblyLoader.GetInt(76606) != 0);
		}
	}
	
	public virtual IEnumerator FinishRoutine()
	{
		return new FinishIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Contains no yield, so it is not an iterator: each step's work runs at the moment of the
	/// call. The returned value is either null or the empty enumerator, so the coroutine
	/// FinishIterator starts on it ends at once. Taking a new run id here makes the id of any
	/// earlier run stale for IsRunCancelled.
	/// </summary>
	public virtual IEnumerator HandleTutorialRoutine()
	{
		int runId = GetRunId();
		int step = State.GetStepIndex();
		DFBoardCharacter[] characters = Board.GetCharacters();
		DFMonster[] monsters = Board.GetMonsters();
		// Step 0 is compared literally, while the other steps are loaded values. A step that
		// matches no branch does nothing and returns the empty enumerator.
		if (step == 0)
		{
			characters[AssemblyLoader.GetInt(76614)].Highlight();
			Board.GetBoard().HighlightCell(AssemblyLoader.GetInt(76618), new UnityEngine.Vector2(AssemblyLoader.GetInt(76622), AssemblyLoader.GetInt(76626)));
			DFUITutorial tutorial = DFUITutorial.GetInstance();
			string[] messages = new string[AssemblyLoader.GetInt(76630)];
			messages[AssemblyLoader.GetInt(76634)] = ScriptLoader.GetString(121772);
			// ShowMessages runs as its own coroutine and is not waited on. The array has a loaded
			// length with only the loaded slot filled, so any other slots stay null.
			StartCoroutine_Auto(tutorial.ShowMessages(messages, null, new UnityEngine.Vector2(AssemblyLoader.GetInt(76638), AssemblyLoader.GetInt(76642)), AssemblyLoader.GetInt(76646) != 0));
			// Returns null when a later call has taken a newer run id since runId was read;
			// FinishIterator treats null as nothing to start.
			if (IsRunCancelled(runId)) return null;
		}
		else if (step == AssemblyLoader.GetInt(76650))
		{
			characters[AssemblyLoader.GetInt(76654)].Highlight();
			Board.GetBoard().HighlightCell(AssemblyLoader.GetInt(76658), new UnityEngine.Vector2(AssemblyLoader.GetInt(76662), AssemblyLoader.GetInt(76666)));
			DFUITutorial tutorial = DFUITutorial.GetInstance();
			string[] messages = new string[AssemblyLoader.GetInt(76670)];
			messages[AssemblyLoader.GetInt(76674)] = ScriptLoader.GetString(121805);
			StartCoroutine_Auto(tutorial.ShowMessages(messages, null, new UnityEngine.Vector2(AssemblyLoader.GetInt(76678), AssemblyLoader.GetInt(76682)), AssemblyLoader.GetInt(76686) != 0));
			if (IsRunCancelled(runId)) return null;
		}
		else if (step == AssemblyLoader.GetInt(76690))
		{
			// Highlights each living monster from the loaded start index; dead monsters are not
			// highlighted.
			for (int i = AssemblyLoader.GetInt(76694); i < monsters.Length; i += AssemblyLoader.GetInt(76698))
			{
				if (monsters[i].IsDead()) continue;
				monsters[i].Highlight();
			}
			DFUITutorial tutorial = DFUITutorial.GetInstance();
			string[] messages = new string[AssemblyLoader.GetInt(76702)];
			messages[AssemblyLoader.GetInt(76706)] = ScriptLoader.GetString(121838);
			StartCoroutine_Auto(tutorial.ShowMessages(messages, null, new UnityEngine.Vector2(AssemblyLoader.GetInt(76710), AssemblyLoader.GetInt(76714)), AssemblyLoader.GetInt(76718) != 0));
			if (IsRunCancelled(runId)) return null;
			Board.GetBoard().HighlightCell(AssemblyLoader.GetInt(76722), new UnityEngine.Vector2(AssemblyLoader.GetInt(76726), AssemblyLoader.GetInt(76730)));
			// Only this third step schedules OnTutorialDelay, which turns board input back on
			// after the loaded wait.
			StartCoroutine_Auto(WaitAndCall(AssemblyLoader.GetFloat(76734), new CompilerGenerated.VoidCallback(OnTutorialDelay)));
		}
		return UnityRuntimeServices.EmptyEnumerator;
	}
	
	/// <summary>
	/// The right balloon is hidden on every call. A slot is selected only at the loaded step: the
	/// loaded choice value picks one slot, and any other choice picks the other.
	/// </summary>
	public virtual void OnOverlayChoice(int choice)
	{
		if (State.GetStepIndex() == AssemblyLoader.GetInt(76738))
		{
			if (choice == AssemblyLoader.GetInt(76742))
			{
				Board.GetBoard().SelectSlot(AssemblyLoader.GetInt(76746));
			}
			else
			{
				Board.GetBoard().SelectSlot(AssemblyLoader.GetInt(76750));
			}
			DFOverlay.GetInstance().HideRightBaloon();
		}
		else
		{
			DFOverlay.GetInstance().HideRightBaloon();
		}
	}
	
	/// <summary>
	/// Uses the same board and scene settings as ShowFinalPanel and adds a request. Arguments,
	/// ArgumentValue, ArgumentIndex and IsCompleted are reset before the request, so the completed
	/// flag that SummaryRoutine polls comes from OnSummaryResponse.
	/// </summary>
	public virtual void ShowSummary()
	{
		DFAudioPlayer.GetInstance().PlaySound(ScriptLoader.GetString(6452), AssemblyLoader.GetInt(76754), AssemblyLoader.GetFloat(76758), AssemblyLoader.GetInt(76762) != 0);
		Board.SetFrozen(AssemblyLoader.GetInt(76766) != 0);
		Board.SetEventActive(AssemblyLoader.GetInt(76770) != 0);
		Board.SetInputEnabled(AssemblyLoader.GetInt(76774) != 0);
		Board.GetScene().SetPaused(AssemblyLoader.GetInt(76778) != 0);
		Board.GetScene().GetMenu().Close();
		Arguments = null;
		ArgumentValue = null;
		ArgumentIndex = AssemblyLoader.GetInt(76782);
		IsCompleted = AssemblyLoader.GetInt(76786) != 0;
		// OnSummaryResponse sets IsCompleted whatever error or data the reply carries, so any
		// reply that reaches the callback ends SummaryRoutine's wait.
		DFNetwork.GetInstance().Request(ScriptLoader.GetString(11454), AssemblyLoader.GetInt(76790), null, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnSummaryResponse));
	}
	
	public virtual IEnumerator SummaryRoutine()
	{
		return new SummaryIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by SummaryIterator once IsCompleted is true. It gives each living monster the loaded
	/// visibility.
	/// </summary>
	public virtual void ResetMonsterActions()
	{
		DFMonster[] monsters = Board.GetMonsters();
		for (int i = AssemblyLoader.GetInt(76794); i < monsters.Length; i += AssemblyLoader.GetInt(76802))
		{
			if (monsters[i].IsDead()) continue;
			monsters[i].SetVisible(AssemblyLoader.GetInt(76798) != 0);
		}
	}
	
	public virtual IEnumerator SkipRoutine()
	{
		return new SkipIterator(this).GetEnumerator();
	}
	
	public virtual IEnumerator CleanupRoutine()
	{
		return new CleanupIterator(this).GetEnumerator();
	}
	
	private IEnumerator DelayedRoutine()
	{
		return new DelayIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Acts only at the loaded step and only for two loaded choice values; any other step or choice
	/// changes nothing.
	/// </summary>
	public virtual void OnChoiceSelected(int choice)
	{
		if (State.GetStepIndex() == AssemblyLoader.GetInt(76806))
		{
			if (choice == AssemblyLoader.GetInt(76810))
			{
				Board.SetDefaultCount(AssemblyLoader.GetInt(76814));
				Board.GetBoard().SelectSlot(AssemblyLoader.GetInt(76818));
				Board.SetWaiting(AssemblyLoader.GetInt(76822) != 0);
				// DelayedRoutine sets Board waiting back to false one frame later, so on this path
				// the flag set just above is cleared on the next frame.
				StartCoroutine_Auto(DelayedRoutine());
			}
			else if (choice == AssemblyLoader.GetInt(76826))
			{
				DFMonster[] monsters = Board.GetMonsters();
				// The second choice sets a monster's gauge instead of selecting a slot, and it
				// starts no DelayedRoutine, so the waiting flag it sets is not cleared here.
				monsters[AssemblyLoader.GetInt(76830)].GetGauge().SetValue(AssemblyLoader.GetInt(76834));
				Board.SetDefaultCount(AssemblyLoader.GetInt(76838));
				Board.SetWaiting(AssemblyLoader.GetInt(76842) != 0);
			}
		}
	}
	
	/// <summary>
	/// Holds the same logic as ResumeOrStart but is reached through ExitSceneIterator; a change to
	/// one leaves the other as it was.
	/// </summary>
	private void ResumeOrStartNew()
	{
		StageData stage = GameSession.GetInstance().GetPendingStage();
		string key = GameSession.GetInstance().GetPendingKey();
		if (stage != null && !string.IsNullOrEmpty(key))
		{
			StartCoroutine_Auto(Board.GetScene().GetStageLoader().ResumeStage(stage, key));
			return;
		}
		GameSession.GetInstance().SetPlayerStats(null);
		StartCoroutine_Auto(Board.GetScene().GetStageLoader().LoadScene(ScriptLoader.GetString(107993)));
	}
	
	/// <summary>
	/// Sets the same board and scene flags as ShowResultPanel, each from its own loaded keys, and
	/// then closes the menu.
	/// </summary>
	public virtual void ShowFinalPanel()
	{
		DFAudioPlayer.GetInstance().PlaySound(ScriptLoader.GetString(6452), AssemblyLoader.GetInt(76846), AssemblyLoader.GetFloat(76850), AssemblyLoader.GetInt(76854) != 0);
		Board.SetFrozen(AssemblyLoader.GetInt(76858) != 0);
		Board.SetEventActive(AssemblyLoader.GetInt(76862) != 0);
		Board.SetInputEnabled(AssemblyLoader.GetInt(76866) != 0);
		Board.GetScene().SetPaused(AssemblyLoader.GetInt(76870) != 0);
		Board.GetScene().GetMenu().Close();
	}
	
	public virtual IEnumerator FinalRoutine()
	{
		return new FinalIterator(this).GetEnumerator();
	}
	
	public virtual IEnumerator ExitSceneRoutine()
	{
		return new ExitSceneIterator(this).GetEnumerator();
	}
	
	/// <summary>
	/// Called by FinalIterator. Like the other visibility loops, it skips dead monsters and gives
	/// the rest one loaded flag.
	/// </summary>
	public virtual void ClearMonsterActions()
	{
		DFMonster[] monsters = Board.GetMonsters();
		for (int i = AssemblyLoader.GetInt(76874); i < monsters.Length; i += AssemblyLoader.GetInt(76882))
		{
			if (monsters[i].IsDead()) continue;
			monsters[i].SetVisible(AssemblyLoader.GetInt(76878) != 0);
		}
	}
	
	public virtual IEnumerator ScoreRoutine()
	{
		return new ScoreIterator(this).GetEnumerator();
	}
	
	public virtual IEnumerator TimedRoutine(int value)
	{
		return new TimedIterator(value, this).GetEnumerator();
	}

	/// <summary>
	/// Counter shared by GetRunId and IsRunCancelled; only the latest id handed out counts as live.
	/// Arithmetic is unchecked by default, so it wraps past int.MaxValue, and the equality test
	/// still holds.
	/// </summary>
	private int RunId;

	/// <summary>
	/// Starts a new tutorial run and returns its id; an earlier run's id is cancelled from then on.
	/// </summary>
	private int GetRunId()
	{
		RunId += 1;
		return RunId;
	}

	/// <summary>
	/// True for any id except the latest. For example, after ids 1 and 2 are taken in turn, 1 is
	/// cancelled and 2 is live.
	/// </summary>
	private bool IsRunCancelled(int runId)
	{
		return runId != RunId;
	}

	/// <summary>
	/// Waits the seconds, then calls the callback once.
	/// </summary>
	private IEnumerator WaitAndCall(float seconds, CompilerGenerated.VoidCallback callback)
	{
		return DelayedCall(seconds, callback);
	}

	/// <summary>
	/// Runs IntroRoutine as a new coroutine once the setup wait ends.
	/// </summary>
	private void OnSetupFinished()
	{
		StartCoroutine_Auto(IntroRoutine());
	}

	/// <summary>
	/// Runs RunPlayerTurn as a new coroutine once StartCombatPhase's wait ends.
	/// </summary>
	private void OnCombatPhaseDelay()
	{
		StartCoroutine_Auto(RunPlayerTurn());
	}

	/// <summary>
	/// After the tutorial messages the player may act on the board again.
	/// </summary>
	private void OnTutorialDelay()
	{
		Board.SetInputEnabled(true);
	}

	/// <summary>
	/// Keeps the event request's reply; NetworkRoutine goes on once it is here.
	/// </summary>
	private void OnEventResponse(object error, int status, Dictionary<string, object> data)
	{
		// error and status are not read. If data is null, Parameters stays null and NetworkRoutine
		// keeps waiting.
		Parameters = data;
	}

	/// <summary>
	/// Keeps the summary request's reply and marks the summary complete for SummaryRoutine.
	/// </summary>
	private void OnSummaryResponse(object error, int status, Dictionary<string, object> data)
	{
		// error and status are not checked, so IsCompleted is set even when Arguments ends up
		// null.
		Arguments = data;
		IsCompleted = true;
	}

	/// <summary>
	/// The scripted action that loads a prefab spawns it at the given key.
	/// </summary>
	public virtual void SpawnPrefab(string prefabName, int key)
	{
		InstantiateEventPrefab(prefabName, key);
	}

	/// <summary>
	/// Switches the spawned object at the key (field 1) on or off (field 2).
	/// </summary>
	public virtual void ActivateGameObject(string[] splitActions, List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations, List<UnityEngine.AudioClip> clips)
	{
		// Reads only splitActions[1] and [2]; an array shorter than three throws
		// IndexOutOfRangeException. Unity's bool conversion on GameObject is false for null and
		// destroyed objects, so an unknown key changes nothing.
		UnityEngine.GameObject spawned = GetSpawnedObject(NullSettings.ParseInt(splitActions[1]));
		if (spawned)
		{
			spawned.SetActive(NullSettings.ParseBool(splitActions[2]));
		}
	}

	/// <summary>
	/// The element at a dotted path (names joined by '.') from the top of this controller's tree.
	/// </summary>
	public new virtual JObject FindObject(string path)
	{
		// Declared with 'new', so it hides the base FindObject: a call through a JObject reference
		// reaches the base member, not this one. The search always starts from the topmost
		// cParent, so the caller's place in the tree does not matter; for example, 'a.b' looks up
		// 'a/b'.
		JObject root = this;
		while (root.cParent != null)
		{
			root = root.cParent;
		}
		return root.FindChild(path.Replace('.', '/'));
	}

	/// <summary>
	/// The hashed names the dungeon master calls: set up for a stage, whether the event is active,
	/// whether it needs its scenario, and the routine that starts it.
	/// </summary>
	public void __ne16f1596201850fd4a63680b(StageData info)
	{
		// Forwards the stage unchanged to Initialize; none of these four methods adds logic of its
		// own.
		Initialize(info);
	}

	public bool __n39ba007e4f3123afdea23f20()
	{
		return IsEventActive();
	}

	public bool __n8bac5e2264527776efce144e()
	{
		return needScenario();
	}

	public IEnumerator __n433b4a8a8f6146424ec91f28()
	{
		return StartEventRoutine();
	}

	/// <summary>
	/// Marks the sequence running, then starts the combat phase one frame later.
	/// </summary>
	[System.Serializable]
	internal sealed class IntroIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// Set by the constructor; every step of the iterator reaches the controller through it.
		/// </summary>
		internal DFEventController owner;

		public IntroIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Runs in the frame the coroutine starts, before the yield; StartCombatPhase waits for
			// the next frame.
			owner.__n58e19a2d939dc4bbd0cebf51(true);
			yield return null;
			owner.StartCombatPhase();
		}
	}

	/// <summary>
	/// Clears the event one frame after it starts, which also ends the sequence.
	/// </summary>
	[System.Serializable]
	internal sealed class OutroIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public OutroIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			// ResetAll runs on the second frame; unlike SkipIterator, no callback is cleared
			// first.
			owner.ResetAll();
		}
	}

	/// <summary>
	/// Plays the turn sound and gives the turn one frame.
	/// </summary>
	[System.Serializable]
	internal sealed class TurnIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public TurnIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// The sound starts in the first frame. The yield only keeps the coroutine alive for
			// one more frame, after which it ends with no further work.
			owner.PlayTurnSound();
			yield return null;
		}
	}

	/// <summary>
	/// Leaves only the looked-up monster on show one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class ShowTurnIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public ShowTurnIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.HideOtherMonsters();
		}
	}

	/// <summary>
	/// Sends the event request one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class MonsterTurnIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public MonsterTurnIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.SendEventRequest();
		}
	}

	/// <summary>
	/// Waits for the event request's reply, then sets the monsters' visibility.
	/// </summary>
	[System.Serializable]
	internal sealed class NetworkIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public NetworkIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Polls once per frame with no time limit, so the loop ends only when OnEventResponse
			// stores non-null data.
			while (owner.Parameters == null)
			{
				yield return null;
			}
			owner.ResetMonsterStates();
		}
	}

	/// <summary>
	/// Leaves the event one frame after it starts: the pending stage resumes or the scene reloads.
	/// </summary>
	[System.Serializable]
	internal sealed class ExitIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public ExitIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ResumeOrStart();
		}
	}

	/// <summary>
	/// Shows the result panel one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class ExitSequenceIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public ExitSequenceIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ShowResultPanel();
		}
	}

	/// <summary>
	/// Sets the monsters' visibility for the result one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class ResultIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public ResultIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ClearMonsterFlags();
		}
	}

	/// <summary>
	/// Runs the tutorial step of the stage; a cancelled run gives nothing to wait for.
	/// </summary>
	[System.Serializable]
	internal sealed class FinishIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public FinishIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			// HandleTutorialRoutine does its work inside this call; the null check skips starting
			// a coroutine for a cancelled run.
			IEnumerator tutorial = owner.HandleTutorialRoutine();
			if (tutorial != null)
			{
				// Yielding the Coroutine returned by StartCoroutine_Auto makes Unity resume this
				// iterator only after the started one has finished.
				yield return owner.StartCoroutine_Auto(tutorial);
			}
		}
	}

	/// <summary>
	/// Waits for the summary request's reply, then sets the monsters' visibility.
	/// </summary>
	[System.Serializable]
	internal sealed class SummaryIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public SummaryIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Reads IsCompleted each frame with no time limit; ShowSummary resets it and
			// OnSummaryResponse sets it.
			while (!owner.IsCompleted)
			{
				yield return null;
			}
			owner.ResetMonsterActions();
		}
	}

	/// <summary>
	/// Removes the skip tap handler, then clears the event one frame later.
	/// </summary>
	[System.Serializable]
	internal sealed class SkipIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public SkipIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// ClearCallback runs in the first frame, before the one-frame wait; ResetAll follows
			// on the next frame.
			owner.ClearCallback();
			yield return null;
			owner.ResetAll();
		}
	}

	/// <summary>
	/// Hands the event's spawned objects back one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class CleanupIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public CleanupIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ReleaseObjects();
		}
	}

	/// <summary>
	/// Ends the board's wait one frame after the choice set it.
	/// </summary>
	[System.Serializable]
	internal sealed class DelayIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public DelayIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			// Sets waiting to false outright, whatever value OnChoiceSelected gave it.
			owner.Board.SetWaiting(false);
		}
	}

	/// <summary>
	/// Sets the monsters' visibility for the final panel one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class FinalIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public FinalIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ClearMonsterActions();
		}
	}

	/// <summary>
	/// Leaves the scene one frame after it starts: the pending stage resumes or the scene reloads.
	/// </summary>
	[System.Serializable]
	internal sealed class ExitSceneIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public ExitSceneIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			yield return null;
			owner.ResumeOrStartNew();
		}
	}

	/// <summary>
	/// Waits while a sequence is running, then unfreezes the board.
	/// </summary>
	[System.Serializable]
	internal sealed class ScoreIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal DFEventController owner;

		public ScoreIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Checked before the first yield, so if no sequence is running, the board unfreezes in
			// the frame the routine starts.
			while (owner.IsSequenceRunning())
			{
				yield return null;
			}
			owner.Board.SetFrozen(false);
		}
	}

	/// <summary>
	/// Waits the given number of frames, then ends the sequence.
	/// </summary>
	[System.Serializable]
	internal sealed class TimedIterator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// Number of frames to wait; zero or a negative value skips the loop.
		/// </summary>
		internal int value;
		internal DFEventController owner;

		public TimedIterator(int value, DFEventController owner)
		{
			this.value = value;
			this.owner = owner;
		}

		public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			// Each pass yields once, which is one frame. For example, value 3 yields three times,
			// and the flag is cleared on the fourth step, after three frames.
			for (int i = 0; i < value; i++)
			{
				yield return null;
			}
			owner.__n58e19a2d939dc4bbd0cebf51(false);
		}
	}
}
