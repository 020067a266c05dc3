/*
 * Reads and writes struct values of a row through an IBcfValueColumn<T>: the column supplies the
 * row's typed cell, and the cell does the work. One overload instead finds the column by name on
 * the row's table and writes through the untyped cell. It chooses between the value and a fallback
 * by whether the column can hold null.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  public static class BcfRowExtensions
  {
    /// <summary>
    /// Returns T?, so a missing value stays null instead of becoming default(T).
    /// </summary>
    public static T? GetValue<T>([NotNull] this BcfRow row, [NotNull] IBcfValueColumn<T> valueColumn) where T : struct
    {
      if (valueColumn == null) throw new ArgumentNullException(nameof(valueColumn));
      if (row == null) throw new ArgumentNullException(nameof(row));
      return valueColumn.GetValueCell(row).GetValue();
    }

    /// <summary>
    /// defaultValue is forwarded to the cell's own GetValueOrDefault; when omitted it is
    /// default(T), e.g. 0 for int.
    /// </summary>
    public static T GetValueOrDefault<T>([NotNull] this BcfRow row, [NotNull] IBcfValueColumn<T> valueColumn, T defaultValue = default(T)) where T : struct
    {
      if (valueColumn == null) throw new ArgumentNullException(nameof(valueColumn));
      return valueColumn.GetValueCell(row).GetValueOrDefault(defaultValue);
    }

    public static void SetValue<T>([NotNull] this BcfRow row, [NotNull] IBcfValueColumn<T> valueColumn, T value) where T : struct
    {
      if (valueColumn == null) throw new ArgumentNullException(nameof(valueColumn));
      valueColumn.GetValueCell(row).SetValue(value);
    }

    /// <summary>
    /// The choice between value and fallback is left to the cell's own SetValueOrFallback.
    /// </summary>
    public static void SetValueOrFallback<T>([NotNull] this BcfRow row, [NotNull] IBcfValueColumn<T> valueColumn, T? value, T fallback) where T : struct
    {
      if (valueColumn == null) throw new ArgumentNullException(nameof(valueColumn));
      valueColumn.GetValueCell(row).SetValueOrFallback(value, fallback);
    }

    public static void SetValueOrFallback<T>([NotNull] this BcfRow row, [NotNull] string columnName, T? value,
      T fallback) where T : struct
    {
      // The column comes back from the table's ValidateColumnNameArgument and is then used for the
      // unchecked cell lookup.
      var column = row.Table.ValidateColumnNameArgument(columnName);
      var cell = row.Cells.GetUnchecked(column);
      // The fallback is written only for a null value in a column that can't hold null; a nullable
      // column keeps the null. Example with fallback 0: a null value writes 0 to an int column and
      // null to an int? column, while a value of 7 writes 7 to either.
      if (!value.HasValue && column.ValueTypeIsNotNullableStruct)
        cell.SetValueGeneric(fallback);
      else
        cell.SetValueGeneric(value);
    }
  }
}
