namespace Core
{
	/// <summary>
	/// The definition of a hero or costume as the server sends it: id, name, description, and the
	/// spawn key and weight that SpawnTable builds its entries from.
	/// </summary>
	[System.Serializable]
	public sealed class ItemRecord2
	{
		private int id;

		private string name;

		private string description;

		private string spawnKey;

		private float spawnWeight;

		public ItemRecord2(int id, string name, string description, string spawnKey, float spawnWeight)
		{
			this.id = id;
			this.name = name;
			this.description = description;
			this.spawnKey = spawnKey;
			this.spawnWeight = spawnWeight;
		}

		public int GetId()
		{
			return id;
		}

		public string GetName()
		{
			return name;
		}

		public string GetDescription()
		{
			return description;
		}

		public string __n9d1e0e2d9459d06523ad13e2()
		{
			return spawnKey;
		}

		public float __ndbc1b4c900ffe48d575b5da5()
		{
			return spawnWeight;
		}
	}
}
