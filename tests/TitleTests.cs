using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// The title screen of the host's first scene: its layout and the sign-in through the platform's
/// stand-in.
/// </summary>
public class TitleTests
{
	private static DFTitleScreen Title()
	{
		HiveBinder.login_cb = null;
		HiveBinder.initialize_fail_cb = null;
		HiveBinder.hive_login_fail_cb = null;
		HiveBinder.instance().sync_flag = false;
		Program.BuildFirstScene();
		return GameObject.Find("Main Camera/JApplication/DFTitleScreen").GetComponent<DFTitleScreen>();
	}

	/// <summary>
	/// A child of the title as the title scene holds it, under the name the title finds it by.
	/// </summary>
	private static T Child<T>(JObject parent, string name) where T : JObject
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go.AddComponent<T>();
	}

	[Fact]
	public void SideWindowsWidenWithTheScreenPastNineHundredSixty()
	{
		EngineLoop.Reset();
		DFTitleScreen title = Title();
		JObject left = Child<JObject>(title, "left_window");
		Child<JObject>(title, "right_window");
		try
		{
			Screen.width = 960;
			title.LayoutForScreen();
			Assert.False(left.gameObject.activeSelf);

			foreach (int[] widths in new[] { new[] { 1120, 256 }, new[] { 1280, 320 }, new[] { 1600, 448 } })
			{
				Screen.width = widths[0];
				title.LayoutForScreen();
				Assert.True(left.gameObject.activeSelf);
				Assert.Equal(widths[1], left.GetRectDimensions().x);
			}
		}
		finally
		{
			Screen.width = 1280;
		}
	}

	/// <summary>
	/// The title with the children its binding, intro, popup and loading find, laid out against
	/// the server stand-in. The title lays itself out in OnReady, a pass the application skips here
	/// (its flag starts from a hidden value); the test lays it out in its place.
	/// </summary>
	private static DFTitleScreen StartTitle(GameServer server)
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
		DFTitleScreen title = Title();
		foreach (string name in new[] { "simple_background_0", "simple_background_1", "middle_double_image_Symbol_logo" })
			Child<JSprite>(title, name);
		Child<DFPartyHPMeter>(title, "gaze_gauge_tasyo");
		foreach (string name in new[] { "Txt_version", "gaze_gauge_tasyo_nowLoading", "txt_progress" })
			Child<JDynamicText>(title, name);
		foreach (string name in new[] { "facebook_login_button", "sns_login2_button", "via_google_login_button" })
			Child<DFButton2>(title, name);
		foreach (string name in new[] { "dialog_layer", "left_window", "right_window" })
			Child<JObject>(title, name);
		JObject popup = Child<JObject>(title, "PopUpWindowGT");
		Child<JDynamicText>(popup, "Text1");
		Child<DFButton2>(popup, "buttonA");
		Child<JAnimatedSprite>(Child<JRectangle>(title, "ROOT_LoadingAnimation"), "txt_progress_dot");
		EngineLoop.RunFrame();
		title.LayoutForScreen();
		return title;
	}

	[Fact]
	public void StartupAsksServerNameAndVersionBeforeTheIntroThenTapsSignInAndLoadTheNextScene()
	{
		EngineLoop.Reset();
		using (GameServer server = new GameServer())
		{
			// The intro sound is the scene's; with sound effects off the intro does not play it.
			PlayerPrefs.SetInt("volume_se", 0);
			PlayerPrefs.SetInt("patch_bypass", 0);
			DFTitleScreen title = StartTitle(server);
			JObject background = title.FindChild("simple_background_0");
			NetworkTests.RunUntil(() => background.gameObject.activeSelf);
			Assert.Equal(new[] { "ServerName", "VersionCheck" }, server.Received);
			Assert.Equal(1, PlayerPrefs.GetInt("patch_bypass", 0));

			EngineLoop.RunFrames(90);
			title.OnClick();
			NetworkTests.RunUntil(() => HiveBinder.instance().sync_flag);
			Assert.Contains("TransferAccount", server.Received);
			Assert.Null(HiveBinder.login_cb);

			// Once signed in, the title's tap loads the next scene; the frame loop skips the
			// title's tick (a hidden value), so the test ticks it half a second a frame.
			EngineLoop.RunFrames(90);
			title.OnClick();
			Assert.True(title.FindChild("ROOT_LoadingAnimation").gameObject.activeSelf);
			JMeter meter = (JMeter)title.FindChild("gaze_gauge_tasyo");
			foreach (float value in new[] { 40f, 67f, 94f })
			{
				title.TickAnimations(0.5f);
				Assert.Equal(value, meter.GetValue());
				EngineLoop.RunFrames(5);
			}
		}
		PlayerPrefs.SetInt("volume_se", 1);
	}

	[Fact]
	public void SignInThatCannotReachTheServerShowsTheErrorPopup()
	{
		EngineLoop.Reset();
		using (GameServer server = new GameServer())
		{
			PlayerPrefs.SetInt("volume_se", 0);
			DFTitleScreen title = StartTitle(server);
			JObject background = title.FindChild("simple_background_0");
			NetworkTests.RunUntil(() => background.gameObject.activeSelf);

			// With the server gone the sign-in request fails in transport: an error and no reply.
			server.Dispose();
			title.FindChild("sns_login2_button").OnClick();
			JObject popup = title.FindChild("PopUpWindowGT");
			NetworkTests.RunUntil(() => popup.gameObject.activeSelf);
			Assert.False(HiveBinder.instance().sync_flag);
		}
		PlayerPrefs.SetInt("volume_se", 1);
	}

	[Fact]
	public void VersionErrorReplyShowsThePopupWhoseButtonOpensTheUpdatePage()
	{
		EngineLoop.Reset();
		using (GameServer server = new GameServer())
		{
			server.RepliesForTest["VersionCheck"] = new Dictionary<string, object> { { "error", "old_version" }, { "reason", "update_needed" }, { Core.ScriptLoader.cda(195756), "http://update.invalid/" } };
			List<string> logs = new List<string>();
			Action<string, string> listen = (level, text) => logs.Add(text);
			Debug.logged += listen;
			DFTitleScreen title = StartTitle(server);
			JObject popup = title.FindChild("PopUpWindowGT");
			NetworkTests.RunUntil(() => popup.gameObject.activeSelf);
			popup.FindChild("buttonA").OnClick();
			Debug.logged -= listen;
			Assert.Contains("OpenURL http://update.invalid/", logs);
			Assert.False(title.FindChild("simple_background_0").gameObject.activeSelf);
		}
	}
}
