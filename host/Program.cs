using System;
using UnityEngine;
using CompilerGenerated;

/// <summary>
/// The start. It does the engine's part and no more: it creates the objects that the first scene
/// holds, then runs frames through the engine stand-in's loop and prints what the game logs.
/// </summary>
public static class Program
{
	/// <summary>
	/// The first scene: "Main Camera" (Camera, tk2dCamera) with the child "JApplication" that
	/// carries JApplication and the root JObject, one child JObject with a rect and the title
	/// screen; "DFNetwork", the client of the game's server; and "DFGame", the game's controller.
	/// </summary>
	public static JObject BuildFirstScene()
	{
		new GameObject("DFNetwork", typeof(DFNetwork));
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(tk2dCamera));
		camera.tag = "MainCamera";
		GameObject app = new GameObject("JApplication");
		app.transform.SetParent(camera.transform);
		app.AddComponent<JApplication>();
		app.AddComponent<JObject>();
		GameObject button = new GameObject("Button");
		button.transform.SetParent(app.transform);
		JObject child = button.AddComponent<JObject>();
		child.SetAnchor(Vector4.zero);
		child.SetMargin(new Vector4(-100f, -100f, 200f, 200f));
		GameObject title = new GameObject("DFTitleScreen");
		title.transform.SetParent(app.transform);
		title.AddComponent<DFTitleScreen>();
		new GameObject("DFGame", typeof(DFGame));
		return child;
	}

	/// <summary>
	/// Presses the pointer over the middle of an object for one frame and lets it go the next.
	/// </summary>
	public static void Tap(JObject target)
	{
		Vector2 size = target.GetRectDimensions();
		Input.mousePosition = target.transform.position + new Vector3(size.x / 2f, size.y / 2f, 0f);
		Input.SetPointer(true);
		EngineLoop.RunFrame();
		Input.SetPointer(false);
		EngineLoop.RunFrame();
	}

	public static void Main(string[] args)
	{
		// The game's server is not rebuilt: unless GAME_SERVER_URL names one, its stand-in answers
		// on 127.0.0.1.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL")))
			Environment.SetEnvironmentVariable("GAME_SERVER_URL", new GameServer().Url);
		JObject button = BuildFirstScene();
		button.SetOnClick(new VoidCallback(() => Console.WriteLine("click reached " + button.name)));
		GameObject label = new GameObject("Title");
		label.transform.SetParent(button.transform.parent);
		JText title = label.AddComponent<JText>();
		title.SetAnchor(Vector4.zero);
		title.SetMargin(new Vector4(300f, 300f, 200f, 40f));
		title.SetText("Tap the button");
		EngineLoop.RunFrames(3);
		Console.WriteLine(title.name + " shows \"" + label.GetComponent<tk2dTextMesh>().text + "\"");
		Console.WriteLine("tapping " + button.name + " at " + button.transform.position);
		Tap(button);
		EngineLoop.RunFrames(2);
		// The title screen's children and the scene names come from scenes that are not written here.
		if (UnityEngine.Object.FindObjectOfType<DFTitleScreen>().FindChild("sns_login2_button") == null)
			Console.WriteLine("DFTitleScreen.BindChildren finds none of its children (the title scene is not written here): the title stops in Start, before its layout, startup sequence and sign-in");
		Console.WriteLine("signed in: " + (HiveBinder.instance().hive_uid != string.Empty) + "; scene loaded by DFGame: \"" + Application.loadedLevelName + "\"");
		if (Application.loadedLevelName == string.Empty)
			Console.WriteLine("lobby not reached: the title stops in BindChildren, before its startup, its sign-in and the tap after it that loads the next scene for DFGame");
		Console.WriteLine("ran " + EngineLoop.frameCount + " frames");
	}
}
