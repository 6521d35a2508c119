// Stand-in for 2D Toolkit's tk2dCamera (outside code, not available here): a camera whose resolution is the screen's, drawing nothing.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	private Vector2 scaled_resolution_;

	/// <summary>
	/// The resolution that sprites are laid out in: the screen size, as of the last UpdateCameraMatrix.
	/// </summary>
	public Vector2 ScaledResolution
	{
		get { return scaled_resolution_; }
	}

	public void UpdateCameraMatrix()
	{
		scaled_resolution_ = new Vector2(Screen.width, Screen.height);
	}
}
