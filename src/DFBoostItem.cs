/*
 * Drives one boost icon through appearing, a spinning rise, collection and return. ResetBoostItem
 * picks the clip and count sprite from the kind and level and fades the item in. It then plays
 * either a drop-in with glow and sound or, when isUserAction is set, a plain resting pose.
 * StartRise, Spin (given a time step) and StopRise move and turn the sprite, Collect fades it out
 * and makes Ready true, and GetFirstAction brings it back. LoadComponents must run before the
 * other calls, and SpawnEffectObject before the drop-in or Collect, which use the glow without a
 * null check.
 */
using Core;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class DFBoostItem : JObject
{
	private string sKind;

	private JAnimatedSprite objAnimSprite;

	private JSprite objLightSprite;

	private JSprite objSP_Count;

	private bool isLock;

	private Vector2 n_lockPosXY;

	private bool isMoving;

	private bool isRise;

	/// <summary>
	/// Accumulated seconds of spin; Spin turns the sprite by this value times 360 degrees, which is
	/// one full turn per second.
	/// </summary>
	private float n_degree;

	private GameObject objSquareGlow;

	private int nCount;

	/// <summary>
	/// Selects the resting pose in ResetBoostItem and makes StartRise, StopRise and Collect return
	/// at once. Activate clears it and Deactivate sets it.
	/// </summary>
	private bool isUserAction;

	/// <summary>
	/// Countdown for AutoFixAction; the constructor's -1 keeps it idle until a DD kind sets it to
	/// 30.
	/// </summary>
	private int nDeleteCount;

	/// <summary>
	/// True only for SB_D and SB_L, whose count sprite is shown during a rise and animated along
	/// with it.
	/// </summary>
	private bool isShowCount;

	public DFBoostItem()
	{
		this.nDeleteCount = -1;
	}

	public virtual void LoadComponents()
	{
		this.objAnimSprite = (JAnimatedSprite)base.FindDFComponment("obj_AnimSprite");
		this.objSP_Count = (JSprite)base.FindDFComponment("SP_Count");
		this.objLightSprite = (JSprite)base.FindDFComponment("obj_Light_Light");
	}

	public virtual void SpawnEffectObject()
	{
		if ((GameObject)null == this.objSquareGlow)
		{
			this.objSquareGlow = AnimationLibrary.GetInstance().addPrefab("FX_Special_Square", base.Cache);
			this.objSquareGlow.transform.localPosition = new Vector3(0f, 0f, -30f);
			this.objSquareGlow.SetActive(false);
		}
	}

	/// <summary>
	/// ResetAll runs before isUserAction is cleared, so the next ResetBoostItem plays the animated
	/// drop-in.
	/// </summary>
	public virtual void Activate()
	{
		this.objAnimSprite.ShowObject(true);
		this.objLightSprite.ShowObject(true);
		this.objSP_Count.ShowObject(true);
		base.resetDFResizeComponment();
		base.ShowObject(true);
		this.ResetAll();
		this.isUserAction = false;
	}

	/// <summary>
	/// Hides the item and sets isUserAction, so later resets show the resting pose and the rise and
	/// collect calls are ignored.
	/// </summary>
	public virtual void Deactivate()
	{
		this.objAnimSprite.ShowObject(false);
		this.objLightSprite.ShowObject(false);
		this.objSP_Count.ShowObject(false);
		base.resetDFResizeComponment();
		base.ShowObject(false);
		this.isUserAction = true;
		this.ResetAll();
	}

	public virtual void DestroyEffectObject()
	{
		if (this.objSquareGlow)
		{
			AnimationLibrary.GetInstance().removePrefab(this.objSquareGlow, base.Cache);
			this.objSquareGlow = null;
		}
	}

	public virtual string Kind()
	{
		return this.sKind;
	}

	public virtual int Level()
	{
		return this.nCount;
	}

	public virtual bool Ready()
	{
		return this.isLock;
	}

	public virtual Vector2 Position()
	{
		return this.n_lockPosXY;
	}

	public virtual void ResetBoostItem(string _sKind, int _count, Vector2 posXY, Vector2 _vSetLockXY)
	{
		base.SetLock(false);
		this.isLock = false;
		this.n_lockPosXY = posXY;
		this.isMoving = false;
		this.isRise = false;
		this.n_degree = 0f;
		this.sKind = _sKind;
		this.nCount = _count;
		this.isShowCount = false;
		string sLevel = string.Empty;
		string sCountText = string.Empty;
		// The level is count plus one, used only above zero. Count 2 gives clip FX_Special_CB_D3
		// and sprite SP_Up_Boost+3, while count 0 leaves both names without a suffix. Only the
		// CB_D and CB_L kinds use it; the S and DD kinds always use the _3 sprite.
		if (_count > 0)
		{
			sLevel = (_count + 1).ToString();
			sCountText = "+" + (_count + 1);
		}
		if (_sKind == "CB_D")
		{
			this.objAnimSprite.PlayClip("FX_Special_CB_D" + sLevel, AnimationLibrary.GetInstance().getSpriteAry(), false);
			this.objSP_Count.TrySetSprite(AnimationLibrary.GetInstance().getSprite(), "SP_Up_Boost" + sCountText);
		}
		else
		{
			if (_sKind == "SB_D")
			{
				this.objAnimSprite.PlayClip("FX_Special_SB_D", AnimationLibrary.GetInstance().getSpriteAry(), false);
				this.isShowCount = true;
			}
			else
			{
				if (_sKind == "CB_L")
				{
					this.objAnimSprite.PlayClip("FX_Special_CB_L" + sLevel, AnimationLibrary.GetInstance().getSpriteAry(), false);
					this.objSP_Count.TrySetSprite(AnimationLibrary.GetInstance().getSprite(), "SP_Up_Boost" + sCountText);
				}
				else
				{
					if (_sKind == "SB_L")
					{
						this.objAnimSprite.PlayClip("FX_Special_SB_L", AnimationLibrary.GetInstance().getSpriteAry(), false);
						this.isShowCount = true;
					}
					else
					{
						if (_sKind == "CB_S")
						{
							this.objAnimSprite.PlayClip("FX_Special_CB_S", AnimationLibrary.GetInstance().getSpriteAry(), false);
							this.objSP_Count.TrySetSprite(AnimationLibrary.GetInstance().getSprite(), "SP_Up_Boost_3");
						}
						else
						{
							if (_sKind == "SB_S")
							{
								this.objAnimSprite.PlayClip("FX_Special_SB_S", AnimationLibrary.GetInstance().getSpriteAry(), false);
								this.objSP_Count.TrySetSprite(AnimationLibrary.GetInstance().getSprite(), "SP_Up_Boost_3");
							}
							else
							{
								if (_sKind == "CB_DD")
								{
									this.objAnimSprite.PlayClip("FX_Special_CB_DD", AnimationLibrary.GetInstance().getSpriteAry(), false);
									this.objSP_Count.TrySetSprite(AnimationLibrary.GetInstance().getSprite(), "SP_Up_Boost_3");
									// Only the DD kinds arm AutoFixAction; other kinds leave
									// nDeleteCount as it was.
									this.nDeleteCount = 30;
								}
								else
								{
									if (_sKind == "SB_DD")
									{
										this.objAnimSprite.PlayClip("FX_Special_SB_DD", AnimationLibrary.GetInstance().getSpriteAry(), false);
										this.objSP_Count.TrySetSprite(AnimationLibrary.GetInstance().getSprite(), "SP_Up_Boost_3");
										this.nDeleteCount = 30;
									}
								}
							}
						}
					}
				}
			}
		}
		base.resetDFResizeComponment();
		// Alpha goes to 0 first, so the 0.2 second fade starts from invisible.
		base.SetAlpha(0f);
		base.RunAnimation(new FadeTween(0, 1, 0.2f));
		base.ShowObject(true);
		base.SetAnchorUI(new Vector4(0f, 0f, _vSetLockXY.x, _vSetLockXY.y));
		// Drop-in path: the sprite starts 30 units up, the light is shown at z 40, the glow is
		// restarted and a sound plays.
		if (!this.isUserAction)
		{
			float fStartY = 30f;
			this.objAnimSprite.SetAnchorUI(new Vector4(0f, 0f, 0f, 0f));
			this.objAnimSprite.SetScale(new Vector3(1f, 1f, 1f));
			Vector3 localPosition = this.objAnimSprite.Cache.localPosition;
			localPosition.z = 1f;
			this.objAnimSprite.Cache.localPosition = localPosition;
			this.objAnimSprite.ShowObject(true);
			this.objAnimSprite.SetPointXY(new Vector2(0f, fStartY));
			this.objAnimSprite.Cache.localRotation = Quaternion.identity;
			Vector3 localPosition2 = this.objAnimSprite.Cache.localPosition;
			localPosition2.z = 1f;
			this.objAnimSprite.Cache.localPosition = localPosition2;
			this.objAnimSprite.SetRotation(0f);
			this.objSP_Count.SetRotation(0f);
			this.objLightSprite.SetAnchorUI(new Vector4(0f, 0f, 0f, 0f));
			this.objLightSprite.SetScale(new Vector3(1f, 1f, 1f));
			Vector3 localPosition3 = this.objLightSprite.Cache.localPosition;
			localPosition3.z = 40f;
			this.objLightSprite.Cache.localPosition = localPosition3;
			this.objLightSprite.ShowObject(true);
			this.objAnimSprite.resetDFResizeComponment();
			this.objAnimSprite.RunAnimation(new PathTween(0f, 0f, fStartY), 0.1f);
			this.objAnimSprite.RunAnimation(new VectorTween(1.2f, 1f, 0.2f));
			this.objAnimSprite.RunAnimation(new StepTween(18, 0.5f));
			this.objSquareGlow.transform.localPosition = new Vector3(0f, 0f, -30f);
			this.objSquareGlow.SetActive(false);
			// Turning the glow off before on enables it anew even when it was already active.
			this.objSquareGlow.SetActive(true);
			DFAudioPlayer.GetInstance().PlayOnceAudioEffect("Magic_Bonus");
		}
		else
		{
			// Resting path: no light, glow or sound, and the sprite sits 45 units up.
			this.objLightSprite.resetDFResizeComponment();
			this.objLightSprite.ShowObject(false);
			this.objAnimSprite.resetDFResizeComponment();
			this.objAnimSprite.SetAnchorUI(new Vector4(0f, 0f, 0f, 0f));
			this.objAnimSprite.SetPointXY(new Vector2(0f, 45f));
			Vector3 localPosition4 = this.objAnimSprite.Cache.localPosition;
			localPosition4.z = 1f;
			this.objAnimSprite.Cache.localPosition = localPosition4;
			this.objAnimSprite.RunAnimation(new VectorTween(1.2f, 1f, 0.2f, true));
			this.objAnimSprite.ShowObject(true);
		}
		this.objSP_Count.resetDFResizeComponment();
		// Every reset hides the count sprite; only StartRise shows it again, and only when
		// isShowCount is true.
		this.objSP_Count.ShowObject(false);
	}

	/// <summary>
	/// The guards make repeated calls do nothing while already moving; isRise lets Spin move and
	/// turn the sprite on each step.
	/// </summary>
	public virtual void StartRise()
	{
		if (this.isMoving)
		{
			return;
		}
		if (this.isUserAction)
		{
			return;
		}
		this.objAnimSprite.resetDFResizeComponment();
		Vector3 localPosition = this.objAnimSprite.Cache.localPosition;
		localPosition.z = 1f;
		this.objAnimSprite.Cache.localPosition = localPosition;
		this.isMoving = true;
		this.isRise = true;
		DFAudioPlayer.GetInstance().PlayOnceAudioEffect("Magic_Bonus");
		if (this.isShowCount)
		{
			this.objSP_Count.resetDFResizeComponment();
			this.objSP_Count.SetAnchorUI(new Vector4(0f, 0f, 0f, 0f));
			this.objSP_Count.SetScale(new Vector3(1f, 1f, 1f));
			this.objSP_Count.SetAlpha(1f);
			this.objSP_Count.RunAnimation(new ShakeEffect(3, 0.3f, 5f, 0f, true));
			this.objSP_Count.ShowObject(true);
		}
		this.UpdateEffect();
	}

	public virtual void UpdateEffect()
	{
		if (this.objSquareGlow == null)
		{
			return;
		}
		this.objSquareGlow.transform.localPosition = new Vector3(0f, 0f, -30f);
		this.objSquareGlow.SetActive(false);
		this.objSquareGlow.SetActive(true);
	}

	/// <summary>
	/// Runs only after a rise has begun. It stops Spin's motion but leaves n_degree, so Spin keeps
	/// turning the sprite until it lines up.
	/// </summary>
	public virtual void StopRise()
	{
		if (!this.isMoving)
		{
			return;
		}
		if (this.isUserAction)
		{
			return;
		}
		this.isMoving = false;
		this.isRise = false;
		this.objAnimSprite.resetDFResizeComponment();
		Vector3 localPosition = this.objAnimSprite.Cache.localPosition;
		localPosition.z = 1f;
		this.objAnimSprite.Cache.localPosition = localPosition;
		PathTween path = new PathTween(0f, 0f, this.objAnimSprite.PointXY.y);
		path.Reverse();
		this.objAnimSprite.RunAnimation(path);
		if (this.isShowCount)
		{
			this.objSP_Count.resetDFResizeComponment();
			this.objSP_Count.RunAnimation(new FadeTween(this.objSP_Count.GetAlpha(), 0, 0.2f), 0f, true);
		}
	}

	public virtual void Collect()
	{
		if (this.isUserAction)
		{
			return;
		}
		// The whole item fades from 1 to 0 over 0.3 seconds while the sprite tweens from 1 to 1.5;
		// setting isLock makes Ready report true.
		base.RunAnimation(new FadeTween(1f, 0f, 0.3f), 0f, true);
		this.objAnimSprite.resetDFResizeComponment();
		this.objAnimSprite.RunAnimation(new VectorTween(1, 1.5f, 0.3f));
		if (this.isShowCount)
		{
			this.objSP_Count.RunAnimation(new VectorTween(1, 1.5f, 0.3f));
		}
		this.objSquareGlow.transform.localPosition = new Vector3(0f, 0f, -30f);
		this.objSquareGlow.SetActive(false);
		this.objSquareGlow.SetActive(true);
		this.isMoving = false;
		this.isLock = true;
	}

	/// <summary>
	/// Fades the item back in and clears the motion and lock flags, so Ready returns false again.
	/// </summary>
	public virtual void GetFirstAction()
	{
		base.RunAnimation(new FadeTween(0, 1, 0.2f));
		this.isMoving = false;
		this.isRise = false;
		this.n_degree = 0f;
		this.isLock = false;
	}

	/// <summary>
	/// Fires once per DD reset on an item in the resting pose. 30 minus 999 gives -969, which is at
	/// or below zero, so GetFirstAction runs and true is returned. The count then stays negative,
	/// and later calls return false until a DD kind sets it to 30 again.
	/// </summary>
	public virtual bool AutoFixAction()
	{
		if (!this.isUserAction)
		{
			return false;
		}
		if (this.nDeleteCount <= 0)
		{
			return false;
		}
		this.nDeleteCount -= 999;
		if (this.nDeleteCount <= 0)
		{
			this.GetFirstAction();
			return true;
		}
		return false;
	}

	public override void ResetAll()
	{
		base.SetLock(false);
		this.isLock = false;
		this.isMoving = false;
		this.isRise = false;
		this.n_degree = 0f;
	}

	public virtual void SetHeight(Vector2 posXY)
	{
		// Depth follows the y position divided by 100, so y 250 gives z 2.5.
		float z = posXY.y / 100f;
		Vector3 localPosition = base.Cache.localPosition;
		localPosition.z = z;
		base.Cache.localPosition = localPosition;
	}

	public virtual void Spin(float dt)
	{
		// While rising, y drops 20 units per second and stops at -30. From 30 that takes three
		// seconds, during which the sprite makes one turn per second.
		if (this.isRise)
		{
			float num = 20f;
			float num2 = -30f;
			float num3 = this.objAnimSprite.PointXY.y;
			num3 -= num * dt;
			if (num3 < num2)
			{
				num3 = num2;
			}
			this.n_degree += dt;
			this.objAnimSprite.SetPointXY(new Vector2(0f, num3));
			this.objAnimSprite.Cache.localRotation = Quaternion.AngleAxis(this.n_degree * 360f, new Vector3(0f, 0f, 1f));
		}
		else
		{
			// After StopRise the sprite keeps turning until its angle lands within 7 degrees past
			// a full turn. It then snaps to 0 and n_degree resets, which ends this branch. For
			// example, n_degree 2.01 gives 723.6 degrees, reduced to 3.6, so it snaps.
			if (this.n_degree != 0f)
			{
				this.n_degree += dt;
				float num4 = this.n_degree * 360f;
				while (num4 > 360f)
				{
					num4 -= 360f;
				}
				if (Mathf.Abs(num4) <= 7f)
				{
					num4 = 0f;
					this.n_degree = 0f;
				}
				this.objAnimSprite.Cache.localRotation = Quaternion.AngleAxis(num4, new Vector3(0f, 0f, 1f));
			}
		}
	}
}
