/*
 * Schedules bomb hits on the board as three timed stages on pooled slots. CheckAndAddBomb packs
 * its arguments into a BombRequest, and after the given wait BombSpawner.Spawn claims a slot index
 * and shows an attack effect there. After the request's effectDelay, BombSpawnEffect.Play swaps
 * that effect for a blast at the same index, and after the request's delay BombCleanup.Run removes
 * the blast. The four arrays are parallel, indexed by slot, and shared by every pending stage.
 * Setup must run before anything touches the arrays, and SetBoardMaster must run before a spawn.
 */
using Core;
using CompilerGenerated;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[System.Serializable]
public class DFBombController : JObject
{
	/// <summary>
	/// Board master given by SetBoardMaster; Spawn asks its board to turn a row-column position
	/// into the local point where the effects are placed.
	/// </summary>
	private DFBoardMaster entitySpot;

	/// <summary>
	/// Attack effect for each slot in the first stage; b_DelItem keeps the slot busy from Spawn
	/// until Play removes the effect.
	/// </summary>
	private GameObject[] objItem;

	private bool[] b_DelItem;

	/// <summary>
	/// Blast effect for each slot in the second stage; b_DelItemBg stays true from Play until
	/// BombCleanup.Run.
	/// </summary>
	private GameObject[] objItemBg;

	private bool[] b_DelItemBg;

	public DFBombController()
	{
	}

	/// <summary>
	/// Creates all four arrays with DFBoardMaster.MAX_COUNT entries, every slot empty and free.
	/// This caps how many bombs can be between spawn and cleanup at once.
	/// </summary>
	public virtual void AllocatePools()
	{
		this.objItem = new GameObject[DFBoardMaster.MAX_COUNT];
		this.b_DelItem = new bool[DFBoardMaster.MAX_COUNT];
		for (int i = 0; i < this.objItem.Length; i += 1)
		{
			this.objItem[i] = null;
			this.b_DelItem[i] = false;
		}
		this.objItemBg = new GameObject[DFBoardMaster.MAX_COUNT];
		this.b_DelItemBg = new bool[DFBoardMaster.MAX_COUNT];
		for (int j = 0; j < this.objItemBg.Length; j += 1)
		{
			this.objItemBg[j] = null;
			this.b_DelItemBg[j] = false;
		}
	}

	/// <summary>
	/// Hands each stored effect in both pools back through removePrefab and marks every slot free.
	/// The array entries keep their references until Spawn or Play next writes that index.
	/// </summary>
	public virtual void RecycleAll()
	{
		for (int i = 0; i < this.objItem.Length; i += 1)
		{
			// Unity's object test is false for both null and destroyed objects, so empty slots are
			// skipped.
			if (this.objItem[i])
			{
				AnimationLibrary.GetInstance().removePrefab(this.objItem[i], base.Cache);
			}
			this.b_DelItem[i] = false;
		}
		for (int j = 0; j < this.objItemBg.Length; j += 1)
		{
			if (this.objItemBg[j])
			{
				AnimationLibrary.GetInstance().removePrefab(this.objItemBg[j], base.Cache);
			}
			this.b_DelItemBg[j] = false;
		}
	}

	/// <summary>
	/// The pools are made when the controller wakes, before any bomb is scheduled.
	/// </summary>
	public override void Setup()
	{
		this.AllocatePools();
	}

	public override void SetBoardMaster(DFBoardMaster ins)
	{
		this.entitySpot = ins;
	}

	public virtual void DestroyAll()
	{
		for (int i = 0; i < this.objItem.Length; i += 1)
		{
			if (this.objItem[i])
			{
				AnimationLibrary.GetInstance().removePrefab(this.objItem[i], base.Cache);
			}
			this.b_DelItem[i] = false;
		}
		for (int j = 0; j < this.objItemBg.Length; j += 1)
		{
			if (this.objItemBg[j])
			{
				AnimationLibrary.GetInstance().removePrefab(this.objItemBg[j], base.Cache);
			}
			this.b_DelItemBg[j] = false;
		}
	}

	/// <summary>
	/// time is the wait before the attack effect appears, and fBombNuisanceTime is the wait from
	/// then until the blast, which always lasts one second. For example, 0.5 and 0.3 show the
	/// attack at 0.5 s, the blast at 0.8 s, and clear it at 1.8 s. Each call gets its own request.
	/// </summary>
	public virtual void CheckAndAddBomb(DFTarget dfEntity, Vector2 posRC, float time, string sType, float fBombNuisanceTime)
	{
		DFBombController.BombRequest request = new DFBombController.BombRequest();
		request.target = dfEntity;
		request.position = posRC;
		request.kind = sType;
		request.effectDelay = fBombNuisanceTime;
		request.delay = 1f;
		base.StartCoroutine_Auto(this.DelayTime(time, new VoidCallback(new DFBombController.BombSpawner(request, this).Spawn)));
	}

	/// <summary>
	/// The hashed name the running skills call for a bomb hit; it schedules the same hit as
	/// CheckAndAddBomb.
	/// </summary>
	public void __n52bc373dfde0430a5853e8e5(DFTarget dfEntity, Vector2 posRC, float time, string sType, float fBombNuisanceTime)
	{
		this.CheckAndAddBomb(dfEntity, posRC, time, sType, fBombNuisanceTime);
	}

	/// <summary>
	/// Waits the given seconds, then calls the callback once; each bomb step is started through it.
	/// </summary>
	public virtual System.Collections.IEnumerator DelayTime(float time, VoidCallback callback)
	{
		return base.DelayedCall(time, callback);
	}

	/// <summary>
	/// Settings for one hit, created per call and carried through every stage; Spawn may rewrite
	/// kind before it is used.
	/// </summary>
	[System.Serializable]
	internal sealed class BombRequest
	{
		internal float delay;
		internal DFTarget target;
		internal Vector2 position;
		internal string kind;
		internal float effectDelay;
	}

	/// <summary>
	/// One bomb's pool index, the target whose z it is drawn against, and its board point. Play and
	/// the cleanup share this instance, so both act on the same index.
	/// </summary>
	[System.Serializable]
	internal sealed class BombSlot
	{
		internal int index;
		internal Transform targetTransform;
		internal Vector2 localPoint;
	}

	[System.Serializable]
	internal sealed class BombCleanup
	{
		internal DFBombController owner;
		internal DFBombController.BombSlot slot;

		public BombCleanup(DFBombController owner, DFBombController.BombSlot slot)
		{
			this.owner = owner;
			this.slot = slot;
		}

		/// <summary>
		/// Last stage: hides and returns the blast, then clears the flag and the entry. b_DelItem
		/// was already cleared in Play, so Spawn may pick this index again only from here on.
		/// </summary>
		public void Run()
		{
			this.owner.objItemBg[this.slot.index].SetActive(false);
			AnimationLibrary.GetInstance().removePrefab(this.owner.objItemBg[this.slot.index], this.owner.Cache);
			this.owner.b_DelItemBg[this.slot.index] = false;
			this.owner.objItemBg[this.slot.index] = null;
		}
	}

	[System.Serializable]
	internal sealed class BombSpawnEffect
	{
		internal DFBombController owner;
		internal DFBombController.BombRequest request;
		internal DFBombController.BombSlot slot;

		public BombSpawnEffect(DFBombController owner, DFBombController.BombRequest request, DFBombController.BombSlot slot)
		{
			this.owner = owner;
			this.request = request;
			this.slot = slot;
		}

		/// <summary>
		/// Frees the attack slot and marks its blast busy before placing the blast in objItemBg at the
		/// same index, so no later bomb takes the index until the cleanup frees it. If the
		/// kind matched none of the four names, objItemBg stays null here and the transform access
		/// below fails.
		/// </summary>
		public void Play()
		{
			this.owner.objItem[this.slot.index].SetActive(false);
			AnimationLibrary.GetInstance().removePrefab(this.owner.objItem[this.slot.index], this.owner.Cache);
			this.owner.b_DelItem[this.slot.index] = false;
			this.owner.objItem[this.slot.index] = null;
			this.owner.b_DelItemBg[this.slot.index] = true;
			if (this.request.kind == "D")
			{
				this.owner.objItemBg[this.slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Bomb_D", this.owner.Cache);
			}
			else
			{
				if (this.request.kind == "L")
				{
					this.owner.objItemBg[this.slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Bomb_L", this.owner.Cache);
				}
				else
				{
					if (this.request.kind == "S")
					{
						this.owner.objItemBg[this.slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Bomb_S", this.owner.Cache);
					}
					else
					{
						if (this.request.kind == "DD")
						{
							this.owner.objItemBg[this.slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Bomb_DD", this.owner.Cache);
						}
					}
				}
			}
			// Same placement as the attack effect: the board point, 10 units below the target's
			// local z.
			this.owner.objItemBg[this.slot.index].transform.localPosition = new Vector3(this.slot.localPoint.x, this.slot.localPoint.y, this.slot.targetTransform.localPosition.z - 10f);
			this.owner.objItemBg[this.slot.index].SetActive(true);
			DFAudioPlayer.GetInstance().PlayOnceAudioEffect("Magic_Bomb");
			this.owner.StartCoroutine_Auto(this.owner.DelayTime(this.request.delay, new VoidCallback(new DFBombController.BombCleanup(this.owner, this.slot).Run)));
		}
	}

	/// <summary>
	/// Carries the request and controller into the delayed callback, because DelayTime only accepts
	/// a parameterless callback.
	/// </summary>
	[System.Serializable]
	internal sealed class BombSpawner
	{
		internal DFBombController.BombRequest request;
		internal DFBombController owner;

		public BombSpawner(DFBombController.BombRequest request, DFBombController owner)
		{
			this.request = request;
			this.owner = owner;
		}

		/// <summary>
		/// Claims the first free slot whose b_DelItem and b_DelItemBg are false and marks it busy. If
		/// all MAX_COUNT slots are busy, the hit is dropped without an effect.
		/// </summary>
		public void Spawn()
		{
			int index;
			DFBombController.BombSlot slot = new DFBombController.BombSlot();
			// A kind that is null or has no D in it becomes D; for example, null becomes D while
			// DD is kept.
			if (this.request.kind == null || this.request.kind.IndexOf("D") < 0)
			{
				this.request.kind = "D";
			}
			// A leaving target gets no effect, and this check comes before the search, so no slot
			// is claimed for it.
			if (this.request.target.IsLeave() == true)
			{
				return;
			}
			slot.index = -1;
			index = 0;
			while (index < this.owner.objItem.Length)
			{
				// Both flags must be clear, because an index still showing its blast stays taken
				// even after Play freed its attack flag.
				if (!this.owner.b_DelItem[index] && !this.owner.b_DelItemBg[index])
				{
					slot.index = index;
					// Setting the flag at once keeps a second Spawn in the same frame from
					// choosing this index.
					this.owner.b_DelItem[index] = true;
					break;
				}
				index += 1;
			}
			if (slot.index < 0)
			{
				return;
			}
			slot.targetTransform = this.request.target.transform;
			slot.localPoint = this.owner.entitySpot.GetBoard().SetOffsetRC(this.request.position);
			if (this.request.kind == "D")
			{
				this.owner.objItem[slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Attack_D", this.owner.Cache);
			}
			else
			{
				if (this.request.kind == "L")
				{
					this.owner.objItem[slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Attack_L", this.owner.Cache);
				}
				else
				{
					if (this.request.kind == "S")
					{
						this.owner.objItem[slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Attack_S", this.owner.Cache);
					}
					else
					{
						if (this.request.kind == "DD")
						{
							this.owner.objItem[slot.index] = AnimationLibrary.GetInstance().addPrefab("FX_Attack_DD", this.owner.Cache);
						}
					}
				}
			}
			// z is the target's local z minus 10, so a target at z 0 puts the effect at -10.
			this.owner.objItem[slot.index].transform.localPosition = new Vector3(slot.localPoint.x, slot.localPoint.y, slot.targetTransform.localPosition.z - 10f);
			this.owner.objItem[slot.index].SetActive(true);
			// The blast stage waits the request's effectDelay from this moment.
			Coroutine coroutine = this.owner.StartCoroutine_Auto(this.owner.DelayTime(this.request.effectDelay, new VoidCallback(new DFBombController.BombSpawnEffect(this.owner, this.request, slot).Play)));
		}
	}
}
