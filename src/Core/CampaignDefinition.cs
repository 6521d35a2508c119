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

		private string effectName;

		private string effectPath;

		public CampaignDefinition(string name, int[] levelValues)
		{
			this.name = name;
			this.levelValues = levelValues;
		}

		/// <summary>
		/// With the effect the monster plays and where it is loaded from.
		/// </summary>
		public CampaignDefinition(string name, int[] levelValues, string effectName, string effectPath)
			: this(name, levelValues)
		{
			this.effectName = effectName;
			this.effectPath = effectPath;
		}

		/// <summary>
		/// The monster's animations and icon are kept under its name.
		/// </summary>
		public string __nbeead77994cf573341ec17b5()
		{
			return name;
		}

		public string GetIconName()
		{
			return name;
		}

		public string __ndbc1b4c900ffe48d575b5da5()
		{
			return effectName;
		}

		public string __ne7cf46a078fed4fafd0b5e3a()
		{
			return effectPath;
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
