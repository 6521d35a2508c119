// Stand-in for the UnityScript runtime's UnityScript.Lang.UnityRuntimeServices (not served by NuGet): iteration over whatever a compiled script loops over.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>
		/// An enumerator over a collection (a string gives its characters); null gives an empty one.
		/// </summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is IEnumerable e)
				return e.GetEnumerator();
			return (obj == null ? new object[0] : new object[] { obj }).GetEnumerator();
		}

		/// <summary>
		/// Writes a changed loop variable back to its collection; the collections looped here
		/// (strings, child transforms) take no writes, so nothing is written.
		/// </summary>
		public static void Update(IEnumerator e, object newValue)
		{
		}
	}
}
