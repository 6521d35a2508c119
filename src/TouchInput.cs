using UnityEngine;

/// <summary>
/// Input helpers of the game's screens: the screen's size, whether touch input is in use, whether
/// an object takes touches, and the screen fade of the JApplication under the main camera.
/// </summary>
public static class TouchInput
{
	private static JApplication GetApplication()
	{
		Camera camera = Camera.main;
		return camera == null ? null : camera.GetComponentInChildren<JApplication>();
	}

	/// <summary>
	/// The screen's size in pixels.
	/// </summary>
	public static Vector2 __n2f0fd1e89b8de1d57292742e()
	{
		return new Vector2(Screen.width, Screen.height);
	}

	/// <summary>
	/// Whether the game is played by touch (JApplication.ShouldUseTouchInput).
	/// </summary>
	public static bool __n01ba4719c80b6fe911b091a7()
	{
		JApplication app = GetApplication();
		return app != null && app.ShouldUseTouchInput();
	}

	/// <summary>
	/// Whether the object is there to be touched: shown and enabled.
	/// </summary>
	public static bool IsTouchable(JObject target)
	{
		return target != null && target.IsVisible() && target.IsEnabled();
	}

	public static bool IsEnabled(JObject target)
	{
		return IsTouchable(target);
	}

	public static bool __n4bf5122f344554c53bde2ebb(JObject target)
	{
		return IsTouchable(target);
	}

	/// <summary>
	/// Runs the fade overlay's timed fade (JApplication.FadeIn) over the given time, in the given
	/// colour or in the overlay's own.
	/// </summary>
	public static void FadeOut(float time)
	{
		JApplication app = GetApplication();
		if (app != null)
			app.FadeIn(time);
	}

	public static void FadeOut(float time, Color color)
	{
		JApplication app = GetApplication();
		if (app != null)
			app.FadeIn(time, color);
	}
}
