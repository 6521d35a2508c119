using System;
using System.Collections.Generic;
using UnityEngine;
using Core;
using Xunit;

/// <summary>
/// The battle: the dungeon master's scene, its board and its result panel.
/// </summary>
public class BattleTests
{
	/// <summary>
	/// Keeps the arguments of every call.
	/// </summary>
	private sealed class Calls : Boo.Lang.ICallable
	{
		public readonly List<object[]> args = new List<object[]>();

		public object Call(object[] a)
		{
			args.Add(a);
			return null;
		}
	}

	/// <summary>
	/// A child of parent named by the hidden key the code finds it by, with component T.
	/// </summary>
	private static T Child<T>(Component parent, int key) where T : Component
	{
		return Node<T>(parent, ScriptLoader.cda(key));
	}

	/// <summary>
	/// The object at path (names split by '/') below parent, with component T; the objects on the
	/// way are plain JObjects, made where missing.
	/// </summary>
	private static T Node<T>(Component parent, string path) where T : Component
	{
		Transform at = parent.transform;
		string[] names = path.Split('/');
		for (int i = 0; i < names.Length; i++)
		{
			Transform next = at.Find(names[i]);
			if (next == null)
			{
				next = new GameObject(names[i]).transform;
				next.SetParent(at);
				if (i < names.Length - 1)
					next.gameObject.AddComponent<JObject>();
				else
					next.gameObject.AddComponent<T>();
			}
			at = next;
		}
		return at.GetComponent<T>();
	}

	/// <summary>
	/// The result panel's views, by the names its InitializeViews finds them.
	/// </summary>
	internal static DFDungeonResultPanel ResultPanel(Component parent)
	{
		DFDungeonResultPanel panel = Child<DFDungeonResultPanel>(parent, 107089);
		Node<JDynamicText>(panel, "ResultLog/texITitle");
		Node<JDynamicText>(panel, "UImiscsPanel/UImisc3Panel/texIRanking");
		for (int i = 0; i < 6; i++)
			Node<DFRewardItem>(panel, "UImiscsPanel/UImisc3Panel/UIitemRuby" + i);
		foreach (string name in new[] { "Exp", "FairyKiss", "UImisc3Panel", "UImisc4Panel", "UImisc5Panel", "Order" })
			Node<JDynamicText>(panel, "UImiscsPanel/" + name + "/texIValue");
		foreach (string name in new[] { "UIreturnButton", "UIventureButton", "UIventureSelectButton", "UItoTownButton", "UIrewardButton" })
			Node<DFButton2>(panel, "UImiscsPanel/" + name);
		Node<JObject>(panel, "UImiscsPanel/UIrewardButton/UIventureStatus");
		Node<JDynamicText>(panel, "UImiscsPanel/UIrewardButton/texIventureLV");
		for (int i = 0; i < 2; i++)
		{
			Node<DFBoardCharacter>(panel, "UImiscsPanel/UImisc6Panel/UIparty" + i);
			Node<JDynamicText>(panel, "UImiscsPanel/UImisc6Panel/UIIparty" + i);
			Node<JDynamicText>(panel, "UImiscsPanel/UImisc6Panel/Exp" + i);
		}
		return panel;
	}

	/// <summary>
	/// The dungeon scene: the dungeon master and the panels it finds by name, the board master with
	/// the scene objects it binds. Built inactive and then woken, as a loaded scene is.
	/// </summary>
	private static DFDungeonMaster BuildDungeon()
	{
		EngineLoop.Reset();
		new GameObject("Fonts").AddComponent<Fonts>().enUS_M_ = new Font("plain");
		// The party skill's pool and the event controller's parts wake (and start) before their owners, as in the scene.
		Transform skill = SkillTests.PartySkillParts().transform;
		Transform events = SkillTests.EventControllerParts().transform;
		GameObject scene = new GameObject("DungeonMaster");
		scene.SetActive(false);
		DFDungeonMaster master = scene.AddComponent<DFDungeonMaster>();
		Child<DFBottom>(master, 107037);
		Child<DFTop>(master, 107050);
		DFBoardMaster board = Child<DFBoardMaster>(master, 9726);
		JObject root = Child<JObject>(board, 9702);
		Child<DFField>(root, 9715);
		Child<DFBoard>(root, 9726);
		JObject entities = Child<JObject>(root, 9737);
		Child<DFBoardItemManager>(root, 9786);
		Child<JObject>(root, 9859);
		Child<JObject>(root, 9681);
		skill.SetParent(root.transform);
		skill.gameObject.AddComponent<DFPartySkill>();
		Child<DFPerfectController>(root, 10031);
		Child<DFChest>(entities, 9752);
		Child<DFHitManager>(entities, 9763);
		Child<DFFieldMapEffects>(entities, 9811);
		Child<DFProjectileController>(entities, 10068);
		Child<DFBombController>(entities, 10111);
		events.SetParent(entities.transform);
		events.gameObject.AddComponent<DFEventController>();
		Child<DFCutScenes>(master, 107057);
		Child<DFHeader>(master, 107076);
		Child<DFGameOver>(master, 13558);
		ResultPanel(master);
		Child<DFGuildHuntResultPanel>(master, 107130);
		Child<JObject>(master, 6608);
		Child<DFTimer>(master, 107177);
		Child<DFProgressBar>(master, 107202);
		Child<DFStoryConversation>(master, 107227);
		Child<DFBattleTooltip>(master, 107264);
		Child<JSprite>(master, 107279);
		scene.SetActive(true);
		EngineLoop.RunFrames(2);
		return master;
	}

	/// <summary>
	/// A loaded dungeon scene wakes: the board binds its scene objects, the result panel its views,
	/// and the dungeon master finds its panels and ties them to itself and the board; then its
	/// timer counts down to the callback it is given.
	/// </summary>
	[Fact]
	public void DungeonSceneWakesBoundAndItsTimerEndsOnTheCallback()
	{
		DFDungeonMaster master = BuildDungeon();
		DFBoardMaster board = (DFBoardMaster)master.FindChild(ScriptLoader.cda(9726));

		Assert.Same(master, DFDungeonMaster.GetCurrent());
		Assert.Same(master, board.GetDungeonMaster());
		Assert.Same(master.GetTopPanel(), board.GetItemManager().GetTopPanel());
		Assert.NotNull(board.GetBoard());
		Assert.NotNull(((DFDungeonResultPanel)master.FindChild(ScriptLoader.cda(107089))).GetPrimaryButton());

		Calls timer = new Calls();
		master.ShowTimer(0, timer);
		EngineLoop.RunFrame();
		Assert.Contains(timer.args, a => (bool)a[1]);
	}

	/// <summary>
	/// The result panel fills its log from the rewards the server reports: the experience with its
	/// change, the quest rank with the signed point change; with no reward tier reached the ranking
	/// says the achievement failed and every reward slot is hidden; with no report at all it says
	/// there are no results.
	/// </summary>
	[Fact]
	public void ResultPanelShowsTheReportedRewardsAndHidesUnreachedSlots()
	{
		DFDungeonResultPanel panel = (DFDungeonResultPanel)BuildDungeon().FindChild(ScriptLoader.cda(107089));
		JDynamicText ranking = (JDynamicText)panel.FindChild("UImiscsPanel/UImisc3Panel/texIRanking");
		Dictionary<string, object> quest = new Dictionary<string, object> { { "ExpDiff", -5 }, { "Quest", 3 }, { "AchievementsPoint", -2 } };

		panel.ApplyProgressState(false, new Dictionary<string, object> { { "Exp", 120 }, { "QuestAchievementsReward", quest } });

		Assert.Equal("120 (-5)", panel.FindChild("UImiscsPanel/UImisc5Panel/texIValue").GetText());
		Assert.EndsWith(" (-2)", panel.FindChild("UImiscsPanel/Order/texIValue").GetText());
		Assert.Equal("AchivementFail", ranking.GetCode());
		Assert.False(panel.FindChild("UImiscsPanel/UImisc3Panel/UIitemRuby0").gameObject.activeSelf);

		panel.ApplyProgressState(true, null);

		Assert.Equal("---", panel.FindChild("UImiscsPanel/UImisc5Panel/texIValue").GetText());
		Assert.Equal("NoResults", ranking.GetCode());
	}

	/// <summary>
	/// The lobby enters a stage through the game: the game keeps it, loads its scene and the
	/// scene's dungeon master enters the stage with it, so the battle runs with the stage's party
	/// in place of the stats set before.
	/// </summary>
	[Fact]
	public void EnteringAStageFromTheLobbyRunsTheSceneDungeonMasterEntry()
	{
		DFDungeonMaster master = BuildDungeon();
		DFGame game = new GameObject("Game").AddComponent<DFGame>();
		Dictionary<string, SlotInfo[]> slots = new Dictionary<string, SlotInfo[]> { { "", new[] { new SlotInfo(5, 1, Vector2.zero, 0, "", 0, 0f, null) } } };
		StageData stage = new StageData(new StageConfig("", 1, new Dictionary<string, object>(), slots), "", 0, null, null);
		PlayerStats before = new PlayerStats(new List<LevelRecord>());
		GameSession.GetInstance().SetPlayerStats(before);

		List<string> logs = new List<string>();
		Debug.logged += (level, text) => logs.Add(level + ": " + text);
		master.GetBottomPanel().SetActive(false);

		game.StartCoroutine_Auto(game.__ncba92ea7a343d28b3b27c89c(stage, "Dungeon", new List<string>()));
		EngineLoop.RunFrames(3);

		Assert.Equal("Dungeon", Application.loadedLevelName);
		Assert.NotSame(before, GameSession.GetInstance().__ne52d9c508c502347344d8c07());
		Assert.Same(GameSession.GetInstance().GetParty(), GameSession.GetInstance().__ne52d9c508c502347344d8c07());
		// The entry runs to its end: the event controller reads the stage's actions and the bottom panel is shown.
		Assert.Contains(logs, l => l.Contains("retrieve from resources"));
		Assert.DoesNotContain(logs, l => l.StartsWith("Exception"));
		Assert.True(master.GetBottomPanel().gameObject.activeSelf);
	}
}
