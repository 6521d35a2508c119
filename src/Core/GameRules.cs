using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// The rule values the server sets for the game, one shared instance.
	/// </summary>
	[System.Serializable]
	public sealed class GameRules
	{
		[System.NonSerialized]
		private static GameRules instance;

		/// <summary>
		/// The most of one item type that one stack may hold; a type without a rule has no limit.
		/// </summary>
		private Dictionary<string, int> stackLimits = new Dictionary<string, int>();

		public static GameRules sxr()
		{
			if (instance == null)
				instance = new GameRules();
			return instance;
		}

		public int __nc555eab45d08845ae9f10d45(string itemType)
		{
			int limit;
			return itemType != null && stackLimits.TryGetValue(itemType, out limit) ? limit : int.MaxValue;
		}
	}
}
