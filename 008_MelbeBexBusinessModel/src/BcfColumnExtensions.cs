/*
 * Reads a column's current cell value from a row without checks, for internal callers.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
	public static class BcfColumnExtensions
	{
		[CanBeNull]
		internal static T GetValueUnchecked<T, TRow>([NotNull]this BcfColumn<T> column, [NotNull]TRow row)
			where TRow : BcfRow
		{
			return row.Cells.GetUnchecked(column).Value;
		}
	}
}
