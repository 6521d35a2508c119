namespace Core
{
	/// <summary>
	/// The game server the player is on; the name the server reports replaces the one this build
	/// starts with.
	/// </summary>
	public static class Language
	{
		public static string ServerNameFromServer;

		public static string ServerName
		{
			get { return ServerNameFromServer ?? string.Empty; }
		}
	}
}
