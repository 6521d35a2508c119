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

		public ItemData(int id, string type)
		{
			this.id = id;
			this.type = type;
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
