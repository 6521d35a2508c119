/*
 * Builds the shop's panels by hand out of GameObjects named the way each panel binds its children,
 * runs one frame so the components start, then calls the panel's methods and checks visibility,
 * text codes, scales and positions. Add makes any missing intermediate nodes and a fresh leaf
 * carrying a text mesh and a sprite, and Pool builds an object pool's scroll area with the scene's
 * fonts ahead of the pool itself. The package-list and purchase tests also start a local
 * GameServer through GAME_SERVER_URL and wait on the engine loop for the reply. Children must be
 * added before the frame runs, or the panel starts without them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop: VIP, reward tiers and reward items, packages and their purchase, boosts, built as the
/// scene holds them.
/// </summary>
public partial class ShopTests
{
	/// <summary>
	/// A scene child at a slash-separated path below parent (the steps made as plain objects),
	/// with a text mesh and a sprite to draw with.
	/// </summary>
	private static T Add<T>(Component parent, string path) where T : Component
	{
		Transform at = parent.transform;
		string[] names = path.Split('/');
		// Every name but the last is a path step: an existing child of that name is reused,
		// otherwise a plain object is made, so "n105_scrollablearea/clipped_area/vipbenefit_text"
		// reuses the area Add made just before it and adds only clipped_area.
		for (int i = 0; i < names.Length - 1; i++)
		{
			Transform next = at.Find(names[i]);
			if (next == null)
			{
				next = new GameObject(names[i]).transform;
				next.SetParent(at);
			}
			at = next;
		}
		// The leaf is always new, so adding the same path twice leaves two children with that
		// name.
		GameObject go = new GameObject(names[names.Length - 1], typeof(TextMesh), typeof(tk2dSprite));
		go.transform.SetParent(at);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// An object pool with its scroll area, panel and item (and the slots that build adds), and
	/// the scene's fonts: these start before the pool, as in the scene.
	/// </summary>
	private static DFObjectPool Pool(Component parent, string name, Action<Transform> build)
	{
		// All three font fields share one font object, created before the pool as its startup
		// expects.
		Fonts fonts = new GameObject("Fonts").AddComponent<Fonts>();
		fonts.enUS_M_ = fonts.koKR_M_ = fonts.koKR_B_ = new Font("plain");
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		JUIScrollableArea area = Add<JUIScrollableArea>(go.transform, "ScrollArea");
		// ScrollPanel is created here as the area's first child, so the next line finds it instead
		// of making another, and GetChild(0) below hands it to build.
		area.GetComponent<tk2dUIScrollableArea>().contentContainer = Add<JObject>(area, "ScrollPanel").gameObject;
		Add<JObject>(area, "ScrollPanel/Item");
		build(area.transform.GetChild(0));
		// The pool component goes on last, once the fonts, scroll area and build's slots are all
		// in place.
		return go.AddComponent<DFObjectPool>();
	}

	/// <summary>
	/// A reward item with the card and icon the item binds by name.
	/// </summary>
	private static DFRewardItem RewardItem(Component parent, string path)
	{
		DFRewardItem item = Add<DFRewardItem>(parent, path);
		Add<JSprite>(item, ScriptLoader.GetString(134068));
		Add<JSprite>(item, ScriptLoader.GetString(134156));
		return item;
	}

	/// <summary>
	/// The VIP panel with the children it binds by name, started.
	/// </summary>
	private static DFVipPanel VipPanel()
	{
		EngineLoop.Reset();
		DFVipPanel vip = new GameObject("vip").AddComponent<DFVipPanel>();
		RewardItem(vip, "n98/renewvip_item");
		// Ten benefit items, vip_benefit_0 through vip_benefit_9, each with its card and icon.
		for (int i = 0; i < 10; i++)
			RewardItem(vip, "n101/vip_benefit_" + i);
		Add<JDynamicText>(vip, "vip_info_text");
		Add<DFPartyHPMeter>(vip, "n104_exprience_bar$exp_bar");
		Add<JUIScrollableArea>(vip, "n105_scrollablearea");
		Add<JDynamicText>(vip, "n105_scrollablearea/clipped_area/vipbenefit_text");
		Add<JDynamicText>(vip, "n175_title_text/title_text");
		Add<DFButton2>(vip, "left_button");
		Add<DFButton2>(vip, "right_button");
		Add<JDynamicText>(vip, "time_text");
		Add<JTimer>(vip, "time_text_timer");
		// One frame starts the panel after every child it binds exists.
		EngineLoop.RunFrame();
		return vip;
	}

	[Fact]
	public void VipPanelShowsThePlayersLevelAndHidesOnClose()
	{
		DFVipPanel vip = VipPanel();
		JDynamicText info = (JDynamicText)vip.FindChild("vip_info_text");
		JDynamicText title = (JDynamicText)vip.FindChild("n175_title_text/title_text");
		JObject left = vip.FindChild("left_button");

		vip.RefreshPanel("str_df_lobby_offset_message");

		Assert.True(vip.IsVisible());
		Assert.Equal("{0}/{1}", info.GetCode());
		Assert.Equal("{0}", title.GetCode());
		Assert.False(left.IsVisible());
		// A null action is enough to close the panel.
		vip.HandleAction(null);
		Assert.False(vip.IsVisible());
	}

	[Fact]
	public void RewardTierPanelShowsAPackagesLevelTiersAndHidesOnClose()
	{
		EngineLoop.Reset();
		DFRewardTierPanel tiers = new GameObject("tiers").AddComponent<DFRewardTierPanel>();
		Add<JObject>(tiers, "top");
		JTimer rowTimer = null;
		DFRewardItem[] prizes = new DFRewardItem[4];
		DFObjectPool pool = Pool(tiers, "pool", panel =>
		{
			JObject row = Add<JObject>(panel, "row_0");
			rowTimer = Add<JTimer>(row, "timer");
			foreach (string part in new[] { "title", "coll_container", "coll_container_title" })
				Add<JObject>(row, part);
			for (int i = 0; i < 4; i++)
				prizes[i] = RewardItem(row, "prize" + (i + 1));
		});
		pool.SetAnchor(Vector4.zero);
		pool.SetMargin(new Vector4(0f, 0f, 600f, 400f));
		pool.item_prefix_ = "row";
		pool.item_size_ = new Vector2(600f, 100f);
		Add<JUIScrollableArea>(pool, "scroll_area");
		JDynamicText info = Add<JDynamicText>(pool, "pool_info1");
		Add<JObject>(pool, "pool_top_container");
		// Ten index labels, pool_index1 through pool_index10.
		for (int i = 1; i <= 10; i++)
			Add<JDynamicText>(pool, "pool_index" + i);
		Add<DFButton2>(tiers, "reward");
		// The timer text under the cancel button is where the tier title code lands.
		JDynamicText label = Add<JDynamicText>(Add<DFButton2>(tiers, "cancel"), "timer");
		EngineLoop.RunFrame();
		// Level "0" carries a gold reward and level "3" is false; only the first prize ends up
		// visible, at size scale 20.
		Dictionary<string, object> levels = new Dictionary<string, object> { { "0", new Dictionary<string, object> { { "gold", 5 } } }, { "3", false } };
		Dictionary<string, object> package = new Dictionary<string, object> { { "locked_by", new Dictionary<string, object> { { "locked_by", levels } } } };

		tiers.ShowBranchLevels(package, 1, "ui.tier_title");

		Assert.True(tiers.IsVisible());
		Assert.True(info.IsVisible());
		Assert.Equal("ui.tier_title", label.GetCode());
		Assert.Equal("ui.qualifying_tier", rowTimer.GetCode());
		Assert.True(prizes[0].IsVisible());
		Assert.Equal(20f, prizes[0].size_scale_);
		Assert.False(prizes[1].IsVisible());
		tiers.HandleAction("ui.close");
		Assert.False(tiers.IsVisible());
	}

	[Fact]
	public void BoostItemShowsRisesAndIsCollected()
	{
		EngineLoop.Reset();
		DFBoostItem boost = new GameObject("boost").AddComponent<DFBoostItem>();
		JAnimatedSprite anim = Add<JAnimatedSprite>(boost, "obj_AnimSprite");
		Add<JSprite>(boost, "SP_Count");
		Add<JSprite>(boost, "obj_Light_Light");
		EngineLoop.RunFrame();
		boost.LoadComponents();
		boost.SpawnEffectObject();

		boost.ResetBoostItem("SB_D", 0, new Vector2(3f, 4f), Vector2.zero);
		Assert.True(boost.IsVisible());
		Assert.Equal("SB_D", boost.Kind());

		// The rise is started before Spin is called; after 0.5 the sprite sits at y 20, and after
		// 5 at -30.
		boost.StartRise();
		boost.Spin(0.5f);
		Assert.Equal(20f, anim.PointXY.y);
		boost.Spin(5f);
		Assert.Equal(-30f, anim.PointXY.y);
		boost.Collect();
		Assert.True(boost.Ready());
		// After Collect, the position is still the first vector passed to ResetBoostItem, not the
		// zero one.
		Assert.Equal(new Vector2(3f, 4f), boost.Position());
	}

	/// <summary>
	/// The packages panel with the children it binds, its pool's slots made by build, started.
	/// </summary>
	private static DFPackagesPanel PackagesPanel(Action<Transform> build)
	{
		DFPackagesPanel panel = new GameObject("packages").AddComponent<DFPackagesPanel>();
		Add<JRectangle>(panel, ScriptLoader.cda(15265));
		Add<JDynamicText>(panel, ScriptLoader.cda(143289) + "/" + ScriptLoader.cda(98616));
		// The intermediate node Add made as a plain object gets a JObject of its own here, after
		// its text child exists.
		panel.transform.Find(ScriptLoader.cda(143289)).gameObject.AddComponent<JObject>();
		Add<DFButton2>(panel, ScriptLoader.cda(153758));
		foreach (int key in new[] { 145041, 153799, 153832 })
			Add<JDynamicText>(panel, ScriptLoader.cda(key));
		DFObjectPool pool = Pool(panel, ScriptLoader.cda(98593), build);
		pool.SetAnchor(Vector4.zero);
		pool.SetMargin(new Vector4(0f, 0f, 600f, 400f));
		pool.item_prefix_ = "row";
		pool.item_size_ = new Vector2(500f, 100f);
		Add<JSprite>(panel, ScriptLoader.cda(179672));
		Add<JAnimatedSprite>(panel, ScriptLoader.cda(199));
		Add<JDynamicText>(panel, ScriptLoader.cda(179745));
		Add<JAnimatedSprite>(panel, ScriptLoader.cda(179766));
		// One frame starts the panel and its pool after all children exist.
		EngineLoop.RunFrame();
		return panel;
	}

	[Fact]
	public void PackagesPanelShowsTheServersPackageListWithTheCurrencies()
	{
		using (GameServer server = new GameServer())
		{
			EngineLoop.Reset();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
			DFNetwork network = new GameObject("DFNetwork").AddComponent<DFNetwork>();
			DFPackagesPanel panel = PackagesPanel(slots => { });
			JDynamicText ratio = panel.transform.Find(ScriptLoader.cda(145041)).GetComponent<JDynamicText>();
			Dictionary<string, object> list = null;
			// The callback keeps only the reply; the error and status are ignored, and RunUntil
			// waits on the reply being set.
			network.__n92eba72bd612cf1d4846597b(DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback((e, s, r) => list = r));
			NetworkTests.RunUntil(() => list != null);

			panel.ShowPackages(list, true);

			// Only the list request reached the server; ShowPackages itself sends nothing.
			Assert.Equal(new[] { "PackageList" }, server.Received);
			Assert.True(panel.IsVisible());
			Assert.Contains(ScriptLoader.cda(360), ratio.GetText());
		}
	}

	[Fact]
	public void StorePurchaseIsAnsweredUnpaidUnlessPaidAndOnlyAPaidOneReachesTheServer()
	{
		using (GameServer server = new GameServer())
		{
			EngineLoop.Reset();
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
			new GameObject("DFNetwork").AddComponent<DFNetwork>();
			List<object[]> answers = new List<object[]>();
			CompilerGenerated.ResultCallback answer = new CompilerGenerated.ResultCallback((e, s, r) => answers.Add(new object[] { e, s, r }));

			// With no receipt set, the answer comes back at once with Billing.UNPAID as its error,
			// so answers[0] is there without running any frames.
			ScriptState.GetInstance().__n2f0fd1e89b8de1d57292742e("package_1", "store_key", answer);
			Assert.Equal(Billing.UNPAID, answers[0][0]);
			try
			{
				// The receipt is set only around this call and cleared in the finally, so other
				// tests see none.
				Billing.SetReceiptForTest("receipt");
				ScriptState.GetInstance().__nbeead77994cf573341ec17b5(7, "store_key", answer);
			}
			finally
			{
				Billing.SetReceiptForTest(null);
			}
			// The paid request goes through the server, so its answer arrives only as frames run.
			NetworkTests.RunUntil(() => answers.Count == 2);

			Assert.Equal(new[] { "PackagePurchase" }, server.Received);
			Assert.Null(answers[1][0]);
			Assert.Equal(GameServer.STATUS_OK, answers[1][1]);
			// The int 7 reaches the server as the string "7", followed by the receipt.
			Assert.Equal(new object[] { "7", "receipt" }, ((Dictionary<string, object>)answers[1][2])["args"]);
		}
	}
}
