// Stand-in for the Boo language runtime's Boo.Lang.Runtime.RuntimeServices (not served by NuGet): the dynamic conversions, comparisons and operators that compiled Boo code calls.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Converts a value to the given type: arrays element by element from any collection, numbers and
		/// strings through Convert; anything else is handed back as it is.
		/// </summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			if (toType.IsArray && value is IEnumerable)
			{
				ArrayList items = new ArrayList();
				foreach (object item in (IEnumerable)value)
					items.Add(Coerce(item, toType.GetElementType()));
				return items.ToArray(toType.GetElementType());
			}
			if (value is IConvertible && (toType.IsPrimitive || toType == typeof(string)))
				return Convert.ChangeType(value, toType);
			return value;
		}

		/// <summary>
		/// Equality as Boo sees it: numbers of any type compare by value, everything else by Equals; a
		/// destroyed engine object equals null.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == null && rhs == null || (lhs ?? rhs) is UnityEngine.Object o && o == null;
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static bool op_Equality(Array lhs, Array rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == rhs;
			if (lhs.Length != rhs.Length)
				return false;
			for (int i = 0; i < lhs.Length; i++)
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i)))
					return false;
			return true;
		}

		/// <summary>
		/// Truth as Boo sees it: null, false, zero and the empty string are false.
		/// </summary>
		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is string)
				return ((string)value).Length > 0;
			if (IsNumber(value))
				return Convert.ToDouble(value) != 0.0;
			return true;
		}

		public static bool UnboxBoolean(object value)
		{
			return Convert.ToBoolean(value);
		}

		/// <summary>
		/// A boxed character, or the first character of a string.
		/// </summary>
		public static char UnboxChar(object value)
		{
			if (value is string s)
				return s[0];
			return Convert.ToChar(value);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		private static bool IsNumber(object value)
		{
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}
	}
}
