/*
 * Drives the staged events of a board scene. ProcessEvent and ProcessAlternateEvent read the
 * current StageData (event type, step, phase and id) and choose at most one action per call:
 * laying out monsters, characters and effect sprites directly, starting a scripted action, or
 * starting a coroutine. Most sequences start through StartSequence, which sets the running flag
 * through __n58e19a2d939dc4bbd0cebf51; the Script and Show routines clear it again, and most step
 * checks refuse to start while it is set. Each coroutine is a small nested generator that holds
 * its owner and waits one frame before or after its work. Event type strings and numeric constants
 * come from ScriptLoader and AssemblyLoader lookups, so every branch depends on those looked-up
 * values rather than on literals in this file.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Core;

public partial class DFEventController : JObject
{
	/// <summary>
	/// Builds its answer from one chained conditional. Each of four event types maps to its own
	/// looked-up integer, and the first type that matches wins. Only when none of them match are
	/// the two slot conditions tried, and their result picks between two further integers.
	/// Whichever integer is chosen becomes true when nonzero. State is read without a null check,
	/// so it must be set before this is called.
	/// </summary>
	public virtual bool HasPendingAction ()
	{
		// State is read once into a local, so every comparison below tests the same StageData.
		StageData stage = this.State;
		return (stage.GetEventType () == ScriptLoader.GetString (12715) ? AssemblyLoader.GetInt (74578) : stage.GetEventType () == ScriptLoader.GetString (106676) ? AssemblyLoader.GetInt (74582) : stage.GetEventType () == ScriptLoader.GetString (106734) ? AssemblyLoader.GetInt (74586) : stage.GetEventType () == ScriptLoader.GetString (106814) ? AssemblyLoader.GetInt (74590) : this.CheckSlotCondition (AssemblyLoader.GetInt (74594)) || this.CheckSlotCondition (AssemblyLoader.GetInt (74598)) ? AssemblyLoader.GetInt (74602) : AssemblyLoader.GetInt (74606)) != 0;
	}

	/// <summary>
	/// Priority dispatcher: each check runs only if every earlier one failed, and each branch runs
	/// a single action, so moving a check changes which event wins when several could match.
	/// </summary>
	public virtual void ProcessEvent ()
	{
		StageData stage = this.State;
		// The first step check combines four conditions (event type, exact step, no running
		// sequence, expected phase). When all hold, it lays out the monster line at once and
		// returns before any other branch is looked at.
		if (stage.GetEventType () == ScriptLoader.GetString (6814) && stage.GetStep () == AssemblyLoader.GetInt (74610) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
			LayoutMonsterLine ();
			return;
		}

		// Five event types each pick their own handler and exclude one another. The first of
		// these, the intro, is started through StartSequence and so also sets the running flag.
		if (stage.GetEventType () == ScriptLoader.GetString (12715)) StartIntroEvent (); else if (stage.GetEventType () == ScriptLoader.GetString (106589)) ResetMonsterStates (); else if (stage.GetEventType () == ScriptLoader.GetString (106676)) ClearMonsterFlags (); else if (stage.GetEventType () == ScriptLoader.GetString (106734)) ResetMonsterActions (); else if (stage.GetEventType () == ScriptLoader.GetString (106814)) ClearMonsterActions (); else {
			// The sprite layout is tried only if none of the five types matched. It needs no
			// running sequence and a non-empty stage animation name.
			if (this.ShouldShowSprites ()) SetupSpriteLayout (); else {
				if (stage.GetEventType () == ScriptLoader.GetString (6955) && stage.GetStep () == AssemblyLoader.GetInt (74614) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
					this.SetupAnimations ();
					return;
				}

				// The two slot conditions are tried in order and the first that holds wins. Both
				// start the same script routine through StartSequence.
				if (this.CheckSlotCondition (AssemblyLoader.GetInt (74618))) StartFirstSlotEvent (); else if (this.CheckSlotCondition (AssemblyLoader.GetInt (74622))) StartSecondSlotEvent (); else {
					if (stage.GetEventType () == ScriptLoader.GetString (6976) && stage.GetStep () == AssemblyLoader.GetInt (74626) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
						StartSecondSequence ();
						return;
					}

					if (stage.GetEventType () == ScriptLoader.GetString (6999) && stage.GetStep () == AssemblyLoader.GetInt (74630) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
						StartThirdSequence ();
						return;
					}

					if (stage.GetEventType () == ScriptLoader.GetString (7047) && stage.GetStep () == AssemblyLoader.GetInt (74634) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
						StartFourthSequence ();
						return;
					}

					if (stage.GetEventType () == ScriptLoader.GetString (7024) && stage.GetStep () == AssemblyLoader.GetInt (74638) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
						StartFifthSequence ();
						return;
					}

					// This step check omits the running-sequence test, so the hide routine can
					// start while another sequence still has the flag set.
					if (stage.GetEventType () == ScriptLoader.GetString (7126) && stage.GetStep () == AssemblyLoader.GetInt (74642) && stage.GetPhase () == ScriptLoader.GetString (7514)) {
						StartFinalSequence ();
						return;
					}

					// This is the last fallback. It runs the stage's scripted action variant
					// through Actions, but only if one exists and no sequence is running. It calls
					// StartCoroutine directly rather than StartSequence, so the running flag is
					// not set.
					if (this.Actions.HasActionVariant (stage.GetId (), ScriptLoader.GetString (121582), ScriptLoader.GetString (121605)) && !this.IsSequenceRunning ()) StartCoroutine (Actions.RunAction (stage.GetId (), ScriptLoader.GetString (121582), ScriptLoader.GetString (121605), AssemblyLoader.GetInt (74646) != 0));
				}
			}
		}
	}

	/// <summary>
	/// Wraps ProcessEvent in a generator so the dispatch runs one frame after the coroutine starts.
	/// </summary>
	public virtual IEnumerator EventCoroutine ()
	{
		return new DFEventController.EventEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Empty here. It is virtual, so any state-exit work must come from an override.
	/// </summary>
	public virtual void OnStateExit ()
	{
	}

	/// <summary>
	/// Backs both slot events. The routine runs ProcessAlternateEvent a frame later and then clears
	/// the running flag.
	/// </summary>
	public virtual IEnumerator ScriptCoroutine ()
	{
		return new DFEventController.ScriptEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Two-step dispatcher. A matching step check spawns the combatants and returns. Otherwise a
	/// second action variant for the stage id is started, but only when one exists and no sequence
	/// is running.
	/// </summary>
	public virtual void ProcessAlternateEvent ()
	{
		StageData stage = this.State;
		if (stage.GetEventType () == ScriptLoader.GetString (6814) && stage.GetStep () == AssemblyLoader.GetInt (74650) && !this.IsSequenceRunning () && stage.GetPhase () == ScriptLoader.GetString (7514)) {
			SpawnCombatants ();
			return;
		}

		if (this.Actions.HasActionVariant (stage.GetId (), ScriptLoader.GetString (121632), ScriptLoader.GetString (121571)) && !this.IsSequenceRunning ()) {
			StartCoroutine (Actions.RunAction (stage.GetId (), ScriptLoader.GetString (121632), ScriptLoader.GetString (121571), AssemblyLoader.GetInt (74654) != 0));
		}
	}

	/// <summary>
	/// Undoes the board's event state a frame after starting. It touches neither the running flag
	/// nor HasStarted.
	/// </summary>
	public virtual IEnumerator RecoverCoroutine ()
	{
		return new DFEventController.RecoverEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Another coroutine can yield this to block until the running flag clears.
	/// </summary>
	public virtual IEnumerator WaitCoroutine ()
	{
		return new DFEventController.WaitEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Returns a separate looked-up value when State is null, so this is safe to call before a
	/// stage is assigned. Otherwise the event type selects the integer, and the result is true when
	/// it is nonzero.
	/// </summary>
	public virtual bool CanStartSequence ()
	{
		return (RuntimeServices.EqualityOperator (this.State, null) ? AssemblyLoader.GetInt (74674) : this.State.GetEventType () == ScriptLoader.GetString (106418) ? AssemblyLoader.GetInt (74678) : this.State.GetEventType () == ScriptLoader.GetString (106676) ? AssemblyLoader.GetInt (74682) : this.State.GetEventType () == ScriptLoader.GetString (106734) ? AssemblyLoader.GetInt (74686) : AssemblyLoader.GetInt (74690)) != 0;
	}

	/// <summary>
	/// Passes the chosen index to one of three handlers, picked by event type. Any other event type
	/// ignores the index. State must be non-null here.
	/// </summary>
	public virtual void DispatchStep (int a)
	{
		StageData stage = this.State;
		if (stage.GetEventType () == ScriptLoader.GetString (106418)) OnEventChoice (a); else if (stage.GetEventType () == ScriptLoader.GetString (106676)) OnOverlayChoice (a); else if (stage.GetEventType () == ScriptLoader.GetString (106734)) OnChoiceSelected (a);
	}

	/// <summary>
	/// Same pattern as CanStartSequence: a null guard first, then a looked-up integer per event
	/// type, with nonzero meaning true. It checks two event types rather than three.
	/// </summary>
	public virtual bool CanContinue ()
	{
		return (RuntimeServices.EqualityOperator (this.State, null) ? AssemblyLoader.GetInt (74694) : this.State.GetEventType () == ScriptLoader.GetString (106418) ? AssemblyLoader.GetInt (74698) : this.State.GetEventType () == ScriptLoader.GetString (106734) ? AssemblyLoader.GetInt (74702) : AssemblyLoader.GetInt (74706)) != 0;
	}

	/// <summary>
	/// ResetAll runs first, so earlier placements and sprites are cleared before the character and
	/// the lead monster are set up again. Only after that are HasStarted set and the combat watcher
	/// started.
	/// </summary>
	public virtual void SpawnCombatants ()
	{
		this.ResetAll ();
		// The character index and the monster index are both looked up. GetMonsters must hold an
		// element at that index, or the array access throws.
		DFBoardCharacter character = this.Board.GetEnemyCharacter (AssemblyLoader.GetInt (74710));
		DFMonster monster = this.Board.GetMonsters ()[AssemblyLoader.GetInt (74714)];
		character.SetSkin (ScriptLoader.GetString (11454));
		character.SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (74718), (float)AssemblyLoader.GetInt (74722), (float)AssemblyLoader.GetInt (74726), (float)AssemblyLoader.GetInt (74730)));
		character.PlayMotion (ScriptLoader.GetString (8971), AssemblyLoader.GetInt (74734) != 0);
		character.SetVisible (AssemblyLoader.GetInt (74738) != 0);
		// The item is built from the item data that GameDataCache holds under a looked-up key,
		// plus three looked-up integers. It is then offset and attached to the monster.
		ItemRecord item = new ItemRecord (GameDataCache.Instance ().GetItemData (ScriptLoader.GetString (106656)), AssemblyLoader.GetInt (74742), AssemblyLoader.GetInt (74746), AssemblyLoader.GetInt (74750));
		item.SetOffset (new Vector2 ((float)AssemblyLoader.GetInt (74754), (float)AssemblyLoader.GetInt (74758)));
		monster.SetItem (item, AssemblyLoader.GetInt (74762) != 0);
		monster.SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (74766), (float)AssemblyLoader.GetInt (74770), (float)AssemblyLoader.GetInt (74774), (float)AssemblyLoader.GetInt (74778)));
		monster.SetVisible (AssemblyLoader.GetInt (74782) != 0);
		// HasStarted is set before the watcher starts. CombatEnumerator resets it to false once
		// the monster is defeated.
		this.HasStarted = AssemblyLoader.GetInt (74786) != 0;
		StartCoroutine (this.CombatCoroutine (character, monster));
	}

	/// <summary>
	/// The character and monster are captured in the generator, so the watcher keeps the exact pair
	/// configured by SpawnCombatants.
	/// </summary>
	private IEnumerator CombatCoroutine (DFBoardCharacter a, DFMonster b)
	{
		return new DFEventController.CombatEnumerator (a, b, this).GetEnumerator ();
	}

	public virtual IEnumerator IntroCoroutine ()
	{
		return new DFEventController.IntroEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Positions the lead monster, the enemy character and every undefeated monster in one
	/// synchronous pass. The delayed OnLayoutFinished is scheduled first, so its timer counts from
	/// the start of the layout. LayoutState holds the monster and character so the finish callback
	/// can still reach the character after this method returns.
	/// </summary>
	public virtual void LayoutMonsterLine ()
	{
		DFEventController.LayoutState state = new DFEventController.LayoutState ();
		StartCoroutine (this.DelayedCall (AssemblyLoader.GetFloat (74790), new CompilerGenerated.VoidCallback (OnLayoutFinished)));
		DFMonster[] monsters = this.Board.GetMonsters ();
		state.Monster = monsters [AssemblyLoader.GetInt (74794)];
		state.Monster.SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (74798), (float)AssemblyLoader.GetInt (74802), (float)AssemblyLoader.GetInt (74806), (float)AssemblyLoader.GetInt (74810)));
		state.Monster.SetVisible (AssemblyLoader.GetInt (74814) != 0);
		// The count starts at a looked-up base, and the first loop adds to it once for each
		// monster not yet defeated.
		int count = AssemblyLoader.GetInt (74818);
		state.Character = this.Board.GetEnemyCharacter (AssemblyLoader.GetInt (74822));
		state.Character.SetSkin (ScriptLoader.GetString (11454));
		state.Character.SetScale ((float)AssemblyLoader.GetInt (74826));
		state.Character.PlayMotion (ScriptLoader.GetString (4491), AssemblyLoader.GetInt (74830) != 0);
		state.Character.SetVisible (AssemblyLoader.GetInt (74834) != 0);
		int index = AssemblyLoader.GetInt (74838);
		// The first pass only counts. Defeated monsters still advance the index but add nothing.
		while (index < monsters.Length) {
			if (monsters [index].IsDefeated ()) {
				index += AssemblyLoader.GetInt (74846);
				continue;
			}

			count += AssemblyLoader.GetInt (74842);
			index += AssemblyLoader.GetInt (74846);
		}

		// Second pass: slot advances only for monsters that are placed. Undefeated monsters
		// therefore sit one spacing apart even when defeated ones lie between them in the array.
		int slot = AssemblyLoader.GetInt (74850);
		// Spacing is an integer lookup stored as a float, so the division in the placement below
		// is done in floating point.
		float spacing = AssemblyLoader.GetInt (74854);
		index = AssemblyLoader.GetInt (74858);
		while (index < monsters.Length) {
			if (monsters [index].IsDefeated ()) {
				index += AssemblyLoader.GetInt (74890);
				continue;
			}

			// The third placement component is slot times spacing, minus (count less a looked-up
			// constant) times spacing divided by a looked-up float. Each placed monster moves one
			// spacing further along, and the whole line shifts back by an amount that grows with
			// the number of undefeated monsters.
			monsters [index].SetPlacement (new Vector4 (AssemblyLoader.GetInt (74862), AssemblyLoader.GetInt (74866), slot * spacing - (count - AssemblyLoader.GetInt (74870)) * spacing / AssemblyLoader.GetFloat (74874), (float)AssemblyLoader.GetInt (74878)));
			monsters [index].SetVisible (AssemblyLoader.GetInt (74882) != 0);
			slot += AssemblyLoader.GetInt (74886);
			index += AssemblyLoader.GetInt (74890);
		}

		// Registered last, after Character is assigned. When the lead monster reports it has
		// finished, the callback hides that character.
		state.Monster.SetOnFinished (new CompilerGenerated.VoidCallback (new DFEventController.MonsterCallback (state).Run));
	}

	public virtual IEnumerator SpriteCoroutine ()
	{
		return new DFEventController.SpriteEnumerator (this).GetEnumerator ();
	}

	public virtual IEnumerator PauseCoroutine ()
	{
		return new DFEventController.PauseEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Clears the board, schedules OnSpriteLayoutFinished after a looked-up delay, and stores the
	/// stage's animation name in PendingAnimation. It then arranges one stage clip, two plain
	/// sprites and eight effect clips. Each animated block plays a clip, sets visibility, scale and
	/// placement, and then overrides only the depth.
	/// </summary>
	public virtual void SetupSpriteLayout ()
	{
		this.ResetAll ();
		StartCoroutine (this.DelayedCall (AssemblyLoader.GetFloat (74894), new CompilerGenerated.VoidCallback (OnSpriteLayoutFinished)));
		string animationName = this.State.GetAnimationName ();
		this.PendingAnimation = animationName;
		// The stage animation is fetched by the same name that was stored in PendingAnimation. The
		// clip played from it is that name joined with a looked-up suffix.
		tk2dSpriteAnimation animation = AnimationLibrary.Instance ().GetAnimation (animationName);
		this.AnimatedSprites [AssemblyLoader.GetInt (74898)].PlayClip (RuntimeServices.op_Addition (animationName, ScriptLoader.GetString (121649)), animation, AssemblyLoader.GetInt (74902) != 0, AssemblyLoader.GetInt (74906));
		this.AnimatedSprites [AssemblyLoader.GetInt (74910)].SetVisible (AssemblyLoader.GetInt (74914) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (74918)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (74922), (float)AssemblyLoader.GetInt (74926), (float)AssemblyLoader.GetInt (74930)));
		this.AnimatedSprites [AssemblyLoader.GetInt (74934)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (74938), (float)AssemblyLoader.GetInt (74942), (float)AssemblyLoader.GetInt (74946), (float)AssemblyLoader.GetInt (74950)));
		float depth0 = AssemblyLoader.GetFloat (74954);
		// localPosition returns a copy of the struct, so a new Vector3 is built and reassigned. It
		// keeps x and y as SetPlacement left them and replaces only z. The sprite read for x and y
		// and the one written use separate index lookups.
		this.AnimatedSprites [AssemblyLoader.GetInt (74962)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (74958)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (74958)].CachedTransform.localPosition.y,
			z = depth0
		};
		this.Sprites [AssemblyLoader.GetInt (74966)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (74970), (float)AssemblyLoader.GetInt (74974), (float)AssemblyLoader.GetInt (74978), (float)AssemblyLoader.GetInt (74982)));
		this.Sprites [AssemblyLoader.GetInt (74986)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (74990), (float)AssemblyLoader.GetInt (74994), (float)AssemblyLoader.GetInt (74998)));
		this.Sprites [AssemblyLoader.GetInt (75002)].SetVisible (AssemblyLoader.GetInt (75006) != 0);
		// One effect animation serves every effect clip below, and each clip is chosen from it by
		// a looked-up name.
		tk2dSpriteAnimation effects = AnimationLibrary.Instance ().GetEffectAnimation ();
		this.AnimatedSprites [AssemblyLoader.GetInt (75010)].PlayClip (ScriptLoader.GetString (121668), effects, AssemblyLoader.GetInt (75014) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75018)].SetVisible (AssemblyLoader.GetInt (75022) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75026)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75030), (float)AssemblyLoader.GetInt (75034), (float)AssemblyLoader.GetInt (75038)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75042)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75046), (float)AssemblyLoader.GetInt (75050), (float)AssemblyLoader.GetInt (75054), (float)AssemblyLoader.GetInt (75058)));
		float depth1 = AssemblyLoader.GetFloat (75062);
		this.AnimatedSprites [AssemblyLoader.GetInt (75070)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75066)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75066)].CachedTransform.localPosition.y,
			z = depth1
		};
		this.Sprites [AssemblyLoader.GetInt (75074)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75078), (float)AssemblyLoader.GetInt (75082), (float)AssemblyLoader.GetInt (75086), (float)AssemblyLoader.GetInt (75090)));
		this.Sprites [AssemblyLoader.GetInt (75094)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75098), (float)AssemblyLoader.GetInt (75102), (float)AssemblyLoader.GetInt (75106)));
		this.Sprites [AssemblyLoader.GetInt (75110)].SetVisible (AssemblyLoader.GetInt (75114) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75118)].PlayClip (ScriptLoader.GetString (121697), effects, AssemblyLoader.GetInt (75122) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75126)].SetVisible (AssemblyLoader.GetInt (75130) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75134)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75138), (float)AssemblyLoader.GetInt (75142), (float)AssemblyLoader.GetInt (75146)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75150)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75154), (float)AssemblyLoader.GetInt (75158), (float)AssemblyLoader.GetInt (75162), (float)AssemblyLoader.GetInt (75166)));
		float depth2 = AssemblyLoader.GetFloat (75170);
		this.AnimatedSprites [AssemblyLoader.GetInt (75178)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75174)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75174)].CachedTransform.localPosition.y,
			z = depth2
		};
		this.AnimatedSprites [AssemblyLoader.GetInt (75182)].PlayClip (ScriptLoader.GetString (121710), effects, AssemblyLoader.GetInt (75186) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75190)].SetVisible (AssemblyLoader.GetInt (75194) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75198)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75202), (float)AssemblyLoader.GetInt (75206), (float)AssemblyLoader.GetInt (75210)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75214)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75218), (float)AssemblyLoader.GetInt (75222), (float)AssemblyLoader.GetInt (75226), (float)AssemblyLoader.GetInt (75230)));
		float depth3 = AssemblyLoader.GetFloat (75234);
		this.AnimatedSprites [AssemblyLoader.GetInt (75242)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75238)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75238)].CachedTransform.localPosition.y,
			z = depth3
		};
		this.AnimatedSprites [AssemblyLoader.GetInt (75246)].PlayClip (ScriptLoader.GetString (121719), effects, AssemblyLoader.GetInt (75250) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75254)].SetVisible (AssemblyLoader.GetInt (75258) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75262)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75266), (float)AssemblyLoader.GetInt (75270), (float)AssemblyLoader.GetInt (75274)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75278)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75282), (float)AssemblyLoader.GetInt (75286), (float)AssemblyLoader.GetInt (75290), (float)AssemblyLoader.GetInt (75294)));
		float depth4 = AssemblyLoader.GetFloat (75298);
		this.AnimatedSprites [AssemblyLoader.GetInt (75306)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75302)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75302)].CachedTransform.localPosition.y,
			z = depth4
		};
		this.AnimatedSprites [AssemblyLoader.GetInt (75310)].PlayClip (ScriptLoader.GetString (121726), effects, AssemblyLoader.GetInt (75314) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75318)].SetVisible (AssemblyLoader.GetInt (75322) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75326)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75330), (float)AssemblyLoader.GetInt (75334), (float)AssemblyLoader.GetInt (75338)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75342)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75346), (float)AssemblyLoader.GetInt (75350), (float)AssemblyLoader.GetInt (75354), (float)AssemblyLoader.GetInt (75358)));
		float depth5 = AssemblyLoader.GetFloat (75362);
		this.AnimatedSprites [AssemblyLoader.GetInt (75370)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75366)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75366)].CachedTransform.localPosition.y,
			z = depth5
		};
		// The same looked-up clip name is reused for this block and the next two, so all three
		// sprites play one clip, each with its own scale, placement and depth.
		this.AnimatedSprites [AssemblyLoader.GetInt (75374)].PlayClip (ScriptLoader.GetString (121733), effects, AssemblyLoader.GetInt (75378) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75382)].SetVisible (AssemblyLoader.GetInt (75386) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75390)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75394), (float)AssemblyLoader.GetInt (75398), (float)AssemblyLoader.GetInt (75402)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75406)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75410), (float)AssemblyLoader.GetInt (75414), (float)AssemblyLoader.GetInt (75418), (float)AssemblyLoader.GetInt (75422)));
		float depth6 = AssemblyLoader.GetFloat (75426);
		this.AnimatedSprites [AssemblyLoader.GetInt (75434)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75430)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75430)].CachedTransform.localPosition.y,
			z = depth6
		};
		this.AnimatedSprites [AssemblyLoader.GetInt (75438)].PlayClip (ScriptLoader.GetString (121733), effects, AssemblyLoader.GetInt (75442) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75446)].SetVisible (AssemblyLoader.GetInt (75450) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75454)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75458), (float)AssemblyLoader.GetInt (75462), (float)AssemblyLoader.GetInt (75466)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75470)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75474), (float)AssemblyLoader.GetInt (75478), (float)AssemblyLoader.GetInt (75482), (float)AssemblyLoader.GetInt (75486)));
		float depth7 = AssemblyLoader.GetFloat (75490);
		this.AnimatedSprites [AssemblyLoader.GetInt (75498)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75494)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75494)].CachedTransform.localPosition.y,
			z = depth7
		};
		this.AnimatedSprites [AssemblyLoader.GetInt (75502)].PlayClip (ScriptLoader.GetString (121733), effects, AssemblyLoader.GetInt (75506) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75510)].SetVisible (AssemblyLoader.GetInt (75514) != 0);
		this.AnimatedSprites [AssemblyLoader.GetInt (75518)].SetScale (new Vector3 ((float)AssemblyLoader.GetInt (75522), (float)AssemblyLoader.GetInt (75526), (float)AssemblyLoader.GetInt (75530)));
		this.AnimatedSprites [AssemblyLoader.GetInt (75534)].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75538), (float)AssemblyLoader.GetInt (75542), (float)AssemblyLoader.GetInt (75546), (float)AssemblyLoader.GetInt (75550)));
		float depth8 = AssemblyLoader.GetFloat (75554);
		this.AnimatedSprites [AssemblyLoader.GetInt (75562)].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [AssemblyLoader.GetInt (75558)].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [AssemblyLoader.GetInt (75558)].CachedTransform.localPosition.y,
			z = depth8
		};
	}

	public virtual IEnumerator ShowCoroutine ()
	{
		return new DFEventController.ShowEnumerator (this).GetEnumerator ();
	}

	public virtual IEnumerator HideCoroutine ()
	{
		return new DFEventController.HideEnumerator (this).GetEnumerator ();
	}

	/// <summary>
	/// Restarts the clip on the given animated slot and gives it a random rotation. The position is
	/// the target's placement plus an offset rotated by that same rotation, so the sprite's angle
	/// and its offset direction always agree. The depth is then fixed, the alpha set, the sprite
	/// shown, and a fresh fade started.
	/// </summary>
	private void PlaceSprite (int slot, tk2dSpriteAnimation animation, JObject target)
	{
		this.AnimatedSprites [slot].Stop ();
		this.AnimatedSprites [slot].PlayClip (ScriptLoader.GetString (121744), animation, AssemblyLoader.GetInt (75566) != 0, AssemblyLoader.GetInt (75570));
		// Random.value lies between 0 and 1 inclusive. The angle is that value times a looked-up
		// factor, taken about a looked-up axis.
		Quaternion rotation = Quaternion.AngleAxis (Random.value * AssemblyLoader.GetFloat (75574), new Vector3 ((float)AssemblyLoader.GetInt (75578), (float)AssemblyLoader.GetInt (75582), (float)AssemblyLoader.GetInt (75586)));
		this.AnimatedSprites [slot].CachedTransform.localRotation = rotation;
		Vector3 offset = rotation * new Vector3 ((float)AssemblyLoader.GetInt (75590), (float)AssemblyLoader.GetInt (75594), (float)AssemblyLoader.GetInt (75598));
		// The two looked-up components are added to the first two placement values. The rotated
		// offset's x and y go onto the last two.
		this.AnimatedSprites [slot].SetPlacement (target.GetPlacement () + new Vector4 ((float)AssemblyLoader.GetInt (75602), (float)AssemblyLoader.GetInt (75606), offset.x, offset.y));
		this.AnimatedSprites [slot].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [slot].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [slot].CachedTransform.localPosition.y,
			z = (float)AssemblyLoader.GetInt (75610)
		};
		// Alpha is set before the sprite becomes visible. The FadeTween below then animates the
		// alpha from there.
		this.AnimatedSprites [slot].SetAlpha ((float)AssemblyLoader.GetInt (75614));
		this.AnimatedSprites [slot].SetVisible (AssemblyLoader.GetInt (75618) != 0);
		// Existing tweens are cleared first, so a fade still running from an earlier call cannot
		// act on the sprite alongside the new one.
		this.AnimatedSprites [slot].ClearTweens ();
		this.AnimatedSprites [slot].RunTween (new FadeTween (AssemblyLoader.GetInt (75622), AssemblyLoader.GetInt (75626), AssemblyLoader.GetFloat (75630)), AssemblyLoader.GetFloat (75634), AssemblyLoader.GetInt (75638) != 0);
	}

	/// <summary>
	/// Same steps as PlaceSprite, except the base is the absolute point c, placed into the last two
	/// placement components, instead of another object's placement.
	/// </summary>
	private void PlaceSpriteAt (int a, tk2dSpriteAnimation b, Vector2 c)
	{
		this.AnimatedSprites [a].Stop ();
		this.AnimatedSprites [a].PlayClip (ScriptLoader.GetString (121744), b, AssemblyLoader.GetInt (75642) != 0, AssemblyLoader.GetInt (75646));
		Quaternion d = Quaternion.AngleAxis (Random.value * AssemblyLoader.GetFloat (75650), new Vector3 ((float)AssemblyLoader.GetInt (75654), (float)AssemblyLoader.GetInt (75658), (float)AssemblyLoader.GetInt (75662)));
		this.AnimatedSprites [a].CachedTransform.localRotation = d;
		Vector3 f = d * new Vector3 ((float)AssemblyLoader.GetInt (75666), (float)AssemblyLoader.GetInt (75670), (float)AssemblyLoader.GetInt (75674));
		this.AnimatedSprites [a].SetPlacement (new Vector4 ((float)AssemblyLoader.GetInt (75678), (float)AssemblyLoader.GetInt (75682), c.x, c.y) + new Vector4 ((float)AssemblyLoader.GetInt (75686), (float)AssemblyLoader.GetInt (75690), f.x, f.y));
		this.AnimatedSprites [a].CachedTransform.localPosition = new Vector3 {
			x = this.AnimatedSprites [a].CachedTransform.localPosition.x,
			y = this.AnimatedSprites [a].CachedTransform.localPosition.y,
			z = (float)AssemblyLoader.GetInt (75694)
		};
		this.AnimatedSprites [a].SetAlpha ((float)AssemblyLoader.GetInt (75698));
		this.AnimatedSprites [a].SetVisible (AssemblyLoader.GetInt (75702) != 0);
		this.AnimatedSprites [a].ClearTweens ();
		this.AnimatedSprites [a].RunTween (new FadeTween (AssemblyLoader.GetInt (75706), AssemblyLoader.GetInt (75710), AssemblyLoader.GetFloat (75714)), AssemblyLoader.GetFloat (75718), AssemblyLoader.GetInt (75722) != 0);
	}

	/// <summary>
	/// Whether one of this controller's sequences is still running.
	/// </summary>
	public virtual bool IsSequenceRunning ()
	{
		return this.IsRunning;
	}

	/// <summary>
	/// The hashed name ResetAll sets the running state through.
	/// </summary>
	public void __n58e19a2d939dc4bbd0cebf51 (bool running)
	{
		this.IsRunning = running;
	}

	/// <summary>
	/// The stage's own animation is laid out with the effect sprites when it names one and no
	/// sequence is running.
	/// </summary>
	public virtual bool ShouldShowSprites ()
	{
		// Both a null and an empty animation name count as none.
		return !this.IsSequenceRunning () && !string.IsNullOrEmpty (this.State.GetAnimationName ());
	}

	/// <summary>
	/// Marks a sequence as running and starts its routine; the routine clears the mark at its end.
	/// </summary>
	private void StartSequence (IEnumerator routine)
	{
		// The flag is set before StartCoroutine, because Unity runs the routine's first step at
		// once. Anything in that step already sees a sequence as running.
		this.__n58e19a2d939dc4bbd0cebf51 (true);
		StartCoroutine (routine);
	}

	private void StartIntroEvent ()
	{
		// Used for the intro event type in ProcessEvent. It is started under the running flag like
		// the other sequences.
		StartSequence (this.IntroCoroutine ());
	}

	private void StartFirstSlotEvent ()
	{
		// The two slot events start the same routine. They differ only in which slot condition
		// selected them.
		StartSequence (this.ScriptCoroutine ());
	}

	private void StartSecondSlotEvent ()
	{
		StartSequence (this.ScriptCoroutine ());
	}

	private void StartSecondSequence ()
	{
		// The second through fifth step sequences all start the same show routine. The step checks
		// in ProcessEvent are what tell them apart.
		StartSequence (this.ShowCoroutine ());
	}

	private void StartThirdSequence ()
	{
		StartSequence (this.ShowCoroutine ());
	}

	private void StartFourthSequence ()
	{
		StartSequence (this.ShowCoroutine ());
	}

	private void StartFifthSequence ()
	{
		StartSequence (this.ShowCoroutine ());
	}

	private void StartFinalSequence ()
	{
		// The final step uses the hide routine, not the show routine.
		StartSequence (this.HideCoroutine ());
	}

	/// <summary>
	/// The choice in the boss event closes the balloon that asked for it.
	/// </summary>
	public virtual void OnEventChoice (int choice)
	{
		// The choice index is not used. Any choice closes the balloon.
		DFOverlay.GetInstance ().HideRightBaloon ();
	}

	/// <summary>
	/// Once the monster line is laid out, the sprite routine follows.
	/// </summary>
	private void OnLayoutFinished ()
	{
		// Invoked by the delayed call scheduled at the start of LayoutMonsterLine.
		StartCoroutine (this.SpriteCoroutine ());
	}

	/// <summary>
	/// Once the sprite layout has played, the stage animation is shown.
	/// </summary>
	private void OnSpriteLayoutFinished ()
	{
		// Invoked by the delayed call scheduled at the start of SetupSpriteLayout.
		StartCoroutine (this.ShowCoroutine ());
	}

	/// <summary>
	/// Holds the pair that LayoutMonsterLine sets up, so MonsterCallback can reach the character
	/// after the layout method has returned.
	/// </summary>
	[System.Serializable]
	internal sealed class LayoutState
	{
		internal DFMonster Monster;
		internal DFBoardCharacter Character;
	}

	[System.Serializable]
	internal sealed class MonsterCallback
	{
		/// <summary>
		/// Shared with LayoutMonsterLine, not copied, so Character must be assigned before Run
		/// fires.
		/// </summary>
		internal LayoutState state;

		public MonsterCallback (LayoutState state)
		{
			this.state = state;
		}

		/// <summary>
		/// When the lead monster has finished, the enemy character placed beside it leaves.
		/// </summary>
		public void Run ()
		{
			state.Character.SetVisible (false);
		}
	}

	/// <summary>
	/// Runs the event step of the stage one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class EventEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public EventEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			// Yielding null makes Unity resume the routine on the next frame. The dispatch
			// therefore sees stage state from one frame later than the start.
			yield return null;
			owner.ProcessEvent ();
		}
	}

	/// <summary>
	/// Runs the stage's alternate event step one frame after it starts, then ends the sequence.
	/// </summary>
	[System.Serializable]
	internal sealed class ScriptEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public ScriptEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			yield return null;
			owner.ProcessAlternateEvent ();
			// The flag is cleared as soon as ProcessAlternateEvent returns. Any action coroutine
			// it started may still be running after that.
			owner.__n58e19a2d939dc4bbd0cebf51 (false);
		}
	}

	/// <summary>
	/// Gives the board back after an event: unfrozen, event flag off, scene running.
	/// </summary>
	[System.Serializable]
	internal sealed class RecoverEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public RecoverEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			// The board stays frozen for the first frame. It is then unfrozen, its event flag is
			// cleared, and the scene is resumed, in that order.
			yield return null;
			owner.Board.SetFrozen (false);
			owner.Board.SetEventActive (false);
			owner.Board.GetScene ().SetPaused (false);
		}
	}

	/// <summary>
	/// Waits while a sequence is running.
	/// </summary>
	[System.Serializable]
	internal sealed class WaitEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public WaitEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			// The flag is tested before the first yield. If no sequence is running, the routine
			// ends at once without waiting a frame.
			while (owner.IsSequenceRunning ())
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// Waits until the monster is defeated, then the character leaves and the combat ends.
	/// </summary>
	[System.Serializable]
	internal sealed class CombatEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFBoardCharacter character;
		internal DFMonster monster;
		internal DFEventController owner;

		public CombatEnumerator (DFBoardCharacter character, DFMonster monster, DFEventController owner)
		{
			this.character = character;
			this.monster = monster;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			// Polls once per frame. If the monster is never defeated, the routine runs until it is
			// stopped from outside.
			while (!monster.IsDefeated ())
			{
				yield return null;
			}
			character.SetVisible (false);
			// Clears the flag that SpawnCombatants set, marking the combat as over.
			owner.HasStarted = false;
		}
	}

	/// <summary>
	/// The intro lays out the monster line one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class IntroEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public IntroEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			yield return null;
			// The layout runs one frame after the intro starts. The layout itself schedules
			// OnLayoutFinished, which then starts the sprite routine.
			owner.LayoutMonsterLine ();
		}
	}

	/// <summary>
	/// Lays out the stage animation and its effect sprites one frame after it starts.
	/// </summary>
	[System.Serializable]
	internal sealed class SpriteEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public SpriteEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			yield return null;
			// SetupSpriteLayout calls ResetAll first, so starting this routine clears the board a
			// frame later.
			owner.SetupSpriteLayout ();
		}
	}

	/// <summary>
	/// Pauses the scene for one frame.
	/// </summary>
	[System.Serializable]
	internal sealed class PauseEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public PauseEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			// The scene is paused for exactly one frame. Code that runs in that frame sees it
			// paused.
			owner.Board.GetScene ().SetPaused (true);
			yield return null;
			owner.Board.GetScene ().SetPaused (false);
		}
	}

	/// <summary>
	/// Shows the main animated sprite and ends the sequence one frame later.
	/// </summary>
	[System.Serializable]
	internal sealed class ShowEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public ShowEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			// The sprite is shown on the same frame the routine starts. The running flag stays set
			// until the next frame.
			owner.MainAnimatedSprite.SetVisible (true);
			yield return null;
			owner.__n58e19a2d939dc4bbd0cebf51 (false);
		}
	}

	/// <summary>
	/// Clears every sprite of the event one frame after it starts, which also ends the sequence.
	/// </summary>
	[System.Serializable]
	internal sealed class HideEnumerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public HideEnumerator (DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator ()
		{
			yield return null;
			// One frame passes before the reset, so the current frame still draws the event's
			// sprites.
			owner.ResetAll ();
		}
	}
}
