// Stand-in for the UnityScript runtime's UnityScript.Lang.UnityRuntimeServices (not served by NuGet): iteration over whatever a compiled script loops over.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();

		/// <summary>
		/// An enumerator over a collection (a string gives its characters; null none). A list is walked
		/// by index, so that Update can write the loop variable back into it.
		/// </summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is IList list)
				return new ListUpdateableEnumerator(list);
			if (obj is IEnumerable e)
				return e.GetEnumerator();
			return (obj == null ? new object[0] : new object[] { obj }).GetEnumerator();
		}

		/// <summary>
		/// Writes a new value for the current item back into the list being walked; other collections
		/// keep theirs.
		/// </summary>
		public static void Update(IEnumerator e, object newValue)
		{
			ListUpdateableEnumerator listEnumerator = e as ListUpdateableEnumerator;
			if (listEnumerator != null)
				listEnumerator.Update(newValue);
		}

		private sealed class ListUpdateableEnumerator : IEnumerator
		{
			private readonly IList list;

			private int index = -1;

			public ListUpdateableEnumerator(IList list)
			{
				this.list = list;
			}

			public object Current
			{
				get { return list[index]; }
			}

			public bool MoveNext()
			{
				index++;
				return index < list.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Update(object newValue)
			{
				list[index] = newValue;
			}
		}
	}
}
