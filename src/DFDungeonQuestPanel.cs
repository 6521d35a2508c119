using Core;
using UnityEngine;

/// <summary>
/// The quest sheet the dungeon panel opens for a stage, moved down by an offset that follows the
/// screen's aspect ratio.
/// </summary>
[System.Serializable]
public class DFDungeonQuestPanel : JObject
{
	private StageConfig stage_;

	/// <summary>
	/// Shows the sheet for this stage, moved by offset, and plays the section of this name.
	/// </summary>
	public void __nccbc7e295b64b8522d1a9776(StageConfig stage, string section, float offset)
	{
		stage_ = stage;
		__n05565904fe65aa6c49626e54(new Vector2(0f, offset));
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
