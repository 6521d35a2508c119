using Core;

/// <summary>
/// The quest sheet the dungeon panel opens for a stage: it holds the stage and its progress ratio
/// while shown.
/// </summary>
[System.Serializable]
public class DFDungeonQuestPanel : JObject
{
	private StageConfig stage_;
	private float progress_;

	/// <summary>
	/// Shows the sheet for this stage and plays the section of this name.
	/// </summary>
	public void __nccbc7e295b64b8522d1a9776(StageConfig stage, string section, float progress)
	{
		stage_ = stage;
		progress_ = progress;
		StopAnimation();
		SetActive(true);
		if (section != null)
			PlayAnimation(new Message(section));
	}

	/// <summary>
	/// Closes the sheet.
	/// </summary>
	public void __n5ef358b2b0d9ec7733f53e68(string section)
	{
		StopAnimation();
		SetActive(false);
	}
}
