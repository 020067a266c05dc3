/*
 * Lets callers treat untyped BcfCell cells as typed: SetValue, GetValue and ValueEquals reject
 * null and forward to the cell's generic methods with the chosen T. AnyOutdated answers, for a
 * sequence of cells, whether any of them is outdated. It asks each cell's own IsOutdated first
 * and, in exact mode, traces dependencies with one ParameterDependencyVisitor per data set. A
 * small extension reads a value column's default as a nullable struct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;


namespace MelbeBex.BusinessModel
{
  public static partial class BcfCellExtensions
  {
    public static void SetValue<T>([NotNull] this BcfCell cell, T value)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      cell.SetValueGeneric(value);
    }

    [MustUseReturnValue]
    public static T GetValue<T>([NotNull] this BcfCell cell)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      return cell.GetValueGeneric<T>();
    }

    [MustUseReturnValue]
    public static bool ValueEquals<T>([NotNull] this BcfCell cell, T value, BcfValueComparisonMode comparisonMode = BcfValueComparisonMode.Value, bool format = true)
    {
      if (cell == null) throw new ArgumentNullException(nameof(cell));
      return cell.ValueEqualsGeneric(value, comparisonMode, format);
    }

    [MustUseReturnValue]
    public static bool? AnyOutdated([CanBeNull] [ItemCanBeNull] this IEnumerable<BcfCell> cells, bool exact)
    {
      const bool requestedOutdatedState = true;
      // A null sequence gives a definite false, not the unknown null.
      if (cells == null)
        return false;

      // AnyOutdated doesn't work with nulls because it also determines the indeces of outdated items that must
      // relate to the indeces of the complete sequence
      cells = cells.Where(c => c != null);

      // Fast mode never traces dependencies: a cell reporting true ends the search with true, and
      // any cell reporting null turns a final false into null. Example: states [false, null,
      // false] give null, [null, true] give true, and [false, false] give false.
      if (!exact)
      {
        var noFastDeterminationPossible = false;
        // ReSharper disable once LoopCanBeConvertedToQuery
        foreach (var cell in cells)
        {
          var anyOutdated = cell.IsOutdated();
          if (anyOutdated == requestedOutdatedState)
            return true;

          if (anyOutdated == null)
            noFastDeterminationPossible = true;
        }

        return noFastDeterminationPossible ? null : false;
      }

      // Exact mode still returns on the first definite true, but cells of unknown state are set
      // aside and traced only after every cell has been asked.
      var remainingCells = new LinkedStack<BcfCell>();
      // ReSharper disable once LoopCanBeConvertedToQuery
      foreach (var cell in cells)
      {
        var anyOutdated = cell.IsOutdated();
        if (anyOutdated == requestedOutdatedState)
          return true;

        if (anyOutdated == null)
          remainingCells.Push(cell);
      }

      // Every cell answered false, so no dependency tracing is needed.
      if (remainingCells.IsEmpty)
        return false;

      foreach (var dataSetCellSequence in remainingCells.Items.GroupBy(c => c.Table.DataSet))
      {
        // One visitor per data set; its flag is true when that data set's current transaction
        // holds dirty optimizer cells.
        var visitor = new ParameterDependencyVisitor(!dataSetCellSequence.Key.CurrentTransaction.DirtyOptimizerCells.IsEmpty);
        // A true harvest in any group decides the result; only when every group harvests nothing
        // does the method return false.
        if (visitor.HarvestAny(dataSetCellSequence))
          return true;
      }

      return false;
    }
  }


  public static class BcfValueColumnExtensions
  {
    /// <summary>
    /// Picks the nullable or not-nullable view by how the column stores its type, so a not-nullable
    /// column's default comes back wrapped in T?, while a nullable one's may be null.
    /// </summary>
    public static T? GetDefaultValue<T>([NotNull] this IBcfValueColumn<T> valueColumn) where T : struct
    {
      if (valueColumn == null) throw new ArgumentNullException(nameof(valueColumn));
      return valueColumn.Column.ValueTypeIsNullableStruct ?
        valueColumn.AsNullableColumn().DefaultValue :
        valueColumn.AsNotNullableColumn().DefaultValue;
    }
  }
}
