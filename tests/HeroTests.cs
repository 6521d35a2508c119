using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The heroes' panels on objects built as the lobby scene holds them.
/// </summary>
public class HeroTests
{
	/// <summary>
	/// A scene child under its name (texts with the text mesh they draw with).
	/// </summary>
	private static T Named<T>(Component parent, string name) where T : Component
	{
		GameObject go = typeof(JDynamicText).IsAssignableFrom(typeof(T)) ? new GameObject(name, typeof(TextMesh)) : new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A portrait pool of six slots, 600 by 600 with 200 by 200 items: three columns.
	/// </summary>
	private static DFObjectPool Pool(Component parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		GameObject area = new GameObject("ScrollArea", typeof(tk2dUIScrollableArea));
		area.transform.SetParent(go.transform);
		JObject panel = Named<JObject>(area.AddComponent<JUIScrollableArea>(), "ScrollPanel");
		Named<JObject>(panel, "Item");
		for (int i = 0; i < 6; i++)
			Named<DFHeroPortrait>(panel, "slot_" + i);
		DFObjectPool pool = go.AddComponent<DFObjectPool>();
		pool.item_prefix_ = "slot";
		pool.SetAnchor(Vector4.zero);
		pool.SetMargin(new Vector4(0f, 0f, 600f, 600f));
		return pool;
	}

	/// <summary>
	/// The hero panel's pool (its three list modes all populate it): once the scene is ready the
	/// pool lays out its slots, and a list shows one portrait per record, each handed to the bind
	/// callback with its data index; the rest of the slots stay hidden.
	/// </summary>
	[Fact]
	public void PortraitPoolShowsOnePortraitPerRecord()
	{
		EngineLoop.Reset();
		DFObjectPool pool = Pool(Program.BuildFirstScene().transform.parent, "Pool");
		EngineLoop.RunFrames(2);
		List<string> bound = new List<string>();

		pool.Populate(4, new CompilerGenerated.IntCallback3((index, portrait) => bound.Add(index + ":" + portrait.name)));

		Assert.Equal(new[] { "0:slot_0", "1:slot_1", "2:slot_2", "3:slot_3" }, bound);
		bool[] shown = new bool[6];
		for (int i = 0; i < 6; i++)
			shown[i] = pool.FindDescendant("slot_" + i).gameObject.activeSelf;
		Assert.Equal(new[] { true, true, true, true, false, false }, shown);
	}

	/// <summary>
	/// Party selection as the champion road opens it: LoadParty keeps only the party ids the roster
	/// knows, counts the multiplayer heroes against the limit (marking the status code when over it)
	/// and shows the panel with its status bar. The roster is empty: filling a portrait needs the
	/// heroes' definitions, which no data here loads (see the stops).
	/// </summary>
	[Fact]
	public void PartySelectionLoadsThePartyAndCountsItAgainstTheLimit()
	{
		EngineLoop.Reset();
		DFPartySelectionPanel selection = Named<DFPartySelectionPanel>(Program.BuildFirstScene().transform.parent, "PartySelection");
		JObject header = Named<JObject>(selection, "HeaderObject");
		Named<JDynamicText>(header, "HeaderText");
		Named<DFButton2>(header, "PortraitSortButton");
		for (int i = 1; i <= 5; i++)
			Named<DFHeroPortrait>(header, "HeroPortrait" + i);
		Pool(header, "ScrollingPool");
		Named<DFButton2>(header, "PartySetOutButton");
		Named<JDynamicText>(Named<JObject>(header, "PartySelectionCommandsObject"), "NameText");
		JObject status = Named<JObject>(header, "PartySelectionStatusObject");
		JDynamicText count = Named<JDynamicText>(status, "NameText");
		Named<DFButton2>(status, "AcceptButton");
		Named<DFButton2>(status, "DeclineButton");
		foreach (DFHeroPortrait portrait in header.GetComponentsInChildren<DFHeroPortrait>())
			Named<JSprite>(portrait, Core.ScriptLoader.cda(1820));
		EngineLoop.RunFrames(2);
		Core.GameSession.GetInstance().SaveParty(new Core.PlayerStats(new List<Core.LevelRecord>()));
		Dictionary<int, object> others = new Dictionary<int, object> { { 7, new Dictionary<string, object>() }, { 8, new Dictionary<string, object>() } };

		selection.LoadParty(new List<int> { 2 }, others, 2);
		Assert.Empty(selection.GetPartyIds());
		Assert.Equal("@", count.GetCode());
		Assert.True(selection.gameObject.activeSelf);
		Assert.True(status.gameObject.activeSelf);
		selection.SetPartyLimit(1);
		Assert.Equal("@*", count.GetCode());
	}

	/// <summary>
	/// The hero panel's roster mode on the children BindWidgets binds before its stop (see the
	/// stops): Refresh sorts by the panel's element key, lists the roster it was given on the pool
	/// (empty here: a portrait needs the heroes' definitions) and shows the fixed count text an
	/// outside roster takes instead of count/capacity.
	/// </summary>
	[Fact]
	public void HeroPanelListsTheRosterItIsGiven()
	{
		EngineLoop.Reset();
		Func<int, string> h = Core.ScriptLoader.cda;
		DFHeroPanel heroes = Named<DFHeroPanel>(Program.BuildFirstScene().transform.parent, "Heroes");
		JObject box = Named<JObject>(Named<JObject>(heroes, h(161391)), h(161412));
		Named<DFButton2>(box, h(135428));
		Named<JDynamicText>(Named<JObject>(box, h(135490)), h(10237));
		JDynamicText count = Named<JDynamicText>(Named<JObject>(box, h(161431)), h(10237));
		Named<DFButton2>(box, h(161444));
		Named<DFButton2>(box, h(161483));
		DFObjectPool pool = Pool(box, h(161516));
		JObject synth = Named<JObject>(box, h(161541));
		JObject bar = Named<JObject>(synth, h(2090));
		Named<DFButton2>(bar, h(161572));
		Named<JDynamicText>(bar, h(161595));
		Named<JDynamicText>(bar, h(161620));
		Named<DFButton2>(synth, h(161651));
		foreach (int key in new[] { 161676, 161691, 161710 })
			Named<JObject>(box, h(key));
		Named<JObject>(Named<JObject>(synth, h(118577)), h(161747));
		EngineLoop.RunFrames(2);

		heroes.SetRoster(new Core.PlayerStats(new List<Core.LevelRecord>()));
		heroes.Refresh();

		Assert.Equal(Core.ElementNames.All[1], Core.GameSession.GetInstance().__na7f9045547466ec8dd4ae6db());
		Assert.Equal(h(98785), count.GetText());
		Assert.False(pool.FindDescendant("slot_0").gameObject.activeSelf);
		Assert.True(heroes.gameObject.activeSelf);
	}


	/// <summary>
	/// Party and party stats on the children BuildLayout binds before its stop: the stat refresh
	/// gathers an empty party's totals and hands them to the stat sheet bound under the party
	/// group, whose fill then stops on its hidden-size stat table (see the stops).
	/// </summary>
	[Fact]
	public void PartyStatRefreshReachesTheStatSheet()
	{
		EngineLoop.Reset();
		Func<int, string> h = Core.ScriptLoader.cda;
		DFPartyPanel party = Named<DFPartyPanel>(Program.BuildFirstScene().transform.parent, "Party");
		JObject view = Named<JObject>(Named<JObject>(party, h(143628)), h(203339));
		Named<DFButton2>(view, h(150333));
		Named<DFButton2>(view, h(150362));
		Named<JDynamicText>(Named<JObject>(view, h(203362)), h(10237));
		JObject group = Named<JObject>(view, h(203393));
		Named<DFButton2>(group, h(203445));
		Named<DFPartyStat>(Named<JObject>(group, h(203546)), h(203573));
		Named<JObject>(view, h(203594));
		EngineLoop.RunFrames(2);
		party.SetPartyData(new Core.PlayerStats(new List<Core.LevelRecord>()));

		Exception stop = Assert.Throws<IndexOutOfRangeException>(() => party.UpdateStats());
		Assert.Contains("at DFPartyStat.", stop.StackTrace);
	}

	/// <summary>
	/// A soul card with its stat block and the power-up button, as both soul views hold them.
	/// </summary>
	private static JObject SoulView(JObject parent, int name)
	{
		JObject view = Named<JObject>(parent, Core.ScriptLoader.cda(name));
		JObject card = Named<JObject>(view, Core.ScriptLoader.cda(193622));
		Named<DFMonsterSoul>(card, Core.ScriptLoader.cda(141420));
		Named<DFMonsterSoulStat>(card, Core.ScriptLoader.cda(193622));
		Named<JDynamicText>(Named<DFButton2>(view, Core.ScriptLoader.cda(209859)), Core.ScriptLoader.cda(10237));
		return view;
	}

	/// <summary>
	/// Soul detail as the soul list opens it: ShowSoul fills the soul card, its name, its stat block
	/// at the soul's level and the sell price, and shows the panel.
	/// </summary>
	[Fact]
	public void SoulDetailShowsTheSoul()
	{
		EngineLoop.Reset();
		Func<int, string> h = Core.ScriptLoader.cda;
		DFSoulDetailPanel detail = Named<DFSoulDetailPanel>(Program.BuildFirstScene().transform.parent, "SoulDetail");
		JObject main = SoulView(Named<JObject>(detail, h(235798)), 235819);
		JDynamicText name = Named<JDynamicText>(main, h(1837));
		JDynamicText price = Named<JDynamicText>(Named<DFButton2>(main, h(161572)), h(141355));
		Named<DFButton2>(main, h(235844));
		Named<DFButton2>(main, h(235987));
		SoulView(Named<JObject>(detail, h(144323)), 235873);
		EngineLoop.RunFrames(2);
		Core.WaveRecord soul = new Core.WaveRecord(new Core.ItemData(4, "slime"), 3, null);

		detail.ShowSoul(soul);

		Assert.Equal("slime", name.GetText());
		Assert.Equal(soul.GetPrice().ToString(), price.GetText());
		Assert.Equal("3", detail.FindDescendant(h(141420)).GetText());
		Assert.Equal("3", main.FindChild(h(193622)).FindChild(h(193622)).GetText());
		Assert.True(detail.gameObject.activeSelf);
	}
}
