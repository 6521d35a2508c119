namespace Core
{
	/// <summary>
	/// The keys the hero lists are sorted and filtered by, in the order their sort button steps
	/// through them: all, then each element.
	/// </summary>
	public static class ElementNames
	{
		public static readonly string[] All = { "all", "fire", "water", "wood", "light", "dark" };
	}
}
