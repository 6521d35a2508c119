using System;
using System.Collections.Generic;
using UnityEngine;
using Core;
using CompilerGenerated;
using Xunit;

/// <summary>
/// The lobby and what it opens, built as the lobby scene would hold them under the host's first
/// scene: entering the lobby, the notice strip, the chat, the keyboard catcher of id entry, a
/// lobby page, the world map, the mission page and the overlay.
/// </summary>
public class LobbyTests
{
	/// <summary>
	/// The host's first scene; returns the JApplication object the lobby scene sits under.
	/// </summary>
	private static Transform Scene()
	{
		EngineLoop.Reset();
		Program.BuildFirstScene();
		return GameObject.Find("Main Camera/JApplication").transform;
	}

	/// <summary>
	/// A scene child: an object with the given name under parent, carrying T.
	/// </summary>
	private static T Child<T>(Component parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	private static List<string> Listen()
	{
		List<string> log = new List<string>();
		Debug.logged += (level, text) => log.Add(text);
		return log;
	}

	[Fact]
	public void EnteringTheLobbyBindsItsSceneUpToTheFirstHiddenIndex()
	{
		Transform app = Scene();
		DFLobbyMaster lobby = Child<DFLobbyMaster>(app, "Lobby");
		Child<DFAccountBar>(lobby, ScriptLoader.cda(167981));
		JObject frame = Child<JObject>(lobby, ScriptLoader.cda(168004));
		JObject top = Child<JObject>(frame, ScriptLoader.cda(9715));
		Child<JObject>(top, ScriptLoader.cda(168027));
		JObject content = Child<JObject>(Child<JUIScrollableArea>(top, ScriptLoader.cda(168054)), ScriptLoader.cda(16629));
		Child<JSprite>(content, ScriptLoader.cda(15265));
		Child<JObject>(content, ScriptLoader.cda(168081));
		List<string> log = Listen();

		EngineLoop.RunFrame();

		// Start ran Initialize: the frame took its hidden placement, then the progress sprites'
		// hidden length and index (both 1 here) stop it before the lobby registers with the session.
		Assert.Equal(new Vector4(1f, 1f, 1f, 1f), frame.__n37421fb83261f3ac6e20752a());
		Assert.Contains(log, text => text.Contains("IndexOutOfRangeException"));
	}

	[Fact]
	public void NoticePanelBindsAtStartAndShowsANotice()
	{
		Transform app = Scene();
		DFNoticePanel.instance_ = null;
		DFNoticePanel notice = Child<DFNoticePanel>(app, "Notice");
		JObject content = Child<JObject>(notice, "NoticeContent");
		Child<JDynamicText>(Child<JSlicedSprite>(content, "NoticeBackground"), "Header");
		JDynamicText text = Child<JDynamicText>(content, "Content");
		EngineLoop.RunFrame();

		Assert.Same(notice, DFNoticePanel.GetInstance());
		notice.ShowNotice("Maintenance at noon");
		EngineLoop.RunFrames(3);

		Assert.Equal("Maintenance at noon", text.GetText());
		Assert.True(notice.gameObject.activeSelf);
	}

	[Fact]
	public void TappingTheChatStripOpensTheChatOnItsChannel()
	{
		Transform app = Scene();
		DFChattingPanel.instance_ = null;
		Child<DFOverlay>(app, "Overlay");
		DFChattingPanel chat = Child<DFChattingPanel>(app, "Chat");
		JObject right = Child<JObject>(chat, "Right Area");
		DFObjectPool pool = Child<DFObjectPool>(chat, "Message Pool");
		Child<JObject>(Child<JObject>(Child<JUIScrollableArea>(pool, "ScrollArea"), "ScrollPanel"), "Item");
		Child<JDynamicText>(pool, "Test Message Text Dummy");
		Child<JObject>(right, "Private Weapon");
		Child<DFButton2>(right, "Private Weapon Button");
		Child<JDynamicText>(right, "Private Weapon Name Text");
		Child<DFButton2>(right, "Public Weapon Button");
		Child<JDynamicText>(right, "Public Weapon Name Text");
		Child<JObject>(Child<DFButton2>(right, "Private Chatting Checkbox Button"), "Checkbox");
		Child<JObject>(Child<DFButton2>(right, "Guild Chatting Checkbox Button"), "Checkbox");
		DFButton2 publish = Child<DFButton2>(right, "Public Channel Button");
		Child<JDynamicText>(publish, "Name Text");
		Child<JDynamicText>(Child<DFButton2>(publish, "Coordinate Button"), "Text");
		DFChattingMiniPanel strip = Child<DFChattingMiniPanel>(app, "Chat Strip");
		EngineLoop.RunFrame();
		Assert.Same(chat, DFChattingPanel.GetInstance());

		bool opened = false;
		strip.__n0d116a395bbdbc523e3143ff("Guild", new VoidCallback(() => opened = true), null);
		// The chat opens, then its input stops in the overlay's keyboard on a hidden array index.
		Assert.Throws<IndexOutOfRangeException>(() => strip.OnClick());

		Assert.True(opened);
		Assert.True(chat.IsShown());
		Assert.True(right.gameObject.activeSelf);
	}

	[Fact]
	public void KeyboardCatcherKeepsLettersDigitsAndSpacesAndEndsOnTheCancelCharacter()
	{
		EngineLoop.Reset();
		GUIKeyboardCatcher catcher = new GameObject("Keyboard").AddComponent<GUIKeyboardCatcher>();
		List<object[]> calls = new List<object[]>();
		catcher.StartCapture(3, new KeyboardCallbackAdapter((text, cancelled, submitted) => calls.Add(new object[] { text, cancelled, submitted })));

		Input.inputString = "a1!b2";
		EngineLoop.RunFrame();
		// "!" is dropped, and at three characters the rest of the frame's input is dropped too.
		Assert.Equal(new object[] { "a1b", false, false }, calls[calls.Count - 1]);
		Assert.Equal(3, calls.Count);

		// The cancel character is the first of a hidden string (its placeholder starts with 'h').
		Input.inputString = ScriptLoader.cda(1).Substring(0, 1);
		EngineLoop.RunFrame();
		Assert.Equal(new object[] { "a1b", true, false }, calls[calls.Count - 1]);
		Input.inputString = "c";
		EngineLoop.RunFrame();
		Assert.Equal(4, calls.Count);
	}
	[Fact]
	public void QuestPageOpensOnTheInCodeAndHidesAfterItsOutSection()
	{
		Transform app = Scene();
		DFQuestPanel quest = Child<DFQuestPanel>(app, "Quest");
		JObject intro = Child<JObject>(quest, ScriptLoader.cda(5326));
		JObject exit = Child<JObject>(quest, ScriptLoader.cda(5309));
		EngineLoop.RunFrame();

		// As the lobby's ShowMainPanel and ResetMainPanel call it, with its "in" and "out" codes.
		// The application's frame loop starts at a hidden index, so the panel's frame is run as it
		// would run it.
		quest.Open(ScriptLoader.GetString(115941));
		quest.ExecuteFrame();
		Assert.True(quest.gameObject.activeSelf);
		Assert.True(intro.gameObject.activeSelf);
		Assert.False(exit.gameObject.activeSelf);

		quest.HandleViewChange(ScriptLoader.GetString(20955));
		quest.ExecuteFrame();
		Assert.True(exit.gameObject.activeSelf);
		Assert.False(quest.gameObject.activeSelf);
	}

	[Fact]
	public void MissionPageBindsItsControlsAndShowsAsTheLobbyOpensIt()
	{
		Transform app = Scene();
		DFMissionPanel missions = Child<DFMissionPanel>(app, "Missions");
		DFButton2 close = Child<DFButton2>(missions, "CloseButton");
		EngineLoop.RunFrame();
		missions.gameObject.SetActive(false);

		// As the lobby's mission routine opens it; its close button goes to the lobby's GoBack,
		// whose lobby is set after the lobby's Initialize stop.
		// Shown through a hidden flag (1 here).
		missions.ShowPanel();
		Assert.True(missions.gameObject.activeSelf);
		Assert.Throws<NullReferenceException>(() => close.OnClick());
	}

	/// <summary>
	/// The data the lobby hands the mission page: one daily mission, 0, with the given table.
	/// </summary>
	private static Dictionary<string, object> MissionData(Dictionary<string, object> mission)
	{
		return new Dictionary<string, object>
		{
			{ "daily_missions", new Dictionary<string, object> { { "0", mission } } },
			{ "today", "2024-05-01" },
			{ "time_next_daily_missions_refresh", "2024-05-02" },
		};
	}

	/// <summary>
	/// A claimed step starts the history of a mission that has none, and a viewed mission is left
	/// out of the next refresh.
	/// </summary>
	[Fact]
	public void MissionPageStartsAClaimHistoryAndLeavesAViewedMissionOut()
	{
		DFMissionPanel missions = Child<DFMissionPanel>(Scene(), "Missions");
		Dictionary<string, object> data = MissionData(new Dictionary<string, object> { { "display_when", new Dictionary<string, object>() } });
		// The refresh takes the block, then stops at the unviewed mission's lookup: no mission
		// data is loaded here.
		Assert.Throws<NullReferenceException>(() => missions.UpdateMissionData(data));

		missions.AddMissionTag(0, 2);
		missions.AddMissionTag(0, 5);
		Assert.Equal(new[] { 2, 5 }, missions.GetMissionData(0)["complete_history"]);

		missions.MarkMissionViewed(0);
		// Left out, the mission is no longer looked up.
		missions.UpdateMissionData(data);
		Assert.Equal(0, missions.GetFilteredCount());
	}

	[Fact]
	public void OverlayPublishesItselfAndStopsBeforeItsCountdownPanel()
	{
		Transform app = Scene();
		DFOverlay overlay = Child<DFOverlay>(app, "Overlay");
		JObject background = Child<JObject>(overlay, ScriptLoader.cda(6608));
		JObject loading = Child<JObject>(overlay, ScriptLoader.cda(200210));
		Child<JObject>(Child<DFButton2>(loading, ScriptLoader.cda(200233)), ScriptLoader.cda(200240));
		Child<JObject>(loading, ScriptLoader.cda(200268));
		foreach (int key in new[] { 200291, 200663, 200721 })
			Child<JObject>(overlay, ScriptLoader.cda(key));
		List<string> log = Listen();
		EngineLoop.RunFrame();

		Assert.Same(overlay, DFOverlay.GetInstance());
		Assert.Contains(log, text => text.Contains("IndexOutOfRangeException"));
		// A panel's depth level shows the dimming background at its resting alpha (hidden, 1f here).
		overlay.ApplyDepthLayout();
		Assert.True(background.gameObject.activeSelf);
		Assert.Equal(1f, background.__nc3cc23dd4a7202e19f344b6a());
		// The countdown's panel is found after the stop.
		Assert.Throws<NullReferenceException>(() => overlay.IncreaseCountdown());
	}
}
