/*
 * Holds font and material pairs assigned in the Unity inspector, one pair for each locale code in
 * an M and a B variant. It also keeps a single instance alive: Start checks a static flag shared
 * by every instance, so the first to start sets it and stays, and every later one destroys its own
 * GameObject.
 */
using System;
using UnityEngine;
[Serializable]
public class Fonts : MonoBehaviour
{
	/// <summary>
	/// Every locale has two Font and Material pairs, and all of them start null until they are
	/// assigned.
	/// </summary>
	public Font enUS_M_ = (Font)null;

	public Material enUS_M_mat_ = (Material)null;

	public Font enUS_B_ = (Font)null;

	public Material enUS_B_mat_ = (Material)null;

	public Font koKR_M_ = (Font)null;

	public Material koKR_M_mat_ = (Material)null;

	public Font koKR_B_ = (Font)null;

	public Material koKR_B_mat_ = (Material)null;

	public Font zhCN_M_ = (Font)null;

	public Material zhCN_M_mat_ = (Material)null;

	public Font zhCN_B_ = (Font)null;

	public Material zhCN_B_mat_ = (Material)null;

	public Font zhTW_M_ = (Font)null;

	public Material zhTW_M_mat_ = (Material)null;

	public Font zhTW_B_ = (Font)null;

	public Material zhTW_B_mat_ = (Material)null;

	public Font jaJP_M_ = (Font)null;

	public Material jaJP_M_mat_ = (Material)null;

	public Font jaJP_B_ = (Font)null;

	public Material jaJP_B_mat_ = (Material)null;

	public Font esES_M_ = (Font)null;

	public Material esES_M_mat_ = (Material)null;

	public Font esES_B_ = (Font)null;

	public Material esES_B_mat_ = (Material)null;

	public Font ptPT_M_ = (Font)null;

	public Material ptPT_M_mat_ = (Material)null;

	public Font ptPT_B_ = (Font)null;

	public Material ptPT_B_mat_ = (Material)null;

	public Font deDE_M_ = (Font)null;

	public Material deDE_M_mat_ = (Material)null;

	public Font deDE_B_ = (Font)null;

	public Material deDE_B_mat_ = (Material)null;

	public Font thTH_M_ = (Font)null;

	public Material thTH_M_mat_ = (Material)null;

	public Font thTH_B_ = (Font)null;

	public Material thTH_B_mat_ = (Material)null;

	public Font viVN_M_ = (Font)null;

	public Material viVN_M_mat_ = (Material)null;

	public Font viVN_B_ = (Font)null;

	public Material viVN_B_mat_ = (Material)null;

	public Font ruRU_M_ = (Font)null;

	public Material ruRU_M_mat_ = (Material)null;

	public Font ruRU_B_ = (Font)null;

	public Material ruRU_B_mat_ = (Material)null;

	/// <summary>
	/// Static and NonSerialized, so all instances share it and loading never restores it; only
	/// Start sets it, and only to true.
	/// </summary>
	[NonSerialized]
	private static bool isFirst;

	public virtual void Start()
	{
		if (isFirst)
		{
			// Destroy takes effect after this frame, so the flag is still set below; it is already
			// true here anyway.
			UnityEngine.Object.Destroy(gameObject);
		}
		isFirst = true;
	}
}
