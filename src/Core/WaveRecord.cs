/*
 * One wave entry: an item from GameDataCache, an amount that also serves as its level, an order, a
 * priority read as rarity, a delay and a map of percent modifiers by item name key. Two
 * constructors take values directly through Initialize. The dictionary constructor reads optional
 * keys and turns values below preset minimums into a blank wave. Otherwise it requires the item to
 * be loaded and caps the amount by a GameRules limit. Boost cost grows geometrically with the
 * boost level.
 */
using System.Linq;

namespace Core
{

[System.Serializable]
public sealed partial class WaveRecord
{
	private ItemData item;

	private ItemData previousItem;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt amount;

	private int order;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt priority;

	private System.Collections.Generic.Dictionary<string, int> modifiers;

	private float delay;

	/// <summary>
	/// False in every new object, so each constructor loads the preset order and flag before
	/// anything else.
	/// </summary>
	private bool isSetup;

	private int boostLevel;

	private int step;

	private long cooldown;

	public WaveRecord(ItemData item, int amount, System.Collections.Generic.Dictionary<string, int> modifiers)
	{
		if (isSetup)
		{
		}
		else
		{
			order = AssemblyLoader.ccv(130091);
			isSetup = AssemblyLoader.ccv(130095) != 0;
		}
		Initialize(item, amount, modifiers);
	}

	public WaveRecord(ItemData item, int amount, System.Collections.Generic.Dictionary<string, int> modifiers, float delay, int priority)
	{
		if (isSetup)
		{
		}
		else
		{
			order = AssemblyLoader.ccv(130099);
			isSetup = AssemblyLoader.ccv(130103) != 0;
		}
		Initialize(item, amount, modifiers);
		// Set after Initialize, which does not touch delay or priority.
		this.delay = delay;
		this.priority = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)priority;
	}

	public WaveRecord(System.Collections.Generic.Dictionary<string, object> data)
	{
		if (isSetup)
		{
		}
		else
		{
			order = AssemblyLoader.ccv(130107);
			isSetup = AssemblyLoader.ccv(130111) != 0;
		}
		// Defaults stand in for missing keys; each value is then checked against a preset minimum.
		int waveOrder = AssemblyLoader.ccv(130115);
		int itemId = AssemblyLoader.ccv(130119);
		int count = AssemblyLoader.ccv(130123);
		if (data.ContainsKey(ScriptLoader.cda(164657)))
			waveOrder = NullSettings.ToInt(data[ScriptLoader.cda(164657)]);
		if (data.ContainsKey(ScriptLoader.cda(22495)))
			itemId = NullSettings.ToInt(data[ScriptLoader.cda(22495)]);
		if (data.ContainsKey(ScriptLoader.cda(162756)))
			count = NullSettings.ToInt(data[ScriptLoader.cda(162756)]);
		// Any value under its minimum logs an error and leaves a blank wave: no item, a preset
		// amount and order, and no modifiers map.
		if (waveOrder < AssemblyLoader.ccv(130131) || itemId < AssemblyLoader.ccv(130135) || count < AssemblyLoader.ccv(130139))
		{
			UnityEngine.Debug.LogError((object)ScriptLoader.cda(164664));
			item = null;
			amount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)AssemblyLoader.ccv(130143);
			order = AssemblyLoader.ccv(130147);
		}
		else
		{
			item = GameDataCache.GetInstance().__ne77b9a9ae9e30b0dbdb6f510(itemId);
			previousItem = null;
			// A valid id with no loaded item throws instead, with the id added to the message.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)item, (object)null))
				throw new System.Exception(Boo.Lang.Runtime.RuntimeServices.op_Addition(ScriptLoader.cda(164796), (object)itemId));
			// Example: a count of 12 with a limit of 10 for the item gives 10; smaller counts stay
			// as they are.
			amount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)UnityEngine.Mathf.Min(count, GameRules.GetInstance().__nc555eab45d08845ae9f10d45(item.__nef6cbd2161eaea7943ce8693()));
			order = waveOrder;
			// Starts empty, so the boost cost rate stays 1 for waves read from data.
			modifiers = new System.Collections.Generic.Dictionary<string, int>();
			// Delay and priority from the data are raised to preset floors; without the keys they
			// take preset values.
			if (data.ContainsKey(ScriptLoader.cda(164825)))
				delay = UnityEngine.Mathf.Max(AssemblyLoader.ccv(130151), NullSettings.ToFloat(data[ScriptLoader.cda(164825)]));
			else
				delay = AssemblyLoader.ccv(130155);
			if (data.ContainsKey(ScriptLoader.cda(164462)))
				priority = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)UnityEngine.Mathf.Max(AssemblyLoader.ccv(130159), NullSettings.ToInt(data[ScriptLoader.cda(164462)]));
			else
				priority = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)AssemblyLoader.ccv(130163);
		}
	}

	private void Initialize(ItemData item, int amount, System.Collections.Generic.Dictionary<string, int> modifiers)
	{
		this.item = item;
		previousItem = null;
		this.amount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)amount;
		this.modifiers = modifiers;
	}

	public ItemData GetItem()
	{
		return item;
	}

	public int GetOrder()
	{
		return order;
	}
	public int __ne7cf46a078fed4fafd0b5e3a()
	{
		return GetOrder();
	}

	public int GetSerial()
	{
		return GetOrder();
	}

	public int GetId()
	{
		// 0 for a wave without an item, such as a blank one.
		return item != null ? item.GetId() : 0;
	}

	/// <summary>
	/// The name key of the wave's item.
	/// </summary>
	public string GetName()
	{
		return item != null ? item.GetCategory() : null;
	}

	public string __ne52d9c508c502347344d8c07()
	{
		return GetName();
	}

	public string GetSkillCode()
	{
		return GetName();
	}

	public int GetLevel()
	{
		// The amount doubles as the level, so SetLevel overwrites the amount.
		return amount;
	}

	public void SetLevel(int level)
	{
		amount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)level;
	}

	public int GetNextLevel()
	{
		return GetLevel() + 1;
	}

	public int GetRarity()
	{
		return priority;
	}

	public float GetPower()
	{
		return delay;
	}

	/// <summary>
	/// A record can be boosted once per rarity step.
	/// </summary>
	public int GetMaxBoostLevel()
	{
		return GetRarity();
	}

	public int GetBoostLevel()
	{
		return boostLevel;
	}

	public void SetBoostLevel(int level)
	{
		boostLevel = level;
	}

	public void IncrementBoostLevel()
	{
		boostLevel += 1;
	}

	/// <summary>
	/// The first boost costs the record's level; each later one costs the rate times the one
	/// before (the rate is the item's modifier in percent, 100 when it has none).
	/// </summary>
	public int GetBaseBoostCost()
	{
		return GetLevel();
	}

	public double GetBoostCostRate()
	{
		int percent;
		// The item's name key picks the modifier; for example, 150 gives a rate of 1.5.
		if (modifiers != null && GetName() != null && modifiers.TryGetValue(GetName(), out percent))
			return percent / 100.0;
		return 1.0;
	}

	public int GetPrice()
	{
		// Example: at level 20 and rate 1.5, boost level 1 costs 30 and boost level 2 costs 45;
		// the cast drops any fraction.
		return (int)(GetBaseBoostCost() * System.Math.Pow(GetBoostCostRate(), boostLevel));
	}

	public void SetStep(int step)
	{
		this.step = step;
	}

	/// <summary>
	/// A record that has passed its first step is awakened.
	/// </summary>
	public bool IsAwakened()
	{
		return step > 0;
	}

	public void SetCooldown(long cooldown)
	{
		this.cooldown = cooldown;
	}
}


}
