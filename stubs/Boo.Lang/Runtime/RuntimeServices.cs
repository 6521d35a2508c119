// Stand-in for the Boo language runtime's Boo.Lang.Runtime.RuntimeServices (not served by NuGet): the conversions and comparisons compiled Boo code calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// A boxed character, or the first character of a string.
		/// </summary>
		public static char UnboxChar(object value)
		{
			if (value is string s)
				return s[0];
			return Convert.ToChar(value);
		}

		/// <summary>
		/// Boo truth: null, false, zero and the empty string are false; anything else is true.
		/// </summary>
		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool b)
				return b;
			if (value is string s)
				return s.Length > 0;
			if (value is IConvertible c && value.GetType().IsPrimitive)
				return c.ToDouble(null) != 0.0;
			return true;
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == null && rhs == null || (lhs ?? rhs) is UnityEngine.Object o && o == null;
			return lhs.Equals(rhs);
		}
	}
}
