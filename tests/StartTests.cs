/*
 * Each test builds the host's first scene, runs it frame by frame through EngineLoop, and checks
 * what reaches the objects in it. A RecordingObject placed in front of the host's child logs the
 * input callbacks it receives, so the tap, long-press and miss tests compare that log. Other tests
 * check that frames run with no logged exception before any object is registered, and that the
 * fade overlay takes the colors of FadeOut and FadeIn. Every test calls EngineLoop.Reset first,
 * and the assembly attribute runs the tests one at a time because Input, PlayerPrefs and the
 * engine loop are static.
 */
using System.Collections.Generic;
using UnityEngine;
using Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The start: the first scene built by the host, run through the engine stand-in's loop.
/// </summary>
public class StartTests
{
	/// <summary>
	/// Logs each input callback in the order it arrives; OnRelease still runs the base handler, and
	/// OnLongPress returns true.
	/// </summary>
	private sealed class RecordingObject : JObject
	{
		public readonly List<string> events = new List<string>();
		public override void OnPress() { events.Add("press"); }
		public override void OnRelease() { events.Add("release"); base.OnRelease(); }
		public override void OnClick() { events.Add("click"); }
		public override bool OnLongPress() { events.Add("long press"); return true; }
	}

	/// <summary>
	/// The first scene with one more object in front of the host's child, at the given rect.
	/// </summary>
	private static RecordingObject SceneWithTarget(Vector4 margin)
	{
		JObject button = Program.BuildFirstScene();
		GameObject go = new GameObject("Target");
		go.transform.SetParent(button.transform.parent);
		go.transform.localPosition = new Vector3(0f, 0f, -1f);
		RecordingObject target = go.AddComponent<RecordingObject>();
		// The two tap tests differ only in this margin: a rect starting at -100 is hit, and one
		// starting at 50 is not.
		target.SetAnchor(Vector4.zero);
		target.SetMargin(margin);
		// Two frames run before any input, so the new target has been through the start passes
		// first.
		EngineLoop.RunFrames(2);
		return target;
	}

	private static JApplication Application()
	{
		return GameObject.Find("Main Camera/JApplication").GetComponent<JApplication>();
	}

	[Fact]
	public void FrameLoopRoutesPressAndReleaseOverAnObjectToIt()
	{
		EngineLoop.Reset();
		RecordingObject target = SceneWithTarget(new Vector4(-100f, -100f, 200f, 200f));

		Program.Tap(target);

		Assert.Equal(new[] { "press", "release", "click" }, target.events);
	}

	[Fact]
	public void LongPressTakesThePressSoNoReleaseOrClickFollows()
	{
		EngineLoop.Reset();
		RecordingObject target = SceneWithTarget(new Vector4(-100f, -100f, 200f, 200f));
		Vector2 size = target.GetRectDimensions();
		// Puts the pointer at the centre of the rect, which is its position plus half its size.
		Input.mousePosition = target.transform.position + new Vector3(size.x / 2f, size.y / 2f, 0f);
		Input.SetPointer(true);
		// The pointer is held until the long press fires, for at most 120 frames, so the test does
		// not depend on an exact hold time.
		for (int i = 0; i < 120 && !target.events.Contains("long press"); i++)
			EngineLoop.RunFrame();
		Input.SetPointer(false);
		// After the pointer is released, one more frame runs, so a release or click would be
		// logged if the long press had not taken the press.
		EngineLoop.RunFrame();

		Assert.Equal(new[] { "press", "long press" }, target.events);
	}

	[Fact]
	public void PressAwayFromTheObjectReachesNothing()
	{
		EngineLoop.Reset();
		RecordingObject target = SceneWithTarget(new Vector4(50f, 50f, 200f, 200f));

		Program.Tap(target);

		Assert.Empty(target.events);
	}

	/// <summary>
	/// The root JObject wakes before the JApplication beside it, so no object is registered yet
	/// when the frames start.
	/// </summary>
	[Fact]
	public void FrameLoopRunsBeforeAnyObjectIsRegistered()
	{
		EngineLoop.Reset();
		// The camera setup matches the Main Camera/JApplication path; JObject is added before
		// JApplication on the same object.
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(tk2dCamera));
		camera.tag = "MainCamera";
		GameObject app = new GameObject("JApplication");
		app.transform.SetParent(camera.transform);
		app.AddComponent<JObject>();
		app.AddComponent<JApplication>();
		List<string> exceptions = new List<string>();
		System.Action<string, string> listen = (level, text) => { if (level == "Exception") exceptions.Add(text); };
		Debug.logged += listen;
		try
		{
			EngineLoop.RunFrames(2);
		}
		finally
		{
			// The listener is removed in finally so that a failing run does not leave it attached
			// to the static event.
			Debug.logged -= listen;
		}

		Assert.Empty(exceptions);
	}

	[Fact]
	public void FadeOverlayFollowsFadeOutAndFadeIn()
	{
		EngineLoop.Reset();
		JObject button = Program.BuildFirstScene();
		GameObject overlay = new GameObject(ScriptLoader.ReadString(184), typeof(tk2dSprite));
		overlay.transform.SetParent(button.transform.parent);
		overlay.AddComponent<JRectangle>();
		EngineLoop.RunFrames(2);
		tk2dSprite sprite = overlay.GetComponent<tk2dSprite>();

		Application().FadeOut(new Color(1f, 0f, 0f));
		Assert.True(overlay.activeSelf);
		// Only the RGB channels are compared, because the alpha is taken from the sprite itself.
		Assert.Equal(new Color(1f, 0f, 0f, sprite.color.a), sprite.color);

		Application().FadeIn(0.5f, new Color(0f, 0f, 1f));
		EngineLoop.RunFrame();
		Assert.True(overlay.activeSelf);
		Assert.Equal(new Color(0f, 0f, 1f, sprite.color.a), sprite.color);
	}
}
