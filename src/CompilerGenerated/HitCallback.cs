namespace CompilerGenerated
{
	/// <summary>
	/// A running skill's handler for a hit on one character.
	/// </summary>
	public delegate void HitCallback(DFBoardCharacter target);
}
