/*
 * Gives typed BcfCell<T> cells null-checked read and compare helpers that forward to the cell
 * itself. It also lets any sequence of cells be computed together: null cells are dropped, the
 * rest are grouped by the data set that owns their table, and each group goes in one call to that
 * data set's current transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  public static partial class BcfCellExtensions
  {
    [MustUseReturnValue]
    public static T GetValue<T>([NotNull] this BcfCell<T> cell)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      return cell.Value;
    }

    [MustUseReturnValue]
    public static bool ValueEquals<T>([NotNull] this BcfCell<T> cell, T value,
      BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      // comparisonMode and format are forwarded unchanged, so the defaults Value and true apply
      // only when a caller omits them.
      return cell.ValueEquals(value, comparisonMode, format);
    }

    public static void Compute([CanBeNull] [ItemCanBeNull] this IEnumerable<BcfCell> cells)
    {
      if (cells == null)
        return;
      // Nulls are removed first because the grouping key reads c.Table, which a null cell can't
      // supply.
      cells = cells.Where(c => c != null);
      foreach (var dataSetCellSequence in cells.GroupBy(c => c.Table.DataSet))
      {
        var transaction = dataSetCellSequence.Key.CurrentTransaction;
        // A data set with no current transaction is skipped silently, so its cells stay uncomputed
        // and no error is raised; the second argument is passed as null.
        transaction?.ComputePartial(dataSetCellSequence, null);
      }
    }
  }
}
