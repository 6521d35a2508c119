namespace Core
{
	/// <summary>
	/// The definition of an item kind as the server sends it: its id and its type.
	/// </summary>
	[System.Serializable]
	public sealed class ItemData
	{
		private int id;

		private string type;

		private int count;

		public ItemData(int id, string type)
		{
			this.id = id;
			this.type = type;
		}

		/// <summary>
		/// An item the player holds, with how many of it.
		/// </summary>
		public ItemData(int id, string type, int count)
			: this(id, type)
		{
			this.count = count;
		}

		public int GetCount()
		{
			return count;
		}

		public int GetIconId()
		{
			return id;
		}

		public string GetCategory()
		{
			return type;
		}

		/// <summary>
		/// The item's name key, which is its type.
		/// </summary>
		public string __n8f11b05da785e43e713d0377()
		{
			return GetCategory();
		}

		public int GetId()
		{
			return id;
		}

		/// <summary>
		/// The item's type, which the stack limits of GameRules are keyed by.
		/// </summary>
		public string __nef6cbd2161eaea7943ce8693()
		{
			return type;
		}
	}
}
