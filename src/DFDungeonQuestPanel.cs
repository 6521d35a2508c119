using System.Collections.Generic;
using Core;
using UnityEngine;

/// <summary>
/// The quest sheet the dungeon panel opens for a stage, moved down by an offset that follows the
/// screen's aspect ratio. A quest stage being played sets its stage, and its replies the quests
/// they report.
/// </summary>
[System.Serializable]
public class DFDungeonQuestPanel : JObject
{
	private StageConfig stage_;
	private List<string> names_ = new List<string>();

	public void __n218dce40be32f613cff79013(StageConfig stage)
	{
		stage_ = stage;
	}

	/// <summary>
	/// Adds the quests a reply reported; null clears them.
	/// </summary>
	public void __ne4c4dc8820db4972223043f6(List<string> names)
	{
		if (names == null)
		{
			names_.Clear();
			return;
		}
		names_.AddRange(names);
	}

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
	public override void Close()
	{
		StopAnimation();
		SetActive(false);
	}
}
