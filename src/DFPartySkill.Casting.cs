/*
 * Manages pooled effect objects, sound cues and damage delivery for one party skill. Each Prepare
 * method fetches an object from AnimationLibrary through the shared Cache, but only while its
 * field is empty, and sets its active state from an AssemblyLoader.ccv flag compared with zero.
 * The matching Release method hands the object back with the same Cache and clears the field so
 * the next Prepare fetches again. The Run methods build small routine objects whose enumerators
 * the caller drives as coroutines, most of them showing one held effect on a character through
 * ShowEffectsOn. The Apply methods and StartHitSequence compute amounts from the actor and pass
 * them to board targets, and the nested holder classes carry a target or amount into the callbacks
 * that deliver them later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Core;

public partial class DFPartySkill : JObject
{
	/// <summary>
	/// The early return keeps one instance per skill, so calling Prepare twice does not fetch a
	/// second object from the pool.
	/// </summary>
	public virtual void PrepareCastEffect()
	{
		// Unity's bool conversion on a GameObject is false both for null and for a destroyed
		// object, so a destroyed effect is fetched again here instead of being reused.
		if (castEffect)
		{
			return;
		}
		castEffect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(110339), Cache);
		castEffect.SetActive(AssemblyLoader.ccv(168488) != 0);
	}

	/// <summary>
	/// GetEnumerator is called at once, and CastRoutine reads owner.castEffect at that moment.
	/// PrepareCastEffect therefore has to run before this call, not merely before the coroutine
	/// starts, or the routine receives whatever the field held at that time.
	/// </summary>
	public virtual IEnumerator RunCastRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new CastRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// The object goes back with the same Cache it came from, and the field is cleared so a later
	/// Prepare fetches afresh. A second call finds the field empty and does nothing.
	/// </summary>
	public virtual void ReleaseCastEffect()
	{
		if (castEffect)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(castEffect, Cache);
			castEffect = null;
		}
	}

	/// <summary>
	/// The hit effect is kept in cooldownText, and that field is what HitRoutine shows. The name of
	/// the field does not match its use, so search by field when changing either side.
	/// </summary>
	public virtual void PrepareHitEffect()
	{
		if (cooldownText)
		{
			return;
		}
		// As with the other Prepare methods, the object's active state comes from a ccv flag
		// compared with zero, not from a literal.
		cooldownText = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(110356), Cache);
		cooldownText.SetActive(AssemblyLoader.ccv(168492) != 0);
	}

	/// <summary>
	/// Reads cooldownText when this is called, so PrepareHitEffect must come first.
	/// </summary>
	public virtual IEnumerator __ndbe00abb6f356d7c8613bad5(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new HitRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// Clears cooldownText after returning it to the pool, which re-arms PrepareHitEffect.
	/// </summary>
	public virtual void ReleaseHitEffect()
	{
		if (cooldownText)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(cooldownText, Cache);
			cooldownText = null;
		}
	}

	/// <summary>
	/// Fills followEffect, which RunFollowRoutine shows and ReleaseFollowEffect returns to the
	/// pool.
	/// </summary>
	public virtual void __ne6482ebe1dfe259ba5fead56()
	{
		if (followEffect)
		{
			return;
		}
		followEffect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(110432), Cache);
		followEffect.SetActive(AssemblyLoader.ccv(168496) != 0);
	}

	public virtual IEnumerator RunFollowRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new FollowRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	public virtual void ReleaseFollowEffect()
	{
		if (followEffect)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(followEffect, Cache);
			followEffect = null;
		}
	}

	/// <summary>
	/// The guard effect is held in flashObject, which SetFlashVisible also toggles. Showing the
	/// guard and flashing therefore act on the same object.
	/// </summary>
	public virtual void PrepareGuardEffect()
	{
		if (flashObject)
		{
			return;
		}
		flashObject = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(110954), Cache);
		flashObject.SetActive(AssemblyLoader.ccv(168500) != 0);
	}

	/// <summary>
	/// The guard routine reads flashObject at call time, so PrepareGuardEffect has to run before
	/// it.
	/// </summary>
	private IEnumerator RunGuardRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new GuardRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	private void ReleaseGuardEffect()
	{
		if (flashObject)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(flashObject, Cache);
			flashObject = null;
		}
	}

	/// <summary>
	/// The shield effect is kept in arrowFrame and shown by ShieldRoutine.
	/// </summary>
	public virtual void PrepareShieldEffect()
	{
		if (arrowFrame)
		{
			return;
		}
		arrowFrame = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(110902), Cache);
		arrowFrame.SetActive(AssemblyLoader.ccv(168504) != 0);
	}

	private IEnumerator RunShieldRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new ShieldRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	private void ReleaseShieldEffect()
	{
		if (arrowFrame)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(arrowFrame, Cache);
			arrowFrame = null;
		}
	}

	/// <summary>
	/// The aura effect is kept in arrowObject and shown by AuraRoutine.
	/// </summary>
	public virtual void PrepareAuraEffect()
	{
		if (arrowObject)
		{
			return;
		}
		arrowObject = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(110844), Cache);
		arrowObject.SetActive(AssemblyLoader.ccv(168508) != 0);
	}

	private IEnumerator RunAuraRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new AuraRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// Every target receives the same amounts array and the same stats dictionary. The flags list
	/// decides per index whether a hit is critical.
	/// </summary>
	public virtual IEnumerator RunTargetRoutine(DFTarget[] targets, int[] amounts, Dictionary<string, int> stats, List<bool> flags)
	{
		return new TargetRoutine(targets, amounts, stats, flags, this).GetEnumerator();
	}

	/// <summary>
	/// Index selects which sprite in the list is shown for the hit. When amounts is null, the
	/// single amount is used instead.
	/// </summary>
	private IEnumerator RunDamageRoutine(DFTarget target, int amount, int index, List<JAnimatedSprite> sprites, int[] amounts, Dictionary<string, int> stats, bool flag)
	{
		return new DamageRoutine(target, amount, index, sprites, amounts, stats, flag, this).GetEnumerator();
	}

	private IEnumerator RunFinishRoutine()
	{
		return new FinishRoutine(this).GetEnumerator();
	}

	/// <summary>
	/// Looks up CurveData by name and reads up to two optional string entries from its dictionary.
	/// One names an object to fetch and keep in objectsByName; the other names an audio clip that
	/// is appended to clips. The collections and animations lists are not touched here, and null
	/// data or a null dictionary returns without any change.
	/// </summary>
	public virtual void LoadSpriteAssets(string name, List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations, List<AudioClip> clips)
	{
		CurveData data = GameDataCache.GetInstance().__n21fd949f7935c73e159508bb(name);
		// Casting to object compares the reference itself, so no overloaded equality on CurveData
		// takes part in the null check.
		if ((object)data == null)
		{
			return;
		}
		Dictionary<string, object> values = data.__ne52d9c508c502347344d8c07();
		if ((object)values == null)
		{
			return;
		}
		if (values.ContainsKey(ScriptLoader.cda(204410)))
		{
			// The map is created lazily on first use. ReleaseCachedObjects sets it back to null,
			// and the next load builds a new one.
			if ((object)objectsByName == null)
			{
				objectsByName = new Dictionary<string, GameObject>();
			}
			string temp = values[ScriptLoader.cda(204410)] as string;
			// Names already loaded are skipped, so each object name is fetched only once until
			// ReleaseCachedObjects runs.
			if (false == objectsByName.ContainsKey(temp))
			{
				AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(temp);
				GameObject go = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(temp, Cache);
				if (go)
				{
					go.SetActive(AssemblyLoader.ccv(168512) != 0);
					// Only objects that were actually fetched are stored. After a failed fetch the
					// name stays absent, so a later call tries again.
					objectsByName[temp] = go;
				}
				else
				{
					// The log message ends with the object name that could not be fetched.
					Debug.LogError(ScriptLoader.cda(204433) + temp);
				}
			}
		}
		if (values.ContainsKey(ScriptLoader.cda(204470)))
		{
			// Unlike the objects, clips are not deduplicated: each call that finds this key adds
			// one more entry to the caller's list.
			string temp = values[ScriptLoader.cda(204470)] as string;
			AnimationLibrary.GetInstance().__n88a570240d07fd1ed883b7b9(temp);
			clips.Add(AnimationLibrary.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(temp));
		}
	}

	/// <summary>
	/// Picks one of eight handler methods by the string stored under a fixed key in the actor's
	/// data, and returns that handler's result. Missing data, a missing dictionary, a missing key,
	/// a non-string value and an unmatched string all fall back to __n490df6ab40792d35877d534b,
	/// which also handles one explicit match.
	/// </summary>
	public virtual bool ResolveVariant(LevelRecord actor)
	{
		CurveData data = actor.__n8655173af1ec080de2dae0c6();
		if (null == data)
		{
			return __n490df6ab40792d35877d534b(actor);
		}
		Dictionary<string, object> values = data.__ne52d9c508c502347344d8c07();
		if (null == values)
		{
			return __n490df6ab40792d35877d534b(actor);
		}
		// temp stays null when the key is absent or its value is not a string, and then falls
		// through to the default handler at the end.
		string temp = null;
		if (values.ContainsKey(ScriptLoader.cda(22465)))
		{
			temp = values[ScriptLoader.cda(22465)] as string;
		}
		// The string equality operator compares contents, and the checks run in order, so the
		// first matching string decides the handler.
		if (temp == ScriptLoader.cda(100623))
		{
			return __n490df6ab40792d35877d534b(actor);
		}
		else if (temp == ScriptLoader.cda(109348))
		{
			return __nc8960949ae6c1bf0c7ea0169(actor);
		}
		else if (temp == ScriptLoader.cda(109152))
		{
			return __n767f78d25cd347a12414c571(actor);
		}
		else if (temp == ScriptLoader.cda(109546))
		{
			return __n247e3b4f918d6bcd62dfa44c(actor);
		}
		else if (temp == ScriptLoader.cda(109050))
		{
			return __n22bd4edec7be626095912ac8(actor);
		}
		else if (temp == ScriptLoader.cda(106797))
		{
			return __n25cb76ff5855bd527da6c4d7(actor);
		}
		else if (temp == ScriptLoader.cda(109245))
		{
			return __n395284ec9d40ceaaf4c14451(actor);
		}
		else if (temp == ScriptLoader.cda(109447))
		{
			return __nfdf74674c6131c23281c9695(actor);
		}
		return __n490df6ab40792d35877d534b(actor);
	}

	/// <summary>
	/// Returns every object loaded by LoadSpriteAssets to the pool with the shared Cache, then
	/// drops the map. The next LoadSpriteAssets therefore starts from an empty dictionary.
	/// </summary>
	public virtual void ReleaseCachedObjects()
	{
		if (((object)objectsByName) != null)
		{
			// The keys are copied into a list first, so the loop does not walk the dictionary's
			// own key collection while its values are being reassigned.
			List<string> list = new List<string>(objectsByName.Keys);
			string temp;
			IEnumerator iter = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
			while (iter.MoveNext())
			{
				temp = (string)iter.Current;
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(objectsByName[temp], Cache);
				UnityScript.Lang.UnityRuntimeServices.Update(iter, temp);
				objectsByName[temp] = (GameObject)null;
				UnityScript.Lang.UnityRuntimeServices.Update(iter, temp);
			}
			// Clearing the whole map makes the null check in LoadSpriteAssets create a new
			// dictionary on the next load.
			objectsByName = null;
		}
	}

	/// <summary>
	/// Shows the burstEffects array on the character and reads it when this method is called, so
	/// the array has to be filled beforehand.
	/// </summary>
	public virtual IEnumerator __ndbacc7702c58e0c0d0184122(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new BurstRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	public virtual IEnumerator RunChargeRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new ChargeRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	public virtual IEnumerator __n5db7547be05f7ed2fbbe826c(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new TrailRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// Builds the burstEffects array only when it does not already exist. Its length, the loop
	/// start and the loop step all come from ccv values, and every slot the loop visits gets its
	/// own pooled object.
	/// </summary>
	public virtual void __n26693dc292cafc9944b7ccd0()
	{
		// The array is checked against null rather than with Unity's bool conversion, because an
		// array is not a Unity object.
		if (((object)burstEffects) != null)
		{
			return;
		}
		burstEffects = new GameObject[AssemblyLoader.ccv(168516)];
		for (int i = AssemblyLoader.ccv(168520); i < burstEffects.Length; i += AssemblyLoader.ccv(168528))
		{
			burstEffects[i] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111194), Cache);
			burstEffects[i].SetActive(AssemblyLoader.ccv(168524) != 0);
		}
	}

	/// <summary>
	/// Fills overlayObject, which ChargeRoutine shows and __n58c53a112a5c1eded2980ad8 returns to
	/// the pool.
	/// </summary>
	public virtual void PrepareSparkEffect()
	{
		if (overlayObject)
		{
			return;
		}
		overlayObject = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111273), Cache);
		overlayObject.SetActive(AssemblyLoader.ccv(168532) != 0);
	}

	/// <summary>
	/// Same pattern as the burst array, for overlayObjects, which TrailRoutine shows. The size and
	/// loop bounds come from their own ccv entries.
	/// </summary>
	public virtual void PrepareTrailEffects()
	{
		if (((object)overlayObjects) != null)
		{
			return;
		}
		overlayObjects = new GameObject[AssemblyLoader.ccv(168536)];
		for (int i = AssemblyLoader.ccv(168540); i < overlayObjects.Length; i += AssemblyLoader.ccv(168548))
		{
			overlayObjects[i] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111309), Cache);
			overlayObjects[i].SetActive(AssemblyLoader.ccv(168544) != 0);
		}
	}

	/// <summary>
	/// Returns the burst objects that the loop visits and nulls the array, which re-arms the array
	/// builder above.
	/// </summary>
	public virtual void __nebea7c872593edd5f4e08df6()
	{
		if (((object)burstEffects) != null)
		{
			for (int i = AssemblyLoader.ccv(168552); i < burstEffects.Length; i += AssemblyLoader.ccv(168556))
			{
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(burstEffects[i], Cache);
			}
			burstEffects = null;
		}
	}

	public virtual void __n58c53a112a5c1eded2980ad8()
	{
		if (overlayObject)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(overlayObject, Cache);
			overlayObject = null;
		}
	}

	/// <summary>
	/// Returns the trail objects and nulls overlayObjects, so PrepareTrailEffects builds a fresh
	/// array next time.
	/// </summary>
	public virtual void ReleaseTrailEffects()
	{
		if (((object)overlayObjects) != null)
		{
			for (int i = AssemblyLoader.ccv(168560); i < overlayObjects.Length; i += AssemblyLoader.ccv(168564))
			{
				AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(overlayObjects[i], Cache);
			}
			overlayObjects = null;
		}
	}

	/// <summary>
	/// The ImpactRoutine finds the nearest target and starts StartHitSequence on it. The hits then
	/// run as separate coroutines on this skill.
	/// </summary>
	public virtual IEnumerator RunImpactRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new ImpactRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// A single TargetDamage is shared by all five callback objects, so every wave hits the same
	/// target for the same damage. Each callback is paired with its own uiy value, passed through
	/// base.__n6e61200f6320e9f257233a7b, and started as its own coroutine. When each one runs
	/// depends on that base method and its values, not on the order of the start calls.
	/// </summary>
	private void StartHitSequence(DFTarget target, int damage)
	{
		// The holder is filled before the callbacks are built; each callback reads it only when it
		// runs.
		TargetDamage hit = new TargetDamage();
		hit.target = target;
		hit.damage = damage;
		Coroutine key = StartCoroutine(base.__n6e61200f6320e9f257233a7b(AssemblyLoader.uiy(168568), new CompilerGenerated.VoidCallback(new SoundedHit(hit).RunSoundedHit)));
		Coroutine value = StartCoroutine(base.__n6e61200f6320e9f257233a7b(AssemblyLoader.uiy(168572), new CompilerGenerated.VoidCallback(new PlainHit(hit).RunPlainHit)));
		Coroutine coroutine = StartCoroutine(base.__n6e61200f6320e9f257233a7b(AssemblyLoader.uiy(168576), new CompilerGenerated.VoidCallback(new FinalHit(hit).RunFinalHit)));
		Coroutine coroutine2 = StartCoroutine(base.__n6e61200f6320e9f257233a7b(AssemblyLoader.uiy(168580), new CompilerGenerated.VoidCallback(new EchoHit(hit).RunEchoHit)));
		StartCoroutine(base.__n6e61200f6320e9f257233a7b(AssemblyLoader.uiy(168584), new CompilerGenerated.VoidCallback(new TrailingHit(hit).RunTrailingHit)));
	}

	public virtual IEnumerator RunEndRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new EndRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	public virtual IEnumerator RunAftermathRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new AftermathRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// Computes one amount for the stat key and shares one dictionary among all targets, while the
	/// chance is rolled separately for each target. After the loop a scaled heal is computed once
	/// and started on the board master, whether or not any target was hit. The return value is a
	/// ccv flag and does not depend on the targets.
	/// </summary>
	public virtual bool ApplyToAllTargets(LevelRecord actor)
	{
		DFTarget[] array = boardMaster.GetTargets();
		int amount = ComputeStatAmount(ScriptLoader.cda(11526), actor);
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		dictionary[ScriptLoader.cda(11526)] = amount;
		for (int i = AssemblyLoader.ccv(168588); i < array.Length; i += AssemblyLoader.ccv(168596))
		{
			// Targets for which __n929f712bdbcee4ef549745c0 returns true are passed over. No
			// chance is rolled for them.
			if (array[i].__n929f712bdbcee4ef549745c0())
			{
				continue;
			}
			bool chance = RollChance(actor);
			array[i].__n9efced3a20ffc46303cf4c82(null, chance, null, dictionary, AssemblyLoader.ccv(168592) != 0, ScriptLoader.cda(9174));
		}
		// The heal is computed once, after all targets have been processed, not once per target.
		int heal = ComputeHealScaled(actor, AssemblyLoader.ccv(168600));
		StartCoroutine(boardMaster.__n6f7ede00fead96f7cefe77e6(heal));
		return AssemblyLoader.ccv(168604) != 0;
	}

	/// <summary>
	/// Counts the targets that pass the skip check, then gives every such target base plus extra
	/// times that count. For example, with base 10, extra 4 and a count that ends at 3, each target
	/// gets 10 + 4 * 3 = 22.
	/// </summary>
	public virtual bool ApplyScaledToTargets(LevelRecord actor)
	{
		DFTarget[] array = boardMaster.GetTargets();
		// result keeps this initial ccv flag when the board has no targets or when every target is
		// skipped.
		bool result = AssemblyLoader.ccv(168608) != 0;
		int baseAmount = ComputeStatAmountScaled(ScriptLoader.cda(11526), actor, AssemblyLoader.ccv(168612));
		int extraAmount = ComputeStatAmountScaled(ScriptLoader.cda(11526), actor, AssemblyLoader.ccv(168616));
		int num = AssemblyLoader.ccv(168620);
		int i = AssemblyLoader.ccv(168624);
		// The first pass only counts. The dictionary has to be built from the finished count
		// before any target is hit.
		for (; i < array.Length; i += AssemblyLoader.ccv(168632))
		{
			if (array[i].__n929f712bdbcee4ef549745c0())
			{
				continue;
			}
			num += AssemblyLoader.ccv(168628);
		}
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		// A single dictionary is shared by every hit target, so they all receive the same total.
		dictionary[ScriptLoader.cda(11526)] = baseAmount + extraAmount * num;
		for (i = AssemblyLoader.ccv(168636); i < array.Length; i += AssemblyLoader.ccv(168648))
		{
			if (array[i].__n929f712bdbcee4ef549745c0())
			{
				continue;
			}
			// result is reassigned only when at least one target is actually hit.
			result = AssemblyLoader.ccv(168640) != 0;
			bool chance = RollChance(actor);
			array[i].__n9efced3a20ffc46303cf4c82(null, chance, null, dictionary, AssemblyLoader.ccv(168644) != 0, ScriptLoader.cda(9174));
		}
		return result;
	}

	/// <summary>
	/// Fills descriptionObject, which GlowRoutine shows.
	/// </summary>
	public virtual void __n18a24bc8c6d6cd19c98eace4()
	{
		if (descriptionObject)
		{
			return;
		}
		descriptionObject = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111355), Cache);
		descriptionObject.SetActive(AssemblyLoader.ccv(168652) != 0);
	}

	public virtual IEnumerator RunGlowRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new GlowRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// Builds one ring object in descriptionText plus an array with one entry per party slot. The
	/// early return checks only descriptionText, so the array is rebuilt exactly when that text
	/// object is missing.
	/// </summary>
	public virtual void PrepareRingEffects()
	{
		if (descriptionText)
		{
			return;
		}
		descriptionText = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111436), Cache);
		descriptionText.SetActive(AssemblyLoader.ccv(168656) != 0);
		// The array length follows GameRules.PartySize, so the number of ring objects follows the
		// party size rule.
		descriptionObjects = new GameObject[GameRules.PartySize];
		for (int i = AssemblyLoader.ccv(168660); i < descriptionObjects.Length; i += AssemblyLoader.ccv(168668))
		{
			descriptionObjects[i] = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111475), Cache);
			descriptionObjects[i].SetActive(AssemblyLoader.ccv(168664) != 0);
		}
	}

	/// <summary>
	/// The text object and the array are checked separately, so either one can be released even
	/// when the other is already gone.
	/// </summary>
	private void ReleaseRingEffects()
	{
		if (descriptionText)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(descriptionText, Cache);
			descriptionText = null;
		}
		// Once the text object is handled, a null array ends the method. This makes a second call
		// harmless.
		if (((object)descriptionObjects) == null)
		{
			return;
		}
		for (int i = AssemblyLoader.ccv(168672); i < descriptionObjects.Length; i += AssemblyLoader.ccv(168676))
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(descriptionObjects[i], Cache);
		}
		descriptionObjects = null;
	}

	/// <summary>
	/// Passes the ring text and the ring array together to ShowEffectsOn through Together. Both are
	/// read when this method is called.
	/// </summary>
	private IEnumerator RunRingRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new RingRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	/// <summary>
	/// Hits no targets. It starts a scaled heal on the board master and passes a scaled rate to it,
	/// then returns a ccv flag.
	/// </summary>
	public virtual bool ApplyWithDelay(LevelRecord actor)
	{
		// The heal and the rate each use their own ccv scale argument.
		int num = ComputeHealScaled(actor, AssemblyLoader.ccv(168680));
		StartCoroutine(boardMaster.__n6f7ede00fead96f7cefe77e6(num));
		float num2 = ComputeRateScaled(actor, AssemblyLoader.ccv(168684));
		boardMaster.__nf16950782cd9b28c9a3e86ea(num2);
		return AssemblyLoader.ccv(168688) != 0;
	}

	/// <summary>
	/// Fills haloEffect, which HaloRoutine shows and ReleaseHaloEffect returns to the pool.
	/// </summary>
	public virtual void PrepareHaloEffect()
	{
		if (haloEffect)
		{
			return;
		}
		haloEffect = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(111547), Cache);
		haloEffect.SetActive(AssemblyLoader.ccv(168692) != 0);
	}

	private IEnumerator RunHaloRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied)
	{
		return new HaloRoutine(actor, character, isAllied, this).GetEnumerator();
	}

	private void ReleaseHaloEffect()
	{
		if (haloEffect)
		{
			AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(haloEffect, Cache);
			haloEffect = null;
		}
	}

	/// <summary>
	/// The sound methods pass a cda key, and sometimes a uiy value, to DFAudioPlayer. Several of
	/// them use different player methods and argument shapes.
	/// </summary>
	internal void PlayCastSound()
	{
		DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(5937), AssemblyLoader.uiy(168696));
	}

	/// <summary>
	/// Does nothing when castVisual is absent or destroyed, so it is harmless to call before the
	/// visual exists.
	/// </summary>
	internal void SetCastVisible()
	{
		if (castVisual)
		{
			castVisual.SetActive(AssemblyLoader.ccv(168700) != 0);
		}
	}

	/// <summary>
	/// flashObject also holds the guard effect, so this changes the visibility of the guard effect
	/// as well.
	/// </summary>
	internal void SetFlashVisible()
	{
		if (flashObject)
		{
			flashObject.SetActive(AssemblyLoader.ccv(168704) != 0);
		}
	}

	internal void PlayHitSound()
	{
		DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(5937), AssemblyLoader.uiy(168708));
	}

	/// <summary>
	/// Uses a one-argument player method, the same one SoundPlayer and VoicePlayer use.
	/// </summary>
	internal void PlayFollowSound()
	{
		DFAudioPlayer.GetInstance().__n58f7b0780592032e4d8602a3(ScriptLoader.cda(109169));
	}

	internal void PlayGuardSound()
	{
		DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(109710));
	}

	/// <summary>
	/// The shield and aura sounds pass only a uiy value, with no cda key.
	/// </summary>
	internal void PlayShieldSound()
	{
		DFAudioPlayer.GetInstance().__n67586e98fad27da0b9968bc0(AssemblyLoader.uiy(168712));
	}

	internal void PlayAuraSound()
	{
		DFAudioPlayer.GetInstance().__n67586e98fad27da0b9968bc0(AssemblyLoader.uiy(168716));
	}

	internal void PlayRingSound()
	{
		DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(13933), AssemblyLoader.uiy(168720));
	}

	/// <summary>
	/// A mutable box for the damage amount. DamageSender reads it only when it fires, so a value
	/// changed after the callback is built is still picked up.
	/// </summary>
	[Serializable]
	internal sealed class AmountHolder
	{
		internal int damage;

		public AmountHolder()
		{
		}
	}

	/// <summary>
	/// Carries the target and the raw amount that both heal dispatchers read. Each dispatcher
	/// divides the amount itself.
	/// </summary>
	[Serializable]
	internal sealed class TargetHit
	{
		internal DFTarget target;
		internal int amount;

		public TargetHit()
		{
		}
	}

	/// <summary>
	/// Holds the sound name that SoundPlayer reads when it plays, not when it is built.
	/// </summary>
	[Serializable]
	internal sealed class SoundKey
	{
		internal string soundName;

		public SoundKey()
		{
		}
	}

	[Serializable]
	internal sealed class VoiceKey
	{
		internal string voiceName;

		public VoiceKey()
		{
		}
	}

	/// <summary>
	/// The one record that all five StartHitSequence callbacks share.
	/// </summary>
	[Serializable]
	internal sealed class TargetDamage
	{
		internal DFTarget target;
		internal int damage;

		public TargetDamage()
		{
		}
	}

	/// <summary>
	/// Given a fresh instance for each motion by ArcMotionStarter, so each motion keeps its own
	/// target.
	/// </summary>
	[Serializable]
	internal sealed class TargetHolder
	{
		internal DFTarget target;

		public TargetHolder()
		{
		}
	}

	/// <summary>
	/// Reads its target and damage from the two holders at call time. It builds an int array whose
	/// size and slot come from ccv values, puts the damage in that slot, and passes the array with
	/// a cda text and two ccv flags to the target.
	/// </summary>
	[Serializable]
	internal sealed class DamageSender
	{
		internal DFPartySkill.AmountHolder damageHolder;
		internal DFPartySkill.TargetHolder targetHolder;

		public DamageSender(DFPartySkill.AmountHolder damageHolder, DFPartySkill.TargetHolder targetHolder)
		{
			this.damageHolder = damageHolder;
			this.targetHolder = targetHolder;
		}

		public void SendDamage()
		{
			DFTarget target = targetHolder.target;
			string text = ScriptLoader.cda(122551);
			int[] values = new int[AssemblyLoader.ccv(168724)];
			values[AssemblyLoader.ccv(168728)] = damageHolder.damage;
			target.__nab07045648700f5cd9c8e094(text, values, null, AssemblyLoader.ccv(168732) != 0, AssemblyLoader.ccv(168736) != 0);
		}
	}

	/// <summary>
	/// Builds one callback per started motion. A fresh TargetHolder fixes the target for that
	/// motion, while damageHolder is shared, so every motion reports the damage held at the moment
	/// it lands.
	/// </summary>
	[Serializable]
	internal sealed class ArcMotionStarter
	{
		internal DFPartySkill.AmountHolder damageHolder;

		public ArcMotionStarter(DFPartySkill.AmountHolder damageHolder)
		{
			this.damageHolder = damageHolder;
		}

		public void StartArcMotion(JObject mover, DFTarget target, Vector4 tint, float tintTime, float moveTime)
		{
			DFPartySkill.TargetHolder holder = new DFPartySkill.TargetHolder();
			holder.target = target;
			// The mover gets __n7f5465b4bea12e7c94f8ff2e before the tinted move is started, and
			// the order of the two calls is kept.
			mover.__n7f5465b4bea12e7c94f8ff2e();
			// SendDamage is handed over as the callback, so the damage is applied only when the
			// mover invokes it, not here.
			mover.__ncde0a477c1bd5d1169068fae(new TintTween(tint, tintTime), moveTime, AssemblyLoader.ccv(168740) != 0, new CompilerGenerated.VoidCallback(new DamageSender(damageHolder, holder).SendDamage));
		}
	}

	/// <summary>
	/// Delivers the amount divided by a ccv value, with no text. Integer division truncates, so
	/// with a divisor of 3 an amount of 10 gives 3, and a divisor of zero would throw
	/// DivideByZeroException.
	/// </summary>
	[Serializable]
	internal sealed class HealDispatcher
	{
		internal DFPartySkill.TargetHit hitData;

		public HealDispatcher(DFPartySkill.TargetHit hitData)
		{
			this.hitData = hitData;
		}

		public void DispatchHeal()
		{
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168744)];
			values[AssemblyLoader.ccv(168748)] = hitData.amount / AssemblyLoader.ccv(168752);
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168756) != 0, AssemblyLoader.ccv(168760) != 0);
		}
	}

	/// <summary>
	/// Same steps as HealDispatcher, but the array size, slot, divisor and flags come from its own
	/// ccv entries.
	/// </summary>
	[Serializable]
	internal sealed class SecondHealDispatcher
	{
		internal DFPartySkill.TargetHit hitData;

		public SecondHealDispatcher(DFPartySkill.TargetHit hitData)
		{
			this.hitData = hitData;
		}

		public void DispatchSecondHeal()
		{
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168764)];
			values[AssemblyLoader.ccv(168768)] = hitData.amount / AssemblyLoader.ccv(168772);
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168776) != 0, AssemblyLoader.ccv(168780) != 0);
		}
	}

	/// <summary>
	/// Plays the name stored in its SoundKey through the one-argument player method.
	/// </summary>
	[Serializable]
	internal sealed class SoundPlayer
	{
		internal DFPartySkill.SoundKey soundData;

		public SoundPlayer(DFPartySkill.SoundKey soundData)
		{
			this.soundData = soundData;
		}

		public void PlaySound()
		{
			DFAudioPlayer.GetInstance().__n58f7b0780592032e4d8602a3(soundData.soundName);
		}
	}

	/// <summary>
	/// Like SoundPlayer, but reads its name from a VoiceKey.
	/// </summary>
	[Serializable]
	internal sealed class VoicePlayer
	{
		internal DFPartySkill.VoiceKey voiceData;

		public VoicePlayer(DFPartySkill.VoiceKey voiceData)
		{
			this.voiceData = voiceData;
		}

		public void PlayVoice()
		{
			DFAudioPlayer.GetInstance().__n58f7b0780592032e4d8602a3(voiceData.voiceName);
		}
	}

	/// <summary>
	/// The only wave that plays a sound, which happens before the damage array is sent.
	/// </summary>
	[Serializable]
	internal sealed class SoundedHit
	{
		internal DFPartySkill.TargetDamage hitData;

		public SoundedHit(DFPartySkill.TargetDamage hitData)
		{
			this.hitData = hitData;
		}

		public void RunSoundedHit()
		{
			DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(111225), AssemblyLoader.uiy(168784));
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168788)];
			values[AssemblyLoader.ccv(168792)] = hitData.damage;
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168796) != 0, AssemblyLoader.ccv(168800) != 0);
		}
	}

	/// <summary>
	/// Delivers the shared damage like SoundedHit but without a sound. Its array size, slot and
	/// flags come from its own ccv entries.
	/// </summary>
	[Serializable]
	internal sealed class PlainHit
	{
		internal DFPartySkill.TargetDamage hitData;

		public PlainHit(DFPartySkill.TargetDamage hitData)
		{
			this.hitData = hitData;
		}

		public void RunPlainHit()
		{
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168804)];
			values[AssemblyLoader.ccv(168808)] = hitData.damage;
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168812) != 0, AssemblyLoader.ccv(168816) != 0);
		}
	}

	/// <summary>
	/// Same delivery as PlainHit, with its own ccv entries.
	/// </summary>
	[Serializable]
	internal sealed class FinalHit
	{
		internal DFPartySkill.TargetDamage hitData;

		public FinalHit(DFPartySkill.TargetDamage hitData)
		{
			this.hitData = hitData;
		}

		public void RunFinalHit()
		{
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168820)];
			values[AssemblyLoader.ccv(168824)] = hitData.damage;
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168828) != 0, AssemblyLoader.ccv(168832) != 0);
		}
	}

	/// <summary>
	/// Same delivery as PlainHit, with its own ccv entries.
	/// </summary>
	[Serializable]
	internal sealed class EchoHit
	{
		internal DFPartySkill.TargetDamage hitData;

		public EchoHit(DFPartySkill.TargetDamage hitData)
		{
			this.hitData = hitData;
		}

		public void RunEchoHit()
		{
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168836)];
			values[AssemblyLoader.ccv(168840)] = hitData.damage;
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168844) != 0, AssemblyLoader.ccv(168848) != 0);
		}
	}

	/// <summary>
	/// Same delivery as PlainHit, with its own ccv entries.
	/// </summary>
	[Serializable]
	internal sealed class TrailingHit
	{
		internal DFPartySkill.TargetDamage hitData;

		public TrailingHit(DFPartySkill.TargetDamage hitData)
		{
			this.hitData = hitData;
		}

		public void RunTrailingHit()
		{
			DFTarget target = hitData.target;
			int[] values = new int[AssemblyLoader.ccv(168852)];
			values[AssemblyLoader.ccv(168856)] = hitData.damage;
			target.__nab07045648700f5cd9c8e094(null, values, null, AssemblyLoader.ccv(168860) != 0, AssemblyLoader.ccv(168864) != 0);
		}
	}

	/// <summary>
	/// Each GetEnumerator call returns a new enumerator starting at state 0, so the same generator
	/// can replay the flash.
	/// </summary>
	[Serializable]
	internal sealed class ColorFlashGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Color flashColor;
		internal DFPartySkill owner;

		public ColorFlashGenerator(Color flashColor, DFPartySkill owner)
		{
			this.flashColor = flashColor;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ColorFlashEnumerator(flashColor, owner);
		}

		[Serializable]
		internal sealed class ColorFlashEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int state;
			internal Color flashColor;
			internal DFPartySkill owner;

			public ColorFlashEnumerator(Color flashColor, DFPartySkill owner)
			{
				this.flashColor = flashColor;
				this.owner = owner;
			}

			/// <summary>
			/// The damage rectangle shows in the flash colour and fades out over ten frames,
			/// counted in state; then it is hidden.
			/// </summary>
			public override bool MoveNext()
			{
				JRectangle rect = owner.frameRectangle;
				if (state == 0)
				{
					rect.SetColor(flashColor);
					rect.SetVisible(true);
				}
				// With flash alpha 0.8, state 0 sets alpha 0.8, state 5 sets 0.4 and state 9 sets
				// 0.08. The eleventh call hides the rectangle instead of setting alpha to zero.
				if (state < 10)
				{
					rect.SetAlpha(flashColor.a * (10 - state) / 10f);
					state += 1;
					return Yield(state, null);
				}
				rect.SetVisible(false);
				return false;
			}
		}
	}

	/// <summary>
	/// Yields every frame until something else clears isSkillActive. Nothing in this routine clears
	/// it, so it ends only when that happens elsewhere.
	/// </summary>
	[Serializable]
	internal sealed class PlayEffectsRoutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFPartySkill owner;

		public PlayEffectsRoutine(DFPartySkill owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SkillEnumerator(owner);
		}

		[Serializable]
		internal sealed class SkillEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int state;
			internal DFPartySkill owner;

			public SkillEnumerator(DFPartySkill owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// The skill runs as the active one: it updates each frame (Tick) until every pooled
			/// animated sprite it claimed is released, then the pool is put back to idle.
			/// </summary>
			public override bool MoveNext()
			{
				if (state == 0)
				{
					// state is moved past 0 before the first yield, so activation and SetUpdating
					// happen only on the first step.
					state = 1;
					owner.isSkillActive = true;
					owner.SetUpdating(true);
				}
				if (owner.isSkillActive)
				{
					return Yield(state, null);
				}
				owner.ResetSprites();
				return false;
			}
		}
	}

	/// <summary>
	/// Keeps the cast arguments and hands them to a new CastEnumerator on each enumeration.
	/// </summary>
	[Serializable]
	internal sealed class CastGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal LevelRecord actor;
		internal DFBoardCharacter character;
		internal bool isAllied;
		internal DFPartySkill owner;

		public CastGenerator(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner)
		{
			this.actor = actor;
			this.character = character;
			this.isAllied = isAllied;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new CastEnumerator(actor, character, isAllied, owner);
		}

		[Serializable]
		internal sealed class CastEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string key;
			internal PlayerStats stats;
			internal CurveData data;
			internal int index;
			internal string text;
			internal float timer;
			internal LevelRecord actor;
			internal DFBoardCharacter character;
			internal bool isAllied;
			internal DFPartySkill owner;

			public CastEnumerator(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner)
			{
				this.actor = actor;
				this.character = character;
				this.isAllied = isAllied;
				this.owner = owner;
			}

			/// <summary>
			/// One cast: the skill is the record's own, or its linked record's for "E1" (as
			/// ApplySkillEffect picks it); the sequence its data names plays on the character, the
			/// skill is applied, and after half a second the pooled sprites go back to idle. The
			/// kinds that pick the other effect routines are hidden keys (the dungeon master's
			/// preload compares them), which the cast does not read.
			/// </summary>
			public override bool MoveNext()
			{
				// _state comes from the Boo base class, and each Yield call records the next case
				// along with the value handed to Unity.
				switch (_state)
				{
					case 0:
						stats = owner.boardMaster.GetActiveLayout();
						data = actor.GetSkillData();
						index = stats.GetLinkedIndex();
						// The index is checked on both ends, so a negative linked index or one
						// past the array keeps the actor's own data.
						if (index >= 0 && index < stats.GetLinkedRecords().Length && data.GetId() == "E1")
						{
							data = stats.GetLinkedRecords()[index].GetSkillData();
						}
						key = data.GetId();
						// Yielding the started Coroutine makes Unity wait until the named sequence
						// finishes before case 1 applies the effect.
						return Yield(1, owner.StartCoroutine(owner.PlayNamedSequence(key, actor, character, isAllied)));
					case 1:
						owner.ApplySkillEffect(actor);
						timer = 0f;
						return Yield(2, null);
					case 2:
						// The timer adds up frame time. At 60 frames per second it stays in case 2
						// for about 30 frames.
						timer += Time.deltaTime;
						if (timer < 0.5f)
						{
							return Yield(2, null);
						}
						// After the finish routine completes, state 3 matches no case, so the next
						// MoveNext returns false.
						return Yield(3, owner.StartCoroutine(owner.RunFinishRoutine()));
				}
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class HitGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Stored only to be passed on to HitEnumerator.
		/// </summary>
		internal LevelRecord actor;
		internal DFBoardCharacter character;
		internal bool isAllied;
		internal DFPartySkill owner;

		public HitGenerator(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner)
		{
			this.actor = actor;
			this.character = character;
			this.isAllied = isAllied;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new HitEnumerator(actor, character, isAllied, owner);
		}
	}

	/// <summary>
	/// Shows the cast effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class CastRoutine : SkillRoutine
	{
		public CastRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.castEffect).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the hit effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class HitRoutine : SkillRoutine
	{
		public HitRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.cooldownText).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the follow effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class FollowRoutine : SkillRoutine
	{
		public FollowRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.followEffect).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the guard effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class GuardRoutine : SkillRoutine
	{
		public GuardRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.flashObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the shield effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class ShieldRoutine : SkillRoutine
	{
		public ShieldRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.arrowFrame).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the aura effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class AuraRoutine : SkillRoutine
	{
		public AuraRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.arrowObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the burst effects on the character.
	/// </summary>
	[Serializable]
	internal sealed class BurstRoutine : SkillRoutine
	{
		public BurstRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.burstEffects).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the spark effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class ChargeRoutine : SkillRoutine
	{
		public ChargeRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.overlayObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the trail effects on the character.
	/// </summary>
	[Serializable]
	internal sealed class TrailRoutine : SkillRoutine
	{
		public TrailRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.overlayObjects).GetEnumerator();
		}
	}

	/// <summary>
	/// Starts the five timed hit waves on the nearest target with the skill's damage.
	/// </summary>
	[Serializable]
	internal sealed class ImpactRoutine : SkillRoutine
	{
		public ImpactRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Ends in its first step; the hits continue as separate coroutines started by
			// StartHitSequence.
			return owner.ImpactNearest(record).GetEnumerator();
		}
	}

	/// <summary>
	/// Ends the skill: the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class EndRoutine : SkillRoutine
	{
		public EndRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Shares SettleSprites with AftermathRoutine and FinishRoutine.
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Ends the aftermath: the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class AftermathRoutine : SkillRoutine
	{
		public AftermathRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the glow effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class GlowRoutine : SkillRoutine
	{
		public GlowRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.descriptionObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the ring effects on the character.
	/// </summary>
	[Serializable]
	internal sealed class RingRoutine : SkillRoutine
	{
		public RingRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.Together(owner.descriptionText, owner.descriptionObjects)).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the halo effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class HaloRoutine : SkillRoutine
	{
		public HaloRoutine(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner) : base(actor, character, isAllied, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.haloEffect).GetEnumerator();
		}
	}

	/// <summary>
	/// Hits each given target in turn, one per frame, with the amounts and stat amounts; a flag of
	/// true makes that target's hit critical. Targets that fail the skip check are passed over.
	/// </summary>
	[Serializable]
	internal sealed class TargetRoutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget[] targets;
		internal int[] amounts;
		internal Dictionary<string, int> stats;
		internal List<bool> flags;
		internal DFPartySkill owner;

		public TargetRoutine(DFTarget[] targets, int[] amounts, Dictionary<string, int> stats, List<bool> flags, DFPartySkill owner)
		{
			this.targets = targets;
			this.amounts = amounts;
			this.stats = stats;
			this.flags = flags;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return Run().GetEnumerator();
		}

		private IEnumerable<Coroutine> Run()
		{
			// A flags list shorter than the targets array leaves the rest non-critical. For
			// example, with flags {true} and 3 targets, only the first is critical.
			for (int i = 0; i < targets.Length; i++)
			{
				if (targets[i].__n929f712bdbcee4ef549745c0())
				{
					continue;
				}
				bool critical = flags != null && i < flags.Count && flags[i];
				targets[i].__n9efced3a20ffc46303cf4c82(amounts, critical, null, stats, false);
				// Only targets that are actually hit cost a frame, so skipped ones do not slow the
				// sequence.
				yield return null;
			}
		}
	}

	/// <summary>
	/// Shows the damage sprite at the index for one frame, then hits the target with the amounts
	/// (or the single amount when there are none) and hides the sprite.
	/// </summary>
	[Serializable]
	internal sealed class DamageRoutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFTarget target;
		internal int amount;
		internal int index;
		internal List<JAnimatedSprite> sprites;
		internal int[] amounts;
		internal Dictionary<string, int> stats;
		internal bool flag;
		internal DFPartySkill owner;

		public DamageRoutine(DFTarget target, int amount, int index, List<JAnimatedSprite> sprites, int[] amounts, Dictionary<string, int> stats, bool flag, DFPartySkill owner)
		{
			this.target = target;
			this.amount = amount;
			this.index = index;
			this.sprites = sprites;
			this.amounts = amounts;
			this.stats = stats;
			this.flag = flag;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return Run().GetEnumerator();
		}

		private IEnumerable<Coroutine> Run()
		{
			// An out-of-range index or a null list means no sprite is shown, but the target is
			// still hit.
			JAnimatedSprite sprite = sprites != null && index >= 0 && index < sprites.Count ? sprites[index] : null;
			if (sprite != null)
			{
				sprite.SetVisible(true);
			}
			yield return null;
			// When amounts is null, a one-element array with the single amount is sent instead.
			target.__n9efced3a20ffc46303cf4c82(amounts ?? new int[] { amount }, flag, null, stats, false);
			if (sprite != null)
			{
				sprite.SetVisible(false);
			}
		}
	}

	/// <summary>
	/// Ends the damage display: the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class FinishRoutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFPartySkill owner;

		public FinishRoutine(DFPartySkill owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Starts the hit waves of StartHitSequence on the nearest target, if there is one.
	/// </summary>
	private IEnumerable<Coroutine> ImpactNearest(LevelRecord record)
	{
		// With no nearest target, nothing is started and the routine simply ends.
		DFTarget target = boardMaster.FindNearestTarget();
		if (target != null)
		{
			StartHitSequence(target, ComputeDamage(record));
		}
		yield break;
	}

	internal sealed partial class HitGenerator
	{
		/// <summary>
		/// One run of the shot: the shot and highlight effects are shown on the character for a
		/// frame.
		/// </summary>
		[Serializable]
		internal sealed class HitEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			private readonly IEnumerator<Coroutine> run;

			public HitEnumerator(LevelRecord actor, DFBoardCharacter character, bool isAllied, DFPartySkill owner)
			{
				// The effect objects are read here, when the enumerator is constructed, so they
				// must be prepared before enumeration starts.
				run = owner.ShowEffectsOn(character, owner.effectObject, owner.highlightObject).GetEnumerator();
			}

			public override bool MoveNext()
			{
				// The && short-circuits, so Yield is called only while the inner run still has an
				// item, and that item's Current is forwarded unchanged.
				return run.MoveNext() && Yield(1, run.Current);
			}
		}
	}
}
