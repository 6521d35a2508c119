/*
 * Spawns, shows and despawns the effect objects of a party skill through AnimationLibrary, passing
 * this object's Cache transform to every Spawn and Despawn call. Show and Prepare methods fill
 * single GameObject fields or GameObject array pools and set their first active state from
 * AssemblyLoader values, and most of them leave an object that already exists untouched. The
 * matching Hide and Release methods despawn those objects and null the fields, so a later Show or
 * Prepare spawns them again. Each Play method returns the enumerator of a nested generator, which
 * passes the current field values to ShowEffectsOn; that method places the objects on a board
 * character, activates them for one step and then deactivates them. A Show or Prepare call
 * therefore has to come before its Play call for anything to appear, while HitTarget,
 * SettleSprites and UpdateBobbingMarker handle damage, sprite reset and marker motion.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core;
using UnityEngine;

public partial class DFPartySkill : JObject
{
	/// <summary>
	/// Frees ringEffect and the ringEffects array, and nulls each field only after its despawn.
	/// Unity's bool test is false for null and for destroyed objects alike, so a ringEffect that
	/// was already destroyed is neither despawned again nor nulled here.
	/// </summary>
	private void ReleaseFirstEffects()
	{
		if (this.ringEffect)
		{
			AnimationLibrary.Instance().Despawn(this.ringEffect, this.instanceSessionId);
			this.ringEffect = null;
		}
		if (this.ringEffects != null)
		{
			// The start index and the step are read from AssemblyLoader, so those values decide
			// which elements are despawned. The elements themselves are not nulled; only the field
			// is dropped afterwards.
			for (int i = AssemblyLoader.GetInt(167516); i < this.ringEffects.Length; i += AssemblyLoader.GetInt(167520))
			{
				AnimationLibrary.Instance().Despawn(this.ringEffects[i], this.instanceSessionId);
			}
			this.ringEffects = null;
		}
	}

	/// <summary>
	/// Builds the slotHighlights pool once. A non-null array means the pool already exists, so a
	/// second call keeps the old objects and the old size. To rebuild the pool with a new length,
	/// ReleaseEffectPool has to run first.
	/// </summary>
	public virtual void PrepareEffectPool()
	{
		if (this.slotHighlights != null)
		{
			return;
		}
		// The pool length is read from AssemblyLoader when the pool is built. Every slot in the
		// loop's range gets a new object from the same asset key.
		this.slotHighlights = new GameObject[AssemblyLoader.GetInt(167524)];
		int i = AssemblyLoader.GetInt(167528);
		while (i < this.slotHighlights.Length)
		{
			this.slotHighlights[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108448), this.instanceSessionId);
			// The starting active state is a loaded value compared with zero. ShowEffectsOn later
			// switches each object on for one step and off again, so after a play the object ends
			// inactive whatever this starting value was.
			this.slotHighlights[i].SetActive(AssemblyLoader.GetInt(167532) != 0);
			i += AssemblyLoader.GetInt(167536);
		}
	}

	/// <summary>
	/// The generator reads slotHighlights when GetEnumerator runs, which happens inside this call.
	/// Objects prepared after the call are therefore not in the returned sequence.
	/// PrepareEffectPool must have run first, because the pool array itself becomes the params
	/// array of ShowEffectsOn.
	/// </summary>
	public virtual IEnumerator PlayEffectSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine05(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Despawns each slotHighlights element in the loop's range and then drops the array, so the
	/// next PrepareEffectPool builds a fresh pool. When no pool exists, the method does nothing.
	/// </summary>
	public virtual void ReleaseEffectPool()
	{
		if (this.slotHighlights != null)
		{
			for (int i = AssemblyLoader.GetInt(167540); i < this.slotHighlights.Length; i += AssemblyLoader.GetInt(167544))
			{
				AnimationLibrary.Instance().Despawn(this.slotHighlights[i], this.instanceSessionId);
			}
			this.slotHighlights = null;
		}
	}

	/// <summary>
	/// Spawns iconObject and castVisual only where they are missing, but sets the active state of
	/// both on every call. This differs from the Show methods further down, which return early once
	/// their object exists and so never touch its active state again.
	/// </summary>
	public virtual void ShowTwoMarkers()
	{
		if (this.iconObject == null)
		{
			// The object is spawned when the field is null or refers to a destroyed object,
			// because Unity's overloaded == treats both cases as null.
			this.iconObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108541), this.instanceSessionId);
		}
		if (this.castVisual == null)
		{
			this.castVisual = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108578), this.instanceSessionId);
		}
		this.iconObject.SetActive(AssemblyLoader.GetInt(167548) != 0);
		this.castVisual.SetActive(AssemblyLoader.GetInt(167552) != 0);
	}

	/// <summary>
	/// Works on iconObject and castVisual as they are at the moment of this call. A marker that has
	/// not been spawned yet arrives as a null element and ShowEffectsOn skips it, so the other
	/// marker still shows.
	/// </summary>
	public virtual IEnumerator PlayTwoMarkerSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine06(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Despawns both markers and clears the fields, so ShowTwoMarkers spawns them again.
	/// </summary>
	public virtual void HideTwoMarkers()
	{
		if (this.iconObject)
		{
			AnimationLibrary.Instance().Despawn(this.iconObject, this.instanceSessionId);
			this.iconObject = null;
		}
		if (this.castVisual)
		{
			AnimationLibrary.Instance().Despawn(this.castVisual, this.instanceSessionId);
			this.castVisual = null;
		}
	}

	/// <summary>
	/// Follows the same pattern as ShowTwoMarkers for frameObject and frameBorder. frameBorder is
	/// spawned from the same asset key that ShowTwoMarkers uses for castVisual.
	/// </summary>
	public virtual void ShowSecondMarkers()
	{
		if (this.frameObject == null)
		{
			this.frameObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110977), this.instanceSessionId);
		}
		if (this.frameBorder == null)
		{
			this.frameBorder = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108578), this.instanceSessionId);
		}
		this.frameObject.SetActive(AssemblyLoader.GetInt(167556) != 0);
		this.frameBorder.SetActive(AssemblyLoader.GetInt(167560) != 0);
	}

	/// <summary>
	/// frameObject and frameBorder are read at this call and packed into one params array. A pair
	/// that was never shown plays as two null entries, and nothing becomes visible.
	/// </summary>
	public virtual IEnumerator PlaySecondMarkerSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine07(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Like HideTwoMarkers, the fields are cleared after despawning.
	/// </summary>
	public virtual void HideSecondMarkers()
	{
		if (this.frameObject)
		{
			AnimationLibrary.Instance().Despawn(this.frameObject, this.instanceSessionId);
			this.frameObject = null;
		}
		if (this.frameBorder)
		{
			AnimationLibrary.Instance().Despawn(this.frameBorder, this.instanceSessionId);
			this.frameBorder = null;
		}
	}

	/// <summary>
	/// Virtual with an empty body: on this class it does nothing, and only an override gives it
	/// behaviour.
	/// </summary>
	public virtual void ResetIdleState()
	{
	}

	/// <summary>
	/// Only the record reaches SkillCoroutine08; targetCharacter and isSkillCaster are not passed
	/// on. The routine just waits one step and then resets the sprites.
	/// </summary>
	public virtual IEnumerator PlayIdleSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine08(record, this).GetEnumerator();
	}

	/// <summary>
	/// Returns every animatedSprites entry to a common starting look: visibility, freshly
	/// instantiated objects, one shared animation clip, a loaded size and a loaded in-use flag. The
	/// clip is looked up once before the loop and given to every entry. animatedSpriteInUse is
	/// indexed in step with animatedSprites, so it must be at least as long.
	/// </summary>
	private void ResetBoardCharacters()
	{
		tk2dSpriteAnimation spriteAnimation = AnimationLibrary.Instance().GetSpriteAnimation(ScriptLoader.GetString(108945));
		int i = AssemblyLoader.GetInt(167564);
		while (i < this.animatedSprites.Length)
		{
			this.animatedSprites[i].SetVisible(AssemblyLoader.GetInt(167568) != 0);
			// InstantiateObjects runs before Sprite and Size in the same pass, so those two calls
			// act on an entry whose objects were just created.
			this.animatedSprites[i].InstantiateObjects();
			this.animatedSprites[i].Sprite(ScriptLoader.GetString(8711), spriteAnimation, AssemblyLoader.GetInt(167572) != 0);
			// Width and height are two loaded integers, applied as one Vector2 and identical for
			// every sprite.
			this.animatedSprites[i].Size(new Vector2(AssemblyLoader.GetInt(167576), AssemblyLoader.GetInt(167580)));
			this.animatedSpriteInUse[i] = AssemblyLoader.GetInt(167584) != 0;
			i += AssemblyLoader.GetInt(167588);
		}
		// After the loop, the pending-target flag and the bubble layer are set from loaded values.
		// EnableBubbles does nothing while textRoot is null.
		this.isTargetPending = AssemblyLoader.GetInt(167592) != 0;
		this.EnableBubbles(AssemblyLoader.GetInt(167596) != 0);
	}

	/// <summary>
	/// Returns the one-step wait and sprite reset of SkillCoroutine09, which takes neither a record
	/// nor a character.
	/// </summary>
	private IEnumerator PlayResetSequence()
	{
		return new DFPartySkill.SkillCoroutine09(this).GetEnumerator();
	}

	/// <summary>
	/// Resets currentIndex and the pending flag, then treats every character from boardMaster the
	/// same way: alpha first, visibility next, and a FadeTween last, so each tween starts from the
	/// alpha just set. The leader from GetLeader gets the same three steps with its own loaded
	/// values.
	/// </summary>
	private void ApplyCharacterStats()
	{
		this.currentIndex = AssemblyLoader.GetInt(167600);
		this.isTargetPending = AssemblyLoader.GetInt(167604) != 0;
		DFBoardCharacter[] characters = this.boardMaster.GetCharacters();
		JObject leader = this.boardMaster.GetLeader();
		for (int i = AssemblyLoader.GetInt(167608); i < characters.Length; i += AssemblyLoader.GetInt(167632))
		{
			characters[i].SetAlpha(AssemblyLoader.GetInt(167612));
			characters[i].SetVisible(AssemblyLoader.GetInt(167616) != 0);
			// The FadeTween arguments (two integers and a float) are loaded values. Because they
			// are read inside the loop, every character gets the same tween as long as
			// AssemblyLoader returns the same values.
			characters[i].PlayAnimation(new FadeTween(AssemblyLoader.GetInt(167620), AssemblyLoader.GetInt(167624), AssemblyLoader.GetFloat(167628)));
		}
		leader.SetAlpha(AssemblyLoader.GetInt(167636));
		leader.SetVisible(AssemblyLoader.GetInt(167640) != 0);
		leader.PlayAnimation(new FadeTween(AssemblyLoader.GetInt(167644), AssemblyLoader.GetInt(167648), AssemblyLoader.GetFloat(167652)));
	}

	/// <summary>
	/// Has no body; calling it changes nothing.
	/// </summary>
	private void ClearCharacterStats()
	{
	}

	/// <summary>
	/// NoOpStart, NoOpUpdate, NoOpEnd and NoOpCancel are empty virtual methods, so only an override
	/// gives them behaviour.
	/// </summary>
	public virtual void NoOpStart()
	{
	}

	/// <summary>
	/// Uses no effect objects. The routine waits one step and then calls ResetSprites, as do
	/// PlayFinishSequence, PlayIdleSequence, PlayResetSequence and PlayCastSequence.
	/// </summary>
	public virtual IEnumerator PlayPrimarySequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine10(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	public virtual void NoOpUpdate()
	{
	}

	public virtual void NoOpEnd()
	{
	}

	public virtual IEnumerator PlayFinishSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine11(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	public virtual void NoOpCancel()
	{
	}

	/// <summary>
	/// Spawns the marker once and caches its transform. UpdateBobbingMarker moves that cached
	/// transform, so this method must run before any bobbing update. A second call changes nothing,
	/// not even the active state.
	/// </summary>
	public virtual void ShowTargetMarker()
	{
		if (this.markerObject == null)
		{
			this.markerObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108728), this.instanceSessionId);
			this.markerObject.SetActive(AssemblyLoader.GetInt(168076) != 0);
			this.markerTransform = this.markerObject.transform;
		}
	}

	public virtual IEnumerator PlayTargetSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine12(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Moves the target marker sideways on a sine wave and shifts the third component of the skill
	/// root's transparency vector by the same wave. The sine uses skillTimer before this call's
	/// deltaTime is added, so the first call with a zero timer gives sin(0) = 0 and no offset. The
	/// swing scales with the skill's width: doubling the width doubles both offsets. The return
	/// value is a loaded constant and does not depend on the motion.
	/// </summary>
	private bool UpdateBobbingMarker(float deltaTime)
	{
		float wave = Mathf.Sin(this.skillTimer * AssemblyLoader.GetFloat(168080));
		// WidthHeight().x is a float, so dividing it by the loaded integer is a float division and
		// keeps the fraction.
		float amplitude = this.WidthHeight().x / AssemblyLoader.GetInt(168084);
		this.skillTimer += deltaTime;
		this.skillRoot.Transparency(new Vector4(AssemblyLoader.GetInt(168088), AssemblyLoader.GetInt(168092), amplitude * wave * AssemblyLoader.GetFloat(168096), AssemblyLoader.GetInt(168100)));
		// Only x follows the wave. y is a loaded value, and z keeps the marker's current depth.
		this.markerTransform.localPosition = new Vector3(amplitude * wave * AssemblyLoader.GetFloat(168104), AssemblyLoader.GetInt(168108), this.markerTransform.localPosition.z);
		return AssemblyLoader.GetInt(168112) != 0;
	}

	/// <summary>
	/// Unlike the other Hide methods, this one nulls both fields even when the marker was already
	/// destroyed. ShowTargetMarker therefore always spawns a new marker afterwards and refreshes
	/// the cached transform.
	/// </summary>
	public virtual void HideTargetMarker()
	{
		if (this.markerObject)
		{
			AnimationLibrary.Instance().Despawn(this.markerObject, this.instanceSessionId);
		}
		this.markerObject = null;
		this.markerTransform = null;
	}

	/// <summary>
	/// Builds highlightObjects once, like PrepareEffectPool. An existing array is kept as it is,
	/// including its length.
	/// </summary>
	public virtual void PrepareRingPool()
	{
		if (this.highlightObjects != null)
		{
			return;
		}
		this.highlightObjects = new GameObject[AssemblyLoader.GetInt(168116)];
		int i = AssemblyLoader.GetInt(168120);
		while (i < this.highlightObjects.Length)
		{
			this.highlightObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108802), this.instanceSessionId);
			this.highlightObjects[i].SetActive(AssemblyLoader.GetInt(168124) != 0);
			i += AssemblyLoader.GetInt(168128);
		}
	}

	public virtual IEnumerator PlayRingSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine13(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Besides dropping the array, this method sets each despawned slot to null. Any other
	/// reference still holding this array then sees empty slots instead of despawned objects.
	/// </summary>
	public virtual void ReleaseRingPool()
	{
		if (this.highlightObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168132); i < this.highlightObjects.Length; i += AssemblyLoader.GetInt(168136))
			{
				AnimationLibrary.Instance().Despawn(this.highlightObjects[i], this.instanceSessionId);
				this.highlightObjects[i] = null;
			}
			this.highlightObjects = null;
		}
	}

	/// <summary>
	/// Spawns panelObject only when it is missing. Because of the early return, an existing object
	/// keeps its current active state.
	/// </summary>
	public virtual void ShowAuraEffect()
	{
		if (this.panelObject)
		{
			return;
		}
		this.panelObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(108871), this.instanceSessionId);
		this.panelObject.SetActive(AssemblyLoader.GetInt(168140) != 0);
	}

	/// <summary>
	/// Private, like the other single-effect sequences below, so only code inside DFPartySkill can
	/// start it.
	/// </summary>
	private IEnumerator PlayAuraSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine14(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Despawns panelObject and nulls it, so ShowAuraEffect spawns a new one. A destroyed object
	/// fails the bool test and is left in the field, but ShowAuraEffect's own bool test also fails
	/// for it, so a new object still replaces it.
	/// </summary>
	private void HideAuraEffect()
	{
		if (this.panelObject)
		{
			AnimationLibrary.Instance().Despawn(this.panelObject, this.instanceSessionId);
			this.panelObject = null;
		}
	}

	/// <summary>
	/// Same spawn-once pattern as ShowAuraEffect, here for buttonObject.
	/// </summary>
	public virtual void ShowBurstEffect()
	{
		if (this.buttonObject)
		{
			return;
		}
		this.buttonObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110642), this.instanceSessionId);
		this.buttonObject.SetActive(AssemblyLoader.GetInt(168144) != 0);
	}

	private IEnumerator PlayBurstSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine15(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// The despawn-then-null order matters: nulling first would lose the reference that Despawn
	/// needs.
	/// </summary>
	private void HideBurstEffect()
	{
		if (this.buttonObject)
		{
			AnimationLibrary.Instance().Despawn(this.buttonObject, this.instanceSessionId);
			this.buttonObject = null;
		}
	}

	/// <summary>
	/// buttonBackground follows the same spawn-once rule; calling this again after the object
	/// exists does nothing.
	/// </summary>
	public virtual void ShowFlashEffect()
	{
		if (this.buttonBackground)
		{
			return;
		}
		this.buttonBackground = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110681), this.instanceSessionId);
		this.buttonBackground.SetActive(AssemblyLoader.GetInt(168148) != 0);
	}

	private IEnumerator PlayFlashSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine16(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideFlashEffect()
	{
		if (this.buttonBackground)
		{
			AnimationLibrary.Instance().Despawn(this.buttonBackground, this.instanceSessionId);
			this.buttonBackground = null;
		}
	}

	/// <summary>
	/// buttonLabel follows the same spawn-once rule; HideGlowEffect is the only place in this code
	/// that clears it.
	/// </summary>
	public virtual void ShowGlowEffect()
	{
		if (this.buttonLabel)
		{
			return;
		}
		this.buttonLabel = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110459), this.instanceSessionId);
		this.buttonLabel.SetActive(AssemblyLoader.GetInt(168152) != 0);
	}

	private IEnumerator PlayGlowSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine17(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideGlowEffect()
	{
		if (this.buttonLabel)
		{
			AnimationLibrary.Instance().Despawn(this.buttonLabel, this.instanceSessionId);
			this.buttonLabel = null;
		}
	}

	/// <summary>
	/// Builds the buttonObjects pool once. Every slot in the loop's range uses the same asset key
	/// and the same loaded starting state.
	/// </summary>
	public virtual void PrepareSparkPool()
	{
		if (this.buttonObjects != null)
		{
			return;
		}
		this.buttonObjects = new GameObject[AssemblyLoader.GetInt(168156)];
		int i = AssemblyLoader.GetInt(168160);
		while (i < this.buttonObjects.Length)
		{
			this.buttonObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110561), this.instanceSessionId);
			this.buttonObjects[i].SetActive(AssemblyLoader.GetInt(168164) != 0);
			i += AssemblyLoader.GetInt(168168);
		}
	}

	public virtual IEnumerator PlaySparkSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine18(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Despawns the pool and drops the array but leaves the despawned objects in its slots, unlike
	/// ReleaseRingPool, which nulls them.
	/// </summary>
	private void ReleaseSparkPool()
	{
		if (this.buttonObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168172); i < this.buttonObjects.Length; i += AssemblyLoader.GetInt(168176))
			{
				AnimationLibrary.Instance().Despawn(this.buttonObjects[i], this.instanceSessionId);
			}
			this.buttonObjects = null;
		}
	}

	/// <summary>
	/// buttonFrame follows the same spawn-once rule as the other single effects.
	/// </summary>
	public virtual void ShowShockEffect()
	{
		if (this.buttonFrame)
		{
			return;
		}
		this.buttonFrame = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110621), this.instanceSessionId);
		this.buttonFrame.SetActive(AssemblyLoader.GetInt(168180) != 0);
	}

	private IEnumerator PlayShockSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine19(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideShockEffect()
	{
		if (this.buttonFrame)
		{
			AnimationLibrary.Instance().Despawn(this.buttonFrame, this.instanceSessionId);
			this.buttonFrame = null;
		}
	}

	/// <summary>
	/// tooltipObject follows the same spawn-once rule; its active state is set only when it is
	/// spawned here.
	/// </summary>
	public virtual void ShowHaloEffect()
	{
		if (this.tooltipObject)
		{
			return;
		}
		this.tooltipObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110503), this.instanceSessionId);
		this.tooltipObject.SetActive(AssemblyLoader.GetInt(168184) != 0);
	}

	private IEnumerator PlayHaloSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine20(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideHaloEffect()
	{
		if (this.tooltipObject)
		{
			AnimationLibrary.Instance().Despawn(this.tooltipObject, this.instanceSessionId);
			this.tooltipObject = null;
		}
	}

	/// <summary>
	/// tooltipText follows the same spawn-once rule; HideTrailEffect clears it again.
	/// </summary>
	public virtual void ShowTrailEffect()
	{
		if (this.tooltipText)
		{
			return;
		}
		this.tooltipText = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(111075), this.instanceSessionId);
		this.tooltipText.SetActive(AssemblyLoader.GetInt(168188) != 0);
	}

	private IEnumerator PlayTrailSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine21(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideTrailEffect()
	{
		if (this.tooltipText)
		{
			AnimationLibrary.Instance().Despawn(this.tooltipText, this.instanceSessionId);
			this.tooltipText = null;
		}
	}

	/// <summary>
	/// buttonIcon follows the same spawn-once rule; HideDustEffect clears it again.
	/// </summary>
	public virtual void ShowDustEffect()
	{
		if (this.buttonIcon)
		{
			return;
		}
		this.buttonIcon = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110743), this.instanceSessionId);
		this.buttonIcon.SetActive(AssemblyLoader.GetInt(168192) != 0);
	}

	private IEnumerator PlayDustSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SkillCoroutine22(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideDustEffect()
	{
		if (this.buttonIcon)
		{
			AnimationLibrary.Instance().Despawn(this.buttonIcon, this.instanceSessionId);
			this.buttonIcon = null;
		}
	}

	/// <summary>
	/// The scale is applied only when the object is spawned here. A call that finds statusObject
	/// already present changes neither its scale nor its active state.
	/// </summary>
	public virtual void ShowPulseEffect()
	{
		if (this.statusObject)
		{
			return;
		}
		this.statusObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109069), this.instanceSessionId);
		this.statusObject.SetActive(AssemblyLoader.GetInt(168196) != 0);
		// All three scale components are loaded floats, and the scale is set after SetActive on
		// the new object.
		this.statusObject.transform.localScale = new Vector3(AssemblyLoader.GetFloat(168200), AssemblyLoader.GetFloat(168204), AssemblyLoader.GetFloat(168208));
	}

	private IEnumerator PlayPulseSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		// MoveCharacterGenerator only shows statusObject on the character through ShowEffectsOn;
		// it moves nothing else.
		return new DFPartySkill.MoveCharacterGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HidePulseEffect()
	{
		if (this.statusObject)
		{
			AnimationLibrary.Instance().Despawn(this.statusObject, this.instanceSessionId);
			this.statusObject = null;
		}
	}

	/// <summary>
	/// Same as ShowPulseEffect for statusIconObject, with its own three loaded scale factors.
	/// </summary>
	public virtual void ShowRippleEffect()
	{
		if (this.statusIconObject)
		{
			return;
		}
		this.statusIconObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109088), this.instanceSessionId);
		this.statusIconObject.SetActive(AssemblyLoader.GetInt(168212) != 0);
		this.statusIconObject.transform.localScale = new Vector3(AssemblyLoader.GetFloat(168216), AssemblyLoader.GetFloat(168220), AssemblyLoader.GetFloat(168224));
	}

	private IEnumerator PlayRippleSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.ApplyTargetsGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideRippleEffect()
	{
		if (this.statusIconObject)
		{
			AnimationLibrary.Instance().Despawn(this.statusIconObject, this.instanceSessionId);
			this.statusIconObject = null;
		}
	}

	/// <summary>
	/// portraitFrame follows the same spawn-once rule; HighlightGenerator shows it.
	/// </summary>
	public virtual void ShowSparkleEffect()
	{
		if (this.portraitFrame)
		{
			return;
		}
		this.portraitFrame = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109109), this.instanceSessionId);
		this.portraitFrame.SetActive(AssemblyLoader.GetInt(168228) != 0);
	}

	private IEnumerator PlaySparkleSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.HighlightGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideSparkleEffect()
	{
		if (this.portraitFrame)
		{
			AnimationLibrary.Instance().Despawn(this.portraitFrame, this.instanceSessionId);
			this.portraitFrame = null;
		}
	}

	/// <summary>
	/// Builds portraitObjects once. ReleaseBeamPool frees it and nulls each slot.
	/// </summary>
	public virtual void PrepareBeamPool()
	{
		if (this.portraitObjects != null)
		{
			return;
		}
		this.portraitObjects = new GameObject[AssemblyLoader.GetInt(168232)];
		int i = AssemblyLoader.GetInt(168236);
		while (i < this.portraitObjects.Length)
		{
			this.portraitObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109202), this.instanceSessionId);
			this.portraitObjects[i].SetActive(AssemblyLoader.GetInt(168240) != 0);
			i += AssemblyLoader.GetInt(168244);
		}
	}

	private IEnumerator PlayBeamSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.AnimateSpritesGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Nulls every slot as well as the array, like ReleaseRingPool.
	/// </summary>
	private void ReleaseBeamPool()
	{
		if (this.portraitObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168248); i < this.portraitObjects.Length; i += AssemblyLoader.GetInt(168252))
			{
				AnimationLibrary.Instance().Despawn(this.portraitObjects[i], this.instanceSessionId);
				this.portraitObjects[i] = null;
			}
			this.portraitObjects = null;
		}
	}

	/// <summary>
	/// levelObject follows the same spawn-once rule; PlayEffectGenerator shows it.
	/// </summary>
	public virtual void ShowWaveEffect()
	{
		if (this.levelObject)
		{
			return;
		}
		this.levelObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109303), this.instanceSessionId);
		this.levelObject.SetActive(AssemblyLoader.GetInt(168256) != 0);
	}

	private IEnumerator PlayWaveSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.PlayEffectGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideWaveEffect()
	{
		if (this.levelObject)
		{
			AnimationLibrary.Instance().Despawn(this.levelObject, this.instanceSessionId);
			this.levelObject = null;
		}
	}

	/// <summary>
	/// Builds levelObjects once. ReleaseBurstPool frees it and nulls each slot.
	/// </summary>
	public virtual void PrepareBurstPool()
	{
		if (this.levelObjects != null)
		{
			return;
		}
		this.levelObjects = new GameObject[AssemblyLoader.GetInt(168260)];
		int i = AssemblyLoader.GetInt(168264);
		while (i < this.levelObjects.Length)
		{
			this.levelObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109402), this.instanceSessionId);
			this.levelObjects[i].SetActive(AssemblyLoader.GetInt(168268) != 0);
			i += AssemblyLoader.GetInt(168272);
		}
	}

	private IEnumerator PlayBurstPoolSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.SpawnObjectsGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void ReleaseBurstPool()
	{
		if (this.levelObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168276); i < this.levelObjects.Length; i += AssemblyLoader.GetInt(168280))
			{
				AnimationLibrary.Instance().Despawn(this.levelObjects[i], this.instanceSessionId);
				this.levelObjects[i] = null;
			}
			this.levelObjects = null;
		}
	}

	/// <summary>
	/// nameObject follows the same spawn-once rule; ShowDamageGenerator shows it.
	/// </summary>
	public virtual void ShowCoreEffect()
	{
		if (this.nameObject)
		{
			return;
		}
		this.nameObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109501), this.instanceSessionId);
		this.nameObject.SetActive(AssemblyLoader.GetInt(168284) != 0);
	}

	private IEnumerator PlayCoreSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.ShowDamageGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideCoreEffect()
	{
		if (this.nameObject)
		{
			AnimationLibrary.Instance().Despawn(this.nameObject, this.instanceSessionId);
			this.nameObject = null;
		}
	}

	/// <summary>
	/// Builds nameObjects once. ReleaseOrbPool frees it and nulls each slot.
	/// </summary>
	public virtual void PrepareOrbPool()
	{
		if (this.nameObjects != null)
		{
			return;
		}
		this.nameObjects = new GameObject[AssemblyLoader.GetInt(168288)];
		int i = AssemblyLoader.GetInt(168292);
		while (i < this.nameObjects.Length)
		{
			this.nameObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109596), this.instanceSessionId);
			this.nameObjects[i].SetActive(AssemblyLoader.GetInt(168296) != 0);
			i += AssemblyLoader.GetInt(168300);
		}
	}

	private IEnumerator PlayOrbSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.RemoveObjectsGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void ReleaseOrbPool()
	{
		if (this.nameObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168304); i < this.nameObjects.Length; i += AssemblyLoader.GetInt(168308))
			{
				AnimationLibrary.Instance().Despawn(this.nameObjects[i], this.instanceSessionId);
				this.nameObjects[i] = null;
			}
			this.nameObjects = null;
		}
	}

	/// <summary>
	/// hpBarObject follows the same spawn-once rule; ResolveTargetsGenerator shows it.
	/// </summary>
	public virtual void ShowChargeEffect()
	{
		if (this.hpBarObject)
		{
			return;
		}
		this.hpBarObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109662), this.instanceSessionId);
		this.hpBarObject.SetActive(AssemblyLoader.GetInt(168312) != 0);
	}

	private IEnumerator PlayChargeSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.ResolveTargetsGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideChargeEffect()
	{
		if (this.hpBarObject)
		{
			AnimationLibrary.Instance().Despawn(this.hpBarObject, this.instanceSessionId);
			this.hpBarObject = null;
		}
	}

	/// <summary>
	/// mpBarObject follows the same spawn-once rule; WaitForAnimationGenerator shows it.
	/// </summary>
	public virtual void ShowAlertEffect()
	{
		if (this.mpBarObject)
		{
			return;
		}
		this.mpBarObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109737), this.instanceSessionId);
		this.mpBarObject.SetActive(AssemblyLoader.GetInt(168316) != 0);
	}

	private IEnumerator PlayAlertSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.WaitForAnimationGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideAlertEffect()
	{
		if (this.mpBarObject)
		{
			AnimationLibrary.Instance().Despawn(this.mpBarObject, this.instanceSessionId);
			this.mpBarObject = null;
		}
	}

	/// <summary>
	/// portraitObject follows the same spawn-once rule; RepeatHitsGenerator shows it.
	/// </summary>
	public virtual void ShowGuardEffect()
	{
		if (this.portraitObject)
		{
			return;
		}
		this.portraitObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109777), this.instanceSessionId);
		this.portraitObject.SetActive(AssemblyLoader.GetInt(168320) != 0);
	}

	private IEnumerator PlayGuardSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.RepeatHitsGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	private void HideGuardEffect()
	{
		if (this.portraitObject)
		{
			AnimationLibrary.Instance().Despawn(this.portraitObject, this.instanceSessionId);
			this.portraitObject = null;
		}
	}

	/// <summary>
	/// Ends with the one-step wait and ResetSprites of FinishSkillGenerator; no effect object is
	/// passed.
	/// </summary>
	private IEnumerator PlayCastSequence(LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.FinishSkillGenerator(record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// statusObjects, statusIcons, effectIcons, effectSlots, flashObjects and rangeObjects are each
	/// built once by these Prepare methods and freed together by ReleaseAllPools.
	/// </summary>
	public virtual void PrepareStatusPool()
	{
		if (this.statusObjects != null)
		{
			return;
		}
		this.statusObjects = new GameObject[AssemblyLoader.GetInt(168324)];
		int i = AssemblyLoader.GetInt(168328);
		while (i < this.statusObjects.Length)
		{
			this.statusObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109796), this.instanceSessionId);
			this.statusObjects[i].SetActive(AssemblyLoader.GetInt(168332) != 0);
			i += AssemblyLoader.GetInt(168336);
		}
	}

	public virtual void PrepareImpactPool()
	{
		if (this.statusIcons != null)
		{
			return;
		}
		this.statusIcons = new GameObject[AssemblyLoader.GetInt(168340)];
		int i = AssemblyLoader.GetInt(168344);
		while (i < this.statusIcons.Length)
		{
			this.statusIcons[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109860), this.instanceSessionId);
			this.statusIcons[i].SetActive(AssemblyLoader.GetInt(168348) != 0);
			i += AssemblyLoader.GetInt(168352);
		}
	}

	public virtual void PrepareHealPool()
	{
		if (this.effectIcons != null)
		{
			return;
		}
		this.effectIcons = new GameObject[AssemblyLoader.GetInt(168356)];
		int i = AssemblyLoader.GetInt(168360);
		while (i < this.effectIcons.Length)
		{
			this.effectIcons[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109968), this.instanceSessionId);
			this.effectIcons[i].SetActive(AssemblyLoader.GetInt(168364) != 0);
			i += AssemblyLoader.GetInt(168368);
		}
	}

	public virtual void PrepareCurePool()
	{
		if (this.effectSlots != null)
		{
			return;
		}
		this.effectSlots = new GameObject[AssemblyLoader.GetInt(168372)];
		int i = AssemblyLoader.GetInt(168376);
		while (i < this.effectSlots.Length)
		{
			this.effectSlots[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(109914), this.instanceSessionId);
			this.effectSlots[i].SetActive(AssemblyLoader.GetInt(168380) != 0);
			i += AssemblyLoader.GetInt(168384);
		}
	}

	public virtual void PrepareShieldPool()
	{
		if (this.flashObjects != null)
		{
			return;
		}
		this.flashObjects = new GameObject[AssemblyLoader.GetInt(168388)];
		int i = AssemblyLoader.GetInt(168392);
		while (i < this.flashObjects.Length)
		{
			this.flashObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(111039), this.instanceSessionId);
			this.flashObjects[i].SetActive(AssemblyLoader.GetInt(168396) != 0);
			i += AssemblyLoader.GetInt(168400);
		}
	}

	/// <summary>
	/// Each slot in the loop's range draws its own UnityEngine.Random.value, so one pool can mix
	/// both assets, and the mix can differ from one build to the next.
	/// </summary>
	public virtual void PrepareRandomPool()
	{
		if (this.rangeObjects != null)
		{
			return;
		}
		this.rangeObjects = new GameObject[AssemblyLoader.GetInt(168404)];
		for (int i = AssemblyLoader.GetInt(168408); i < this.rangeObjects.Length; i += AssemblyLoader.GetInt(168420))
		{
			// Random.value lies between 0 and 1 inclusive, so a slot takes the first asset with a
			// chance of about the loaded threshold clamped to that range. A threshold at or above
			// 1 always picks the first asset, and one below 0 never does.
			if (UnityEngine.Random.value <= AssemblyLoader.GetFloat(168412))
			{
				this.rangeObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(111146), this.instanceSessionId);
			}
			else
			{
				this.rangeObjects[i] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(111127), this.instanceSessionId);
			}
			// The active state is set after either branch, so both assets start in the same state.
			this.rangeObjects[i].SetActive(AssemblyLoader.GetInt(168416) != 0);
		}
	}

	/// <summary>
	/// Shows rangeObjects together with the object cached under skillName. NamedEffects copies the
	/// pool into a new array, so rangeObjects itself is not changed.
	/// </summary>
	private IEnumerator PlayNamedSequence(string skillName, LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.LoadSkillGenerator(skillName, record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Wraps HitTarget, so the hit lands one step after enumeration starts, not when this method
	/// returns.
	/// </summary>
	private IEnumerator PlayTargetedSequence(DFTarget target, string skillName, LevelRecord record, bool isSkillCaster, int index, bool isLast)
	{
		return new DFPartySkill.ApplyDamageGenerator(target, skillName, record, isSkillCaster, index, isLast, this).GetEnumerator();
	}

	/// <summary>
	/// Frees the six Prepare-built pools independently: a pool that was never built is skipped, and
	/// the others are still freed. Only the array fields are nulled, not the slots.
	/// </summary>
	private void ReleaseAllPools()
	{
		if (this.statusObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168424); i < this.statusObjects.Length; i += AssemblyLoader.GetInt(168428))
			{
				AnimationLibrary.Instance().Despawn(this.statusObjects[i], this.instanceSessionId);
			}
			this.statusObjects = null;
		}
		if (this.statusIcons != null)
		{
			for (int i = AssemblyLoader.GetInt(168432); i < this.statusIcons.Length; i += AssemblyLoader.GetInt(168436))
			{
				AnimationLibrary.Instance().Despawn(this.statusIcons[i], this.instanceSessionId);
			}
			this.statusIcons = null;
		}
		if (this.effectSlots != null)
		{
			for (int i = AssemblyLoader.GetInt(168440); i < this.effectSlots.Length; i += AssemblyLoader.GetInt(168444))
			{
				AnimationLibrary.Instance().Despawn(this.effectSlots[i], this.instanceSessionId);
			}
			this.effectSlots = null;
		}
		if (this.effectIcons != null)
		{
			for (int i = AssemblyLoader.GetInt(168448); i < this.effectIcons.Length; i += AssemblyLoader.GetInt(168452))
			{
				AnimationLibrary.Instance().Despawn(this.effectIcons[i], this.instanceSessionId);
			}
			this.effectIcons = null;
		}
		if (this.flashObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168456); i < this.flashObjects.Length; i += AssemblyLoader.GetInt(168460))
			{
				AnimationLibrary.Instance().Despawn(this.flashObjects[i], this.instanceSessionId);
			}
			this.flashObjects = null;
		}
		if (this.rangeObjects != null)
		{
			for (int i = AssemblyLoader.GetInt(168464); i < this.rangeObjects.Length; i += AssemblyLoader.GetInt(168468))
			{
				AnimationLibrary.Instance().Despawn(this.rangeObjects[i], this.instanceSessionId);
			}
			this.rangeObjects = null;
		}
	}

	/// <summary>
	/// ShowCounterEffect, ShowSummonEffect, ShowRangeEffect and ShowCurseEffect each spawn one
	/// object once, and ReleaseEffectObjects despawns all four together.
	/// </summary>
	public virtual void ShowCounterEffect()
	{
		if (this.costObject)
		{
			return;
		}
		this.costObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110028), this.instanceSessionId);
		this.costObject.SetActive(AssemblyLoader.GetInt(168472) != 0);
	}

	public virtual void ShowSummonEffect()
	{
		if (this.costText)
		{
			return;
		}
		this.costText = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110088), this.instanceSessionId);
		this.costText.SetActive(AssemblyLoader.GetInt(168476) != 0);
	}

	public virtual void ShowRangeEffect()
	{
		if (this.rangeObject)
		{
			return;
		}
		this.rangeObject = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110274), this.instanceSessionId);
		this.rangeObject.SetActive(AssemblyLoader.GetInt(168480) != 0);
	}

	public virtual void ShowCurseEffect()
	{
		if (this.rangeText)
		{
			return;
		}
		this.rangeText = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(110180), this.instanceSessionId);
		this.rangeText.SetActive(AssemblyLoader.GetInt(168484) != 0);
	}

	/// <summary>
	/// Shows rangeText, spawned by ShowCurseEffect, together with the object cached under
	/// skillName.
	/// </summary>
	private IEnumerator PlayCurseSequence(string skillName, LevelRecord record, DFBoardCharacter targetCharacter, bool isSkillCaster)
	{
		return new DFPartySkill.PlayLoadedSkillGenerator(skillName, record, targetCharacter, isSkillCaster, this).GetEnumerator();
	}

	/// <summary>
	/// Each of the four objects has its own test, so a missing one does not stop the others from
	/// being despawned and nulled.
	/// </summary>
	private void ReleaseEffectObjects()
	{
		if (this.costObject)
		{
			AnimationLibrary.Instance().Despawn(this.costObject, this.instanceSessionId);
			this.costObject = null;
		}
		if (this.costText)
		{
			AnimationLibrary.Instance().Despawn(this.costText, this.instanceSessionId);
			this.costText = null;
		}
		if (this.rangeObject)
		{
			AnimationLibrary.Instance().Despawn(this.rangeObject, this.instanceSessionId);
			this.rangeObject = null;
		}
		if (this.rangeText)
		{
			AnimationLibrary.Instance().Despawn(this.rangeText, this.instanceSessionId);
			this.rangeText = null;
		}
	}

	/// <summary>
	/// The objects a spawned effect is shown with are spawned and despawned under this object's own
	/// transform, like the effects that pass Cache.
	/// </summary>
	private Transform instanceSessionId
	{
		get { return Cache; }
	}

	/// <summary>
	/// Second object of the ShowSecondMarkers pair. It is set together with frameObject and cleared
	/// by HideSecondMarkers.
	/// </summary>
	private GameObject frameBorder;

	/// <summary>
	/// Shows or hides the damage text layer that carries the skill's damage bubbles.
	/// </summary>
	private void EnableBubbles(bool enabled)
	{
		// With no textRoot the call does nothing, so ResetBoardCharacters can call it before the
		// text layer exists.
		if (textRoot != null)
		{
			textRoot.SetVisible(enabled);
		}
	}

	/// <summary>
	/// The skill's own width and height, as its layout rect gives them.
	/// </summary>
	private Vector2 WidthHeight()
	{
		return GetRectDimensions();
	}

	/// <summary>
	/// One run of a skill's effect: the given objects (those spawned so far) are moved onto the
	/// character and shown, kept for one frame, then hidden again.
	/// </summary>
	private IEnumerable<Coroutine> ShowEffectsOn(DFBoardCharacter character, params GameObject[] effects)
	{
		// Copies the character's local x and y into each effect's local position and keeps the
		// effect's own z, so its depth stays as it was spawned. With a null character, the effects
		// light up wherever they already are.
		foreach (GameObject effect in effects)
		{
			// Unity's bool test skips null and destroyed entries, such as a marker that has not
			// been spawned yet.
			if (effect)
			{
				if (character != null)
				{
					effect.transform.localPosition = new Vector3(character.Cache.localPosition.x, character.Cache.localPosition.y, effect.transform.localPosition.z);
				}
				effect.SetActive(true);
			}
		}
		// The effects are hidden only when the enumerator is advanced again. If the runner stops
		// after this step, they stay active.
		yield return null;
		foreach (GameObject effect in effects)
		{
			// Tested again because an object may have been despawned or destroyed during the wait.
			if (effect)
			{
				effect.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Waits one frame, then puts every pooled sprite back to idle.
	/// </summary>
	private IEnumerable<Coroutine> SettleSprites()
	{
		yield return null;
		// Runs only when the enumerator is advanced past the wait. An enumerator that is dropped
		// after one step never resets the sprites.
		ResetSprites();
	}

	/// <summary>
	/// Hits one target with the skill's damage one frame later; the hit manager is told the hit's
	/// index around it, as the skill handlers do.
	/// </summary>
	private IEnumerable<Coroutine> HitTarget(DFTarget target, string skillName, LevelRecord record, int index, bool isLast)
	{
		yield return null;
		// Both checks run after the wait, so the target is judged by its state at hit time, not
		// when the routine was created. If target.__n929f712bdbcee4ef549745c0() returns true, the
		// routine ends without a hit.
		if (target == null || target.__n929f712bdbcee4ef549745c0())
		{
			yield break;
		}
		boardMaster.GetHitManager().__n4bcf3576ff5b7b3116d64c01(index);
		// The damage is a one-element array holding ComputeDamage(record), and RollChance(record)
		// is evaluated after it in argument order. Both are computed at hit time, and isLast and
		// skillName are passed through unchanged.
		target.__n9efced3a20ffc46303cf4c82(new int[] { ComputeDamage(record) }, RollChance(record), null, null, isLast, skillName);
	}

	/// <summary>
	/// The arguments every skill effect routine of this class keeps: the skill record, the
	/// character it plays on, whether that character cast it, and this skill object.
	/// </summary>
	[Serializable]
	internal abstract class SkillRoutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Filled once by the constructor. Derived GetEnumerator overrides read these fields on
		/// every call, so each enumeration starts a new run with the same arguments.
		/// </summary>
		internal LevelRecord record;
		internal DFBoardCharacter character;
		internal bool isSkillCaster;
		internal DFPartySkill owner;

		protected SkillRoutine(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner)
		{
			this.record = record;
			this.character = character;
			this.isSkillCaster = isSkillCaster;
			this.owner = owner;
		}
	}

	/// <summary>
	/// Shows the slot highlight pool on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine05 : SkillRoutine
	{
		public SkillCoroutine05(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// slotHighlights itself becomes the params array, not a copy, so ShowEffectsOn
			// iterates the live pool. The pool must already be prepared when this runs.
			return owner.ShowEffectsOn(character, owner.slotHighlights).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the two markers on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine06 : SkillRoutine
	{
		public SkillCoroutine06(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The two fields are read here and packed into a new params array, so later changes to
			// the fields do not reach this run.
			return owner.ShowEffectsOn(character, owner.iconObject, owner.castVisual).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the second pair of markers on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine07 : SkillRoutine
	{
		public SkillCoroutine07(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.frameObject, owner.frameBorder).GetEnumerator();
		}
	}

	/// <summary>
	/// Plays no effect object; the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine10 : SkillRoutine
	{
		public SkillCoroutine10(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Ignores record, character and isSkillCaster; only the owner's sprites are reset.
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Plays no effect object; the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine11 : SkillRoutine
	{
		public SkillCoroutine11(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the target marker on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine12 : SkillRoutine
	{
		public SkillCoroutine12(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// markerObject is read at this call. ShowTargetMarker must run first for anything to
			// show.
			return owner.ShowEffectsOn(character, owner.markerObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the ring pool on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine13 : SkillRoutine
	{
		public SkillCoroutine13(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The highlightObjects array is passed directly, so PrepareRingPool must have built
			// it.
			return owner.ShowEffectsOn(character, owner.highlightObjects).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the aura effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine14 : SkillRoutine
	{
		public SkillCoroutine14(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.panelObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the burst effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine15 : SkillRoutine
	{
		public SkillCoroutine15(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.buttonObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the flash effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine16 : SkillRoutine
	{
		public SkillCoroutine16(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.buttonBackground).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the glow effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine17 : SkillRoutine
	{
		public SkillCoroutine17(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.buttonLabel).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the spark pool on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine18 : SkillRoutine
	{
		public SkillCoroutine18(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// buttonObjects is passed directly as the params array, so PrepareSparkPool must run
			// first.
			return owner.ShowEffectsOn(character, owner.buttonObjects).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the shock effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine19 : SkillRoutine
	{
		public SkillCoroutine19(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.buttonFrame).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the halo effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine20 : SkillRoutine
	{
		public SkillCoroutine20(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.tooltipObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the trail effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine21 : SkillRoutine
	{
		public SkillCoroutine21(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.tooltipText).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the dust effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine22 : SkillRoutine
	{
		public SkillCoroutine22(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.buttonIcon).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the pulse effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class MoveCharacterGenerator : SkillRoutine
	{
		public MoveCharacterGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.statusObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the ripple effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class ApplyTargetsGenerator : SkillRoutine
	{
		public ApplyTargetsGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.statusIconObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the sparkle effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class HighlightGenerator : SkillRoutine
	{
		public HighlightGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.portraitFrame).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the beam pool on the character.
	/// </summary>
	[Serializable]
	internal sealed class AnimateSpritesGenerator : SkillRoutine
	{
		public AnimateSpritesGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// portraitObjects is passed directly as the params array, so PrepareBeamPool must run
			// first.
			return owner.ShowEffectsOn(character, owner.portraitObjects).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the wave effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class PlayEffectGenerator : SkillRoutine
	{
		public PlayEffectGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.levelObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the burst pool on the character.
	/// </summary>
	[Serializable]
	internal sealed class SpawnObjectsGenerator : SkillRoutine
	{
		public SpawnObjectsGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// levelObjects is passed directly as the params array, so PrepareBurstPool must run
			// first.
			return owner.ShowEffectsOn(character, owner.levelObjects).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the core effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class ShowDamageGenerator : SkillRoutine
	{
		public ShowDamageGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.nameObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the orb pool on the character.
	/// </summary>
	[Serializable]
	internal sealed class RemoveObjectsGenerator : SkillRoutine
	{
		public RemoveObjectsGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// nameObjects is passed directly as the params array, so PrepareOrbPool must run
			// first.
			return owner.ShowEffectsOn(character, owner.nameObjects).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the charge effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class ResolveTargetsGenerator : SkillRoutine
	{
		public ResolveTargetsGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.hpBarObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the alert effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class WaitForAnimationGenerator : SkillRoutine
	{
		public WaitForAnimationGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.mpBarObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the guard effect on the character.
	/// </summary>
	[Serializable]
	internal sealed class RepeatHitsGenerator : SkillRoutine
	{
		public RepeatHitsGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.ShowEffectsOn(character, owner.portraitObject).GetEnumerator();
		}
	}

	/// <summary>
	/// Ends the cast: the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class FinishSkillGenerator : SkillRoutine
	{
		public FinishSkillGenerator(LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Same body as SkillCoroutine10, SkillCoroutine11, SkillCoroutine08 and
			// SkillCoroutine09: a one-step wait and then ResetSprites.
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Plays nothing for the skill; the pooled sprites are put back to idle after a frame.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine08 : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Keeps only the record and the owner, since this routine places no effect on a character.
		/// </summary>
		internal LevelRecord record;
		internal DFPartySkill owner;

		public SkillCoroutine08(LevelRecord record, DFPartySkill owner)
		{
			this.record = record;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Puts the pooled sprites back to idle after a frame, once the board characters were reset.
	/// </summary>
	[Serializable]
	internal sealed class SkillCoroutine09 : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Only the owner is kept, because SettleSprites needs nothing else.
		/// </summary>
		internal DFPartySkill owner;

		public SkillCoroutine09(DFPartySkill owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return owner.SettleSprites().GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the random pool and the object loaded under the skill's name on the character.
	/// </summary>
	[Serializable]
	internal sealed class LoadSkillGenerator : SkillRoutine
	{
		/// <summary>
		/// The key that NamedEffects looks up in objectsByName when GetEnumerator is called.
		/// </summary>
		internal string skillName;

		public LoadSkillGenerator(string skillName, LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
			this.skillName = skillName;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// rangeObjects becomes the params array of NamedEffects, which copies it. A null pool
			// turns into an empty list, so only the named object, if one is cached, is shown.
			return owner.ShowEffectsOn(character, owner.NamedEffects(skillName, owner.rangeObjects)).GetEnumerator();
		}
	}

	/// <summary>
	/// Shows the curse effect and the object loaded under the skill's name on the character.
	/// </summary>
	[Serializable]
	internal sealed class PlayLoadedSkillGenerator : SkillRoutine
	{
		internal string skillName;

		public PlayLoadedSkillGenerator(string skillName, LevelRecord record, DFBoardCharacter character, bool isSkillCaster, DFPartySkill owner) : base(record, character, isSkillCaster, owner)
		{
			this.skillName = skillName;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// rangeText is a single object, so NamedEffects starts from a one-element array. If
			// ShowCurseEffect has not run, that element is null and ShowEffectsOn skips it.
			return owner.ShowEffectsOn(character, owner.NamedEffects(skillName, owner.rangeText)).GetEnumerator();
		}
	}

	/// <summary>
	/// Deals the skill's damage to one target, one frame after it starts.
	/// </summary>
	[Serializable]
	internal sealed class ApplyDamageGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// All hit arguments are stored so that each GetEnumerator call can rebuild the same hit.
		/// </summary>
		internal DFTarget target;
		internal string skillName;
		internal LevelRecord record;
		internal bool isSkillCaster;
		internal int index;
		internal bool isLast;
		internal DFPartySkill owner;

		public ApplyDamageGenerator(DFTarget target, string skillName, LevelRecord record, bool isSkillCaster, int index, bool isLast, DFPartySkill owner)
		{
			this.target = target;
			this.skillName = skillName;
			this.record = record;
			this.isSkillCaster = isSkillCaster;
			this.index = index;
			this.isLast = isLast;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// index and isLast go straight to HitTarget. The hit manager receives index, and the
			// target call receives isLast.
			return owner.HitTarget(target, skillName, record, index, isLast).GetEnumerator();
		}
	}

	/// <summary>
	/// A main effect object together with its pool, as one list to show.
	/// </summary>
	private GameObject[] Together(GameObject main, GameObject[] pool)
	{
		// pool may be null. main always ends up at index 0, even when it is null, and
		// ShowEffectsOn then skips it. Example: main a with pool [b, c] gives [a, b, c]; main a
		// with a null pool gives [a].
		List<GameObject> list = new List<GameObject>(pool ?? new GameObject[0]);
		list.Insert(0, main);
		return list.ToArray();
	}

	/// <summary>
	/// The given objects followed by the one cached under the name by LoadSpriteAssets, if any.
	/// </summary>
	private GameObject[] NamedEffects(string name, params GameObject[] effects)
	{
		List<GameObject> list = new List<GameObject>(effects ?? new GameObject[0]);
		// The null checks run before ContainsKey, so neither a missing map nor a null name reaches
		// the lookup. Example: effects [a] with b cached under the name gives [a, b]; with a null
		// name or no cached entry it gives [a].
		if (objectsByName != null && name != null && objectsByName.ContainsKey(name))
		{
			list.Add(objectsByName[name]);
		}
		return list.ToArray();
	}
}
