/*
 * Reads a line-based event script from the device cache or, failing that, from Resources, and
 * indexes it per local board. Command lines under each '@' or '$' header go into a table keyed by
 * board, action key and variant key, while '#' lines set a board's music name, two camera timings
 * and an unpause flag. The query methods read those tables and return false, 0 or an empty string
 * until LoadActions has filled them. ProcessEvent and the RunAction coroutines load the tables and
 * hand command lists to ProcessCommands. ProcessCommands loads assets into the caller's lists or
 * forwards work to the DFEventController given through SetController, which most private helpers
 * also use to reach the scene.
 */
using JsonFx.Json;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Core;
using CompilerGenerated;

[Serializable]
public class DFEventControllerActions : JObject
{

	/// <summary>
	/// Set through SetController; every method that reaches the board master, the scene or
	/// FindObject dereferences it, so SetController must run before any of them.
	/// </summary>
	private DFEventController _eventController;

	// Dictionaries having key as the local board ID to access this local boards external actions
	private Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>> eventControllerActions;
	/// <summary>
	/// Filled from '#CamOnScrEff=value' lines and read by GetDelay.
	/// </summary>
	private Dictionary<int, float> eventControllerOnScreenCameraEffects;
	/// <summary>
	/// Filled from '#CamAfterEff=value' lines and read by GetDuration.
	/// </summary>
	private Dictionary<int, float> eventControllerCameraAfterEffects;
	/// <summary>
	/// Filled from '#Music=name' lines and read by GetText; the stored value is the text between
	/// the first and second '='.
	/// </summary>
	private Dictionary<int, string> eventControllerLocalBoardMusics;
	/// <summary>
	/// Boards that had a '#CamUnPause' line; LoadActions adds each board at most once.
	/// </summary>
	private List<int> eventControllerLocalUnPauseBoards;

	/* Box methods */ 

	public virtual bool HasAction(int local, string actionKey) {

		// True when the board has any variant under actionKey; the null test covers calls made
		// before LoadActions has built the table.
		if (eventControllerActions != null && eventControllerActions.ContainsKey (local) && eventControllerActions [local].ContainsKey (actionKey))
			return true;
		else
			return false;
	}
	
	public virtual bool HasActionVariant(int local, string actionKey, string externalKey) {

		// Walks board, then action key, then variant key; a variant is only stored when its block
		// had at least one command line, so an empty block answers false.
		if (eventControllerActions != null && eventControllerActions.ContainsKey (local) && eventControllerActions [local].ContainsKey (actionKey) && eventControllerActions [local][actionKey].ContainsKey (externalKey))
			return true;
		else
			return false;
	}
	
	public virtual float GetDelay(int local) {

		// Returns 0 for boards without a '#CamOnScrEff' line, so callers cannot tell a missing
		// value from an explicit 0.
		if (eventControllerOnScreenCameraEffects != null && eventControllerOnScreenCameraEffects.ContainsKey (local))
			return eventControllerOnScreenCameraEffects [local];
		else
			return 0f;
	}

	public virtual float GetDuration(int local) {

		// Same lookup as GetDelay, but over the '#CamAfterEff' values.
		if (eventControllerCameraAfterEffects != null && eventControllerCameraAfterEffects.ContainsKey (local))
			return eventControllerCameraAfterEffects [local];
		else
			return 0f;
	}
	
	public virtual string GetText(int local) {
		
		// Empty string when the board had no '#Music' line or the tables are not loaded yet.
		if (eventControllerLocalBoardMusics != null && eventControllerLocalBoardMusics.ContainsKey (local))
			return eventControllerLocalBoardMusics [local];
		else
			return "";
	}
	
	public virtual bool IsUnpausedBoard(int local) {
		
		return eventControllerLocalUnPauseBoards != null && eventControllerLocalUnPauseBoards.Contains (local);
	}

	public virtual void SetController(DFEventController eventController) {
		_eventController = eventController;
	}

	private JObject ResolveTarget (string onScreenText) {

		/* On Screen Text string methods */

		string pattern = @"&(\w+)\((\d+)\)";
		// Only the first '&TYPE(number)' occurrence counts; for '&MONSTER(3)' the type is MONSTER
		// and the ID 3, which returns GetMonster(3).
		MatchCollection matches = Regex.Matches (onScreenText, pattern);
		if (matches != null && matches.Count > 0) {
			string type = matches [0].Groups [1].Value;
			int ID = NullSettings.ParseInt (matches [0].Groups [2].Value);
			// CHARACTER and PARTYMONSTER index arrays directly, so an ID past the array end
			// throws; BOARD, GAME and GLOBALS ignore the ID, and an unknown type falls through to
			// null.
			if (type == "CHARACTER")
				return _eventController.GetBoardMaster ().GetCharacters ()[ID];
			else if (type == "MONSTER")
				return _eventController.GetBoardMaster ().GetMonster (ID);
			else if (type == "PARTYMEMBER")
				return _eventController.GetBoardMaster ().GetPartyMember (ID);
			else if (type == "PARTYMONSTER")
				return _eventController.GetBoardMaster ().GetMonsters ()[ID];
			else if (type == "BOARD")
				return _eventController.GetBoardMaster ();
			else if (type == "GAME")
				return _eventController.GetBoardMaster ().GetGlobals ().GetGame ();
			else if (type == "GLOBALS")
				return _eventController.GetBoardMaster ().GetGlobals ();
		}
		return null;
	}

	public virtual Vector4 ParseVector4(string onScreenText) {
		
		/* Vector methods */
		
		string pattern = @"\((.+?),(.+?),(.+?),(.+?)\)";
		// The groups are lazy and stop at the next comma, so '(1,2.5,-3,0)' yields Vector4(1, 2.5,
		// -3, 0); only the first parenthesised group is read, and text without one gives the zero
		// vector.
		MatchCollection matches = Regex.Matches (onScreenText, pattern);
		if (matches != null && matches.Count > 0)
			return new Vector4 (NullSettings.ParseFloat (matches [0].Groups [1].Value), NullSettings.ParseFloat (matches [0].Groups [2].Value), NullSettings.ParseFloat (matches [0].Groups [3].Value), NullSettings.ParseFloat (matches [0].Groups [4].Value));
		else
			return new Vector4 (0, 0, 0, 0);
	}

	private Vector3 ParseVector3 (string onScreenText) {

		string pattern = @"\((.+?),(.+?),(.+?)\)";
		// Same scheme as ParseVector4 with three fields, so '(0,1,2)' gives (0, 1, 2).
		MatchCollection matches = Regex.Matches (onScreenText, pattern);
		if (matches != null && matches.Count > 0)
			return new Vector3 (NullSettings.ParseFloat (matches [0].Groups [1].Value), NullSettings.ParseFloat (matches [0].Groups [2].Value), NullSettings.ParseFloat (matches [0].Groups [3].Value));
		else
			return new Vector3 (0, 0, 0);
	}

	private Vector3 ParseVector2 (string onScreenText) {

		string pattern = @"&(\w+)\((\d+)\)";
		MatchCollection matches = Regex.Matches (onScreenText, pattern);
		// The Vector2 built here is widened to the Vector3 return type, with z set to 0.
		if (matches != null && matches.Count > 0)
			return new Vector2 (NullSettings.ParseFloat (matches [0].Groups [1].Value), NullSettings.ParseFloat (matches [1].Groups [1].Value));
		else
			return new Vector2 (0f, 0f);
	}

	private Color ParseColor (string onScreenText) {

		string pattern = @"\((.+?),(.+?),(.+?)\)";
		MatchCollection matches = Regex.Matches (onScreenText, pattern);
		// The three-argument Color constructor leaves alpha at 1.
		if (matches != null && matches.Count > 0)
			return new Color (NullSettings.ParseFloat (matches [0].Groups [1].Value), NullSettings.ParseFloat (matches [1].Groups [1].Value), NullSettings.ParseFloat (matches [2].Groups [1].Value));
		else
			return new Color (0f, 0f, 0f);
	}

	private void ApplyShake(JObject actionObject, string[] splitActions) {
		
		/* Screen Shake method */
		
		string type = splitActions [1];
		// Fields are positional: [1] the shape, [2] the time passed to PlayTween, [3] the decay
		// flag, then shape-specific values from [4] on; a shorter array throws
		// IndexOutOfRangeException.
		float duration = NullSettings.ParseFloat (splitActions[2]);
		bool exponentialDecay = NullSettings.ParseBool (splitActions [3]);
		if (type == "CIRCLE") {
			actionObject.PlayTween (new TintTween (ParseVector4 (splitActions [4]), NullSettings.ParseFloat (splitActions [5])), duration, exponentialDecay);
		} else if (type == "HORIZONTALLINE") {
			float cutOff = NullSettings.ParseFloat (splitActions [5]);
			// A negative cut-off means the fade starts from the object's current alpha instead of
			// a fixed value.
			if (cutOff < 0)
				cutOff = actionObject.GetAlpha ();
			actionObject.PlayTween (new FadeTween (cutOff, NullSettings.ParseFloat (splitActions [6]), NullSettings.ParseFloat (splitActions [7])), duration, exponentialDecay);
		} else if (type == "LINE") {
			float cutOff2 = NullSettings.ParseFloat (splitActions [5]);
			actionObject.PlayTween (new ScaleTween (cutOff2, NullSettings.ParseFloat (splitActions [6])), duration, exponentialDecay);
		}
	}

	private void LoadActions() {

		/* Parse board non persistent prefs, and action state data */
		
		eventControllerActions = new Dictionary<int, Dictionary<string, Dictionary<string, List<string>>>>();
		eventControllerLocalBoardMusics = new Dictionary<int, string>();
		eventControllerCameraAfterEffects = new Dictionary<int, float>();
		eventControllerOnScreenCameraEffects = new Dictionary<int, float>();
		eventControllerLocalUnPauseBoards = new List<int>();

		string actions = null;
		try {
			Debug.LogWarning ("Scene Unload External Events: Try load from device...");
			// The device copy takes precedence over the bundled one; a read exception is logged
			// and treated like a missing value.
			actions = CacheCleaner.GetInstance ().ReadValue ("State.DataArchive.Data.DFEventController");
		} catch (Exception e) {
			Debug.LogError (e);
		}
		if (actions == null) {
			Debug.LogWarning ("Scene Unload External Events: Not found on device, or null, retrieve from resources...");
			// Falls back to the bundled TextAsset of the same name; when neither source exists,
			// the tables stay empty and the query methods report no data.
			TextAsset actionsAsset = (TextAsset)Resources.Load ("State.DataArchive.Data.DFEventController", typeof(TextAsset));
			if (actionsAsset == null)
				return;
			actions = actionsAsset.text;
		}
		if (actions == null)
			return;
		// Lines that match this pattern are skipped before any of the branches below sees them.
		string dfActionsRegex = @"^[@$]\w+\(-{0,1}[\d]{1,}\)$";
		// Separate actions seqments by lines
		int localBoardId = -1;
		// Parser state for the block currently open: its board, action key, variant key and
		// collected command lines. localBoardId starts at -1, so '#' lines and commands before the
		// first header are dropped.
		string actionKey = null;
		string externalKey = null;
		List<string> boards = null;
		// Example: '@Door=2=Open=A', then '#Music=track01', then 'PLAY=x' opens a block for the
		// board that GetActionBoard("Door").GetLocalIndex(2, "@") returns, records track01 as its
		// music and queues 'PLAY=x' under Open/A.
		string[] splitActions = actions.Split(new char[] { '\n' });
		for (int i = 0; i < splitActions.Length; i++) {
			MatchCollection dfActionsRegexMatches = Regex.Matches (splitActions[i], dfActionsRegex);
			if (dfActionsRegexMatches == null || dfActionsRegexMatches.Count > 0)
			    continue;
			if (splitActions[i].IndexOf ("@") == 0) {
				// A header needs at least four '='-separated fields (name, ID, action key, variant
				// key); with fewer, the indexing below throws.
				string[] values = splitActions [i].Split (new char[]{ '=' });
				string action = values [0];
				int ID = NullSettings.ParseInt (values [1]);
				// Before the new header replaces the parser state, the previous block is flushed.
				// Empty blocks and blocks with a negative board index are dropped, and a later
				// block with the same board, action and variant keys replaces the earlier list.
				if (localBoardId >= 0) {
					if(boards != null && boards.Count > 0) {
						if(!eventControllerActions.ContainsKey(localBoardId))
							eventControllerActions[localBoardId] = new Dictionary<string, Dictionary<string, List<string>>>();
						if(!eventControllerActions[localBoardId].ContainsKey(actionKey))
							eventControllerActions[localBoardId][actionKey] = new Dictionary<string, List<string>>();
						eventControllerActions[localBoardId][actionKey][externalKey] = boards;
					}
				}
				// '@' headers resolve the board through GetActionBoard; both header kinds pass "@"
				// to GetLocalIndex.
				localBoardId = GameDataCache.GetInstance ().GetActionBoard (action).GetLocalIndex (ID, "@");
				actionKey = values [2];
				externalKey = values [3];
				boards = new List<string>();
			} else if (splitActions[i].IndexOf ("$") == 0) {
				string[] values = splitActions [i].Split (new char[]{ '=' });
				string action = values [0];
				int ID = NullSettings.ParseInt (values [1]);
				if (localBoardId >= 0) {
					if(boards != null && boards.Count > 0) {
						if(!eventControllerActions.ContainsKey(localBoardId))
							eventControllerActions[localBoardId] = new Dictionary<string, Dictionary<string, List<string>>>();
						if(!eventControllerActions[localBoardId].ContainsKey(actionKey))
							eventControllerActions[localBoardId][actionKey] = new Dictionary<string, List<string>>();
						eventControllerActions[localBoardId][actionKey][externalKey] = boards;
					}
				}
				localBoardId = GameDataCache.GetInstance ().GetScriptBoard (action).GetLocalIndex (ID, "@");
				actionKey = values [2];
				externalKey = values [3];
				boards = new List<string>();
			} else {
				// '#' settings apply to the block open at that point; a repeated setting
				// overwrites the earlier value for that board.
				if (splitActions [i].IndexOf ("#Music") == 0) {
					if(localBoardId >= 0) {
						eventControllerLocalBoardMusics[localBoardId] = splitActions[i].Split (new char[]{ '=' }) [1];
					}
				} else if (splitActions [i].IndexOf ("#CamAfterEff") == 0) {
					if(localBoardId >= 0) {
						eventControllerCameraAfterEffects[localBoardId] = NullSettings.ParseFloat (splitActions [i].Split (new char[] { '=' }) [1]);
					}
				} else if (splitActions [i].IndexOf ("#CamOnScrEff") == 0) {
					if(localBoardId >= 0) {
						eventControllerOnScreenCameraEffects[localBoardId] = NullSettings.ParseFloat (splitActions [i].Split (new char[] { '=' }) [1]);
					}
				} else if (splitActions [i].IndexOf ("#CamUnPause") == 0) {
					if(localBoardId >= 0) {
						if(!eventControllerLocalUnPauseBoards.Contains(localBoardId))
							eventControllerLocalUnPauseBoards.Add(localBoardId);
					}
				} else if (splitActions [i].IndexOf ("#") == 0) {
				} else {
					// Any other line, blank ones included, becomes a command of the open block;
					// before the first header boards is null, so the line is lost.
					if(boards != null)
						boards.Add (splitActions[i]);
				}
			}

		}
		// Add last board actions to eventControllerActions
		if (localBoardId >= 0 && boards != null && boards.Count > 0) {
			if (!eventControllerActions.ContainsKey (localBoardId))
				eventControllerActions [localBoardId] = new Dictionary<string, Dictionary<string, List<string>>> ();
			if (!eventControllerActions [localBoardId].ContainsKey (actionKey))
				eventControllerActions [localBoardId][actionKey] = new Dictionary<string, List<string>> ();
			eventControllerActions [localBoardId][actionKey][externalKey] = boards;
		}
	}

	public virtual void ProcessEvent(int local, List<tk2dSpriteCollectionData> localSpriteCollections, List<tk2dSpriteAnimation> localSpriteAnimations, List<AudioClip> localAudioClips) {

		// updateBoardValues is fixed at true, so every call re-reads and re-parses the whole
		// script through LoadActions before looking up the board.
		bool updateBoardValues = true;
		if (eventControllerActions == null || updateBoardValues)
			LoadActions ();
		// A board with no stored block returns without adding anything to the lists.
		if (!eventControllerActions.ContainsKey (local))
			return;
		// The first key level under a board holds action keys and the second holds variant keys,
		// so this runs the commands of every variant of every action of the board, in the
		// dictionaries' enumeration order.
		List<string> externalKeys = new List<string> (eventControllerActions [local].Keys);
		foreach (string externalKey in externalKeys) {
			Dictionary<string, List<string>> actionKeys = eventControllerActions [local][externalKey];
			List<string> keys = new List<string> (actionKeys.Keys);
			foreach (string key in keys) {
				ProcessCommands (actionKeys [key], localSpriteCollections, localSpriteAnimations, localAudioClips);
			}
		}
	}

	public virtual void ProcessCommands(List<string> actions, List<tk2dSpriteCollectionData> localSpriteCollections, List<tk2dSpriteAnimation> localSpriteAnimations, List<AudioClip> localAudioClips) {
				
		if (actions == null)
			return;
		// Commands that match none of the branches below are skipped without any effect.
		for (int i = 0; i < actions.Count; i++) {
			// Each command line is '='-separated: field 0 selects the command, and for most
			// loaders field 1 names what AnimationLibrary loads and field 2 names what is then
			// fetched and appended to the caller's list.
			string[] splitActions = actions[i].Split(new char[] { '=' });
			if (splitActions[0] == "@ADD_SPRITE_COLLECTION") {
				AnimationLibrary.GetInstance ().LoadSpriteAnimation (splitActions[1]);
				localSpriteAnimations.Add (AnimationLibrary.GetInstance ().GetSpriteAnimation (splitActions[2]));
			}
			else if (splitActions[0] == "@PLAY_BGM") {
				_eventController.GetBoardMaster ().GetSceneManager ().GetMusicPlayer ().PlayTrack (splitActions[1]);
			}
			else if (splitActions[0] == "@ADD_AUDIO_CLIP") {
				AnimationLibrary.GetInstance ().LoadAudioClip (splitActions[1]);
				localAudioClips.Add (AnimationLibrary.GetInstance ().GetAudioClip (splitActions[2]));
			}
			else if (splitActions[0] == "@PLAY_CLIP") {
				// @PLAY_CLIP and f193 ignore the line's other fields and always load one fixed
				// clip name.
				AnimationLibrary.GetInstance ().LoadAudioClip ("audio_screen_effect");
				localAudioClips.Add (AnimationLibrary.GetInstance ().GetAudioClip ("audio_screen_effect"));
			}
			else if (splitActions[0] == "@PLAY_SFX_CLIP") {
				AnimationLibrary.GetInstance ().LoadSoundEffect (splitActions[1]);
				localAudioClips.Add (AnimationLibrary.GetInstance ().GetSoundEffect (splitActions[2]));
			}
			else if (splitActions[0] == "f176" || splitActions[0] == "f177") {
				AnimationLibrary.GetInstance ().LoadAudioClip (splitActions[1]);
				localAudioClips.Add (AnimationLibrary.GetInstance ().GetAudioClip (splitActions[2]));
			}
			else if (splitActions[0] == "@ADD_PREFAB") {
				AnimationLibrary.GetInstance ().LoadSpriteCollection (splitActions[1]);
				localSpriteCollections.Add (AnimationLibrary.GetInstance ().GetSpriteCollection (splitActions[2]));
			}
			else if (splitActions[0] == "f189") {
				AnimationLibrary.GetInstance ().LoadPrefab (splitActions[1]);
				// Loads the prefab named in field 1, then has the controller spawn field 2, with
				// field 3 parsed as an integer.
				_eventController.SpawnPrefab (splitActions[2], NullSettings.ParseInt (splitActions[3]));
			}	
			else if (splitActions[0] == "@ACTIVATE_GAMEOBJECT") {
				// The whole split line and the three lists are handed on to the controller
				// unchanged.
				_eventController.ActivateGameObject (splitActions, localSpriteCollections, localSpriteAnimations, localAudioClips);
			}
			else if (splitActions[0] == "f193") {
				AnimationLibrary.GetInstance ().LoadAudioClip ("SFX_1045");
				localAudioClips.Add (AnimationLibrary.GetInstance ().GetAudioClip ("SFX_1045"));
			}
		}
	}

	private void ArrangeCharacters(Vector4 origin, float duration, bool tween) {

		DFBoardCharacter[] characters = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < characters.Length; i++) {
			// The z offset comes from row, parity and party size. With two characters, index 0
			// gets ((0 - 0.5) * 2 - 0.5) * 7 = -10.5 and index 1 gets (0 - 0.5 - 0.5) * 7 = -7,
			// each added to origin.
			int row = i / 4;
			float offset = row - 0.5f;
			if (i % 2 == 0)
				offset *= 2f;
			if (characters.Length % 2 == 0)
				offset -= 0.5f;
			// A positive duration animates: tween selects a TintTween to the target, otherwise
			// MoveTo walks there. A zero or negative duration snaps the position and resets the
			// animation to Default.
			if (duration > 0) {
				if (tween)
					characters[i].PlayTween (new TintTween (new Vector4 (0f, 0f, offset * 7f, 0f) + origin, duration));
				else {
					float h = characters[i].MoveTo (new Vector4 (0f, 0f, offset * 7f, 0f) + origin, duration, "Default");
				}
			} else {
				characters[i].SetPosition (new Vector4 (0f, 0f, offset * 7f, 0f) + origin);
				characters[i].SetAnimation ("Default", false);
			}
		}
	}

	private void SetCharactersEnabled(bool enabled) {
		DFBoardCharacter[] characters = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < characters.Length; i++) 
			characters[i].SetEnabled (enabled);
	}

	private void SetCharactersAnimation(string animation) {
		DFBoardCharacter[] characters = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < characters.Length; i++) 
			characters[i].SetAnimation (animation, false);
	}

	private void ApplyCharactersEffect(string effect) {
		DFBoardCharacter[] characters = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < characters.Length; i++) 
			characters[i].ApplyEffect (effect);
	}

	private void ResetCharacters() {
		DFBoardCharacter[] characters = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < characters.Length; i++)
			characters [i].ResetState ();
	}

	private void RestoreCharacters() {
		DFBoardCharacter[] characters = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < characters.Length; i++) 
			characters [i].RestoreState ();
	}

	private void DelaySoundVolume(float duration, float delayedDuration) {
		float volume = delayedDuration;
		// volume is captured by the anonymous delegate, which runs once DelayedCall has waited
		// duration; the second parameter is the volume applied, not a time.
		Coroutine coroutine = StartCoroutine (DelayedCall (duration, new VoidCallback (delegate() { DFAudioPlayer.GetInstance ().SetSoundVolume (volume); })));
	}

	private void DelayMusicVolume(float duration, float delayedDuration) {
		float volume = delayedDuration;
		// Same delayed pattern as DelaySoundVolume, applied to the music volume.
		StartCoroutine (DelayedCall (duration, new VoidCallback (delegate() { DFAudioPlayer.GetInstance ().SetMusicVolume (volume); })));
	}

	private void ArrangeMonsters() {
		// The first pass counts the monsters not defeated; that count centres the column in the
		// second pass.
		int offset = 0;
		DFMonster[] monsters = _eventController.GetBoardMaster ().GetMonsters ();
		for (int i = 0; i < monsters.Length; i++) {
			if(!monsters[i].IsDefeated ()) offset += 1;
		}
		int currentIndex = 0;
		float height = 5f;
		for (int i = 0; i < monsters.Length; i++) {
			if (monsters[i].IsDefeated ())
				continue;
			// Living monsters are spaced 5 apart on z and centred, so with three alive z is 0*5 -
			// 5 = -5, then 0, then 5; defeated ones keep their position.
			monsters[i].SetPosition (new Vector4 (0, 0, (currentIndex * height) - ((offset - 1) * height / 2f), 0f));
			monsters[i].SetEnabled (true);
			currentIndex += 1;
		}
		// monsters[0] is then set to (0, 0, 0, w), with w = 200 when at most one monster is alive
		// and 100 otherwise, replacing its z and enabling it even if defeated; an empty monster
		// array throws here.
		monsters[0].SetPosition (new Vector4 (0f, 0f, 0f, (offset <= 1 ? 200 : 100)));
		monsters[0].SetEnabled (true);
	}

	private void StartCharacterMotion(DFBoardCharacter character, float width, float height, float offset, float delay) {
		MotionModel action = new MotionModel (width, height, offset);
		action.SetDamping (0f);
		// The offset value feeds both the motion model and the character's motion delay.
		character.SetMotionDelay (offset);
		character.StartMotion (action, 1f, true);
	}

	private void ApplySoundEffect(int local, string soundEffect, bool global) {
		Dictionary<string, int> sfxEffect = null;
		int[] parties = new int[0];
		// These three effect names travel as a name-to-local map with no party indices; any other
		// name sends local as the only party index and a null map.
		if (soundEffect == "SEFFECT_THIEF_FOUND" || (soundEffect == "SEFFECT_SUBDUE" || soundEffect == "SEFFECT_INVISIBILITY_BROKEN")) {
			sfxEffect = new Dictionary<string,int>();
			sfxEffect[soundEffect] = local;
		} else {
			parties = new int[] { local };
		}
		DFBoardCharacter[] partyCharacterObjects = _eventController.GetBoardMaster ().GetCharacters ();
		for (int i = 0; i < partyCharacterObjects.Length; i++) {
			DFBoardCharacter pc = partyCharacterObjects[i];
			// Each character's index goes to the party's ApplyEffect, and the same arrays go to
			// that character's ReceiveEffect.
			int result = GameSession.GetInstance ().GetParty ().ApplyEffect (parties, sfxEffect, true, i, global, true);
			pc.ReceiveEffect (parties, true, null, sfxEffect, false);
		}
	}

	private void ArrangeParty(Vector4 origin, float delayedEffectTime, float radius, bool stationary) {
		DFBoardCharacter[] partyCharacterObjects = _eventController.GetBoardMaster ().GetCharacters ();
		List<Vector4> locations = new List<Vector4>();
		// Fixed layouts exist for one to five characters, spread by half the radius on z and w;
		// with two and radius 4 they sit at z -2 and +2 from origin. Other sizes produce no
		// locations, so nobody moves.
		int partyS = partyCharacterObjects.Length;
		if (partyS == 1)
			locations.Add (origin);
		if (partyS == 2) {
			locations.Add (origin + new Vector4(0, 0, -radius / 2f, 0f));
			locations.Add (origin + new Vector4(0, 0,  radius / 2f, 0f));
		} else if (partyS == 3) {
			locations.Add (origin + new Vector4(0, 0, 0, radius / 2f));
			locations.Add (origin + new Vector4(0, 0, -radius / 2f, -radius / 2f));
			locations.Add (origin + new Vector4(0, 0,  radius / 2f, -radius / 2f));
		} else if (partyS == 4) {
			locations.Add (origin + new Vector4(0, 0, -radius / 2f, radius / 2f));
			locations.Add (origin + new Vector4(0, 0,  radius / 2f, radius / 2f));
			locations.Add (origin + new Vector4(0, 0, -radius / 2f, -radius / 2f));
			locations.Add (origin + new Vector4(0, 0,  radius / 2f, -radius / 2f));
		} else if (partyS == 5) {
			locations.Add (origin);
			locations.Add (origin + new Vector4(0, 0, -radius / 2f, radius / 2f));
			locations.Add (origin + new Vector4(0, 0, radius / 2f, radius / 2f));
			locations.Add (origin + new Vector4(0, 0, -radius / 2f, -radius / 2f));
			locations.Add (origin + new Vector4(0, 0, radius / 2f, -radius / 2f));
		}
		for (int i = 0; i < locations.Count; i++) {
			// Same timed/instant split as ArrangeCharacters, with stationary choosing the
			// TintTween over MoveTo.
			if (delayedEffectTime > 0) {
				if(stationary) 
					partyCharacterObjects[i].PlayTween (new TintTween (locations[i], delayedEffectTime));
				else { 
					float h = partyCharacterObjects[i].MoveTo (locations[i], delayedEffectTime, "Default");
				}
			} else {
				partyCharacterObjects[i].SetPosition (locations[i]);
				partyCharacterObjects[i].SetAnimation ("Default", false);
			}
		}
	}

	private void RestoreParty() {
		DFAudioPlayer.GetInstance ().PlaySound ("SFX_5889");
		int vary = GameSession.GetInstance ().GetParty ().GetLeaderIndex ();
		DFBoardCharacter[] officers = _eventController.GetBoardMaster ().GetPartyCharacters ();
		for (int i = 0; i < officers.Length; i++) {
			// Missing members are skipped; the others get their stored appearance, are enabled and
			// given alpha -7 before the scene manager refreshes.
			if (GameSession.GetInstance ().GetParty ().IsMemberMissing (i))
				continue;
			officers[i].SetAppearance (GameSession.GetInstance ().GetParty ().GetMemberAppearance (i));
			officers[i].SetEnabled (true);
			officers[i].SetAlpha (-7f);
		}
		_eventController.GetBoardMaster ().GetSceneManager ().Refresh ();
	}

	private void FadeScreenIn(float color, Color FadeBGToColor) {
		JRectangle whiteScreen = (JRectangle)_eventController.FindObject ("Effects.Screen.FullScreen");
		// The full-screen rectangle is looked up by this name each call; if none is found, the
		// calls below throw.
		whiteScreen.SetBounds (new Vector4(-3f, 0f, -7f, -7f));
		whiteScreen.SetColor (FadeBGToColor);
		float defaultColor = 0f;
		// The fade starts from the current alpha when the rectangle is already shown and from 0
		// otherwise, so a repeated fade-in continues instead of jumping.
		if (whiteScreen.IsShown ())
			defaultColor = whiteScreen.GetAlpha ();
		whiteScreen.StopTweens ();
		whiteScreen.SetAlpha (defaultColor);
		whiteScreen.SetEnabled (true);
		float attemptColor = color;
		// A non-positive color value sets alpha 0 at once; otherwise a FadeTween receives the
		// start alpha, 0 and that value.
		if (attemptColor <= 0)
			whiteScreen.SetAlpha (0f);
		else
			whiteScreen.PlayTween (new FadeTween (defaultColor, 0, attemptColor));
	}

	private void FadeScreenOut(float color) {
		JRectangle whiteScreen = (JRectangle)_eventController.FindObject ("Effects.Screen.FullScreen");
		// Does nothing when the rectangle is not shown, so fading out an unseen screen has no
		// effect.
		if(!whiteScreen.IsShown ())
			return;
		float defaultColor = whiteScreen.GetAlpha ();
		whiteScreen.StopTweens ();
		float attemptColor = color;
		if (attemptColor <= 0) {
			whiteScreen.SetAlpha (0f);
			whiteScreen.SetEnabled (true);
		} else
			whiteScreen.PlayTween (new FadeTween (defaultColor, 0, attemptColor), 0f, true);
	}

	internal void PlayDefaultMusic() {
		// Only resets the music volume to full; it starts no track.
		DFAudioPlayer.GetInstance ().SetMusicVolume (1f);
	}

	/// <summary>
	/// Loads what one action variant needs (its commands' collections, animations and clips);
	/// with reload set, the actions are read again first.
	/// </summary>
	public virtual System.Collections.IEnumerator loadNecessaryLive2DData(int local, string actionKey, string externalKey, bool reload) {
		// Same coroutine as RunAction; nothing runs until the caller iterates it, for example
		// through StartCoroutine.
		return RunCommands (local, actionKey, externalKey, reload);
	}

	/// <summary>
	/// Runs the commands of one action variant, one frame after it starts.
	/// </summary>
	public virtual System.Collections.IEnumerator RunAction(int local, string actionKey, string externalKey, bool reload) {
		return RunCommands (local, actionKey, externalKey, reload);
	}

	private System.Collections.IEnumerator RunCommands(int local, string actionKey, string externalKey, bool reload) {
		// Loads the tables on first use or when reload is set; this happens on the first MoveNext,
		// before the one-frame wait.
		if (eventControllerActions == null || reload)
			LoadActions ();
		yield return null;
		if (HasActionVariant (local, actionKey, externalKey))
			ProcessCommands (eventControllerActions [local][actionKey][externalKey], new List<tk2dSpriteCollectionData> (), new List<tk2dSpriteAnimation> (), new List<AudioClip> ());
	}
}
