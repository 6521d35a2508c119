namespace Core
{
	/// <summary>
	/// The game server the player is on; the name the server reports replaces the one this build
	/// starts with.
	/// </summary>
	public static class Language
	{
		public static string ServerNameFromServer;

		/// <summary>
		/// The player's country (two letters), from the machine's region.
		/// </summary>
		public static string Country
		{
			get { return System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName; }
		}

		public static string ServerName
		{
			get { return ServerNameFromServer ?? string.Empty; }
		}
	}
}
