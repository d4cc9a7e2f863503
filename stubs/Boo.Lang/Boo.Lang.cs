// Stand-in for the Boo runtime (Boo.Lang, Boo.Lang.Runtime) that compiled UnityScript calls: RuntimeServices, Builtins, DuckTyped.
using System;
using System.Collections;
using System.Globalization;

namespace Boo { }

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.All)]
	public class DuckTypedAttribute : Attribute { }

	public static class Builtins
	{
		public static void print(object value) => Console.WriteLine(value);
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		static bool IsNumber(object o) => o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint || o is long || o is ulong || o is float || o is double || o is decimal;

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is string s) return s.Length > 0;
			if (IsNumber(value)) return Convert.ToDouble(value, Inv) != 0;
			return true;
		}

		public static int UnboxInt32(object value) => Convert.ToInt32(value, Inv);

		public static float UnboxSingle(object value) => Convert.ToSingle(value, Inv);

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return Convert.ToString(value, Inv);
			if (IsNumber(value) && (toType.IsPrimitive || toType == typeof(decimal))) return Convert.ChangeType(value, toType, Inv);
			throw new InvalidCastException("Cannot convert " + value.GetType() + " to " + toType);
		}

		// Value equality as UnityScript's ==: null-safe, numbers equal across numeric types.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs) return true;
			if (lhs == null || rhs == null) return false;
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				if (lhs is float || lhs is double || lhs is decimal || rhs is float || rhs is double || rhs is decimal)
					return Convert.ToDouble(lhs, Inv) == Convert.ToDouble(rhs, Inv);
				return Convert.ToDecimal(lhs, Inv) == Convert.ToDecimal(rhs, Inv);
			}
			return lhs.Equals(rhs);
		}

		public static bool op_Equality(Array lhs, Array rhs)
		{
			if (lhs == rhs) return true;
			if (lhs == null || rhs == null || lhs.Length != rhs.Length) return false;
			for (int i = 0; i < lhs.Length; i++)
				if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i))) return false;
			return true;
		}

		public static string op_Addition(string lhs, object rhs) => lhs + Convert.ToString(rhs, Inv);

		public static bool op_Member(object key, IDictionary dictionary) => dictionary.Contains(key);
	}
}
