using UnityEngine;
using Boo.Lang;
using Core;

/// <summary>
/// A monster on the battle board: a target bound to the board master, its hit and item managers,
/// with an hp gauge, an item it may carry, and a boss sprite made from an atlas loaded by name.
/// </summary>
[System.Serializable]
public class DFMonster : DFTarget
{
	private DFBoardMaster boardMaster;
	private DFHitManager hitManager;
	private DFBoardItemManager itemManager;
	private ItemRecord item;
	private bool itemVisible;
	private string atlasName;
	private tk2dSpriteCollectionData atlas;
	private tk2dSpriteAnimation animations;
	private JAnimatedSprite bossSprite;
	private ICallable onFinished;

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	public virtual void SetHitManager(DFHitManager manager)
	{
		hitManager = manager;
	}

	public void __n5e85a80a2860b31e0ded8881(DFHitManager manager)
	{
		SetHitManager(manager);
	}

	public virtual void SetItemManager(DFBoardItemManager manager)
	{
		itemManager = manager;
	}

	public void __n7bc885c3b15bf63ac1577c93(DFBoardItemManager manager)
	{
		SetItemManager(manager);
	}

	/// <summary>
	/// Gives the monster an item to carry (dropped when it falls); the flag shows it on the monster.
	/// </summary>
	public virtual void SetItem(ItemRecord record, bool visible)
	{
		item = record;
		itemVisible = visible;
	}

	/// <summary>
	/// Gives the item together with the manager that drops it; (null, null) clears both.
	/// </summary>
	public void __na3ef50697d61ac21fa7fd798(ItemRecord record, DFBoardItemManager manager)
	{
		SetItem(record, record != null);
		SetItemManager(manager);
	}

	/// <summary>
	/// What to call back once the monster falls.
	/// </summary>
	public virtual void SetOnFinished(ICallable callable)
	{
		onFinished = callable;
	}

	protected override void TakeDamage(int amount, string effect, string kind)
	{
		bool wasDead = IsDead();
		base.TakeDamage(amount, effect, kind);
		if (!wasDead && IsDead() && onFinished != null)
			onFinished.Call(new object[0]);
	}

	public virtual bool HasItem()
	{
		return item != null;
	}

	public bool __nb16c77e9d14cf52de908d28e()
	{
		return HasItem();
	}

	public virtual ItemRecord GetItem()
	{
		return item;
	}

	public ItemRecord __n4da14e80d297191b717a2055()
	{
		return GetItem();
	}

	/// <summary>
	/// The hp gauge among the children, or null.
	/// </summary>
	public virtual DFPartyHPMeter GetGauge()
	{
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
				if (cChildren[i] is DFPartyHPMeter)
					return (DFPartyHPMeter)cChildren[i];
		return null;
	}

	/// <summary>
	/// Comes onto the board: shown, at full hit points.
	/// </summary>
	public virtual void Appear()
	{
		SetHitPoints(maxHp, maxHp);
		SetVisible(true);
	}

	public virtual void Highlight()
	{
		SetVisible(true);
		SetAlpha(1f);
	}

	/// <summary>
	/// Loads the boss atlas (sprite collection and animations) by name; CreateSpriteObject and
	/// CreateSpriteAnimator then build the sprite from it.
	/// </summary>
	public virtual void loadBossAtlas(string name)
	{
		atlasName = name;
		atlas = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(name);
		animations = AnimationLibrary.GetInstance().__n8f11b05da785e43e713d0377(name);
	}

	public virtual void CreateSpriteObject()
	{
		GameObject child = new GameObject(atlasName);
		child.transform.parent = transform;
		bossSprite = child.AddComponent<JAnimatedSprite>();
		bossSprite.TrySetSprite(atlas, atlasName);
	}

	public virtual void CreateSpriteAnimator()
	{
		if (animations != null && animations.clips.Length > 0)
			bossSprite.PlayClip(animations.clips[0].name, animations, false);
	}

	/// <summary>
	/// Places the boss sprite at the offset (x, y, width, height) within the monster.
	/// </summary>
	public virtual void setCharacterOffset(Vector4 offset)
	{
		if (bossSprite != null)
			bossSprite.SetPosition(offset);
	}

	/// <summary>
	/// Drops the boss sprite and the item, so the monster can be used again; a released monster has
	/// left the board (IsLeave) until its hit points are set again.
	/// </summary>
	public virtual void ReleaseObjects()
	{
		leaving = true;
		if (bossSprite != null)
			Object.Destroy(bossSprite.gameObject);
		bossSprite = null;
		atlas = null;
		animations = null;
	}

	public void __n4674d5929bf80d90d5d455d3()
	{
		ReleaseObjects();
	}
}
