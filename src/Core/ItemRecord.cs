/*
 * Serializable item record tied to a CampaignDefinition at a chosen level, tier and quantity. The
 * constructor loads preset rates, slot and timer, then derives the current value from the
 * definition and keeps that figure as the base value. The values held in ObscuredInt,
 * ObscuredFloat and ObscuredBool wrappers are the ones that matter most.
 */
namespace Core
{

[System.Serializable]
public sealed class ItemRecord : BaseRecord
{
	private CampaignDefinition definition;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt currentValue;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt baseValue;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat multiplier;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat bonusMultiplier;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt quantity;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt level;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt tier;

	private UnityEngine.Vector2 position;

	private CodeStage.AntiCheat.ObscuredTypes.ObscuredBool isLocked;

	private bool isNew;

	private int slot;

	private System.Collections.Generic.Dictionary<string, object> properties;

	private bool isEquipped;

	private bool isSelected;

	private string label;

	private float timer;

	private int count;

	public ItemRecord(CampaignDefinition definition, int level, int tier, int quantity)
	{
		multiplier = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)AssemblyLoader.uiy(130019);
		bonusMultiplier = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)AssemblyLoader.uiy(130023);
		this.quantity = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)AssemblyLoader.ccv(130027);
		slot = AssemblyLoader.ccv(130031);
		timer = AssemblyLoader.ccv(130035);
		this.definition = definition;
		this.level = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)level;
		this.tier = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)tier;
		// The definition works out the value from the level stored just above and the quantity
		// argument; baseValue keeps a copy of this starting figure.
		currentValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)definition.__n084fed08b978af4d7d196a74((int)this.level, quantity);
		baseValue = currentValue;
		// The caller's quantity replaces the preset one assigned at the start of the constructor.
		this.quantity = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)quantity;
	}

	public void SetOffset(UnityEngine.Vector2 offset)
	{
		position = offset;
	}

	/// <summary>
	/// The stage slot the item stands in.
	/// </summary>
	public int __n60f36778672960a29dea1793()
	{
		return slot;
	}
}

}
