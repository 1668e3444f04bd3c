// Replacement for the Boo runtime's RuntimeServices: unboxing, coercion, equality.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);

		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		public static object Coerce(object value, Type type) => value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);

		public static bool EqualityOperator(object a, object b) => a is IConvertible && b is IConvertible && !(a is string) && !(b is string) ? Convert.ToDouble(a) == Convert.ToDouble(b) : Equals(a, b);
	}
}
