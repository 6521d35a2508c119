using System.Collections;
using UnityEngine;

/// <summary>
/// The story dialogue of a dungeon: Play shows it and waits until it is closed by a click (or by the
/// back key through the dungeon master).
/// </summary>
[System.Serializable]
public class DFStoryConversation : JObject
{
	private bool closed;

	public virtual IEnumerator Play()
	{
		closed = false;
		SetActive(true);
		while (!closed)
			yield return null;
		SetActive(false);
	}

	public IEnumerator __n7938d4fe66471ff1ea33fa31()
	{
		return Play();
	}

	public override void OnClick()
	{
		closed = true;
		base.OnClick();
	}
}
