using System;
using System.Collections.Generic;
using System.Threading;
using Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage lists as the lobby joins them: their mode buttons send their requests through
/// DFNetwork to the server stand-in on 127.0.0.1.
/// </summary>
public class StageListTests
{
	/// <summary>
	/// Adds a child object carrying the component T under parent.
	/// </summary>
	private static T Child<T>(Component parent, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child.AddComponent<T>();
	}

	/// <summary>
	/// The client of the server and the overlay the stage lists count their requests on; the
	/// overlay's own panels are not in this scene, so its layout hides them.
	/// </summary>
	internal static Transform StartScene(GameServer server)
	{
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
		JObject root = Program.BuildFirstScene().transform.parent.GetComponent<JObject>();
		DFOverlay overlay = Child<DFOverlay>(root, "DFOverlay");
		EngineLoop.RunFrame();
		overlay.ApplyLayout();
		return root.transform;
	}

	/// <summary>
	/// The special battle panel with the children Initialize finds, run to its start; returns its
	/// mode buttons by name.
	/// </summary>
	internal static Dictionary<string, DFButton2> SpecialBattle(Transform root)
	{
		DFSpecialBattlePanel panel = Child<DFSpecialBattlePanel>(root, "SpecialBattle");
		Child<JObject>(panel, "Questing");
		JObject selector = Child<JObject>(panel, "Selector");
		Child<JObject>(panel, "Details");
		Child<JUIScrollableArea>(selector, "ArenaButtons");
		Dictionary<string, DFButton2> buttons = new Dictionary<string, DFButton2>();
		foreach (string name in new[] { "ChallengeBossButton", "CaveButton", "DungeonButton", "PVPButton", "FriendlyLocationButton", "GuildHuntButton", "TournamentButton", "SoloSuramaChallenge" })
			buttons[name] = Child<DFButton2>(selector, name);
		Child<DFSpecialDungeonPanel>(panel, "SpecialDungeon");
		Child<DFTower>(panel, "DFTower");
		Child<DFRaidPanel>(panel, "RaidGuildPanel");
		Child<DFGuildHuntPanel>(panel, "GuildHuntGuildPanel");
		EngineLoop.RunFrame();
		return buttons;
	}

	[Fact]
	public void SpecialBattleModeButtonsSendTheirRequests()
	{
		using (GameServer server = new GameServer())
		{
			Dictionary<string, DFButton2> buttons = SpecialBattle(StartScene(server));

			// The boss button asks for the special dungeon, the cave button for the tower's data
			// (the session holds none yet, so it is due for a refresh).
			buttons["ChallengeBossButton"].OnClick();
			buttons["CaveButton"].OnClick();
			NetworkTests.RunUntil(() => server.Received.Count == 2);
			Assert.Contains("RequestSpecialDungeon", server.Received);
			Assert.Contains("RequestTowerData", server.Received);
		}
	}

	/// <summary>
	/// Adds a child named by the hidden-name key, as the code finds it.
	/// </summary>
	private static T Hidden<T>(Component parent, int key) where T : Component
	{
		return Child<T>(parent, ScriptLoader.cda(key));
	}

	/// <summary>
	/// A pool with the scroll area, panel and item it binds.
	/// </summary>
	private static DFObjectPool Pool(Component parent, int key)
	{
		DFObjectPool pool = Hidden<DFObjectPool>(parent, key);
		Child<JObject>(Child<JObject>(Child<JUIScrollableArea>(pool, "ScrollArea"), "ScrollPanel"), "Item");
		return pool;
	}

	[Fact]
	public void DungeonPanelBindsAtStartAndShowsTheStageName()
	{
		using (GameServer server = new GameServer())
		{
			Transform root = StartScene(server);
			DFDungeonPanel panel = Child<DFDungeonPanel>(root, "Dungeon");
			JObject main = Hidden<JObject>(panel, 114897);
			JObject info = Hidden<JObject>(main, 114924);
			foreach (int key in new[] { 114951, 114986, 115027, 115058, 115242 })
				Hidden<DFButton2>(info, key);
			JDynamicText name = Hidden<JDynamicText>(info, 115099);
			Hidden<JDynamicText>(info, 115154);
			Hidden<JSprite>(info, 115207);
			Hidden<DFPartyHPMeter>(info, 115297);
			Hidden<JDynamicText>(Pool(info, 115391), 115404);
			Hidden<DFButton2>(main, 115757);
			Hidden<DFButton2>(Hidden<JObject>(panel, 115463), 115702);
			Pool(panel, 115502);
			Hidden<JDynamicText>(panel, 115615);
			EngineLoop.RunFrame();

			// The floor line's arguments stop on a hidden array size (see stops-stages.md); the
			// stage name is set before it.
			StageConfig stage = new StageConfig("cave", 0, new Dictionary<string, object> { { "type", "cave" } }, null);
			Assert.Throws<IndexOutOfRangeException>(() => panel.ApplyDungeonData(stage, "normal", 0, null));
			Assert.Equal(ScriptLoader.cda(102654) + "cave", name.string_code_);
		}
	}

	[Fact]
	public void SpecialDungeonBindsAtStartAndShowsItsContainer()
	{
		using (GameServer server = new GameServer())
		{
			Transform root = StartScene(server);
			DFSpecialDungeonPanel panel = Child<DFSpecialDungeonPanel>(root, "SpecialDungeon");
			JObject container = Hidden<JObject>(panel, 2090);
			foreach (int key in new[] { 114951, 114986, 115027, 238740, 238862 })
				Hidden<DFButton2>(container, key);
			Hidden<JSprite>(container, 238806);
			foreach (int key in new[] { 238837, 238893, 238906, 238935, 238966, 238995, 239022 })
				Hidden<JDynamicText>(container, key);
			Hidden<JTimer>(container, 239057);
			EngineLoop.RunFrame();
			container.gameObject.SetActive(false);

			// The stage keys stop on a hidden array size (see stops-stages.md); the container is
			// shown before it.
			panel.BeginCycle(0, 0f);
			Assert.Throws<IndexOutOfRangeException>(() => panel.ShowDungeon("contentHidden"));
			Assert.True(container.gameObject.activeSelf);
		}
	}

	[Fact]
	public void TowerBindsAtStartAndNamesTheFloorsOwnRankLine()
	{
		using (GameServer server = new GameServer())
		{
			Transform root = StartScene(server);
			DFTower tower = Child<DFTower>(root, "DFTower");
			Hidden<JObject>(Pool(tower, 255217), 255662);
			Hidden<JTimer>(tower, 255252);
			Hidden<JDynamicText>(tower, 255293);
			Hidden<JObject>(tower, 255436);
			Hidden<DFButton2>(tower, 255457);
			Hidden<JDynamicText>(tower, 255490);
			JDynamicText user = Hidden<JDynamicText>(Hidden<JObject>(tower, 255529), 10237);
			Hidden<DFAccountBar>(tower, 255564);
			Hidden<DFButton2>(Hidden<JObject>(tower, 18470), 18304);
			EngineLoop.RunFrame();

			// The floors stop on a hidden array size in show_tower (see stops-stages.md); the own
			// rank line is named before it.
			Assert.Throws<IndexOutOfRangeException>(() => tower.SelectTower("tower", "cave"));
			Assert.Equal(ScriptLoader.cda(255792), user.string_code_);
		}
	}

	[Fact]
	public void ChampionRoadBindsItsEntryButtonBeforeTheShopArrays()
	{
		using (GameServer server = new GameServer())
		{
			Transform root = StartScene(server);
			DFChampionRoadPanel panel = Child<DFChampionRoadPanel>(root, "ChampionRoad");
			DFCanvasPool road = Hidden<DFCanvasPool>(panel, 16964);
			Hidden<JObject>(road, 16987);
			Hidden<JObject>(panel, 6608);
			Hidden<DFButton2>(panel, 17130);
			DFButton2 entry = Hidden<DFButton2>(Hidden<JSprite>(Hidden<JObject>(panel, 17190), 17292), 2194);
			JObject bar = Hidden<JObject>(panel, 17369);
			Hidden<DFButton2>(bar, 2194);
			Hidden<DFButton2>(bar, 17399);
			Hidden<JObject>(panel, 17422);
			EngineLoop.RunFrame();

			// The layout stops at the shop arrays on a hidden index (see stops-stages.md); the entry
			// button is bound before it, and confirming the entry closes the road under the dialog.
			entry.OnClick();
			Assert.False(road.gameObject.activeSelf);
		}
	}

	[Fact]
	public void PvpLeaderboardButtonSendsItsRequest()
	{
		using (GameServer server = new GameServer())
		{
			Transform root = StartScene(server);
			DFPvpPanel panel = Child<DFPvpPanel>(root, "Pvp");
			Func<Component, int, JObject> named = (parent, key) => Child<JObject>(parent, ScriptLoader.GetString(key));
			Child<DFButton2>(named(panel, 211209), ScriptLoader.GetString(211496));
			Child<DFButton2>(named(panel, 144014), ScriptLoader.GetString(211679));
			DFButton2 leaderboard = Child<DFButton2>(panel, ScriptLoader.GetString(211702));
			named(panel, 211727);
			named(named(panel, 18470), 211732);
			EngineLoop.RunFrame();

			// The reply's status is checked against a hidden value (see stops-stages.md), so the
			// leaderboard page is not loaded; the request reaches the server.
			leaderboard.OnClick();
			NetworkTests.RunUntil(() => server.Received.Count == 1);
			Assert.Equal("RequestAction", server.Received[0]);
		}
	}
}
