using UnityEngine;

/// <summary>
/// Keeps the game's downloaded data package; one object named "AndroidPatcher" lives across title
/// scene loads. The package in use is named by the "zip_download" setting.
/// </summary>
public class AndroidPatcher : MonoBehaviour
{
	/// <summary>
	/// Forgets the data package in use, so that the next start downloads it again.
	/// </summary>
	public void InvalidateVersion()
	{
		PlayerPrefs.SetString("zip_download", string.Empty);
		PlayerPrefs.Save();
	}
}
