namespace Core
{
	/// <summary>
	/// The name of the build that runs; builds whose name starts with "GB" clear their stored map files
	/// on the first start (see CacheCleaner).
	/// </summary>
	public static class GameVersion
	{
		public static string Name = string.Empty;
	}
}
