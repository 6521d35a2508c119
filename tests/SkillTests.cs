using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Core;
using Xunit;

/// <summary>
/// Battle skills: bombs, perfect and chain signs, party and running skills, scripted events and their actions file.
/// </summary>
public class SkillTests
{
	private static GameObject Node(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	internal static T Child<T>(GameObject parent, string name) where T : JObject
	{
		return Node(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// The board master with the scene children its BindSceneObjects finds (by the names the code asks for), bound.
	/// </summary>
	internal static DFBoardMaster Board()
	{
		EngineLoop.Reset();
		GameObject master = new GameObject("BoardMaster");
		GameObject root = Child<JObject>(master, ScriptLoader.cda(9702)).gameObject;
		Child<DFField>(root, ScriptLoader.cda(9715));
		Child<DFBoard>(root, ScriptLoader.cda(9726));
		GameObject entities = Child<JObject>(root, ScriptLoader.cda(9737)).gameObject;
		Child<DFChest>(entities, ScriptLoader.cda(9752));
		Child<DFHitManager>(entities, ScriptLoader.cda(9763));
		Child<DFBoardItemManager>(root, ScriptLoader.cda(9786));
		Child<DFFieldMapEffects>(entities, ScriptLoader.cda(9811));
		Child<JObject>(root, ScriptLoader.cda(9859));
		Child<JObject>(root, ScriptLoader.cda(9681));
		GameObject skill = PartySkillParts();
		skill.transform.SetParent(root.transform);
		skill.AddComponent<DFPartySkill>();
		Child<DFPerfectController>(root, ScriptLoader.cda(10031));
		Child<DFProjectileController>(entities, ScriptLoader.cda(10068));
		Child<DFBombController>(entities, ScriptLoader.cda(10111));
		GameObject events = EventControllerParts();
		events.transform.SetParent(entities.transform);
		events.AddComponent<DFEventController>();
		DFBoardMaster board = master.AddComponent<DFBoardMaster>();
		board.BindSceneObjects();
		return board;
	}

	/// <summary>
	/// The party skill's object with its pooled sprites and named parts. They wake (and start) before
	/// their owner, which the caller adds once the object is in place, so they are bound when it binds them.
	/// </summary>
	internal static GameObject PartySkillParts()
	{
		GameObject skill = new GameObject(ScriptLoader.cda(10008));
		for (int i = 0; i < 20; i++)
			Child<JAnimatedSprite>(skill, "AnimatedSprite_" + i);
		Child<JSprite>(skill, "Sprite_0");
		Child<JSprite>(skill, "Sprite_1");
		Node(skill, "DamageRect").AddComponent<tk2dSprite>().gameObject.AddComponent<JRectangle>();
		return skill;
	}

	/// <summary>
	/// The event controller's object with the four parts it finds by name, woken before their owner as
	/// the party skill's are.
	/// </summary>
	internal static GameObject EventControllerParts()
	{
		GameObject events = new GameObject(ScriptLoader.cda(10142));
		Child<JAnimatedSprite>(events, ScriptLoader.cda(120340));
		Child<JAnimatedSprite>(events, ScriptLoader.cda(120347));
		Child<DFEventControllerActions>(events, ScriptLoader.cda(120389));
		Child<JRectangle>(events, ScriptLoader.cda(99298));
		return events;
	}

	private static List<string> Logs()
	{
		List<string> logs = new List<string>();
		Debug.logged += (level, text) => logs.Add(level + ": " + text);
		return logs;
	}

	[Fact]
	public void BombHitShowsItsAttackThenItsBlastThenClearsThem()
	{
		DFBoardMaster master = Board();
		DFBombController bombs = master.GetBombController();
		DFTarget target = Child<DFTarget>(master.gameObject, "Target");
		List<string> logs = Logs();

		bombs.CheckAndAddBomb(target, new Vector2(1f, 2f), 0.1f, "L", 0.1f);
		EngineLoop.RunFrames(9);
		GameObject attack = bombs.transform.Find("FX_Attack_D").gameObject;
		Assert.True(attack.activeSelf);
		EngineLoop.RunFrames(6);
		GameObject blast = bombs.transform.Find("FX_Bomb_D").gameObject;
		Assert.False(attack.activeSelf);
		Assert.True(blast.activeSelf);
		EngineLoop.RunFrames(60);
		Assert.False(blast.activeSelf);
		Assert.True(logs.Count == 0, string.Join("\n", logs));

		// A second bomb that lands while the first blast is live takes a slot of its own, so each
		// cleanup clears its own blast.
		bombs.CheckAndAddBomb(target, new Vector2(1f, 2f), 0.1f, "D", 0.1f);
		bombs.CheckAndAddBomb(target, new Vector2(1f, 2f), 0.5f, "D", 0.1f);
		EngineLoop.RunFrames(150);
		foreach (Transform effect in bombs.transform)
			Assert.False(effect.gameObject.activeSelf, effect.name);
		Assert.True(logs.Count == 0, string.Join("\n", logs));
	}

	/// <summary>
	/// Runs frames (and the element's frame, as the application does) until its animations have ended.
	/// </summary>
	private static void Settle(JObject o)
	{
		for (int i = 0; i < 600 && o.IsAnimating(); i++)
		{
			EngineLoop.RunFrame();
			o.ExecuteFrame();
		}
		Assert.False(o.IsAnimating());
	}

	[Fact]
	public void ChainSignPopsOnANewLevelButNotOnARepeatUntilHidden()
	{
		EngineLoop.Reset();
		GameObject go = new GameObject("ChainSign");
		tk2dSpriteCollectionData collection = new GameObject("Collection").AddComponent<tk2dSpriteCollectionData>();
		foreach (int key in new[] { 16837, 8209 })
			Child<JSprite>(go, ScriptLoader.cda(key)).GetComponent<tk2dSprite>().Collection = collection;
		DFChainSign sign = go.AddComponent<DFChainSign>();
		EngineLoop.RunFrame();

		sign.__n9db374756abdee7a36154901(5);
		Assert.True(sign.IsAnimating());
		Settle(sign);
		sign.__n9db374756abdee7a36154901(5);
		Assert.False(sign.IsAnimating());
		sign.HideChain();
		sign.__n9db374756abdee7a36154901(5);
		Assert.True(sign.IsAnimating());
	}

	[Fact]
	public void EventWithNoAssetsOfItsOwnReadsTheShippedActionsFileByBoardAndKey()
	{
		DFBoardMaster master = Board();
		EngineLoop.RunFrame();
		DFEventController events = master.GetEventController();
		List<string> logs = Logs();
		Assert.NotNull(Resources.Load("State.DataArchive.Data.DFEventController", typeof(TextAsset)));

		events.Initialize(new StageData(new StageConfig("", 1, new Dictionary<string, object>(), null), "", 0, null, null));

		Assert.Contains(logs, l => l.Contains("retrieve from resources"));
		Assert.DoesNotContain(logs, l => l.StartsWith("Error") || l.StartsWith("Exception"));
		// The shipped file's boards resolve through the cache's shipped entry groups to local index 0.
		DFEventControllerActions actions = events.GetComponentInChildren<DFEventControllerActions>();
		Assert.True(actions.HasActionVariant(0, "START", "DEFAULT"));
		Assert.True(actions.HasActionVariant(0, "END", "DEFAULT"));
		Assert.False(actions.HasAction(0, "UNKNOWN"));
		Assert.Equal("", actions.GetText(0));
		Assert.Equal("", events.GetLabel());
		Assert.False(events.needScenario());
	}

	/// <summary>
	/// Actions saved on the device come before the shipped file; a group's music line is kept for its board
	/// (the header resolves to local index 0 as the shipped one does), and one vector of four parses whole.
	/// </summary>
	[Fact]
	public void SavedActionsKeepTheirGroupsMusicAndAVectorParsesWhole()
	{
		DFBoardMaster master = Board();
		EngineLoop.RunFrame();
		DFEventController events = master.GetEventController();
		DFEventControllerActions actions = events.GetComponentInChildren<DFEventControllerActions>();
		// A data folder of its own, so no other run reading the shared one sees the saved actions.
		string shared = System.Environment.GetEnvironmentVariable("GAME_DATA_DIR");
		System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
		string saved = Path.Combine(Application.persistentDataPath, "State.DataArchive.Data.DFEventController");
		File.WriteAllText(saved, "@EventBoard=1=START=DEFAULT\n#Music=bgm_event\n");
		try
		{
			events.Initialize(new StageData(new StageConfig("", 1, new Dictionary<string, object>(), null), "", 0, null, null));
		}
		finally
		{
			Directory.Delete(Path.GetDirectoryName(saved), true);
			System.Environment.SetEnvironmentVariable("GAME_DATA_DIR", shared);
		}

		Assert.Equal("bgm_event", actions.GetText(0));
		Assert.Equal(new Vector4(1f, 2f, 3f, 4f), actions.ParseVector4("(1,2,3,4)"));
		// An audio clip command adds its clip to the audio clips, not to the sprite animations.
		List<tk2dSpriteAnimation> animations = new List<tk2dSpriteAnimation>();
		List<AudioClip> clips = new List<AudioClip>();
		actions.ProcessCommands(new List<string> { "@ADD_AUDIO_CLIP=sfx=sfx" }, new List<tk2dSpriteCollectionData>(), animations, clips);
		Assert.Empty(animations);
		Assert.Single(clips);
	}

	[Fact]
	public void PreloadedPartySkillAndPerfectEffectsGoBackToThePoolWhenTheBoardReleases()
	{
		DFBoardMaster master = Board();
		EngineLoop.RunFrame();
		DFPartySkill skill = master.GetPartySkill();
		DFPerfectController perfect = master.GetPerfectController();
		List<string> logs = Logs();

		// As the dungeon master preloads the effects of a party's skill, twice for two members with it.
		skill.__naf961ba7901c3a3e529d2cfc();
		int loaded = skill.transform.childCount;
		skill.__naf961ba7901c3a3e529d2cfc();
		Assert.Equal(loaded, skill.transform.childCount);
		GameObject aura = skill.transform.Find(ScriptLoader.cda(108006)).gameObject;
		// The perfect controller took its followers when it woke (see the stops: it stopped there at the board master).
		GameObject troop = perfect.transform.Find(ScriptLoader.cda(111846)).gameObject;
		// Markers hidden and shown again are spawned anew, so the two parts that share a resource
		// never end up as one pooled object.
		skill.ShowTwoMarkers();
		skill.HideTwoMarkers();
		skill.ShowSecondMarkers();
		skill.HideSecondMarkers();
		skill.ShowTwoMarkers();
		skill.ShowSecondMarkers();
		int shown = 0;
		foreach (Transform part in skill.transform)
			if (part.name == ScriptLoader.cda(108578) && part.gameObject.activeSelf)
				shown++;
		Assert.Equal(2, shown);
		master.ReleaseResources();
		Assert.False(aura.activeSelf);
		Assert.False(troop.activeSelf);
		Assert.True(logs.Count == 0, string.Join("\n", logs));
	}

	[Fact]
	public void RunningSkillOfAPartyHeroWithNoStyleTakesTheDefaultAndResetDropsIt()
	{
		DFBoardMaster master = Board();
		DFRunningSkill running = Child<DFRunningSkill>(master.gameObject, "RunningSkill");
		running.__nfaed07d98482fa52db5fdef1(master);
		LevelRecord hero = new LevelRecord(new Dictionary<string, object> { { ScriptLoader.cda(22611), 3 } });
		PlayerStats party = new PlayerStats(new List<LevelRecord> { hero });
		party.__n4e94a349ac855273f3075374(new[] { hero.GetId() });

		running.Initialize(party, 0);
		Assert.Null(running.GetLabel());
		running.Reset();
		// A hero index past the party fails before any state changes, so the reset skill stays without a handler.
		Assert.Throws<System.IndexOutOfRangeException>(() => running.Initialize(party, 1));
		running.Tick();
		running.Finish();
	}
}
