using System.Collections.Generic;

/// <summary>
/// Damage queued on the board for one target: what DFBoardMaster deals when its delay is over.
/// </summary>
public class DFDamageInstance
{
	public string name;
	public int[] damages;
	public Dictionary<string, int> modifiers;
	public bool critical;
	public int target;

	public DFDamageInstance(string name, int[] damages, Dictionary<string, int> modifiers, bool critical, int target)
	{
		this.name = name;
		this.damages = damages;
		this.modifiers = modifiers;
		this.critical = critical;
		this.target = target;
	}
}
