using System.Collections;
using System.Collections.Generic;
using Core;
using UnityEngine;

/// <summary>
/// The game's controller across scenes. The screens hold it (SetGame) and run its steps as their
/// own coroutines: each step keeps what the screen hands on for the next scene and loads that
/// scene, with the loading overlay up meanwhile. A step given no scene name goes to the lobby. The
/// new-asset screen of the current scene shows bought offers and dispatched units. Scenes load
/// through Application.LoadLevel, and the game hands itself to the loaded scene's screens; the scene
/// names come with the object in its scene.
/// </summary>
public class DFGame : JObject
{
	public string lobbyScene;
	private LoadingOverlay loadingOverlay = new LoadingOverlay();
	private Handover handover = new Handover();
	public DFDungeonQuestPanel questPanel;
	private StageData stage;
	private string stageAction;
	private List<string> stageArgs;
	private LevelRecord level;
	private PlayerStats stats;
	private List<string> statNames;

	/// <summary>
	/// The game stays across scene loads and hands itself to the screens of its first scene.
	/// </summary>
	public override void Start()
	{
		base.Start();
		DontDestroyOnLoad(gameObject);
		HandToScreens();
	}

	/// <summary>
	/// Hands the game (SetGame) to the screens of the loaded scene that hold it.
	/// </summary>
	private void HandToScreens()
	{
		JObject[] screens = { Object.FindObjectOfType<DFLobbyMaster>(), Object.FindObjectOfType<DFWorldMap>(), Object.FindObjectOfType<DFDungeonMaster>(), Object.FindObjectOfType<DFNewAssetMaster>() };
		foreach (JObject screen in screens)
			if (screen != null)
				screen.SetGame(this);
	}

	public virtual LoadingOverlay GetLoadingOverlay()
	{
		return loadingOverlay;
	}

	public virtual LoadingOverlay __n3fdcec7127c292721142649c()
	{
		return GetLoadingOverlay();
	}

	/// <summary>
	/// Replies a scene hands on to the next one.
	/// </summary>
	public virtual Handover __n6a94b0ff28c31a5657c26454()
	{
		return handover;
	}

	/// <summary>
	/// The quest sheet, which goes with the game from scene to scene; one is made on the game's
	/// object when its scene gives none.
	/// </summary>
	public virtual DFDungeonQuestPanel __ne95c1453fdd9f6e5a90ab8c3()
	{
		if (questPanel == null)
		{
			questPanel = gameObject.AddComponent<DFDungeonQuestPanel>();
		}
		return questPanel;
	}

	/// <summary>
	/// Shows the loading overlay, loads the scene (the lobby for null) on the next frame and hides
	/// the overlay again.
	/// </summary>
	public virtual IEnumerator ChangeScene(string sceneName)
	{
		loadingOverlay.Show();
		yield return null;
		Application.LoadLevel(sceneName != null ? sceneName : lobbyScene);
		HandToScreens();
		loadingOverlay.Hide();
	}

	public virtual IEnumerator LoadScene(string sceneName)
	{
		return ChangeScene(sceneName);
	}

	public virtual IEnumerator __nc28013376a1c6957dee88028(string sceneName)
	{
		return LoadScene(sceneName);
	}

	/// <summary>
	/// Takes over the scene that the title loads in the background: once it is loaded, the game hands
	/// itself to its screens.
	/// </summary>
	public virtual IEnumerator TakeOver(AsyncOperation load)
	{
		yield return load;
		HandToScreens();
	}

	public virtual IEnumerator ReturnToLobby()
	{
		return ChangeScene(lobbyScene);
	}

	/// <summary>
	/// Starts the game over from the title scene (scene 0), where it signs in again.
	/// </summary>
	public virtual IEnumerator Restart()
	{
		loadingOverlay.Show();
		yield return null;
		Application.LoadLevel(0);
		HandToScreens();
		loadingOverlay.Hide();
	}

	public virtual IEnumerator __n2ddedf015e6c0e0dd7763db9()
	{
		return Restart();
	}

	/// <summary>
	/// Goes back into the scene of a stage left unfinished, keeping the stage.
	/// </summary>
	public virtual IEnumerator ResumeStage(StageData data, string sceneName)
	{
		stage = data;
		return ChangeScene(sceneName);
	}

	public virtual IEnumerator __n6a4e7d531af0e70baca4811e(StageData data, string sceneName)
	{
		return ResumeStage(data, sceneName);
	}

	/// <summary>
	/// Enters the stage's scene named by action, keeping the stage and its arguments; the dungeon
	/// master of that scene then enters the stage with them.
	/// </summary>
	public virtual IEnumerator __ncba92ea7a343d28b3b27c89c(StageData data, string action, List<string> args)
	{
		stage = data;
		stageAction = action;
		stageArgs = args;
		yield return StartCoroutine(ChangeScene(action));
		DFDungeonMaster dungeon = Object.FindObjectOfType<DFDungeonMaster>();
		yield return dungeon.StartCoroutine(dungeon.EnterDungeonRoutine(stage, stageAction, stageArgs));
	}

	public virtual IEnumerator __n8cc9ce257862fcf6e3697359(LevelRecord record, string destination)
	{
		level = record;
		return ChangeScene(destination);
	}

	public virtual IEnumerator __n84b3b1124371f1d3d34703bb(PlayerStats value, List<string> names)
	{
		stats = value;
		statNames = names;
		return ChangeScene(null);
	}

	public virtual IEnumerator __ndae7a39abaccc4e57c44986b(PlayerStats value, string sceneName)
	{
		stats = value;
		return ChangeScene(sceneName);
	}

	public virtual IEnumerator __n1d3ca788db08546310207f0e(string sceneName)
	{
		return ChangeScene(sceneName);
	}

	/// <summary>
	/// Goes back to the lobby to show the level there.
	/// </summary>
	public virtual IEnumerator ShowLevel(StageData data)
	{
		stage = data;
		return ChangeScene(null);
	}

	/// <summary>
	/// Shows the offer on the new-asset screen of this scene; without one there is nothing to show.
	/// </summary>
	public virtual IEnumerator ShowPurchaseResult(TimedOffer offer)
	{
		DFNewAssetMaster master = Object.FindObjectOfType<DFNewAssetMaster>();
		if (master == null)
		{
			yield break;
		}
		master.SetGame(this);
		yield return master.StartCoroutine(master.ShowEncounter(offer));
	}

	public virtual IEnumerator __n0809816b19008b1bb002bf1b(TimedOffer offer)
	{
		return ShowPurchaseResult(offer);
	}

	/// <summary>
	/// Shows the units on the new-asset screen of this scene, which then goes on to nextScene (or
	/// back to the lobby).
	/// </summary>
	public virtual IEnumerator DispatchUnits(LevelRecord[] units, int count, bool isRepeat, string nextScene)
	{
		DFNewAssetMaster master = Object.FindObjectOfType<DFNewAssetMaster>();
		if (master == null)
		{
			yield break;
		}
		int[] ids = new int[units.Length];
		for (int i = 0; i < units.Length; i++)
		{
			ids[i] = units[i].GetId();
		}
		master.SetGame(this);
		master.SetReturnToLobby(nextScene == null);
		yield return master.StartCoroutine(master.ShowPartyLoad(ids, isRepeat, nextScene));
	}

	/// <summary>
	/// Shown while a scene loads; a blocking one also stands for the screens taking no input.
	/// </summary>
	public sealed class LoadingOverlay
	{
		public bool blocking;
		public bool shown;

		public void SetBlocking(bool value)
		{
			blocking = value;
		}

		public void __n9427d19d6d0843d72c516cc2(bool value)
		{
			SetBlocking(value);
		}

		public void Show()
		{
			shown = true;
		}

		public void __n3ddef33d0729aa4cfb413619()
		{
			Show();
		}

		public void Hide()
		{
			shown = false;
			blocking = false;
		}
	}

	/// <summary>
	/// One reply kept for the next scene, replaced by the next one given.
	/// </summary>
	public sealed class HandoverSlot
	{
		public Dictionary<string, object> data;

		public void __nc086d62aecdc7277f649cf91(Dictionary<string, object> value)
		{
			data = value;
		}
	}

	/// <summary>
	/// The replies a finished dungeon hands on: its record, its title, its confirmation and fresh
	/// player data, one slot each.
	/// </summary>
	public sealed class Handover
	{
		private HandoverSlot record = new HandoverSlot();
		private HandoverSlot title = new HandoverSlot();
		private HandoverSlot confirm = new HandoverSlot();
		private HandoverSlot fresh = new HandoverSlot();

		public HandoverSlot __nee3747da99ef96634d147b4b()
		{
			return record;
		}

		public HandoverSlot __n9fb9d223021739797a567e44()
		{
			return title;
		}

		public HandoverSlot __n39d286a801db89a2f9790778()
		{
			return confirm;
		}

		public HandoverSlot __ned84881810218c8698a054fd()
		{
			return fresh;
		}
	}
}
