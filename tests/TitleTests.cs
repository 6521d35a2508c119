using System;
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

	[Fact]
	public void TapOnTheTitleSignsInThroughThePlatformAndTheServerReplyReachesTheLoginCallback()
	{
		EngineLoop.Reset();
		using (GameServer server = new GameServer())
		{
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
			// The intro sound is the scene's; with sound effects off the intro does not play it.
			PlayerPrefs.SetInt("volume_se", 0);
			DFTitleScreen title = Title();
			foreach (string name in new[] { "simple_background_0", "simple_background_1", "middle_double_image_Symbol_logo" })
				Child<JSprite>(title, name);
			Child<DFPartyHPMeter>(title, "gaze_gauge_tasyo");
			Child<JDynamicText>(title, "Txt_version");
			foreach (string name in new[] { "facebook_login_button", "sns_login2_button", "via_google_login_button" })
				Child<DFButton2>(title, name);
			foreach (string name in new[] { "PopUpWindowGT", "dialog_layer", "left_window", "right_window" })
				Child<JObject>(title, name);
			Child<JRectangle>(title, "ROOT_LoadingAnimation");

			// The title lays itself out in OnReady, a pass the application skips here (its flag
			// starts from a hidden value); the test lays it out in its place.
			EngineLoop.RunFrame();
			title.LayoutForScreen();
			EngineLoop.RunFrames(90);
			Assert.NotNull(HiveBinder.login_cb);
			title.OnClick();
			for (int i = 0; i < 2000 && !HiveBinder.instance().sync_flag; i++)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(10);
			}

			Assert.True(HiveBinder.instance().sync_flag);
			Assert.Contains("TransferAccount", server.Received);
			Assert.Null(HiveBinder.login_cb);
		}
		PlayerPrefs.SetInt("volume_se", 1);
	}
}
