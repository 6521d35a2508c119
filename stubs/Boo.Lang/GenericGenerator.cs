// Stand-in for the Boo language runtime's Boo.Lang.GenericGenerator (not served by NuGet): a generator whose subclasses hand out a fresh enumerator for each run.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
	[System.Serializable]
	public abstract class GenericGenerator<T> : IEnumerable<T>
	{
		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
