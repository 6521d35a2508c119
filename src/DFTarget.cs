using UnityEngine;
using System.Collections.Generic;
using Core;

/// <summary>
/// Something on the board that skills and bombs can hit. It has hit points, falls when they reach
/// zero, can leave the board, can be staggered for some turns, and draws through the first
/// animated sprite among its children.
/// </summary>
[System.Serializable]
public class DFTarget : JObject
{
	protected int hp;
	protected int maxHp;
	protected bool leaving;
	protected bool priority;
	protected bool special;
	protected int staggerTurns;

	/// <summary>
	/// Sets the hit points and the maximum, and brings the target back on the board.
	/// </summary>
	public virtual void SetHitPoints(int value, int max)
	{
		hp = value;
		maxHp = max;
		leaving = false;
		staggerTurns = 0;
	}

	public virtual int GetHitPoints()
	{
		return hp;
	}

	public int __naa82886a801543e2a5ab4f99()
	{
		return GetHitPoints();
	}

	public virtual bool IsDead()
	{
		return hp <= 0;
	}

	public bool __n929f712bdbcee4ef549745c0()
	{
		return IsDead();
	}

	/// <summary>
	/// Out of the fight: fallen or gone from the board.
	/// </summary>
	public virtual bool IsDefeated()
	{
		return IsDead() || leaving;
	}

	public virtual bool IsLeave()
	{
		return leaving;
	}

	/// <summary>
	/// A target that draws attacks to itself: FindNearestTarget takes it first.
	/// </summary>
	public virtual bool IsPriority()
	{
		return priority;
	}

	public bool __nae3da26252ff31478ab64ae9()
	{
		return IsPriority();
	}

	/// <summary>
	/// A target that skills treat apart (they scale their effect instead of using its own hit points).
	/// </summary>
	public virtual bool IsSpecial()
	{
		return special;
	}

	public bool __nef9d4f816b62dea07888cbd1()
	{
		return IsSpecial();
	}

	/// <summary>
	/// Takes damage: the sum of the damage values, or of the modifier values when no damage is given.
	/// A critical hit is scaled by the game's critical rate. Hit points do not go below zero.
	/// </summary>
	public virtual void ReceiveDamage(int[] damages, bool critical, string effect, Dictionary<string, int> modifiers = null, bool showNumber = true, string kind = null)
	{
		int total = SumDamage(damages, modifiers);
		if (critical)
			total = (int)(total * GameRules.GetInstance().__n0ce3940bebf2b22a5d2108ec());
		TakeDamage(total, effect, kind);
	}

	public void __n9efced3a20ffc46303cf4c82(int[] damages, bool critical, string effect, Dictionary<string, int> modifiers, bool showNumber, string kind = null)
	{
		ReceiveDamage(damages, critical, effect, modifiers, showNumber, kind);
	}

	/// <summary>
	/// Takes damage that is already scaled: no critical bonus is applied.
	/// </summary>
	public virtual void ReceiveScaledDamage(string effect, int[] damages, Dictionary<string, int> modifiers, bool showNumber, bool shake)
	{
		TakeDamage(SumDamage(damages, modifiers), effect, null);
	}

	public void __nab07045648700f5cd9c8e094(string effect, int[] damages, Dictionary<string, int> modifiers, bool showNumber, bool shake)
	{
		ReceiveScaledDamage(effect, damages, modifiers, showNumber, shake);
	}

	/// <summary>
	/// Skips the target's next turns.
	/// </summary>
	public virtual void Stagger(int turns)
	{
		if (turns > staggerTurns)
			staggerTurns = turns;
	}

	/// <summary>
	/// Staggers the target for one turn with the given chance (0 to 1).
	/// </summary>
	public virtual void StaggerWithChance(float rate)
	{
		if (!IsDefeated() && Random.value < rate)
			Stagger(1);
	}

	public void __n7b9b5fc86e91ff1d045d93fe(float rate)
	{
		StaggerWithChance(rate);
	}

	public void __nc6ec5f2115913eda9ab851d9(float z)
	{
		SetDepth(z);
	}

	/// <summary>
	/// The first animated sprite among the children, or null.
	/// </summary>
	public virtual JAnimatedSprite GetSprite()
	{
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
				if (cChildren[i] is JAnimatedSprite)
					return (JAnimatedSprite)cChildren[i];
		return null;
	}

	public JAnimatedSprite __neba41de69440835e38df58a0()
	{
		return GetSprite();
	}

	protected static int SumDamage(int[] damages, Dictionary<string, int> modifiers)
	{
		int total = 0;
		if (damages != null)
			for (int i = 0; i < damages.Length; i++)
				total += damages[i];
		else if (modifiers != null)
			foreach (int value in modifiers.Values)
				total += value;
		return total;
	}

	protected virtual void TakeDamage(int amount, string effect, string kind)
	{
		if (IsDefeated())
			return;
		hp = Mathf.Max(0, hp - amount);
	}
}
