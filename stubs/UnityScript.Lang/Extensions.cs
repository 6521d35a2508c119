// Stand-in for the UnityScript language runtime's UnityScript.Lang.Extensions (not served by NuGet): the length property of arrays as compiled UnityScript code reads it.
namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array array)
		{
			return array.Length;
		}
	}
}
