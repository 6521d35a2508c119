/*
 * Plays the party's attack animations on a board as Unity coroutines and applies their hits to
 * DFTarget objects. Each public routine method wraps a nested Boo generator whose state class
 * keeps the routine's locals between frames and moves through numbered states in MoveNext. The
 * routines share state on the controller: TargetRoutine builds the spellTarget and troopTarget
 * MotionModels, Tick advances them every frame, and their callbacks (RetreatStep.StartRetreat,
 * then ArcStep.FinishArc) pass control from one motion to the next through a shared TargetRunData.
 * SetBoardMaster must run before Setup, which pulls pooled follower and flying objects from
 * AnimationLibrary that Cleanup hands back.
 */
using System.Collections.Generic;
using UnityEngine;
using Core;

[System.Serializable]
public partial class DFPerfectController : JObject
{
	/// <summary>
	/// Source of the active layout, characters and party skill for every routine; Setup
	/// dereferences it, so SetBoardMaster has to be called first.
	/// </summary>
	private DFBoardMaster boardMaster;
	/// <summary>
	/// Pooled troop followers, created by Setup only while the field is null and set back to null
	/// by Cleanup; RetreatRoutine picks a slot by index modulo the array length.
	/// </summary>
	private GameObject[] indieTroopFollowers;
	/// <summary>
	/// Pooled spell followers; SpawnSprite picks one by attacker index modulo the length and skips
	/// markers entirely when this is null.
	/// </summary>
	private GameObject[] indieSpellFollowers;
	/// <summary>
	/// Single pooled objects moved by FinishArc, StartRetreat and EffectRoutine; unlike the
	/// follower arrays, Setup requests new ones on every call.
	/// </summary>
	private GameObject flyingTroop;
	private GameObject flyingSpell;
	private bool locked;
	/// <summary>
	/// Set true by TargetRoutine when the arc starts; Tick assigns it again when troopTarget
	/// finishes, and TargetRoutine waits in state 1 while it is true.
	/// </summary>
	private bool moving;
	/// <summary>
	/// Seconds since the spell arc began, added to in Tick after each frame's spin; TargetRoutine
	/// resets it to 0.
	/// </summary>
	private float switchTime;
	/// <summary>
	/// Duration of the spell arc (0.5 in TargetRoutine); Tick divides switchTime by it to get the
	/// spin angle.
	/// </summary>
	private float followerTime;
	/// <summary>
	/// Duration for troopTarget and the retreat tint tweens, set to 0.3 by TargetRoutine before
	/// StartRetreat reads it.
	/// </summary>
	private float preHitBlastTime;
	/// <summary>
	/// Characters Tick lifts while troopTarget runs; TargetRoutine fills it before creating any
	/// motion, so Tick never reads it unset on that path.
	/// </summary>
	private DFBoardCharacter[] movingCharacters;
	private DFTarget currentTarget;
	private JAnimatedSprite spellUnitSprite;
	/// <summary>
	/// While non-null these motions are advanced by Tick; each is cleared when its own finished
	/// check returns true.
	/// </summary>
	private MotionModel spellTarget;
	private MotionModel troopTarget;
	/// <summary>
	/// Written by SetBusy, but Setup overwrites it at its end, so a SetBusy call only holds if made
	/// after Setup.
	/// </summary>
	private bool adaptiveController;
	/// <summary>
	/// Guard for BeginDelay: true from the moment a pause starts until DelayRoutine reaches its
	/// end, so overlapping requests start only one pause.
	/// </summary>
	private bool delayStarted;
	/// <summary>
	/// Looked up under the board master's object by string id in Setup; damageText is a child found
	/// inside it.
	/// </summary>
	private JObject damageDialog;
	private JDynamicText damageText;

	/// <summary>
	/// Left empty; all preparation happens in Setup.
	/// </summary>
	public override void Initialize()
	{
	}

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	/// <summary>
	/// The value is lost if Setup runs afterwards, as Setup assigns adaptiveController again.
	/// </summary>
	public virtual void SetBusy(bool busy)
	{
		adaptiveController = busy;
	}

	/// <summary>
	/// Prepares pooled objects, clears motion state and finds the damage dialog; boardMaster must
	/// already be set.
	/// </summary>
	public override void Setup()
	{
		// The null check lets Setup run again without requesting new followers while the earlier
		// ones are still held.
		if (indieTroopFollowers == null) {
			indieTroopFollowers = new GameObject[AssemblyLoader.ccv(186968)];
			for (int m = AssemblyLoader.ccv(186972); m < indieTroopFollowers.Length; m += AssemblyLoader.ccv(186980)) {
				// Every slot is requested from the shared AnimationLibrary under this object's Cache
				// transform. Cleanup hands each one back to the same library.
				indieTroopFollowers[m] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111784), Cache);
				indieTroopFollowers[m].SetActive(AssemblyLoader.ccv(186976) != 0);
			}
		}

		if (indieSpellFollowers == null) {
			indieSpellFollowers = new GameObject[AssemblyLoader.ccv(186984)];
			for (int n = AssemblyLoader.ccv(186988); n < indieSpellFollowers.Length; n += AssemblyLoader.ccv(186996)) {
				indieSpellFollowers[n] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111817), Cache);
				indieSpellFollowers[n].SetActive(AssemblyLoader.ccv(186992) != 0);
			}
		}

		// Requested on every call, not only when null, and toggled with a lookup value right
		// after.
		flyingTroop = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111846), Cache);
		flyingTroop.SetActive(AssemblyLoader.ccv(187000) != 0);

		flyingSpell = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111875), Cache);
		flyingSpell.SetActive(AssemblyLoader.ccv(187004) != 0);

		((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(187008) != 0);
		// Clearing both motions here means Tick does nothing with them until TargetRoutine builds
		// new ones.
		troopTarget = null;
		spellTarget = null;
		spellUnitSprite = null;
		currentTarget = null;

		// The board master call's result is cast to JObject and searched by a string id;
		// damageText is then found the same way inside the dialog.
		damageDialog = ((JObject)boardMaster.__nbea0b72e71bfe7f15a88c253()).__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(209110));
		damageText = (JDynamicText)damageDialog.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
		damageDialog.__n7f5465b4bea12e7c94f8ff2e();
		damageDialog.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(187012) != 0);
		// Overwrites any value given to SetBusy before this call.
		adaptiveController = AssemblyLoader.ccv(187016) != 0;
	}

	/// <summary>
	/// Each call returns a fresh enumerator with its own state; pass it to StartCoroutine_Auto to
	/// run it, as the nested routines do.
	/// </summary>
	public virtual System.Collections.IEnumerator RunTargetRoutine(DFTarget t)
	{
		return new TargetRoutine(t, this).GetEnumerator();
	}

	/// <summary>
	/// Moves one character back to oldPosition over pd seconds; TargetRoutine starts one of these
	/// per character once the arc is done.
	/// </summary>
	private System.Collections.IEnumerator MoveCharacterRoutine(DFBoardCharacter boardCharacter, DFTarget toTarget, float pd, Vector2 oldPosition)
	{
		return new MoveCharacterRoutine2(boardCharacter, toTarget, pd, oldPosition, this).GetEnumerator();
	}

	public virtual System.Collections.IEnumerator AttackRoutine(DFTarget t)
	{
		return new AttackRoutine2(t, this).GetEnumerator();
	}

	/// <summary>
	/// Takes the delay boxed as object and unboxes it as a float, so DelayCallback must pass a
	/// float (it passes DelayState.Delay).
	/// </summary>
	private void BeginDelay(object delay)
	{
		// A second request while a pause is running returns here, so at most one DelayRoutine runs
		// at a time.
		if (delayStarted) {
			return;
		}
		delayStarted = AssemblyLoader.ccv(187020) != 0;
		// The flag is set before the coroutine starts, so AttackRoutine sees the pause as running
		// from this call on.
		StartCoroutine_Auto(DelayRoutine(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(delay)));
	}

	/// <summary>
	/// Holds delayStarted set for pd seconds, then clears it; for example 0.3 seconds lasts about
	/// 18 frames at 60 frames per second.
	/// </summary>
	private System.Collections.IEnumerator DelayRoutine(float pd)
	{
		return new DelayRoutine2(pd, this).GetEnumerator();
	}

	/// <summary>
	/// Runs one SkillRoutine per target, waiting for each to finish before starting the next.
	/// </summary>
	public virtual System.Collections.IEnumerator MultiTargetRoutine(DFTarget[] targets)
	{
		return new MultiTargetRoutine2(targets, this).GetEnumerator();
	}

	public virtual System.Collections.IEnumerator HitRoutine(DFTarget t)
	{
		return new HitRoutine2(t, this).GetEnumerator();
	}

	/// <summary>
	/// The number argument is the attacking character's index, not a damage amount;
	/// SkillRoutineState stores it in a field named Damage.
	/// </summary>
	private System.Collections.IEnumerator SkillRoutine(DFTarget t, int number, bool dwsq, int dw, bool dr, Dictionary<string, int> d)
	{
		return new SkillRoutine2(t, number, dwsq, dw, dr, d, this).GetEnumerator();
	}

	public virtual System.Collections.IEnumerator MultiHitRoutine(DFTarget[] targets)
	{
		return new MultiHitRoutine2(targets, this).GetEnumerator();
	}

	/// <summary>
	/// number is the attacker's index into the board's full character list; winners holds one
	/// critical flag per target, in target order.
	/// </summary>
	private System.Collections.IEnumerator DamageRoutine(int number, bool dr, DFTarget[] targets, int dw, List<bool> winners, Dictionary<string, int> d)
	{
		return new DamageRoutine2(number, dr, targets, dw, winners, d, this).GetEnumerator();
	}

	public virtual System.Collections.IEnumerator EffectRoutine(DFTarget t)
	{
		return new EffectRoutine2(t, this).GetEnumerator();
	}

	/// <summary>
	/// number picks the troop follower by modulo, so any non-negative index is valid while the
	/// follower array is non-empty.
	/// </summary>
	private System.Collections.IEnumerator RetreatRoutine(int number, DFTarget t)
	{
		return new RetreatRoutine2(number, t, this).GetEnumerator();
	}

	public virtual System.Collections.IEnumerator PartySkillRoutine(DFTarget[] targets)
	{
		return new PartySkillRoutine2(targets, this).GetEnumerator();
	}

	/// <summary>
	/// Advances the two arc motions built by TargetRoutine; their finish callbacks run from inside
	/// the update calls here.
	/// </summary>
	public override void Tick(float deltaTime)
	{
		if (spellTarget != null) {
			// The angle grows linearly with switchTime divided by followerTime, so halving
			// followerTime doubles the spin rate; the lookup factors set the scale.
			float angle = AssemblyLoader.uiy(187024) * (switchTime / (followerTime / AssemblyLoader.uiy(187028))) * AssemblyLoader.ccv(187032);
			spellUnitSprite.Cache.localRotation = Quaternion.AngleAxis(angle, new Vector3((float)AssemblyLoader.ccv(187036), (float)AssemblyLoader.ccv(187040), (float)AssemblyLoader.ccv(187044)));
			spellTarget.__n68aa2e2ee5dff96e3355e6c7(deltaTime);
			((JObject)spellUnitSprite).__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(187048), spellTarget.__n4d7b3ef7300acf70c892d832()));
			// When the spell motion reports it is finished, the field is cleared first, then the
			// sprite's offset and rotation are reset to rest.
			if (spellTarget.__n2f0fd1e89b8de1d57292742e()) {
				spellTarget = null;
				((JObject)spellUnitSprite).__n05565904fe65aa6c49626e54(new Vector2((float)AssemblyLoader.ccv(187052), (float)AssemblyLoader.ccv(187056)));
				spellUnitSprite.Cache.localRotation = Quaternion.identity;
			}
			// Added after the finished check, so the finishing frame still counts toward
			// switchTime.
			switchTime += deltaTime;
		}
		if (troopTarget != null) {
			troopTarget.__n68aa2e2ee5dff96e3355e6c7(deltaTime);
			// Every moving character gets the same height from troopTarget plus a fixed lookup
			// offset, so the party rises and falls together.
			DFBoardCharacter[] characters = movingCharacters;
			for (int i = AssemblyLoader.ccv(187060); i < characters.Length; i += AssemblyLoader.ccv(187068)) {
				characters[i].__n98b725727c05e2017c618fcf(troopTarget.__n4d7b3ef7300acf70c892d832() + AssemblyLoader.ccv(187064));
			}
			// Clearing troopTarget and assigning moving here is what lets TargetRoutine leave its
			// waiting state.
			if (troopTarget.__n2f0fd1e89b8de1d57292742e()) {
				troopTarget = null;
				moving = AssemblyLoader.ccv(187072) != 0;
			}
		}
		// Runs on every frame when no motion is active, not only on the frame the last one ends.
		if (spellTarget == null && troopTarget == null) {
			((JObject)this).__nee9040f65c341855e070ff43(AssemblyLoader.ccv(187076) != 0);
		}
	}

	/// <summary>
	/// Returns every pooled object to AnimationLibrary under the same Cache transform and nulls the
	/// fields, so a later Setup requests them all anew.
	/// </summary>
	public virtual void Cleanup()
	{
		int i;
		if (indieTroopFollowers != null) {
			for (i = AssemblyLoader.ccv(187080); i < indieTroopFollowers.Length; i += AssemblyLoader.ccv(187084)) {
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(indieTroopFollowers[i], Cache);
			}
			indieTroopFollowers = null;
		}
		if (indieSpellFollowers != null) {
			for (i = AssemblyLoader.ccv(187088); i < indieSpellFollowers.Length; i += AssemblyLoader.ccv(187092)) {
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(indieSpellFollowers[i], Cache);
			}
			indieSpellFollowers = null;
		}
		// Unity's implicit bool test is false both for null and for a destroyed object, so either
		// case skips the return call.
		if (flyingTroop) {
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(flyingTroop, Cache);
			flyingTroop = null;
		}
		if (flyingSpell) {
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(flyingSpell, Cache);
			flyingSpell = null;
		}
	}

	/// <summary>
	/// Called after a delay set up in FinishArc; it only changes flyingTroop's active state.
	/// </summary>
	internal void ShowHighlight()
	{
		flyingTroop.SetActive(AssemblyLoader.ccv(187096) != 0);
	}

	/// <summary>
	/// Both cursor methods index indieTroopFollowers directly and need Setup to have filled it.
	/// </summary>
	internal void ActivateCursor()
	{
		indieTroopFollowers[AssemblyLoader.ccv(187100)].SetActive(AssemblyLoader.ccv(187104) != 0);
	}

	internal void ActivateCursorTwo()
	{
		indieTroopFollowers[AssemblyLoader.ccv(187108)].SetActive(AssemblyLoader.ccv(187112) != 0);
	}

	/// <summary>
	/// Three-way comparison on diff_: one lookup value when a is greater, another when a is smaller
	/// and a third when they are equal.
	/// </summary>
	private int CompareDiff(CharDiff a, CharDiff b)
	{
		return a.diff_ <= b.diff_ ? (a.diff_ >= b.diff_ ? AssemblyLoader.ccv(187124) : AssemblyLoader.ccv(187120)) : AssemblyLoader.ccv(187116);
	}

	/// <summary>
	/// Pairs a character index with a difference value; duration_ is not set by the constructor and
	/// keeps its default of 0.
	/// </summary>
	[System.Serializable]
	private sealed class CharDiff
	{
		public int index_;
		public float diff_;
		public float duration_;

		public CharDiff(int index, float diff)
		{
			index_ = index;
			diff_ = diff;
		}
	}

	/// <summary>
	/// One instance per TargetRoutine run, shared with the RetreatStep and ArcStep callbacks so
	/// every stage sees the same target, characters and hit value.
	/// </summary>
	[System.Serializable]
	internal sealed class TargetRunData
	{
		internal Vector2 TargetPosition;
		internal DFBoardCharacter[] Characters;
		internal bool UseAltPath;
		internal int HitValue;
		internal Dictionary<string, int> Modifiers;
		internal DFTarget Target;
	}

	/// <summary>
	/// Carries the pause length from AttackRoutine to DelayCallback, which boxes it into
	/// BeginDelay.
	/// </summary>
	[System.Serializable]
	internal sealed class DelayState
	{
		internal float Delay;
	}

	/// <summary>
	/// Shared by DamageAction and AltDamageAction; both read BaseDamage, and each overwrites Damage
	/// with its own scaled value.
	/// </summary>
	[System.Serializable]
	internal sealed class HitData
	{
		internal int BaseDamage;
		internal Dictionary<string, int> ModifiersA;
		internal Dictionary<string, int> ModifiersB;
		internal int Damage;
		internal DFTarget Target;
	}

	/// <summary>
	/// Filled by DamageRoutine and read by SpawnSprite; SpawnSprite writes Marker back so
	/// DamageRoutine can turn it off later.
	/// </summary>
	[System.Serializable]
	internal sealed class SpawnData
	{
		internal DFBoardCharacter[] Characters;
		internal GameObject Marker;
		internal int Index;
		internal bool UseEffects;
		internal DFTarget[] Targets;
		internal int Power;
		internal List<bool> CriticalFlags;
		internal Dictionary<string, int> Modifiers;
	}

	/// <summary>
	/// Passes troopTarget's progress value from StartRetreat to FinishArc, which divides it to get
	/// its tween duration.
	/// </summary>
	[System.Serializable]
	internal sealed class DiffState
	{
		internal float Progress;
	}

	/// <summary>
	/// Callback run when troopTarget fires; it lands the party's hit on the target.
	/// </summary>
	[System.Serializable]
	internal sealed class ArcStep
	{
		internal DiffState State;
		internal TargetRunData Data;
		internal DFPerfectController Controller;

		public ArcStep(DiffState state, TargetRunData data, DFPerfectController controller)
		{
			State = state;
			Data = data;
			Controller = controller;
		}

		/// <summary>
		/// The int argument is required by the callback type but not read.
		/// </summary>
		public void FinishArc(int value)
		{
			// Each character gets a tween whose x is spread by its index b around the target
			// position, so the party lines up side by side instead of stacking.
			for (int b = AssemblyLoader.ccv(187128); b < Data.Characters.Length; b += AssemblyLoader.ccv(187160)) {
				Data.Characters[b].__ncf8435d55f37385edef46d09((float)AssemblyLoader.ccv(187132));
				Data.Characters[b].__n101e92e312f838d36a0367f8(ScriptLoader.cda(8854));
				((JObject)Data.Characters[b]).__n7f5465b4bea12e7c94f8ff2e();
				((JObject)Data.Characters[b]).__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4((float)AssemblyLoader.ccv(187136), (float)AssemblyLoader.ccv(187140), Data.TargetPosition.x - AssemblyLoader.ccv(187144) * (b - AssemblyLoader.ccv(187148)), Data.TargetPosition.y - AssemblyLoader.ccv(187152)), State.Progress / AssemblyLoader.ccv(187156)));
			}
			// The z is taken from the target plus a lookup offset, so the effect is drawn relative
			// to the target's own depth.
			Controller.flyingTroop.transform.localPosition = new Vector3(Data.TargetPosition.x, Data.TargetPosition.y, Data.Target.Cache.localPosition.z + AssemblyLoader.uiy(187164));
			Controller.flyingTroop.SetActive(AssemblyLoader.ccv(187168) != 0);
			Controller.flyingTroop.SetActive(AssemblyLoader.ccv(187172) != 0);
			// ShowHighlight runs after a delay read from a lookup value, through the JObject
			// coroutine helper.
			Controller.StartCoroutine_Auto(((JObject)Controller).__n6e61200f6320e9f257233a7b(AssemblyLoader.uiy(187176), new CompilerGenerated.VoidCallback(Controller.ShowHighlight)));
			// The hit call takes an array of values; here it carries the single HitValue read from
			// the layout when the routine began.
			int[] values = new int[AssemblyLoader.ccv(187180)];
			values[AssemblyLoader.ccv(187184)] = Data.HitValue;
			// Modifiers and UseAltPath come from the shared TargetRunData.
			Data.Target.__n9efced3a20ffc46303cf4c82(values, Data.UseAltPath, ScriptLoader.cda(108696), Data.Modifiers, AssemblyLoader.ccv(187188) != 0, ScriptLoader.cda(9193));
			((JObject)Controller.boardMaster).__ncde0a477c1bd5d1169068fae(new ScaleTween(AssemblyLoader.ccv(187192), AssemblyLoader.uiy(187196)));
			// Passing null to the same method that registered FinishArc removes the callback from
			// troopTarget.
			Controller.troopTarget.__nef6cbd2161eaea7943ce8693((Boo.Lang.ICallable)null);
		}
	}

	/// <summary>
	/// Callback registered on spellTarget by TargetRoutine; it starts the troop motion that ends in
	/// ArcStep.FinishArc.
	/// </summary>
	[System.Serializable]
	internal sealed class RetreatStep
	{
		internal Vector3 Position;
		internal TargetRunData Data;
		internal float Height;
		internal DFPerfectController Controller;

		public RetreatStep(Vector3 position, TargetRunData data, float height, DFPerfectController controller)
		{
			Position = position;
			Data = data;
			Height = height;
			Controller = controller;
		}

		/// <summary>
		/// The int argument is not read; everything comes from the shared Data and the controller.
		/// </summary>
		public void StartRetreat(int value)
		{
			int b;
			// A new DiffState per call, shared only with the ArcStep built at the end.
			DiffState state = new DiffState();
			Controller.flyingSpell.transform.localPosition = new Vector3((float)AssemblyLoader.ccv(187200), (float)AssemblyLoader.ccv(187204), (float)AssemblyLoader.ccv(187208));
			Controller.flyingSpell.SetActive(AssemblyLoader.ccv(187212) != 0);
			Controller.flyingSpell.SetActive(AssemblyLoader.ccv(187216) != 0);
			Data.Target.__nc6ec5f2115913eda9ab851d9((float)AssemblyLoader.ccv(187220));
			// The target's depth is shifted by a lookup offset and written back through a copy, as
			// a localPosition vector has to be assigned whole.
			Height = Data.Target.Cache.localPosition.z - AssemblyLoader.ccv(187224);
			Position = Data.Target.Cache.localPosition;
			Position.z = Height;
			Data.Target.Cache.localPosition = Position;
			// Tint tweens last preHitBlastTime divided by a lookup value, so they scale with the
			// 0.3 seconds set in TargetRoutine.
			for (b = AssemblyLoader.ccv(187228); b < Data.Characters.Length; b += AssemblyLoader.ccv(187260)) {
				((JObject)Data.Characters[b]).__n7f5465b4bea12e7c94f8ff2e();
				((JObject)Data.Characters[b]).__na5d1bfc41f7c667e3904d7c6((float)AssemblyLoader.ccv(187232));
				((JObject)Data.Characters[b]).__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4((float)AssemblyLoader.ccv(187236), (float)AssemblyLoader.ccv(187240), Data.TargetPosition.x + AssemblyLoader.ccv(187244) * (b - AssemblyLoader.ccv(187248)), Data.TargetPosition.y), Controller.preHitBlastTime / AssemblyLoader.ccv(187252)));
				Data.Characters[b].__nc6ec5f2115913eda9ab851d9((float)AssemblyLoader.ccv(187256));
			}
			// Removes this callback from spellTarget so it cannot fire again for the same arc.
			Controller.spellTarget.__nef6cbd2161eaea7943ce8693((Boo.Lang.ICallable)null);
			// troopTarget must exist before Tick's next frame; Tick reads movingCharacters,
			// already set by TargetRoutine, for as long as this motion runs.
			Controller.troopTarget = new MotionModel(Controller.preHitBlastTime, (float)AssemblyLoader.ccv(187264));
			Controller.troopTarget.__n084fed08b978af4d7d196a74(AssemblyLoader.ccv(187268));
			Controller.troopTarget.__nab897fbdedfa502b2d839b6a(AssemblyLoader.uiy(187272));
			Controller.troopTarget.__ne52d9c508c502347344d8c07((float)AssemblyLoader.ccv(187276));
			// Read after the setter calls above, so the progress value reflects the configured
			// motion.
			state.Progress = Controller.troopTarget.__n8f11b05da785e43e713d0377();
			Controller.troopTarget.__nef6cbd2161eaea7943ce8693(new CompilerGenerated.IntCallback2(new ArcStep(state, Data, Controller).FinishArc));
		}
	}

	/// <summary>
	/// Holds the pause length until the delayed call from AttackRoutine fires.
	/// </summary>
	[System.Serializable]
	internal sealed class DelayCallback
	{
		internal DelayState Data;
		internal DFPerfectController Controller;

		public DelayCallback(DelayState data, DFPerfectController controller)
		{
			Data = data;
			Controller = controller;
		}

		public void ResumeDelay()
		{
			// Boxes Delay into BeginDelay; a pause already running makes this call do nothing.
			Controller.BeginDelay(Data.Delay);
		}
	}

	/// <summary>
	/// First of HitRoutine's two strikes, run after a 0.2 second delay.
	/// </summary>
	[System.Serializable]
	internal sealed class DamageAction
	{
		internal HitData Data;
		internal DFPerfectController Controller;

		public DamageAction(HitData data, DFPerfectController controller)
		{
			Data = data;
			Controller = controller;
		}

		/// <summary>
		/// Damage is BaseDamage times a lookup factor, truncated toward zero by the int cast; with
		/// BaseDamage 7 and a factor of 1.5 it would be 10.
		/// </summary>
		public void ApplyDamage()
		{
			// Writes into the shared HitData, which AltDamageAction later overwrites with its own
			// value.
			Data.Damage = (int)(Data.BaseDamage * AssemblyLoader.uiy(187280));
			int[] values = new int[AssemblyLoader.ccv(187284)];
			values[AssemblyLoader.ccv(187288)] = Data.Damage;
			Data.Target.__nab07045648700f5cd9c8e094(ScriptLoader.cda(163222), values, Data.ModifiersA, AssemblyLoader.ccv(187292) != 0, AssemblyLoader.ccv(187296) != 0);
			((JObject)Controller.boardMaster).__ncde0a477c1bd5d1169068fae(new ScaleTween(AssemblyLoader.ccv(187300), AssemblyLoader.uiy(187304)));
		}
	}

	/// <summary>
	/// Second strike; same steps as DamageAction but with its own factor and ModifiersB.
	/// </summary>
	[System.Serializable]
	internal sealed class AltDamageAction
	{
		internal HitData Data;
		internal DFPerfectController Controller;

		public AltDamageAction(HitData data, DFPerfectController controller)
		{
			Data = data;
			Controller = controller;
		}

		public void ApplyAltDamage()
		{
			Data.Damage = (int)(Data.BaseDamage * AssemblyLoader.uiy(187308));
			int[] values = new int[AssemblyLoader.ccv(187312)];
			values[AssemblyLoader.ccv(187316)] = Data.Damage;
			Data.Target.__nab07045648700f5cd9c8e094(ScriptLoader.cda(163222), values, Data.ModifiersB, AssemblyLoader.ccv(187320) != 0, AssemblyLoader.ccv(187324) != 0);
			((JObject)Controller.boardMaster).__ncde0a477c1bd5d1169068fae(new ScaleTween(AssemblyLoader.ccv(187328), AssemblyLoader.uiy(187332)));
		}
	}

	/// <summary>
	/// Spawns the attacker's marker and applies damage to every live target; DamageRoutine runs it
	/// after its wind-up wait.
	/// </summary>
	[System.Serializable]
	internal sealed class SpawnSpriteStep
	{
		internal Vector3 Position;
		internal float Height;
		internal SpawnData Data;
		internal DFPerfectController Controller;

		public SpawnSpriteStep(Vector3 position, float height, SpawnData data, DFPerfectController controller)
		{
			Position = position;
			Height = height;
			Data = data;
			Controller = controller;
		}

		/// <summary>
		/// The Position and Height given to the constructor are overwritten before use.
		/// </summary>
		public void SpawnSprite()
		{
			((JObject)Controller.boardMaster).__n7f5465b4bea12e7c94f8ff2e();
			int a;
			float rate;
			int damage;
			JAnimatedSprite sprite;
			// Without spell followers no marker is placed and Data.Marker stays null, which
			// DamageRoutine checks before turning it off.
			if (Controller.indieSpellFollowers != null) {
				// Index modulo length wraps large indexes: with 3 followers, index 4 uses slot 1.
				Data.Marker = Controller.indieSpellFollowers[Data.Index % Controller.indieSpellFollowers.Length];
				Data.Marker.transform.localPosition = Data.Characters[Data.Index].Cache.localPosition;
				Height = AssemblyLoader.uiy(187336);
				// Position is copied, its z replaced with a lookup depth, and written back,
				// because localPosition must be assigned whole.
				Position = Data.Marker.transform.localPosition;
				Position.z = Height;
				Data.Marker.transform.localPosition = Position;
				Data.Marker.SetActive(AssemblyLoader.ccv(187340) != 0);
				Data.Marker.SetActive(AssemblyLoader.ccv(187344) != 0);
			}
			// Two different audio calls with the same sound id, one after the other.
			DFAudioPlayer.GetInstance().__n4bf5122f344554c53bde2ebb(ScriptLoader.cda(5962));
			DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(5962));
			// CriticalFlags is read by the same index, so it needs at least as many entries as
			// Targets.
			for (a = AssemblyLoader.ccv(187348); a < Data.Targets.Length; a += AssemblyLoader.ccv(187404)) {
				// Targets for which this check returns true are skipped: no damage, no effects.
				if (Data.Targets[a].__n929f712bdbcee4ef549745c0()) {
					continue;
				}
				// rate starts from a lookup value and is multiplied by the GameRules factor only
				// for critical targets; with rate 1, Power 20 and a factor of 2, damage is 40.
				rate = AssemblyLoader.ccv(187352);
				if (Data.CriticalFlags[a]) {
					rate *= GameRules.GetInstance().__n0ce3940bebf2b22a5d2108ec();
				}
				damage = (int)(rate * Data.Power);
				// The effects branch passes raw Power together with the critical flag; the plain
				// branch passes the computed damage.
				if (Data.UseEffects) {
					sprite = Data.Targets[a].__neba41de69440835e38df58a0();
					((JObject)sprite).__ncde0a477c1bd5d1169068fae(new StepTween(AssemblyLoader.ccv(187356), AssemblyLoader.uiy(187360)));
					((JObject)sprite).__ncde0a477c1bd5d1169068fae(new PathTween((float)AssemblyLoader.ccv(187364), (float)AssemblyLoader.ccv(187368), (float)AssemblyLoader.ccv(187372)));
					int[] values = new int[AssemblyLoader.ccv(187376)];
					values[AssemblyLoader.ccv(187380)] = Data.Power;
					// Uses the same hit call as FinishArc, with the string id also used by
					// DamageAction.
					Data.Targets[a].__n9efced3a20ffc46303cf4c82(values, Data.CriticalFlags[a], ScriptLoader.cda(163222), Data.Modifiers, AssemblyLoader.ccv(187384) != 0, ScriptLoader.cda(9193));
				} else {
					int[] values = new int[AssemblyLoader.ccv(187388)];
					values[AssemblyLoader.ccv(187392)] = damage;
					Data.Targets[a].__nab07045648700f5cd9c8e094(ScriptLoader.cda(163222), values, Data.Modifiers, AssemblyLoader.ccv(187396) != 0, AssemblyLoader.ccv(187400) != 0);
				}
			}
			// The timer entry is queued once per call, not once per target.
			if (Data.UseEffects) {
				TimerQueue.GetInstance().__nef6cbd2161eaea7943ce8693(AssemblyLoader.uiy(187408), ScriptLoader.cda(209153), AssemblyLoader.ccv(187412) != 0);
			}
			// Indexes the full character list from GetAllCharacters with the attacker index, so
			// that index must be in range.
			Data.Characters[Data.Index].__n835caae41adc78fb8fd05768();
			((JObject)Data.Characters[Data.Index]).__nf4078feff3099697b696ac32((float)AssemblyLoader.ccv(187416));
			((JObject)Controller.boardMaster).__ncde0a477c1bd5d1169068fae(new ScaleTween(AssemblyLoader.ccv(187420), AssemblyLoader.uiy(187424)));
		}
	}

	[System.Serializable]
	internal sealed partial class TargetRoutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget Target;
		internal DFPerfectController Controller;

		/// <summary>
		/// Stores the arguments; GetEnumerator copies them into a fresh state object for each run.
		/// </summary>
		public TargetRoutine(DFTarget target, DFPerfectController controller)
		{
			Target = target;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new TargetRoutineState(Target, Controller);
		}

		[System.Serializable]
		internal sealed partial class TargetRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal float Timer;
			internal PlayerStats Sequencer;
			internal Vector4[] Colors;
			internal float Alpha;
			internal int Step;
			internal float Elapsed;
			internal int Count;
			internal Vector2 StartPos;
			internal float Length;
			internal Vector2 EndPos;
			internal DFBoardCharacter Character;
			internal float Speed;
			internal Vector3 Origin;
			internal float Offset;
			internal Vector3 Destination;
			internal TargetRunData Data;
			internal DFTarget Target;
			internal DFPerfectController Controller;

			public TargetRoutineState(DFTarget target, DFPerfectController controller)
			{
				Target = target;
				Controller = controller;
			}

			/// <summary>
			/// The target is thrown up and spun; when it lands, StartRetreat sends the party at it and
			/// FinishArc lands the hit. Once Tick ends the move, each character walks back to where
			/// it stood.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					// The layout gives the hit value; the characters and the target position are
					// captured once and shared through Data.
					Sequencer = Controller.boardMaster.GetActiveLayout();
					Data = new TargetRunData();
					Data.Target = Target;
					Data.Characters = Controller.boardMaster.GetActiveCharacters();
					Data.TargetPosition = Target.GetLocalPosition();
					Data.HitValue = Sequencer.__n873003201bf934ec46e1bb3e();
					// Each character's layout position is saved before the arc so state 1 can send
					// it back; z and w hold the 2D position used by MoveCharacterRoutine.
					Colors = new Vector4[Data.Characters.Length];
					for (Step = 0; Step < Colors.Length; Step++) {
						Colors[Step] = Data.Characters[Step].GetLayoutPosition();
					}
					// Tick lifts these characters while troopTarget runs.
					Controller.movingCharacters = Data.Characters;
					Controller.spellUnitSprite = Target.__neba41de69440835e38df58a0();
					Controller.switchTime = 0f;
					Controller.followerTime = 0.5f;
					Controller.preHitBlastTime = 0.3f;
					// The spell arc lasts followerTime; Tick advances it and spins the target's
					// sprite.
					Controller.spellTarget = new MotionModel(4f, Controller.followerTime, 0f, true);
					// When spellTarget fires this callback, StartRetreat creates troopTarget,
					// which in turn calls FinishArc.
					Controller.spellTarget.__nef6cbd2161eaea7943ce8693(new CompilerGenerated.IntCallback2(new RetreatStep(Vector3.zero, Data, 0f, Controller).StartRetreat));
					// moving stays true until Tick sees troopTarget finish.
					Controller.moving = true;
					((JObject)Controller).__nee9040f65c341855e070ff43(true);
					return Yield(1, null);
				case 1:
					// Waits one frame at a time until Tick changes moving.
					if (Controller.moving) {
						return Yield(1, null);
					}
					// All characters return over the same 0.3 seconds, so the routine waits on the
					// last one started.
					Coroutine last = null;
					for (Step = 0; Step < Data.Characters.Length; Step++) {
						last = Controller.StartCoroutine_Auto(Controller.MoveCharacterRoutine(Data.Characters[Step], Target, 0.3f, new Vector2(Colors[Step].z, Colors[Step].w)));
					}
					// State 2 has no case, so the next MoveNext ends the routine.
					return Yield(2, last);
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class MoveCharacterRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFBoardCharacter Character;
		internal DFTarget Target;
		internal float Duration;
		internal Vector2 Destination;
		internal DFPerfectController Controller;

		public MoveCharacterRoutine2(DFBoardCharacter boardCharacter, DFTarget toTarget, float pd, Vector2 oldPosition, DFPerfectController controller)
		{
			Character = boardCharacter;
			Target = toTarget;
			Duration = pd;
			Destination = oldPosition;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new MoveCharacterRoutineState(Character, Target, Duration, Destination, Controller);
		}

		[System.Serializable]
		internal sealed partial class MoveCharacterRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal Vector2 StartPos;
			internal Vector2 Current;
			internal float Timer;
			internal float Angle;
			internal float Speed;
			internal MotionModel Tween;
			internal Vector2 Position;
			internal float Elapsed;
			internal float Remaining;
			internal DFBoardCharacter Character;
			internal DFTarget Target;
			internal float Duration;
			internal Vector2 Destination;
			internal DFPerfectController Controller;

			public MoveCharacterRoutineState(DFBoardCharacter boardCharacter, DFTarget toTarget, float pd, Vector2 oldPosition, DFPerfectController controller)
			{
				Character = boardCharacter;
				Target = toTarget;
				Duration = pd;
				Destination = oldPosition;
				Controller = controller;
			}

			/// <summary>
			/// Walks the character from where it is placed to Destination in Duration seconds, with a
			/// hop that lands as it arrives.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					// Starting point is read from the layout position's z and w, the pair
					// TargetRoutine saved.
					StartPos = new Vector2(Character.GetLayoutPosition().z, Character.GetLayoutPosition().w);
					Tween = new MotionModel(2f, Duration, 0f, true);
					Elapsed = 0f;
					return Yield(1, null);
				case 1:
					Elapsed += Time.deltaTime;
					// Clamped so the character stops exactly on Destination: with Duration 0.3,
					// after 0.15 seconds Timer is 0.5 and the character is halfway.
					Timer = Elapsed < Duration ? Elapsed / Duration : 1f;
					Current = StartPos + (Destination - StartPos) * Timer;
					Character.SetPosition(new Vector4(Character.GetLayoutPosition().x, Character.GetLayoutPosition().y, Current.x, Current.y));
					Tween.Update(Time.deltaTime);
					// The hop height from the MotionModel is applied separately from the flat
					// path.
					Character.__n98b725727c05e2017c618fcf(Tween.GetHeight());
					// Ends on the frame Timer reaches 1, with the character already at
					// Destination.
					if (Timer < 1f) {
						return Yield(1, null);
					}
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class AttackRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget Target;
		internal DFPerfectController Controller;

		public AttackRoutine2(DFTarget t, DFPerfectController controller)
		{
			Target = t;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new AttackRoutineState(Target, Controller);
		}

		[System.Serializable]
		internal sealed partial class AttackRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal DFBoardCharacter[] Characters;
			internal PlayerStats Sequencer;
			internal bool UseEffects;
			internal Vector4[] Colors;
			internal int Index;
			internal Dictionary<string, int> ModifiersA;
			internal int Damage;
			internal Dictionary<string, int> ModifiersB;
			internal string Key;
			internal int Count;
			internal int Total;
			internal int Current;
			internal string[] Keys;
			internal int Cursor;
			internal DelayState Data;
			internal DFTarget Target;
			internal DFPerfectController Controller;

			public AttackRoutineState(DFTarget t, DFPerfectController controller)
			{
				Target = t;
				Controller = controller;
			}

			/// <summary>
			/// The party strikes the target with its attack; after a short wait DelayCallback starts
			/// the pause (DelayRoutine), and the attack ends when the pause does.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					// Damage here is the layout's attack value, sent to the target as a
					// one-element array.
					Sequencer = Controller.boardMaster.GetActiveLayout();
					Characters = Controller.boardMaster.GetActiveCharacters();
					Damage = Sequencer.__n873003201bf934ec46e1bb3e();
					// Every active character plays its highlight before the hit is applied.
					for (Index = 0; Index < Characters.Length; Index++) {
						Characters[Index].PlayHighlight();
					}
					Target.__n9efced3a20ffc46303cf4c82(new int[] { Damage }, false, null, ModifiersA, true);
					Data = new DelayState();
					Data.Delay = 0.3f;
					// Waits for the delayed call that hands the 0.3 second pause to BeginDelay.
					return Yield(1, Controller.StartCoroutine_Auto(((JObject)Controller).__n6e61200f6320e9f257233a7b(0.1f, new CompilerGenerated.VoidCallback(new DelayCallback(Data, Controller).ResumeDelay))));
				case 1:
					// Stays in state 1 while BeginDelay's pause is running; DelayRoutine clears
					// the flag when done.
					if (Controller.delayStarted) {
						return Yield(1, null);
					}
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class DelayRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal float Delay;
		internal DFPerfectController Controller;

		public DelayRoutine2(float pd, DFPerfectController controller)
		{
			Delay = pd;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new DelayRoutineState(Delay, Controller);
		}

		[System.Serializable]
		internal sealed partial class DelayRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal float Timer;
			internal float Elapsed;
			internal float Delay;
			internal DFPerfectController Controller;

			public DelayRoutineState(float pd, DFPerfectController controller)
			{
				Delay = pd;
				Controller = controller;
			}

			/// <summary>
			/// Waits Delay seconds, then lets BeginDelay start another pause.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					// Elapsed is reset before the first wait so a reused value cannot shorten the
					// pause.
					Elapsed = 0f;
					return Yield(1, null);
				case 1:
					Elapsed += Time.deltaTime;
					if (Elapsed < Delay) {
						return Yield(1, null);
					}
					// Clearing the flag ends AttackRoutine's wait and lets BeginDelay start a new
					// pause.
					Controller.delayStarted = false;
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class MultiTargetRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget[] Targets;
		internal DFPerfectController Controller;

		public MultiTargetRoutine2(DFTarget[] targets, DFPerfectController controller)
		{
			Targets = targets;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new MultiTargetRoutineState(Targets, Controller);
		}

		[System.Serializable]
		internal sealed partial class MultiTargetRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal PlayerStats Sequencer;
			internal int Index;
			internal Dictionary<string, int> Modifiers;
			internal DFBoardCharacter[] Characters;
			internal int Damage;
			internal int Count;
			internal int Power;
			internal bool UseEffects;
			internal DFTarget[] Targets;
			internal DFPerfectController Controller;

			public MultiTargetRoutineState(DFTarget[] targets, DFPerfectController controller)
			{
				Targets = targets;
				Controller = controller;
			}

			/// <summary>
			/// The party's leader uses its skill on each target in turn, each with its own critical
			/// roll.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					Sequencer = Controller.boardMaster.GetActiveLayout();
					// The leader's index chooses which character and follower act in each
					// SkillRoutine.
					Index = Sequencer.GetLeaderIndex();
					Power = Sequencer.__n873003201bf934ec46e1bb3e();
					Count = 0;
					// Falls straight into state 1 so the first target starts on the same frame.
					goto case 1;
				case 1:
					// Count is advanced before starting, so Targets[Count - 1] is the target for
					// this step; with 3 targets the routine yields 3 times, then ends.
					if (Count < Targets.Length) {
						Count++;
						// Random.value is compared with the critical bonus for each target
						// separately: with a bonus of 0.25 about one target in four is critical.
						return Yield(1, Controller.StartCoroutine_Auto(Controller.SkillRoutine(Targets[Count - 1], Index, UseEffects, Power, Random.value < Sequencer.GetCriticalBonus(), Modifiers)));
					}
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class HitRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget Target;
		internal DFPerfectController Controller;

		public HitRoutine2(DFTarget t, DFPerfectController controller)
		{
			Target = t;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new HitRoutineState(Target, Controller);
		}

		[System.Serializable]
		internal sealed partial class HitRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal PlayerStats Sequencer;
			internal int Index;
			internal Dictionary<string, int> Modifiers;
			internal DFBoardCharacter[] Characters;
			internal bool UseEffects;
			internal string Key;
			internal string Label;
			internal int Count;
			internal string[] Keys;
			internal int Cursor;
			internal int Total;
			internal string[] Labels;
			internal int Step;
			internal HitData Data;
			internal DFTarget Target;
			internal DFPerfectController Controller;

			public HitRoutineState(DFTarget t, DFPerfectController controller)
			{
				Target = t;
				Controller = controller;
			}

			/// <summary>
			/// The party's attack lands on the target twice: DamageAction, then AltDamageAction, each
			/// after a short wait.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					Sequencer = Controller.boardMaster.GetActiveLayout();
					Data = new HitData();
					Data.Target = Target;
					// Both strikes scale the same BaseDamage, so the second does not build on the
					// first.
					Data.BaseDamage = Sequencer.__n873003201bf934ec46e1bb3e();
					// Yielding the started coroutine makes the second strike wait until the first
					// delayed call has run.
					return Yield(1, Controller.StartCoroutine_Auto(((JObject)Controller).__n6e61200f6320e9f257233a7b(0.2f, new CompilerGenerated.VoidCallback(new DamageAction(Data, Controller).ApplyDamage))));
				case 1:
					return Yield(2, Controller.StartCoroutine_Auto(((JObject)Controller).__n6e61200f6320e9f257233a7b(0.2f, new CompilerGenerated.VoidCallback(new AltDamageAction(Data, Controller).ApplyAltDamage))));
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class SkillRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget Target;
		internal int Damage;
		internal bool UseEffects;
		internal int Power;
		internal bool IsCritical;
		internal Dictionary<string, int> Modifiers;
		internal DFPerfectController Controller;

		public SkillRoutine2(DFTarget t, int number, bool dwsq, int dw, bool dr, Dictionary<string, int> d, DFPerfectController controller)
		{
			Target = t;
			Damage = number;
			UseEffects = dwsq;
			Power = dw;
			IsCritical = dr;
			Modifiers = d;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SkillRoutineState(Target, Damage, UseEffects, Power, IsCritical, Modifiers, Controller);
		}

		[System.Serializable]
		internal sealed partial class SkillRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal DFTarget Target;
			internal int Damage;
			internal bool UseEffects;
			internal int Power;
			internal bool IsCritical;
			internal Dictionary<string, int> Modifiers;
			internal DFPerfectController Controller;

			public SkillRoutineState(DFTarget t, int number, bool dwsq, int dw, bool dr, Dictionary<string, int> d, DFPerfectController controller)
			{
				Target = t;
				Damage = number;
				UseEffects = dwsq;
				Power = dw;
				IsCritical = dr;
				Modifiers = d;
				Controller = controller;
			}

			/// <summary>
			/// The character at index Damage hits the one target (DamageRoutine), then its marker is
			/// shown on the target (RetreatRoutine).
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					// A one-element target array and critical list make DamageRoutine treat this
					// single target like a group of one.
					return Yield(1, Controller.StartCoroutine_Auto(Controller.DamageRoutine(Damage, UseEffects, new DFTarget[] { Target }, Power, new List<bool> { IsCritical }, Modifiers)));
				case 1:
					// Starts only after DamageRoutine has finished, so the follower appears after
					// the hit.
					return Yield(2, Controller.StartCoroutine_Auto(Controller.RetreatRoutine(Damage, Target)));
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class MultiHitRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget[] Targets;
		internal DFPerfectController Controller;

		public MultiHitRoutine2(DFTarget[] targets, DFPerfectController controller)
		{
			Targets = targets;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new MultiHitRoutineState(Targets, Controller);
		}

		[System.Serializable]
		internal sealed partial class MultiHitRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal PlayerStats Sequencer;
			internal DFBoardCharacter[] Characters;
			internal int Index;
			internal Dictionary<string, int> Modifiers;
			internal int Damage;
			internal int Count;
			internal int Power;
			internal List<bool> Criticals;
			internal bool UseEffects;
			internal int Cursor;
			internal int Total;
			internal PathTween Effect;
			internal int Current;
			internal int Step;
			internal Dictionary<string, int> ModifiersB;
			internal string Key;
			internal int Length;
			internal string[] Keys;
			internal int Position;
			internal DFTarget[] Targets;
			internal DFPerfectController Controller;

			public MultiHitRoutineState(DFTarget[] targets, DFPerfectController controller)
			{
				Targets = targets;
				Controller = controller;
			}

			/// <summary>
			/// The party's leader hits every target at once (DamageRoutine), each with its own
			/// critical roll.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					Sequencer = Controller.boardMaster.GetActiveLayout();
					Index = Sequencer.GetLeaderIndex();
					Power = Sequencer.__n873003201bf934ec46e1bb3e();
					Criticals = new List<bool>();
					// One critical roll per target, in target order, to match the index
					// SpawnSprite reads.
					for (Cursor = 0; Cursor < Targets.Length; Cursor++) {
						Criticals.Add(Random.value < Sequencer.GetCriticalBonus());
					}
					// All targets are hit in one SpawnSprite call, unlike MultiTargetRoutine which
					// hits them one after another.
					return Yield(1, Controller.StartCoroutine_Auto(Controller.DamageRoutine(Index, UseEffects, Targets, Power, Criticals, Modifiers)));
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class DamageRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal int Damage;
		internal bool UseEffects;
		internal DFTarget[] Targets;
		internal int Power;
		internal List<bool> Criticals;
		internal Dictionary<string, int> Modifiers;
		internal DFPerfectController Controller;

		public DamageRoutine2(int number, bool dr, DFTarget[] targets, int dw, List<bool> winners, Dictionary<string, int> d, DFPerfectController controller)
		{
			Damage = number;
			UseEffects = dr;
			Targets = targets;
			Power = dw;
			Criticals = winners;
			Modifiers = d;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new DamageRoutineState(Damage, UseEffects, Targets, Power, Criticals, Modifiers, Controller);
		}

		[System.Serializable]
		internal sealed partial class DamageRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal PathTween Effect;
			internal float Timer;
			internal float Elapsed;
			internal Vector3 Position;
			internal SpawnData Data;
			internal int Damage;
			internal bool UseEffects;
			internal DFTarget[] Targets;
			internal int Power;
			internal List<bool> Criticals;
			internal Dictionary<string, int> Modifiers;
			internal DFPerfectController Controller;

			public DamageRoutineState(int number, bool dr, DFTarget[] targets, int dw, List<bool> winners, Dictionary<string, int> d, DFPerfectController controller)
			{
				Damage = number;
				UseEffects = dr;
				Targets = targets;
				Power = dw;
				Criticals = winners;
				Modifiers = d;
				Controller = controller;
			}

			/// <summary>
			/// After a wind-up the attacker's marker is spawned and the targets are hit (SpawnSprite);
			/// the marker goes off after the same time.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					Data = new SpawnData();
					// Uses the full character list, so Index must be valid against
					// GetAllCharacters rather than the active characters.
					Data.Characters = Controller.boardMaster.GetAllCharacters();
					Data.Index = Damage;
					Data.UseEffects = UseEffects;
					Data.Targets = Targets;
					Data.Power = Power;
					Data.CriticalFlags = Criticals;
					Data.Modifiers = Modifiers;
					// The same 0.3 seconds is used both for the wind-up and for how long the
					// marker stays.
					Timer = 0.3f;
					Elapsed = 0f;
					return Yield(1, null);
				case 1:
					Elapsed += Time.deltaTime;
					if (Elapsed < Timer) {
						return Yield(1, null);
					}
					// Position is passed at its default value; SpawnSprite sets its own before
					// using it.
					new SpawnSpriteStep(Position, 0f, Data, Controller).SpawnSprite();
					Elapsed = 0f;
					return Yield(2, null);
				case 2:
					Elapsed += Time.deltaTime;
					if (Elapsed < Timer) {
						return Yield(2, null);
					}
					// Checked with Unity's implicit bool because Marker stays null when no spell
					// followers exist.
					if (Data.Marker) {
						Data.Marker.SetActive(false);
					}
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class EffectRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget Target;
		internal DFPerfectController Controller;

		public EffectRoutine2(DFTarget t, DFPerfectController controller)
		{
			Target = t;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new EffectRoutineState(Target, Controller);
		}

		[System.Serializable]
		internal sealed partial class EffectRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal PlayerStats Sequencer;
			internal bool UseEffects;
			internal int Index;
			internal Dictionary<string, int> Modifiers;
			internal DFBoardCharacter[] Characters;
			internal Vector4[] Colors;
			internal int Count;
			internal float Alpha;
			internal float StartX;
			internal float StartY;
			internal float StartZ;
			internal float Scale;
			internal float Rotation;
			internal int Step;
			internal int Total;
			internal float Offset;
			internal float Speed;
			internal float Timer;
			internal float Elapsed;
			internal float Duration;
			internal float Remaining;
			internal MotionModel Tween;
			internal float Angle;
			internal float Distance;
			internal float Ratio;
			internal Vector2 Position;
			internal string Key;
			internal float Delay;
			internal Dictionary<string, int> Modifiers2;
			internal string Label;
			internal int Cursor;
			internal string[] Labels;
			internal int Phase;
			internal DFTarget Target;
			internal DFPerfectController Controller;

			public EffectRoutineState(DFTarget t, DFPerfectController controller)
			{
				Target = t;
				Controller = controller;
			}

			/// <summary>
			/// The flying troop sprite arcs from where it is to the target in Duration seconds, then
			/// goes off.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					StartX = Controller.flyingTroop.transform.localPosition.x;
					StartY = Controller.flyingTroop.transform.localPosition.y;
					// The depth is fixed at the target's z minus 1 for the whole flight, while x
					// and y move.
					StartZ = Target.Cache.localPosition.z - 1f;
					Position = Target.GetLocalPosition();
					Duration = 0.5f;
					Tween = new MotionModel(4f, Duration, 0f, true);
					Elapsed = 0f;
					Controller.flyingTroop.SetActive(true);
					return Yield(1, null);
				case 1:
					Elapsed += Time.deltaTime;
					// Clamped ratio: with Duration 0.5, after 0.25 seconds the sprite is halfway
					// along the line, raised by the MotionModel height.
					Ratio = Elapsed < Duration ? Elapsed / Duration : 1f;
					Tween.Update(Time.deltaTime);
					Controller.flyingTroop.transform.localPosition = new Vector3(StartX + (Position.x - StartX) * Ratio, StartY + (Position.y - StartY) * Ratio + Tween.GetHeight(), StartZ);
					if (Ratio < 1f) {
						return Yield(1, null);
					}
					// Turned off on the frame it reaches the target.
					Controller.flyingTroop.SetActive(false);
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class RetreatRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal int Damage;
		internal DFTarget Target;
		internal DFPerfectController Controller;

		public RetreatRoutine2(int number, DFTarget t, DFPerfectController controller)
		{
			Damage = number;
			Target = t;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new RetreatRoutineState(Damage, Target, Controller);
		}

		[System.Serializable]
		internal sealed partial class RetreatRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal GameObject Marker;
			internal float Timer;
			internal Vector3 Position;
			internal int Index;
			internal DFTarget Target;
			internal DFPerfectController Controller;

			public RetreatRoutineState(int number, DFTarget t, DFPerfectController controller)
			{
				Index = number;
				Target = t;
				Controller = controller;
			}

			/// <summary>
			/// Shows the troop follower of index Index on the target for a moment.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					// The modulo throws if the follower array is empty and the access fails if
					// Cleanup has nulled it, so Setup must have run.
					Marker = Controller.indieTroopFollowers[Index % Controller.indieTroopFollowers.Length];
					Position = Target.Cache.localPosition;
					// The follower is placed one unit lower in z than the target.
					Position.z -= 1f;
					Marker.transform.localPosition = Position;
					Marker.SetActive(true);
					Timer = 0.3f;
					return Yield(1, null);
				case 1:
					// Counts down from 0.3; the follower is hidden on the first frame the timer
					// reaches zero or below.
					Timer -= Time.deltaTime;
					if (Timer > 0f) {
						return Yield(1, null);
					}
					Marker.SetActive(false);
					break;
				}
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class PartySkillRoutine2 : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget[] Targets;
		internal DFPerfectController Controller;

		public PartySkillRoutine2(DFTarget[] targets, DFPerfectController controller)
		{
			Targets = targets;
			Controller = controller;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new PartySkillRoutineState(Targets, Controller);
		}

		[System.Serializable]
		internal sealed partial class PartySkillRoutineState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal int State;
			internal bool UseEffects;
			internal PlayerStats Sequencer;
			internal int Damage;
			internal Dictionary<string, int> Modifiers;
			internal DFPartySkill Skill;
			internal int Power;
			internal int[] Values;
			internal int Index;
			internal Dictionary<string, int> ModifiersB;
			internal string Key;
			internal List<bool> Criticals;
			internal bool IsCritical;
			internal int Count;
			internal string[] Keys;
			internal int Cursor;
			internal DFTarget[] Targets;
			internal DFPerfectController Controller;

			public PartySkillRoutineState(DFTarget[] targets, DFPerfectController controller)
			{
				Targets = targets;
				Controller = controller;
			}

			/// <summary>
			/// The party skill hits the targets with the party's attack, each with its own critical
			/// roll (DFPartySkill.RunTargetRoutine).
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state) {
				case 0:
					Sequencer = Controller.boardMaster.GetActiveLayout();
					Skill = Controller.boardMaster.GetPartySkill();
					// Power is wrapped into a one-element values array for the skill.
					Power = Sequencer.__n873003201bf934ec46e1bb3e();
					Values = new int[] { Power };
					Criticals = new List<bool>();
					// One critical roll per target, same rule as MultiHitRoutine.
					for (Cursor = 0; Cursor < Targets.Length; Cursor++) {
						Criticals.Add(Random.value < Sequencer.GetCriticalBonus());
					}
					// The routine ends after waiting for the skill's own target routine to finish.
					return Yield(1, Controller.StartCoroutine_Auto(Skill.RunTargetRoutine(Targets, Values, Modifiers, Criticals)));
				}
				return false;
			}
		}
	}
}
