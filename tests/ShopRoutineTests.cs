using System;
using System.Collections.Generic;
using System.IO;
using Core;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop's routines: a package's banner loaded and shown, the VIP panel's exp run.
/// </summary>
public partial class ShopTests
{
	[Fact]
	public void PackageBannerIsDownloadedFromALocalFileAndShownOnItsRow()
	{
		EngineLoop.Reset();
		JSimpleSprite image = null;
		DFPackagesPanel panel = PackagesPanel(slots =>
		{
			JObject row = Add<JObject>(slots, "row_0");
			JObject view = Add<JObject>(row, ScriptLoader.cda(202475));
			image = Add<JSimpleSprite>(view, ScriptLoader.cda(98676));
			foreach (int key in new[] { 98683, 98694, 98734, 17213 })
				Add<JDynamicText>(view, ScriptLoader.cda(key));
			Add<JTimer>(view, ScriptLoader.cda(98723));
			Add<DFButton2>(view, ScriptLoader.cda(20068));
			Add<DFButton2>(view, ScriptLoader.cda(202543));
			Add<JObject>(view, ScriptLoader.cda(202570));
			Add<JObject>(row, ScriptLoader.cda(202508));
		});
		// A 40 by 30 PNG header, at a local path as the banner's address.
		string url = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
		byte[] png = new byte[24];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }.CopyTo(png, 0);
		png[19] = 40;
		png[23] = 30;
		File.WriteAllBytes(url, png);
		// Two packages with that banner: the panel's loops start at a hidden index (1), past the
		// first package of the list (the second of the states once sorted by a hidden order).
		Dictionary<string, object> package = new Dictionary<string, object> { { ScriptLoader.cda(103343), new Dictionary<string, object> { { ScriptLoader.cda(1291), url } } } };
		Dictionary<string, object> data = new Dictionary<string, object>
		{
			{ ScriptLoader.cda(184140), new Dictionary<string, object> { { "p0", package }, { "p1", package } } },
			{ ScriptLoader.cda(184111), new Dictionary<string, object> { { "p0", package }, { "p1", package } } },
		};

		panel.ShowPackages(data, false);
		NetworkTests.RunUntil(() => File.Exists(CacheCleaner.GetCachePath(url, false)));
		panel.ShowForPackage("p0");
		NetworkTests.RunUntil(() => image.GetSpriteRenderer().sprite != null);

		Assert.Equal(new Rect(0f, 0f, 40f, 30f), image.GetSpriteRenderer().sprite.rect);
		Assert.True(panel.IsVisible());
	}

	[Fact]
	public void VipPanelRunsItsMeterToTheExpAfterAPurchase()
	{
		DFVipPanel vip = VipPanel();
		JMeter meter = (JMeter)vip.FindChild("n104_exprience_bar$exp_bar");

		Coroutine run = vip.StartCoroutine(vip.GenerateCoroutines(0, 5));
		Assert.True(vip.IsVisible());
		NetworkTests.RunUntil(() => run.IsDone);

		// No level thresholds are loaded here, so the whole run is one span, counted as 1.
		Assert.Equal(1f, meter.GetValue());
	}
}
