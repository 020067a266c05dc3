/*
 * Provides the two stock BcfConvert delegates. A value already of type T passes through with true,
 * and null yields true with either default(T) or the column's DefaultValue. Any other value yields
 * false, with that same fallback left in the out parameter.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals
{
	internal static class DefaultConverters<T>
	{
		private static bool ConvertNullToTypeDefault(BcfColumn<T> column, object value, out T convertedValue)
		{
			// A null is never matched by this pattern, even when T is nullable, so null always
			// takes the fallback branch.
			if (value is T typedValue)
			{
				convertedValue = typedValue;
				return true;
			}

			convertedValue = default(T);
			return value == null;
		}

		private static bool ConvertNullToColumnDefault([NotNull] BcfColumn<T> column, object value, out T convertedValue)
		{
			if (column == null)
				throw new ArgumentNullException(nameof(column));

			if (value is T typedValue)
			{
				convertedValue = typedValue;
				return true;
			}

			convertedValue = column.DefaultValue;
			return value == null;
		}

		public static readonly BcfConvert<T> NullToTypeDefault = ConvertNullToTypeDefault;
		public static readonly BcfConvert<T> NullToColumnDefault = ConvertNullToColumnDefault;
	}
}
