/*
 * Is a table's primary key. It keeps the key columns as a read-only list and builds a KeyIndex
 * over the same column array, flagged unique and primary. Find and Select both require one value
 * per key column, pack the values into a KeyValue and query that index, Find for a single row and
 * Select for every match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  [PublicAPI]
  [DebuggerDisplay("{System.String.Join(\", \", Columns), nq}")]
  public sealed class BcfPrimaryKey
  {
    private readonly BcfReadOnlyArrayList<BcfColumn> _columns;

    internal BcfPrimaryKey(BcfColumn[] columns)
    {
      _columns = BcfReadOnlyArrayList<BcfColumn>.Wrap(columns);
      // The index receives the raw array, not the wrapper, so the list and the index see the same
      // columns in the same order.
      KeyIndex = new KeyIndex(columns)
      {
        Unique = true,
        Primary = true
      };
    }

    public BcfReadOnlyArrayList<BcfColumn> Columns => _columns;

    internal KeyIndex KeyIndex { get; }

    [CanBeNull]
    public BcfRow Find(params object[] keyValues)
    {
      if (keyValues == null)
        throw new ArgumentNullException(nameof(keyValues));

      if (keyValues.Length != _columns.Count)
        throw new ArgumentException("number of values must match the number of columns", nameof(keyValues));

      return KeyIndex.SelectSingleByValues(new KeyValue(KeyIndex.Columns, keyValues));
    }

    [NotNull]
    public IEnumerable<BcfRow> Select(params object[] keyValues)
    {
      if (keyValues == null)
        throw new ArgumentNullException(nameof(keyValues));

      if (keyValues.Length != _columns.Count)
        throw new ArgumentException("number of values must match the number of columns", nameof(keyValues));

      return KeyIndex.SelectByValues(new KeyValue(KeyIndex.Columns, keyValues));
    }
  }
}
