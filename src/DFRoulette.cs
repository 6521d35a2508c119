using System;

/// <summary>
/// The roulette of the lobby. The back key closes it while it is visible.
/// </summary>
[Serializable]
public class DFRoulette : JObject
{
	public override void Close()
	{
		SetActive(false);
	}
}
