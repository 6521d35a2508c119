/*
 * Prepares one stage event for playback and hands its loaded assets to the caller. Initialize
 * stores the StageData as State, picks one branch by type, identifier, tutorial flag, effect type
 * or resource name, and loads animations, sprite collections and sounds through AnimationLibrary
 * into three lists. The Take methods later hand those lists over and null the fields. Some
 * branches also start background music, set up the boss sprite or queue background paths on the
 * board, and the boss branch creates GameObjects that ReleaseObjects gives back. Enumerate runs
 * StartEventRoutine, then RunEventRoutine, then waits until IsSequenceRunning turns false; the
 * queries and routines read State, so Initialize has to run first.
 */
using Core;
using System.Collections.Generic;
using UnityEngine;

public partial class DFEventController : JObject
{
	/// <summary>
	/// The branches are tried in order and only the first match loads anything. The three lists are
	/// created new on each call, so lists handed out by earlier Take calls are never refilled.
	/// </summary>
	public virtual void Initialize(StageData info)
	{
		ResetAll();
		State = info;
		SpriteCollections = new System.Collections.Generic.List<tk2dSpriteCollectionData>();
		SpriteAnimations = new System.Collections.Generic.List<tk2dSpriteAnimation>();
		AudioClips = new System.Collections.Generic.List<UnityEngine.AudioClip>();
		// The first two branches differ only in identifier: both need a non-tutorial stage and the
		// same effect type. In every branch, each Get is preceded by a Load of the same name, so
		// nothing is fetched before it has been requested.
		if (info.type() == ScriptLoader.GetString(6814) && info.identifier() == AssemblyLoader.GetInt(74198) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			AnimationLibrary.Instance().LoadAnimation(ScriptLoader.GetString(11454));
			AnimationLibrary.Instance().LoadAnimation(ScriptLoader.GetString(4912));
			AnimationLibrary.Instance().LoadAnimationSet(ScriptLoader.GetString(106656));
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimation(ScriptLoader.GetString(11454)));
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimation(ScriptLoader.GetString(4912)));
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimationSet(ScriptLoader.GetString(106656)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120416));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120416)));
			// Music starts during setup, before Enumerate runs the event's routines.
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(120451));
		} else if (info.type() == ScriptLoader.GetString(6814) && info.identifier() == AssemblyLoader.GetInt(74202) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			// The same name is used for the animation and the collection, so one resource name
			// yields both entries.
			AnimationLibrary.Instance().LoadAnimation(ScriptLoader.GetString(11454));
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimation(ScriptLoader.GetString(11454)));
			AnimationLibrary.Instance().LoadCollection(ScriptLoader.GetString(11454));
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(ScriptLoader.GetString(11454)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6469));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6469)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(120478));
		} else if (is_character_event_())
		{
			// This branch is tested before the type-only branches below. Any State with a
			// non-empty resource_name that missed the first two branches lands here, even if its
			// type matches a later branch. The voice and music names are built by prefixing the
			// resource name: a resource "x" gives the voice name ScriptLoader.GetString(11134) +
			// "x" and the music name ScriptLoader.GetString(120655) + "x".
			string loaded_name = info.resource_name();
			AnimationLibrary.Instance().LoadAnimation(loaded_name);
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimation(loaded_name));
			AnimationLibrary.Instance().LoadCollection(loaded_name);
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(loaded_name));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(11134) + loaded_name);
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(11134) + loaded_name));
			// The common animation is added after the character's own animation, so
			// SpriteAnimations holds the character entry first.
			AnimationLibrary.Instance().LoadCommonAnimation();
			SpriteAnimations.Add(AnimationLibrary.Instance().GetCommonAnimation());
			// All sounds and voices are loaded before any is fetched; the fetches below use the
			// same six names in the same order, so AudioClips ends with seven clips counting the
			// character voice.
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6480));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120505));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120548));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120589));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6544));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6480)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120505)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120548)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120589)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6544)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(120655) + loaded_name);
		} else if (info.type() == ScriptLoader.GetString(6955) && info.identifier() == AssemblyLoader.GetInt(74206) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			// Same pattern as the character branch but with a fixed resource name, one extra sound
			// and two music calls in a row.
			string str = ScriptLoader.GetString(98949);
			AnimationLibrary.Instance().LoadAnimation(str);
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimation(str));
			AnimationLibrary.Instance().LoadCollection(str);
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(str));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(11134) + str);
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(11134) + str));
			AnimationLibrary.Instance().LoadCommonAnimation();
			SpriteAnimations.Add(AnimationLibrary.Instance().GetCommonAnimation());
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6480));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6502));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120505));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120548));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120589));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6544));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6480)));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6502)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120505)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120548)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120589)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6544)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(120670));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(120689));
		} else if (info.type() == ScriptLoader.GetString(12715) && info.identifier() == 0)
		{
			// Unlike most branches, this one has no tutorial check: the type and an identifier of
			// 0 are enough.
			AnimationLibrary.Instance().LoadAnimation(ScriptLoader.GetString(4839));
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimation(ScriptLoader.GetString(4839)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120712));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120712)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(120731));
		} else if (info.type() == ScriptLoader.GetString(106418))
		{
			// Boss branch. The boss atlas is later loaded under the same name as this animation
			// set, so both share one resource name.
			AnimationLibrary.Instance().LoadAnimationSet(ScriptLoader.GetString(120756));
			SpriteAnimations.Add(AnimationLibrary.Instance().GetAnimationSet(ScriptLoader.GetString(120756)));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(112233));
			// The boss is read counting back from the end of the monster array; the array must
			// hold at least GetInt(74210) monsters, or the index is negative and the access
			// throws.
			DFMonster[] monsters = Board.getMonsters();
			DFMonster boss = monsters[monsters.Length - AssemblyLoader.GetInt(74210)];
			boss.loadBossAtlas(ScriptLoader.GetString(120756));
			// The sprite object is created before the animator, and the offset and active flag are
			// set only after both exist.
			boss.CreateSpriteObject();
			boss.CreateSpriteAnimator();
			boss.setCharacterOffset(new UnityEngine.Vector4(AssemblyLoader.GetInt(74214), AssemblyLoader.GetInt(74218), AssemblyLoader.GetInt(74222), AssemblyLoader.GetInt(74226)));
			boss.setActive(AssemblyLoader.GetInt(74230) != 0);
			// Board background is removed only in this branch; the type-only branches below only
			// queue background paths.
			Board.GetField().removeBackGroundForBoss();
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(106418));
			// Every path later stored in resourcepath is preloaded here first; the same holds in
			// the four type-only branches below.
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120775));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120826));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120877));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120904));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120947));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120974));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121001));
			DFBoard board = Board.GetBoard();
			// The array size and each index come from GetInt. An index at or past the size throws
			// IndexOutOfRangeException, and any index left unset stays null in the array passed to
			// the board.
			string[] resourcepath = new string[AssemblyLoader.GetInt(74234)];
			resourcepath[AssemblyLoader.GetInt(74238)] = ScriptLoader.GetString(120877);
			resourcepath[AssemblyLoader.GetInt(74242)] = ScriptLoader.GetString(120904);
			resourcepath[AssemblyLoader.GetInt(74246)] = ScriptLoader.GetString(120947);
			resourcepath[AssemblyLoader.GetInt(74250)] = ScriptLoader.GetString(120974);
			resourcepath[AssemblyLoader.GetInt(74254)] = ScriptLoader.GetString(121001);
			board.setBeforeLoadBackGround(resourcepath);
			// Each slot gets its own object made from one resource and created under ownerObject,
			// with its active state taken from a flag. The loop start and step also come from
			// GetInt, so slots the loop skips stay null. ReleaseObjects gives these objects back.
			ObjectSlots = new UnityEngine.GameObject[AssemblyLoader.GetInt(74258)];
			for (int i = AssemblyLoader.GetInt(74262); i < ObjectSlots.Length; i += AssemblyLoader.GetInt(74270))
			{
				ObjectSlots[i] = AnimationLibrary.Instance().CreateObject(ScriptLoader.GetString(120775), ownerObject);
				ObjectSlots[i].SetActive(AssemblyLoader.GetInt(74266) != 0);
			}
			// RootObject is made from a different resource than the slots and is released
			// separately in ReleaseObjects.
			RootObject = AnimationLibrary.Instance().CreateObject(ScriptLoader.GetString(120826), ownerObject);
			RootObject.SetActive(AssemblyLoader.GetInt(74274) != 0);
			// Six voices and one sound are loaded before their clips are fetched; the three sounds
			// after them are loaded and fetched in pairs.
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120505));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120548));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(6057));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(5962));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(121044));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6544));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120505)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120548)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(6057)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(5962)));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(121044)));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6544)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6480));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6480)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6491));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6491)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6502));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6502)));
		} else if (info.type() == ScriptLoader.GetString(106589))
		{
			// This branch and the three after it only preload paths and queue them on the board.
			// They add nothing to the three lists, so the Take methods return empty lists for
			// these types.
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121093));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121124));
			DFBoard board = Board.GetBoard();
			string[] resourcepath = new string[AssemblyLoader.GetInt(74278)];
			resourcepath[AssemblyLoader.GetInt(74282)] = ScriptLoader.GetString(121093);
			resourcepath[AssemblyLoader.GetInt(74286)] = ScriptLoader.GetString(121124);
			board.setBeforeLoadBackGround(resourcepath);
		} else if (info.type() == ScriptLoader.GetString(106676))
		{
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121151));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121178));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121209));
			DFBoard board = Board.GetBoard();
			string[] resourcepath = new string[AssemblyLoader.GetInt(74290)];
			resourcepath[AssemblyLoader.GetInt(74294)] = ScriptLoader.GetString(121151);
			resourcepath[AssemblyLoader.GetInt(74298)] = ScriptLoader.GetString(121178);
			resourcepath[AssemblyLoader.GetInt(74302)] = ScriptLoader.GetString(121209);
			// The same path is stored at two indices, so the board receives it twice.
			resourcepath[AssemblyLoader.GetInt(74306)] = ScriptLoader.GetString(121209);
			board.setBeforeLoadBackGround(resourcepath);
		} else if (info.type() == ScriptLoader.GetString(106734))
		{
			// One preloaded path fills both entries of the array.
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120877));
			DFBoard board = Board.GetBoard();
			string[] resourcepath = new string[AssemblyLoader.GetInt(74310)];
			resourcepath[AssemblyLoader.GetInt(74314)] = ScriptLoader.GetString(120877);
			resourcepath[AssemblyLoader.GetInt(74318)] = ScriptLoader.GetString(120877);
			board.setBeforeLoadBackGround(resourcepath);
		} else if (info.type() == ScriptLoader.GetString(106814))
		{
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(120904));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121178));
			AnimationLibrary.Instance().Preload(ScriptLoader.GetString(121124));
			DFBoard board = Board.GetBoard();
			string[] resourcepath = new string[AssemblyLoader.GetInt(74322)];
			resourcepath[AssemblyLoader.GetInt(74326)] = ScriptLoader.GetString(120904);
			resourcepath[AssemblyLoader.GetInt(74330)] = ScriptLoader.GetString(121178);
			resourcepath[AssemblyLoader.GetInt(74334)] = ScriptLoader.GetString(121124);
			board.setBeforeLoadBackGround(resourcepath);
		} else if (info.type() == ScriptLoader.GetString(6976) && info.identifier() == AssemblyLoader.GetInt(74338) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			// This branch and the three after it share one sound and two voices and differ only in
			// the collection and the two music names.
			AnimationLibrary.Instance().LoadCollection(ScriptLoader.GetString(110542));
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(ScriptLoader.GetString(110542)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6513));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6513)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(121044));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(121044)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121240));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121269));
		} else if (info.type() == ScriptLoader.GetString(6999) && info.identifier() == AssemblyLoader.GetInt(74342) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			AnimationLibrary.Instance().LoadCollection(ScriptLoader.GetString(110604));
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(ScriptLoader.GetString(110604)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6513));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6513)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(121044));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(121044)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121302));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121329));
		} else if (info.type() == ScriptLoader.GetString(7047) && info.identifier() == AssemblyLoader.GetInt(74346) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			AnimationLibrary.Instance().LoadCollection(ScriptLoader.GetString(121360));
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(ScriptLoader.GetString(121360)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6513));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6513)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(121044));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(121044)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121387));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121424));
		} else if (info.type() == ScriptLoader.GetString(7024) && info.identifier() == AssemblyLoader.GetInt(74350) && !is_tutorial_() && info.effect_type() == ScriptLoader.GetString(7514))
		{
			AnimationLibrary.Instance().LoadCollection(ScriptLoader.GetString(106391));
			SpriteCollections.Add(AnimationLibrary.Instance().GetCollection(ScriptLoader.GetString(106391)));
			AnimationLibrary.Instance().LoadSound(ScriptLoader.GetString(6513));
			AudioClips.Add(AnimationLibrary.Instance().GetSound(ScriptLoader.GetString(6513)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(120616));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(120616)));
			AnimationLibrary.Instance().LoadVoice(ScriptLoader.GetString(121044));
			AudioClips.Add(AnimationLibrary.Instance().GetVoice(ScriptLoader.GetString(121044)));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121465));
			Board.GetScene().getSoundCenter().CachedPlayBgm(ScriptLoader.GetString(121502));
		} else if (!is_tutorial_())
		{
			// Fallback for non-tutorial events with no dedicated branch: Actions.ProcessEvent gets
			// the event id and the three lists, so whatever it adds is handed out by the Take
			// methods. A tutorial stage that reaches this point leaves all three lists empty.
			Actions.ProcessEvent(info.event_id(), SpriteCollections, SpriteAnimations, AudioClips);
		}
		// Runs after every branch, including a tutorial stage that matched nothing.
		DFFireWorks.getInstance().reset();
	}
	/// <summary>
	/// Hands the list to the caller and clears the field, so a second call returns null until
	/// Initialize creates a new list.
	/// </summary>
	public virtual System.Collections.Generic.List<tk2dSpriteCollectionData> TakeSpriteCollections()
	{
		System.Collections.Generic.List<tk2dSpriteCollectionData> result = SpriteCollections;
		SpriteCollections = null;
		return result;
	}
	/// <summary>
	/// Same hand-over as TakeSpriteCollections; the caller owns the returned list.
	/// </summary>
	public virtual System.Collections.Generic.List<tk2dSpriteAnimation> TakeSpriteAnimations()
	{
		System.Collections.Generic.List<tk2dSpriteAnimation> result = SpriteAnimations;
		SpriteAnimations = null;
		return result;
	}
	/// <summary>
	/// Same hand-over for the audio clips; a second call returns null.
	/// </summary>
	public virtual System.Collections.Generic.List<UnityEngine.AudioClip> TakeAudioClips()
	{
		System.Collections.Generic.List<UnityEngine.AudioClip> result = AudioClips;
		AudioClips = null;
		return result;
	}
	/// <summary>
	/// Each ObjectSlots entry, RootObject and each SpawnedObjects entry go back to AnimationLibrary
	/// under ownerObject. Every field is nulled afterwards, so a second call finds nothing and does
	/// nothing.
	/// </summary>
	public virtual void ReleaseObjects()
	{
		int i;
		if (ObjectSlots != null)
		{
			// The start and step come from GetInt, not from the creation loop in Initialize.
			for (i = AssemblyLoader.GetInt(74354); i < ObjectSlots.Length; i += AssemblyLoader.GetInt(74358))
			{
				AnimationLibrary.Instance().ReleaseObject(ObjectSlots[i], ownerObject);
				ObjectSlots[i] = null;
			}
			ObjectSlots = null;
		}
		// A UnityEngine.Object converts to false when it is null or has been destroyed, so a
		// destroyed RootObject is not passed to ReleaseObject, but the field is then left as it
		// is.
		if (RootObject)
		{
			AnimationLibrary.Instance().ReleaseObject(RootObject, ownerObject);
			RootObject = null;
		}
		if (SpawnedObjects != null)
		{
			for (i = AssemblyLoader.GetInt(74362); i < SpawnedObjects.Count; i += AssemblyLoader.GetInt(74366))
			{
				if (SpawnedObjects != null)
				{
					AnimationLibrary.Instance().ReleaseObject(SpawnedObjects[i], ownerObject);
					SpawnedObjects[i] = null;
				}
			}
			SpawnedObjects = null;
		}
	}
	public virtual void action()
	{
		// Both sprites take their active state from flags; the two sprites must already exist.
		MainAnimatedSprite.setActive(AssemblyLoader.GetInt(74370) != 0);
		SecondaryAnimatedSprite.setActive(AssemblyLoader.GetInt(74374) != 0);
		DFBoardCharacter[] characters = Board.getGuildMembers();
		// The guild member array must be longer than the index from GetInt(74378), or this access
		// throws.
		characters[AssemblyLoader.GetInt(74378)].setS10Effect();
	}
	/// <summary>
	/// The character is kept in a SkipEventState, so the callback installed here calls ResetState
	/// on that character when a tap comes later. Drag is set from one flag before the callback goes
	/// in, and ClearCallback removes the callback and sets drag from another flag.
	/// </summary>
	private void skipEvent_(DFBoardCharacter character)
	{
		SkipEventState tmp = new SkipEventState();
		tmp.character = character;
		setDrag(AssemblyLoader.GetInt(74382) != 0);
		setTapCallback(new CompilerGenerated.VoidCallback(new SkipEventHandler(tmp).Invoke));
	}
	private void ClearCallback()
	{
		setTapCallback(null);
		setDrag(AssemblyLoader.GetInt(74386) != 0);
	}
	/// <summary>
	/// Needs both a scenario action variant for the event and a tutorial flag that matches a
	/// configured value.
	/// </summary>
	public virtual bool needScenario()
	{
		StageData info = State;
		bool result = Actions.HasActionVariant(info.event_id(), ScriptLoader.GetString(121543), ScriptLoader.GetString(121554));
		if (result)
		{
			// The tutorial flag becomes 0 or 1 and is compared with GetInt(74390). In a tutorial
			// stage the result is true only if that value is 1; outside a tutorial it must be 0.
			result = (is_tutorial_() ? 1 : 0) == AssemblyLoader.GetInt(74390);
		}
		return result;
	}
	/// <summary>
	/// The four background-only types get fixed values from GetFloat; every other type takes
	/// Actions.GetDelay for the event id.
	/// </summary>
	public virtual float GetPriority()
	{
		StageData info = State;
		return info.type() == ScriptLoader.GetString(106589) ? AssemblyLoader.GetFloat(74418) : info.type() == ScriptLoader.GetString(106676) ? AssemblyLoader.GetFloat(74422) : info.type() == ScriptLoader.GetString(106734) ? AssemblyLoader.GetFloat(74426) : info.type() == ScriptLoader.GetString(106814) ? AssemblyLoader.GetFloat(74430) : Actions.GetDelay(State.event_id());
	}
	/// <summary>
	/// Reads Actions.GetDuration, while GetPriority reads Actions.GetDelay for the same event.
	/// </summary>
	public virtual float GetDelay()
	{
		return Actions.GetDuration(State.event_id());
	}
	public override string GetLabel()
	{
		return Actions.GetText(State.event_id());
	}
	/// <summary>
	/// Not an iterator: the Live2D load runs as its own coroutine, and the empty enumerator
	/// returned here lets Enumerate's first step finish without waiting for that load. Tutorial
	/// stages skip the load.
	/// </summary>
	public virtual System.Collections.IEnumerator StartEventRoutine()
	{
		StageData info = State;
		if (Actions.HasActionVariant(info.event_id(), ScriptLoader.GetString(121543), ScriptLoader.GetString(121554)) && !is_tutorial_())
		{
			StartCoroutine_Auto(Actions.loadNecessaryLive2DData(info.event_id(), ScriptLoader.GetString(121543), ScriptLoader.GetString(121554), AssemblyLoader.GetInt(74434) != 0));
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}
	/// <summary>
	/// The five type branches cover the same five types that IsEventActive and GetPriority single
	/// out. Other non-tutorial events load Live2D data for a second variant name. Like
	/// StartEventRoutine, it returns an empty enumerator, so Enumerate does not wait on the load.
	/// </summary>
	public virtual System.Collections.IEnumerator RunEventRoutine()
	{
		StageData info = State;
		if (info.type() == ScriptLoader.GetString(12715))
		{
			PlayTurnSound();
		} else if (info.type() == ScriptLoader.GetString(106589))
		{
			ShowEventPanel();
		} else if (info.type() == ScriptLoader.GetString(106676))
		{
			ShowResultPanel();
		} else if (info.type() == ScriptLoader.GetString(106734))
		{
			ShowSummary();
		} else if (info.type() == ScriptLoader.GetString(106814))
		{
			ShowFinalPanel();
		} else if (Actions.HasActionVariant(info.event_id(), ScriptLoader.GetString(121543), ScriptLoader.GetString(121571)) && !is_tutorial_())
		{
			StartCoroutine_Auto(Actions.loadNecessaryLive2DData(info.event_id(), ScriptLoader.GetString(121543), ScriptLoader.GetString(121571), AssemblyLoader.GetInt(74438) != 0));
		}
		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}
	/// <summary>
	/// Each call builds a new EnumerateIterator, so each enumeration runs the whole sequence again,
	/// including both routines.
	/// </summary>
	public virtual System.Collections.IEnumerator Enumerate()
	{
		return new EnumerateIterator(this).GetEnumerator();
	}
	/// <summary>
	/// Each listed type maps to a configured int, and any nonzero value means active. Other events
	/// are active when CheckSlotCondition holds for either of two slots; the second slot is not
	/// checked if the first already holds.
	/// </summary>
	public virtual bool IsEventActive()
	{
		StageData info = State;
		int result;
		if (info.type() == ScriptLoader.GetString(12715))
		{
			result = AssemblyLoader.GetInt(74542);
		} else if (info.type() == ScriptLoader.GetString(106589))
		{
			result = AssemblyLoader.GetInt(74546);
		} else if (info.type() == ScriptLoader.GetString(106676))
		{
			result = AssemblyLoader.GetInt(74550);
		} else if (info.type() == ScriptLoader.GetString(106734))
		{
			result = AssemblyLoader.GetInt(74554);
		} else if (info.type() == ScriptLoader.GetString(106814))
		{
			result = AssemblyLoader.GetInt(74558);
		} else if (CheckSlotCondition(AssemblyLoader.GetInt(74562)) || CheckSlotCondition(AssemblyLoader.GetInt(74566)))
		{
			result = AssemblyLoader.GetInt(74570);
		} else
		{
			result = AssemblyLoader.GetInt(74574);
		}
		return result != 0;
	}

	/// <summary>
	/// Spawned event objects are created and handed back under this controller's own transform.
	/// </summary>
	private UnityEngine.Transform ownerObject
	{
		get { return Cache; }
	}

	/// <summary>
	/// Whether the event belongs to a tutorial stage; tutorial stages skip the scripted assets.
	/// </summary>
	private bool is_tutorial_()
	{
		// A null State counts as not tutorial, so a call before Initialize treats the stage as
		// non-tutorial.
		return State != null && State.IsTutorial();
	}

	/// <summary>
	/// A character event names the character whose animation, collection and voice it loads.
	/// </summary>
	private bool is_character_event_()
	{
		// A null State or a null or empty resource_name gives false, which sends Initialize on to
		// its later branches.
		return State != null && !string.IsNullOrEmpty(State.resource_name());
	}

	/// <summary>
	/// While a skip is offered, board dragging is switched by this flag.
	/// </summary>
	private void setDrag(bool enabled)
	{
		// Enabling drag enables all board input through Board.SetInputEnabled, not only dragging.
		Board.SetInputEnabled(enabled);
	}

	/// <summary>
	/// The callback a tap on this controller calls; null removes it.
	/// </summary>
	private void setTapCallback(CompilerGenerated.VoidCallback callback)
	{
		__n92eba72bd612cf1d4846597b(callback);
	}

	/// <summary>
	/// The event panel of its event type is the request sent to the server; its reply is handled
	/// by OnEventResponse.
	/// </summary>
	public virtual void ShowEventPanel()
	{
		SendEventRequest();
	}

	/// <summary>
	/// Holds the character for a skip; being a class, it is shared by reference with the handler
	/// that receives it.
	/// </summary>
	[System.Serializable]
	internal sealed class SkipEventState
	{
		internal DFBoardCharacter character;
	}

	[System.Serializable]
	internal sealed class SkipEventHandler
	{
		/// <summary>
		/// The same state object is passed in by skipEvent_, so a later change to its character
		/// would be seen by Invoke.
		/// </summary>
		internal SkipEventState state;

		public SkipEventHandler(SkipEventState state)
		{
			this.state = state;
		}

		/// <summary>
		/// A tap skips the character's event: it is put back to its resting state.
		/// </summary>
		public void Invoke()
		{
			state.character.ResetState();
		}
	}

	/// <summary>
	/// The event sequence: the start and run steps of the event, then the wait while a sequence it started is running.
	/// </summary>
	[System.Serializable]
	internal sealed class EnumerateIterator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFEventController owner;

		public EnumerateIterator(DFEventController owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Waits for the coroutine started from StartEventRoutine, which ends at once because
			// that routine returns an empty enumerator.
			yield return owner.StartCoroutine(owner.StartEventRoutine());
			// RunEventRoutine starts only after the start step has finished.
			yield return owner.StartCoroutine(owner.RunEventRoutine());
			// Yielding null resumes on the next frame, so IsSequenceRunning is checked once per
			// frame until it turns false.
			while (owner.IsSequenceRunning())
			{
				yield return null;
			}
		}
	}
}
