// Stand-in for the MAT install and event tracking plugin (not part of this source; no tracking service exists here): events are logged, not sent.
using UnityEngine;

public static class MAT
{
	public static void sendLevelUpEvent(int level)
	{
		Debug.Log("MAT level-up event: " + level);
	}
}
