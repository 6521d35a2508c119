namespace Core
{
	/// <summary>
	/// The definition of a monster kind: its name and its value (strength) at each level, from
	/// level 1 up.
	/// </summary>
	[System.Serializable]
	public sealed class CampaignDefinition
	{
		private string name;

		private int[] levelValues;

		public CampaignDefinition(string name, int[] levelValues)
		{
			this.name = name;
			this.levelValues = levelValues;
		}

		/// <summary>
		/// The value at a level (levels past the table keep the last one) for a group of this many.
		/// </summary>
		public int __n084fed08b978af4d7d196a74(int level, int quantity)
		{
			int index = UnityEngine.Mathf.Clamp(level - 1, 0, levelValues.Length - 1);
			return levelValues[index] * quantity;
		}
	}
}
