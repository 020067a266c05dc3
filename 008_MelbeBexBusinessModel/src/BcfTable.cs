using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
using System.Collections.ObjectModel;
using System.Collections.Immutable;

namespace MelbeBex.BusinessModel
{
  /// <summary>
  /// Interface to <see cref="BcfTable{TRow}"/>.
  /// </summary>
  [DebuggerDisplay("{Name} Count = {Rows.Count}")]
  [DebuggerTypeProxy(typeof(DebuggerProxy))]
  public abstract class BcfTable
  {
    /// <summary>
    /// Creates a row for this table with the data it is generated from. The row hasn't been registered. This is not the public interface.
    /// </summary>
    [NotNull]
    internal abstract BcfRow CreateRowInternal([NotNull] BcfRowBuilder builder);

    /// <summary>
    /// Gets the type of the rows in this table.
    /// </summary>
    [NotNull]
    public abstract Type RowType { get; }

    /// <summary>
    /// Gets the options of this table.
    /// </summary>
    public abstract object GetOptions();

    /// <summary>
    /// Sets the options of this table.
    /// </summary>
    public abstract void SetOptions(object options);

    internal abstract BcfChildRelationCell CreateRelationCell(BcfRelation bcfRelation, BcfRow owningRow);

    internal abstract ArrayBox<BcfRow> EmptyArray { get; }

    internal abstract ArrayBox<BcfRow> ArrayFromList(ImmutableList<BcfRow>.Builder list);

    internal BcfCellCollection EmptyCellCollection;
    internal BcfParentRelationCellCollection EmptyParentCollection;
    internal BcfChildRelationCellCollection EmptyChildCollection;

    #region Initialization

    private readonly BcfColumnCollection _columns;

    /// <summary>
    /// Initializes the <see cref="BcfTable"/>
    /// </summary>
    /// <param name="builder"> </param>
    protected internal BcfTable([NotNull] BcfTableBuilder builder)
    {
      if (builder == null)
      {
        throw new ArgumentNullException("builder");
      }

      DataSet = builder.DataSet;
      Index = builder.TableIndex;
      Name = builder.TableSetup.Name;
      SetFlag(builder.TableSetup.ShouldPersist, ShouldPersistMask);
      RowIdSequence = RowId.UninitializedValue;
      _rowRegister = new Dictionary<RowId, BcfRow>();

      if (builder.TableSetup.HasColumns)
      {
        _columns = new BcfColumnCollection(builder.Columns.Select((c, index) => c.CreateColumn(this, (short)index)).ToArray(), builder.TableSetup.Columns.Count);
      }
      else
      {
        _columns = BcfColumnCollection.Empty;
      }

      // ToArrayOrNull yields null when no column has a discard action, which HasCleanupColumns
      // relies on.
      CleanupColumns = _columns.Where(c => c.HasDiscardAction).Select(c => c.Index).ToArrayOrNull();
      Rows = new BcfTableRowCollection(this);
      KeyIndexes = new KeyIndexCollection();

      if ((builder.TableSetup.PrimaryKeyColumns?.Length ?? 0) != 0)
      {
        // Key columns are resolved by name, so each name must exist in Columns.
        PrimaryKey = new BcfPrimaryKey(builder.TableSetup.PrimaryKeyColumns.Select(name => Columns[name]).ToArray());

        KeyIndexes.AddIndex(PrimaryKey.KeyIndex);

        foreach (var column in PrimaryKey.Columns)
        {
          // The flag is set on the column objects after the collection is built. Load relies on it
          // to skip key columns.
          column.IsPrimaryKeyColumn = true;
        }
      }

      _toChildRelations = BcfRelationCollection.Empty;
      _toParentRelations = BcfRelationCollection.Empty;

      if (builder.TableSetup.HasRules)
      {
        Rules = new BcfRuleCollection(builder.TableSetup.Rules.Select((ruleSetup, i) => ruleSetup.CreateRule(this, (short)i)).ToArray());
      }
      else
      {
        Rules = BcfRuleCollection.Empty;
      }
    }

    /// <summary>
    /// Initializes a temporary copy of the specified table that belongs to the specified temporary data set.
    /// Key columns are always copied; other columns are copied when they match the column predicate.
    /// </summary>
    internal BcfTable([NotNull] BcfDataSet tempDataSet, [NotNull] BcfTable originalTable, [CanBeNull] Func<BcfColumn, bool> columnPredicate)
    {
      DataSet = tempDataSet;
      Index = originalTable.Index;
      Name = originalTable.Name;
      SetFlag(originalTable.ShouldPersist, ShouldPersistMask);
      RowIdSequence = RowId.UninitializedValue;
      _rowRegister = new Dictionary<RowId, BcfRow>();

      if (originalTable.Columns.Any())
      {
        // Key columns are kept even when the predicate rejects them, so keys and relations still
        // work in the copy. A null predicate keeps all defined columns.
        var columns = originalTable.Columns.Defined.Where(c => c.IsKeyColumn || (columnPredicate?.Invoke(c) ?? true)).ToArray();

        // Temp columns are renumbered from 0 in their new order, so their indexes can differ from
        // the original table's.
        _columns = new BcfColumnCollection(columns.Select((c, index) => c.CreateTempColumn(this, (short)index)).ToArray(), columns.Length);
      }
      else
      {
        _columns = BcfColumnCollection.Empty;
      }

      CleanupColumns = _columns.Where(c => c.HasDiscardAction).Select(c => c.Index).ToArrayOrNull();

      Rows = new BcfTableRowCollection(this);
      KeyIndexes = new KeyIndexCollection();

      if (originalTable.PrimaryKey != null)
      {
        // Key columns are matched by name because indexes may have shifted in the copy.
        PrimaryKey = new BcfPrimaryKey(originalTable.PrimaryKey.Columns.Select(c => Columns[c.Name]).ToArray());
        KeyIndexes.AddIndex(PrimaryKey.KeyIndex);

        foreach (var column in PrimaryKey.Columns)
        {
          column.IsPrimaryKeyColumn = true;
        }
      }

      _toChildRelations = BcfRelationCollection.Empty;
      _toParentRelations = BcfRelationCollection.Empty;

      // A temporary copy carries no rules.
      Rules = BcfRuleCollection.Empty;
    }

    internal BcfTable CreateTempTable([NotNull] BcfDataSet tempDataSet, [CanBeNull] Func<BcfColumn, bool> columnPredicate)
    {
      return new BcfTableUntyped(tempDataSet, this, columnPredicate);
    }

    internal void InitPlanTemplate()
    {
      // A function column with StaticPlanBucketIndex -1 has no fixed bucket, which marks the table
      // as needing non-static plan handling.
      bool containsFunctionColumns = Columns.Any(c => c.HasFunction && c.Function.StaticPlanBucketIndex == -1);

      SetFlag(containsFunctionColumns, HasNonStaticPlanIndexColumnsMask);

      // There is one entry per column: the static bucket index of function columns, otherwise -1.
      PlanBucketIndexTemplate = Columns.Select(c => c.HasFunction ? c.Function.StaticPlanBucketIndex : -1).ToArray();
    }

    internal bool HasNonStaticPlanIndexColumns
    {
      [DebuggerStepThrough]
      get { return GetFlag(HasNonStaticPlanIndexColumnsMask); }
    }

    internal bool HasCleanupColumns
    {
      get { return CleanupColumns != null; }
    }

    // The array of sequence-enabled columns belonging to this table
    [CanBeNull]
    private short[] _sequenceColumns;

    /// <summary>
    /// The sequence column list is built lazily on first access and cached through the flags.
    /// ResetHasSequenceColumnEvalueated forces a rebuild.
    /// </summary>
    internal bool HasSequenceColumns
    {
      get
      {
        if (!GetFlag(SequenceColumnsEvaluatedMask))
        {
          _sequenceColumns = Columns.Where(c => c.HasSequence).Select(c => c.Index).ToArrayOrNull();
          SetFlag(_sequenceColumns != null, HasSequenceColumnsMask);
          SetFlag(true, SequenceColumnsEvaluatedMask);
        }

        return GetFlag(HasSequenceColumnsMask);
      }
    }

    internal bool HasComputedColumns
    {
      get { return ComputedColumns != null; }
    }

    #endregion

    #region Flags

    private const int HasNonStaticPlanIndexColumnsMask = 0x00000001; // Table has NonStatic function columns
    private const int ShouldPersistMask                = 0x00000002; // Wheter the table should be persisted or not
    private const int ValueConstraintsEvaluatedMask    = 0x00000004; // These masks are used to communicate wheter the specific resources have been correctly set up, can be used to lazy load these resources.
    private const int SequenceColumnsEvaluatedMask     = 0x00000008;
    private const int HasSequenceColumnsMask           = 0x00000010; // A mask used to communicate wheter the table contains sequence columns

    private int _flags;

    private void SetFlag(bool value, int mask)
    {
      if (value)
      {
        _flags |= mask;
      }
      else
      {
        _flags &= ~mask;
      }
    }

    private bool GetFlag(int mask)
    {
      return (_flags & mask) != 0;
    }

    /// <summary>
    /// Gets whether the table should be persisted.
    /// </summary>
    public bool ShouldPersist
    {
      get { return GetFlag(ShouldPersistMask); }
    }

    #endregion

    #region Row Registry

    /// <summary>
    /// Maps row ids to rows.
    /// </summary>
    [NotNull]
    private readonly Dictionary<RowId, BcfRow> _rowRegister;

    /// <summary>
    /// Gets the row with the specified row id.
    /// </summary>
    /// <param name="rowId"> The row id. </param>
    /// <returns>
    /// The row with the specified row id.
    /// </returns>
    [NotNull]
    public BcfRow GetRowFromId(int rowId)
    {
      // Only negative ids are ever produced by CreateNewRowId, so zero and positive values are
      // rejected before the register is consulted. An unknown negative id still throws
      // KeyNotFoundException from the dictionary indexer.
      if (rowId > -1)
      {
        throw new KeyNotFoundException();
      }

      return _rowRegister[RowId.FromInt32Unchecked(rowId)];
    }

    /// <summary>
    /// Tries to get the row with the specified row id. Returns null if the row id is null or no matching row can be found.
    /// </summary>
    /// <param name="rowId"> The row id. </param>
    /// <returns>
    /// The row with the specified row id or null.
    /// </returns>
    [ContractAnnotation("null=>null; notnull=>canbenull")]
    public BcfRow TryGetRowFromId(int? rowId)
    {
      if (rowId == null)
      {
        return null;
      }

      // Non-negative ids can never be registered; returning null here matches the not-found
      // result.
      if (rowId.Value > -1)
      {
        return null;
      }

      BcfRow rv;
      if (_rowRegister.TryGetValue(RowId.FromInt32Unchecked(rowId.Value), out rv))
      {
        return rv;
      }

      return null;
    }

    /// <summary>
    /// Tries to get the row with the specified row id. 
    /// </summary>
    /// <param name="rowId">The row id</param>
    /// <param name="row">When this method returns, contains the row associated with the specified row id, if the row id is found; otherwise, null. This parameter is passed uninitialized.</param>
    /// <returns>True if the row id is found, in which case the matching row is written to the out parameter. If rowId is null or no matching row id is found this return false.</returns>
    [ContractAnnotation("rowId:null => false,row:null;false <= row:null;true <= row:notnull", true)]
    public bool TryGetRowFromId(int? rowId, out BcfRow row)
    {
      // The out parameter is assigned null on every failing path, including when TryGetValue has
      // already written to it.
      if (rowId == null || rowId.Value > -1 || !_rowRegister.TryGetValue(RowId.FromInt32Unchecked(rowId.Value), out row))
      {
        row = null;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Unlike the public overloads, this takes a RowId directly and does no sign check.
    /// </summary>
    [CanBeNull]
    internal BcfRow TryGetRowFromId(RowId rowId)
    {
      BcfRow rv;
      if (_rowRegister.TryGetValue(rowId, out rv))
      {
        return rv;
      }

      return null;
    }

    #endregion

    /// <summary>
    /// Gets the data set this table belongs to.
    /// </summary>
    [NotNull]
    public BcfDataSet DataSet { get; }

    /// <summary>
    /// Gets the name of the table.
    /// </summary>
    [NotNull]
    public string Name { get; }

    /// <summary>
    /// Creates and returns a new row.
    /// </summary>
    /// <param name="initializeDefaultValues">Specifies whether default values or sequence items should be used to initialize the properties' value. Leave this true unless you know what you are doing. (Macro compile for example)</param>
    [NotNull]
    public BcfRow CreateNewRow(bool initializeDefaultValues = true)
    {
      return CreateRowInternal(new BcfRowBuilder(this, null, null, CreateNewRowId(), initializeDefaultValues));
    }

    /// <summary>
    /// Creates a new row and adds it to this table.
    /// </summary>
    [NotNull]
    public BcfRow AddNewRow()
    {
      var row = CreateRowInternal(new BcfRowBuilder(this, null, null, CreateNewRowId(), true));

      row.AddToTableInternal();

      return row;
    }

    /// <summary>
    /// Call this after the sequence setup of columns changes, so HasSequenceColumns is evaluated
    /// again.
    /// </summary>
    internal void ResetHasSequenceColumnEvalueated()
    {
      SetFlag(false, SequenceColumnsEvaluatedMask);
    }

    /// <summary>
    /// Creates a new row and loads it with the specified values. If the table has a primary key, the primary key values may be used to find an existing row.
    /// </summary>
    /// <param name="values">The values to load.</param>
    /// <param name="update">Whether to use the primary key values to find and update an existing row.</param>
    [NotNull]
    public BcfRow Load([CanBeNull] IDictionary<string, object> values, bool update = true)
    {
      // The lookup is attempted only when every primary key column is present in values; otherwise
      // a new row is always created, even if a matching row exists.
      if (update && PrimaryKey != null && values != null && PrimaryKey.Columns.All(c => values.ContainsKey(c.Name)))
      {
        var primaryKeyValues = PrimaryKey.Columns.Select(c => values[c.Name]).ToArray();
        var targetRow = PrimaryKey.Find(primaryKeyValues);

        if (targetRow != null)
        {
          // When the dictionary holds only key values there is nothing left to write, so the found
          // row is returned untouched and no transaction is begun.
          if (values.Count == PrimaryKey.Columns.Count)
          {
            return targetRow;
          }

          // Primary key columns are dropped because they already match the found row. Sorting by
          // column index makes loads run in column order regardless of dictionary enumeration
          // order. A key not present in Columns fails here, before any cell is written.
          var columnsValueDictionary = values.Select(e => new KeyValuePair<BcfColumn, object>(Columns[e.Key], e.Value)).Where(e => !e.Key.IsPrimaryKeyColumn).OrderBy(e => e.Key.Index).ToArray();


          Util.ExecuteLoad(DataSet.BeginTransactionForLoadRowIfRequired(), () =>
          {
            foreach (var columnValue in columnsValueDictionary)
            {
              targetRow.Cells[columnValue.Key].LoadValueObject(columnValue.Value, DataSet.CurrentTransaction);
            }
          });
          return targetRow;
        }
      }

      // The new row is built with default and sequence initialization enabled, and values are
      // applied by the row builder.
      var row = CreateRowInternal(new BcfRowBuilder(this, values, null, CreateNewRowId(), true));

      row.AddToTableInternal();

      return row;
    }

    /// <summary>
    /// Creates a new row and loads it with the specifed values. If the table has a primary key, the primary key values may be used to find an existing row.
    /// </summary>
    /// <param name="values">The values to load.</param>
    /// <param name="update">Whether to use the primary key values to find and update an existing row.</param>
    [NotNull]
    public BcfRow Load([NotNull] object[] values, bool update = true)
    {
      if (values == null)
      {
        throw new ArgumentNullException("values");
      }

      // The array is positional, indexed by column Index, so its length must equal the number of
      // defined columns.
      if (values.Length != Columns.Defined.Count)
      {
        throw ExceptionBuilder.ValueArrayLengthMustEqualColumnCount();
      }

      if (update && PrimaryKey != null)
      {
        // Key values are read by column index because the array is positional.
        var primaryKeyValues = PrimaryKey.Columns.Select(c => values[c.Index]).ToArray();
        var targetRow = PrimaryKey.Find(primaryKeyValues);

        if (targetRow != null)
        {
          // Since the length already equals the defined column count, this holds only when every
          // defined column is a primary key column.
          if (values.Length == PrimaryKey.Columns.Count)
          {
            return targetRow;
          }

          Util.ExecuteLoad(DataSet.BeginTransactionForLoadRowIfRequired(), () =>
          {
            targetRow.LoadValuesUnchecked(values, DataSet.CurrentTransaction);
          });
          return targetRow;
        }
      }

      var rv = CreateRowInternal(new BcfRowBuilder(this, null, values, CreateNewRowId(), true));

      rv.AddToTableInternal();

      return rv;
    }

    /// <summary>
    /// Finds a row from this table adequate for the specified row according to the specified row comparison mode.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="rowComparisonMode"></param>
    /// <returns>
    /// An adequate row or null.
    /// </returns>
    [CanBeNull]
    public BcfRow TryFindAdequateRow([NotNull] BcfRow row, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey)
    {
      if (row == null)
      {
        throw new ArgumentNullException("row");
      }

      if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey)
      {
        // The public entry validates the key and its schema, which the internal method relies on.
        EnforcePrimaryKeyNotNull(this);
        EnforcePrimaryKeyColumnSchemaIsCompatible(this, row.Table);
      }

      return TryFindAdequateRowInternal(row, rowComparisonMode, -1);
    }

    [CanBeNull]
    internal BcfRow TryFindAdequateRowInternal([NotNull] BcfRow otherRow, BcfRowComparisonMode rowComparisonMode, int otherRowIndex)
    {
      switch (rowComparisonMode)
      {
        case BcfRowComparisonMode.PrimaryKey:
        {
          if (PrimaryKey == null)
          {
            throw new InvalidOperationException(String.Format("Table '{0}' has no primary key defined.", Name));
          }
          var pk = GetAdequatePrimaryKeyFromOtherRow(otherRow);

          // The key value is built from the other row's values under this table's key column
          // names, so the other table needs columns with those names.
          return PrimaryKey.KeyIndex.SelectSingleByValues(pk);
        }
        case BcfRowComparisonMode.RowIndex:
        {
          // -1 means the caller does not know the row's position. Looking it up with IndexOf costs
          // a scan of the other table.
          if (otherRowIndex == -1)
          {
            otherRowIndex = otherRow.Table.IndexOf(otherRow);
          }

          // A row whose index lies beyond this table's rows has no counterpart. For example, index
          // 5 against 5 rows returns null.
          if (otherRowIndex >= Rows.Count)
          {
            return null;
          }

          return this[otherRowIndex];
        }
        case BcfRowComparisonMode.RowId:
        {
          // Row ids are matched as raw values, so this is meaningful only when both tables share
          // an id space.
          return TryGetRowFromId(otherRow.RowIdInternal);
        }
        case BcfRowComparisonMode.Reference:
        {
          // Reference mode matches only the row itself, and only while it is valid in this same
          // table.
          if (this != otherRow.Table || otherRow.RowState != BcfRowState.Valid)
          {
            return null;
          }
          
          return otherRow;
        }
          default:
          throw new ArgumentOutOfRangeException("rowComparisonMode", rowComparisonMode, null);
      }
    }

    internal KeyValue GetAdequatePrimaryKeyFromOtherRow(BcfRow otherRow)
    {
      // The key values are read from the other row by column name, in this table's primary key
      // column order.
      return new KeyValue(PrimaryKey.KeyIndex.Columns, PrimaryKey.Columns.Select(c => otherRow[c.Name]).ToArray());
    }

    /// <summary>
    /// Load data from the specified row into this table. Specify how the attempted loads should handled depending on the contents of this table. If needed an adequate row is found from this table or a new is created. Either way the loading itself only occurs into the found or the created row.
    /// </summary>
    /// <param name="sourceRow">The row to load from.</param>
    /// <param name="mergeOption">The merge policy for adding/updating.</param>
    /// <param name="rowComparisonMode">The key which is used for comparing the rows.</param>
    /// <param name="columnPredicate">Specifies which columns to load from the source row. Pass null to load all columns.</param>
    /// <param name="pragmaticNull">When loading values of nullable columns, specify true to treat pragmatic null as DbNull.</param>
    /// <returns>The updated or added row depending on the adequate row selection and specified merge policy.</returns>
    public BcfRow Load([NotNull] BcfRow sourceRow, BcfRowMergeOption mergeOption = BcfRowMergeOption.Merge, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey, Func<BcfColumn, bool> columnPredicate = null, bool pragmaticNull = false)
    {
      if (sourceRow == null)
      {
        throw new ArgumentNullException("sourceRow");
      }

      return Load(new[] { sourceRow }, mergeOption, rowComparisonMode, columnPredicate, pragmaticNull).Values.FirstOrDefault();
    }

    /// <summary>
    /// Load data from the specified rows into this table. Specify how the attempted loads should handled depending on the contents of this table. If needed an adequate row is found from this table or a new is created, and then loading occurs into the row pairs.
    /// </summary>
    /// <param name="distinctSourceRows">The rows to load from. These rows must be distinct and originate from the same data set. Rows do not have to originate from the same table. If this enumerable is empty the operation is pointless and this method will return an empty dictionary.</param>
    /// <param name="mergeOption">The merge policy for adding/updating.</param>
    /// <param name="rowComparisonMode">The key which is used for comparing the rows.</param>
    /// <param name="columnPredicate">Specifies which columns to load from the source rows. Pass null to load all columns.</param>
    /// <param name="pragmaticNull">When loading values of nullable columns, specify true to treat pragmatic null as DbNull.</param>
    /// <returns>The source rows paired with updated or added row depending on the adequate row selection and specified merge policy.</returns>
    [NotNull]
    public ImmutableDictionary<BcfRow, BcfRow> Load([NotNull] IEnumerable<BcfRow> distinctSourceRows, BcfRowMergeOption mergeOption = BcfRowMergeOption.Merge, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey, Func<BcfColumn, bool> columnPredicate = null, bool pragmaticNull = false)
    {
      if (distinctSourceRows == null)
      {
        throw new ArgumentNullException("distinctSourceRows");
      }

          // The check is made up front so that no transaction is begun when the primary key
          // comparison cannot work.
          if (mergeOption.RequiresRowComparision() && rowComparisonMode == BcfRowComparisonMode.PrimaryKey && PrimaryKey == null)
          {
            throw new ArgumentException("No primary key defined; cannot find adequate rows.", "mergeOption");
          }

          // Rows are grouped by their table using reference identity, so each group shares one
          // source column set and one set of column lists.
          var sourceRowsByTables = distinctSourceRows.ToLookup(r => r.Table, ReferenceComparer<BcfTable>.Default);

          if (sourceRowsByTables.Count == 0)
          {
            return ImmutableDictionary<BcfRow, BcfRow>.Empty;
          }

          // Duplicates are checked per table group. A duplicate would load the same source twice
          // and overwrite its result entry.
          if (sourceRowsByTables.Any(grp => grp.Distinct().Count() != grp.Count()))
          {
            throw new ArgumentException("Specified source rows contains non-distinct items.", "distinctSourceRows");
          }

          IReadOnlyDictionary<BcfRow, BcfRow> result = null;

          // All groups load inside one load transaction when one is required, so a failure affects
          // the whole batch.
          Util.ExecuteLoad(DataSet.BeginTransactionForLoadRowIfRequired(), () =>
          {
            result = LoadRowsFromRowsInternal(mergeOption, rowComparisonMode, columnPredicate, sourceRowsByTables, pragmaticNull);
          });

          // ReSharper disable once AssignNullToNotNullAttribute
          return result.ToImmutableDictionary();
        }

    internal IReadOnlyDictionary<BcfRow, BcfRow> LoadRowsFromRowsInternal(BcfRowMergeOption mergeOption, BcfRowComparisonMode rowComparisonMode, [CanBeNull] Func<BcfColumn, bool> columnPredicate, ILookup<BcfTable, BcfRow> distinctSourceRowsByTables, bool pragmaticNull)
    {
      // A null predicate means all columns.
      if (columnPredicate == null)
        columnPredicate = c => true;

      // Keys compare by reference, so distinct row objects never collapse even if their equality
      // says otherwise.
      var result = new Dictionary<BcfRow, BcfRow>(ReferenceComparer<BcfRow>.Default);

      foreach (var tblGrp in distinctSourceRowsByTables)
      {
        var sourceColumnCollection = tblGrp.Key.Columns.Defined;

        BcfColumn[] targetApplicableColumns = null; // This array will contain all applicable columns, specifically all columns that exist in the source table, with the key columns first in no specific order.
        ILookup<bool, BcfColumn> columnsLookUp = null; // For all other rows than the first row in a group this array is used, since this array will be containing the applicable columns that can be directly be assigned default values. If the source column collection is different for all rows this will be of marginal effect on performance.

        bool rowComparisonNullCheckMade = false;

        foreach (BcfRow sourceRow in tblGrp)
        {
          BcfRow targetRow = null;

          if (mergeOption.RequiresRowComparision())
          {
            // The primary key check runs once per source table group and only when a comparison is
            // actually needed.
            if (!rowComparisonNullCheckMade && rowComparisonMode == BcfRowComparisonMode.PrimaryKey)
            {
              EnforcePrimaryKeyNotNull(this);
              EnforcePrimaryKeyColumnSchemaIsCompatible(this, sourceRow.Table);

              rowComparisonNullCheckMade = true;
            }

            targetRow = TryFindAdequateRowInternal(sourceRow, rowComparisonMode, -1);

            // A row that is found but where the merge option lacks Update is neither updated nor
            // added, and is left out of the result.
            if (targetRow != null && (mergeOption & BcfRowMergeOption.Update) != 0)
            {
              if (targetApplicableColumns == null)
              {
                // Computed lazily once per group and only if some row is updated. Only target
                // columns whose name exists in the source table and that pass the predicate are
                // loaded.
                targetApplicableColumns = Columns.Defined.Where(c => sourceColumnCollection.Contains(c.Name) && columnPredicate(c)).ToArray();
              }

              targetRow.LoadDataInternal(sourceRow, targetApplicableColumns, pragmaticNull);

              result[sourceRow] = targetRow;
            }
          }

          // The add path runs when no comparison was done or no adequate row was found.
          if (mergeOption.AllowOrPreferAdd() && targetRow == null)
          {
            if (columnsLookUp == null)
            {
              // The lookup splits all defined columns into those to copy (true) and those to fill
              // from sequence or default (false). It is built once per group.
              columnsLookUp = Columns.Defined.ToLookup(c => sourceColumnCollection.Contains(c.Name) && columnPredicate(c));
            }

            result[sourceRow] = AddNewRowFromRowInternal(sourceRow, columnsLookUp, pragmaticNull);
          }
        }
      }

      return result;
    }

    private BcfRow AddNewRowFromRowInternal(BcfRow sourceRow, ILookup<bool, BcfColumn> columns, bool pragmaticNull)
    {
      // Default initialization is switched off here because every column is set below, either from
      // the source row or from its sequence or default.
      var targetRow = CreateRowInternal(new BcfRowBuilder(this, null, null, CreateNewRowId(), false));

      // Rows from the same table go through CheapCopy; rows from another table are loaded cell by
      // cell, matched by column name.
      if (sourceRow.Table == this)
      {
        foreach (var c in columns[true])
        {
          c.CheapCopy(sourceRow, targetRow);
        }
      }
      else
      {
        foreach (var c in columns[true])
        {
          targetRow.Cells.GetUnchecked(c).Load(sourceRow.GetCell(c.Name), pragmaticNull);
        }
      }

      // Columns excluded by the predicate or absent from the source get their sequence or default
      // value, so the row is fully initialized before it joins the table.
      foreach (var c in columns[false])
      {
        targetRow.Cells.GetUnchecked(c).SetNextFromSequenceOrDefaultValue();
      }

      // The row is added only after all cells are set, so it never appears in the table
      // half-filled.
      targetRow.AddToTableInternal();

      return targetRow;
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    [DebuggerStepThrough]
    public override string ToString()
    {
      return Name;
    }

    /// <summary>
    /// Only unique indexes are checked. Suspect hashes are reset after each index passes, so a
    /// later call sees only new suspects. A throw leaves later indexes unreset.
    /// </summary>
    internal void EnforceUniqueConstraints()
    {
      foreach (var i in KeyIndexes.Where(i => i.Unique))
      {
        if (i.HasSuspectHashes())
        {
          throw new BcfUniqueKeyConstraintException(Sr.ExMsgUniqueKeyConstraint(i.Columns), Name, new ReadOnlyCollection<string>(i.Columns.Select(c => c.Name).ToArray<string>()));
        }

        i.ResetSuspectHashes();
      }
    }

    #region Clear methods

    /// <summary>
    /// Clearing also restarts row ids and column sequences, so later rows may reuse ids and
    /// sequence values.
    /// </summary>
    internal void ClearInternal()
    {
      Rows.ClearInternal();
      _rowRegister.Clear();
      KeyIndexes.ClearIndexes();

      RowIdSequence = RowId.UninitializedValue;
      _rowIdSequenceOverflow = false;

      ResetSequences();
    }

    private void ResetSequences()
    {
      foreach (var c in Columns)
      {
        c.ResetSequence();
      }
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets the collection of columns this table has.
    /// </summary>
    [NotNull]
    public BcfColumnCollection Columns
    {
      [DebuggerStepThrough]
      get { return _columns; }
    }

    /// <summary>
    /// Gets a collection that contains all rows in the table. Only modifications from within the collection are allowed using methods defined in BcfRowCollection. Modifications acquired through the returned immutable list will throw exceptions.
    /// </summary>
    [NotNull]
    public BcfTableRowCollection Rows { get; }

    [NotNull]
    private BcfRelationCollection _toChildRelations;

    internal void SetToChildRelations(BcfRelationCollection toChildRelations)
    {
      _toChildRelations = toChildRelations;
    }

    /// <summary>
    /// Gets the one-to-many relations this table is the parent table in.
    /// </summary>
    [NotNull]
    public BcfRelationCollection ToChildRelations
    {
      get { return _toChildRelations; }
    }

    [NotNull]
    private BcfRelationCollection _toParentRelations;

    internal void SetToParentRelations(BcfRelationCollection toParentRelations)
    {
      _toParentRelations = toParentRelations;
    }

    /// <summary>
    /// Gets the one-to-many relations this table is the child table in.
    /// </summary>
    [NotNull]
    public BcfRelationCollection ToParentRelations
    {
      get { return _toParentRelations; }
    }

    /// <summary>
    /// Gets the primary key of this table or null if none is defined.
    /// </summary>
    [CanBeNull]
    public BcfPrimaryKey PrimaryKey { get; }

    internal int[] PlanBucketIndexTemplate { get; private set; }

    [CanBeNull]
    internal short[] CleanupColumns { get; }

    // The array of computed columns belonging to this table
    [CanBeNull]
    internal short[] ComputedColumns { get; private set; }

    [CanBeNull]
    internal short[] SequenceColumns
    {
      get { return HasSequenceColumns ? _sequenceColumns : null; }
    }

    // Gets the array of value constrained columns belonging to this table
    private short[] _valueConstraintColumns;

    [CanBeNull]
    internal short[] ValueConstraintColumns
    {
      get
      {
        if (!GetFlag(ValueConstraintsEvaluatedMask))
        {
          // This list covers columns that need a check: reference or nullable-struct columns that
          // disallow null, and columns with an explicit value constraint. It is evaluated once and
          // never reset.
          _valueConstraintColumns = Columns.Defined.Where(c => (!c.ValueTypeIsNotNullableStruct && !c.AllowNull) || c.HasValueConstraint).Select(c => c.Index).ToArrayOrNull();
          SetFlag(true, ValueConstraintsEvaluatedMask);
        }

        return _valueConstraintColumns;
      }
    }

    /// <summary>
    /// Gets the table's index in the data set's table collection.
    /// </summary>
    public short Index { get; }

    /// <summary>
    /// Gets the key indexes of this table.
    /// </summary>
    [NotNull]
    internal KeyIndexCollection KeyIndexes { get; }

    /// <summary>
    /// Gets the rules this table has.
    /// </summary>
    [NotNull]
    public BcfRuleCollection Rules { get; }

    #endregion

    #region RowId

    private RowId RowIdSequence;
    private bool _rowIdSequenceOverflow;

    internal RowId CreateNewRowId()
    {
      if (RowIdSequence == RowId.MinValue)
      {
        _rowIdSequenceOverflow = true;
      }

      // Row ids count downward from RowId.UninitializedValue, so live ids are negative. Once the
      // sequence has reached RowId.MinValue the flag stays set until ClearInternal, and from then
      // on each new id is checked against the register.
      RowIdSequence--;

      if (_rowIdSequenceOverflow)
      {
        // After the sequence has reached its minimum, ids may land on values still held by
        // registered rows. Skipping them keeps Register's Dictionary.Add from throwing on a
        // duplicate key.
        while (_rowRegister.ContainsKey(RowIdSequence))
        {
          RowIdSequence--;
        }
      }

      return RowIdSequence;
    }

    internal void AdjustRowIdSequence(RowId rowId)
    {
      // Ids are negative, so the smaller number is the newer one. Moving the sequence down to an
      // externally supplied id keeps CreateNewRowId from later handing out that id or any id
      // between.
      if ((int)RowIdSequence > (int)rowId) // Remember we use negative numbers
      {
        RowIdSequence = rowId;
      }
    }

    #endregion

    internal void Register(BcfRow row)
    {
      // Dictionary.Add throws if the id is already registered.
      _rowRegister.Add(row.RowIdInternal, row);
    }

    internal void Unregister(RowId rowId)
    {
      _rowRegister.Remove(rowId);
    }

    internal void ValidateColumnArgument(BcfColumn column)
    {
      if (column == null)
      {
        throw new ArgumentNullException("column");
      }

      if (column.Table != this)
      {
        throw new ArgumentException(Sr.ColumnNotInTable(), "column");
      }
    }

    [NotNull]
    internal BcfColumn ValidateColumnNameArgument(string columnName)
    {
      if (columnName == null)
      {
        throw new ArgumentNullException("columnName");
      }

      BcfColumn rv;

      if (!Columns.TryGetColumn(columnName, out rv))
      {
        throw new ArgumentException(Sr.ColumnNameNotFound(columnName), "columnName");
      }

      return rv;
    }

    internal void ValidateParentRelationArgument(BcfRelation parentRelation)
    {
      if (parentRelation == null)
      {
        throw new ArgumentNullException("parentRelation");
      }

      if (parentRelation.ChildTable != this)
      {
        throw new ArgumentException(Sr.RelationIsNotParentRelation(), "parentRelation");
      }
    }

    [NotNull]
    internal BcfRelation ValidateParentRelationNameArgument(string parentRelationName)
    {
      if (parentRelationName == null)
      {
        throw new ArgumentNullException("parentRelationName");
      }

      BcfRelation r;
      if (!ToParentRelations.TryGetRelation(parentRelationName, out r))
      {
        throw new ArgumentException(Sr.RelationNameNotFoundInParentRelations(parentRelationName), "parentRelationName");
      }

      return r;
    }

    internal void ValidateChildRelationArgument(BcfRelation childRelation)
    {
      if (childRelation == null)
      {
        throw new ArgumentNullException("childRelation");
      }

      if (childRelation.ParentTable != this)
      {
        throw new ArgumentException(Sr.RelationIsNotChildRelation(), "childRelation");
      }
    }

    internal BcfRelation ValidateChildRelationNameArgument(string childRelationName)
    {
      if (childRelationName == null)
      {
        throw new ArgumentNullException("childRelationName");
      }

      BcfRelation r;
      if (!ToChildRelations.TryGetRelation(childRelationName, out r))
      {
        throw new ArgumentException(Sr.RelationNameNotFoundInChildRelations(childRelationName), "childRelationName");
      }

      return r;
    }

    internal void AcceptSequenceItems(BcfRow row)
    {
      if (HasSequenceColumns)
      {
        // Each sequence column accepts the row's sequence item in column order.
        for (int i = 0; i < SequenceColumns.Length; i++)
        {
          Columns[SequenceColumns[i]].AcceptSequence(row);
        }
      }
    }

    internal void InitComputedColumnsArray()
    {
      // Null when no column has a function, so HasComputedColumns reflects it.
      ComputedColumns = Columns.Where(c => c.HasFunction).Select(c => c.Index).ToArrayOrNull();
    }

    /// <summary>
    /// Gets a row from its index in the row collection.
    /// </summary>
    /// <param name="index"> The index. </param>
    /// <returns>The row.</returns>
    [NotNull]
    public BcfRow this[int index]
    {
      get { return Rows.Immutable[index]; }
    }

    /// <summary>
    /// Gets the index of the specified row in the table's row collection.
    /// </summary>
    public int IndexOf(BcfRow row)
    {
      return Rows.Immutable.IndexOf(row);
    }

    /// <summary>
    /// Iterates over the table's rows.
    /// </summary>
    public BcfListEnumerator<BcfRow> GetEnumerator()
    {
      return Rows.GetEnumerator();
    }

    /// <summary>
    /// Compares this table with the specified table and returns the differences.
    /// </summary>
    /// <param name="otherTable">The other table to compare to.</param>
    /// <param name="columnPredicate">The predicate that specifies which columns to compare. The comparison is always limited to columns defined in this table.</param>
    /// <param name="valueComparisonMode">Whether to compare values or value strings.</param>
    /// <param name="format">If value string comparison mode is selected this specifies whether to use formatted strings (otherwise unformatted strings) for comparison.</param>
    /// <param name="pragmaticNull">Whether to treat pragmatic null as DbNull for comparison.</param>
    /// <param name="rowComparisonMode">The method by which rows are used to identify rows across tables.</param>
    /// <param name="childRowsComparisonMode">The method by which child rows are compared between rows.</param>
    /// <param name="relationPredicate">The predicate that specifies relations to include. Default is all child and parent relations.</param>
    /// <returns>The change set.</returns>
    [NotNull]
    public BcfChangeSet Diff([NotNull] BcfTable otherTable, Func<BcfColumn, bool> columnPredicate = null, BcfValueComparisonMode valueComparisonMode = BcfValueComparisonMode.Value, bool format = true, bool pragmaticNull = false, BcfRowComparisonMode rowComparisonMode = BcfRowComparisonMode.PrimaryKey, BcfChildRowsComparisonMode childRowsComparisonMode = BcfChildRowsComparisonMode.SequenceEquals, Func<BcfRelation, bool> relationPredicate = null)
    {
      if (otherTable == null)
      {
        throw new ArgumentNullException("otherTable");
      }

      return DiffInternal(otherTable, columnPredicate, valueComparisonMode, format, pragmaticNull, rowComparisonMode, childRowsComparisonMode, relationPredicate);
    }

    internal void EnforcePrimaryKeyDefinitionForDiff(BcfTable otherTable, IEnumerable<BcfTable> tables)
    {      

      EnforcePrimaryKeyNotNull(this);
      EnforcePrimaryKeyColumnSchemaIsCompatible(this, otherTable);

      foreach (var relatedTable in tables)
      {
        EnforcePrimaryKeyNotNull(relatedTable);
        // The related table in the other data set is looked up by name.
        EnforcePrimaryKeyColumnSchemaIsCompatible(relatedTable, otherTable.DataSet.Tables[relatedTable.Name]);
      }
    }

    internal static void EnforcePrimaryKeyColumnSchemaIsCompatible(BcfTable table, BcfTable otherTable)
    {
      var otherColumns = otherTable.Columns.Defined;

      // Assumes PrimaryKey is not null; callers run EnforcePrimaryKeyNotNull first.
      foreach (var column in table.PrimaryKey.Columns)
      {
        BcfColumn c;
        if (!otherColumns.TryGetColumn(column.Name, out c))
        {
          throw new ArgumentException($"Column required for primary key match is missing in other table ([{otherTable.Name}][{column.Name}]).");
        }

        // Column types must be the same, not just assignable, for key values to match across
        // tables.
        if (column.DataType != c.DataType)
        {
          throw new ArgumentException($"Incompatible data column types. Table: '{table.Name}'; column: '{column.Name}'; key column datatype:'{column.DataType}'; corresponding column datatype: '{c.DataType}'.");
        }
      }
    }

    internal static void EnforcePrimaryKeyNotNull(BcfTable table)
    {
      if (table.PrimaryKey == null)
      {
        throw new InvalidOperationException($"Table: '{table.Name}' requires a primary key to use this operation.");
      }
    }

    internal BcfChangeSet DiffInternal(BcfTable otherTable, Func<BcfColumn, bool> columnPredicate, BcfValueComparisonMode valueComparisonMode, bool format, bool pragmaticNull, BcfRowComparisonMode rowComparisonMode, BcfChildRowsComparisonMode childRowsComparisonMode, Func<BcfRelation, bool> relationPredicate)
    {
      // Rows start in these sets and are removed when paired. What remains is the rows found in
      // only one of the two tables.
      HashSet<BcfRow> table1UniqueRows = Util.ToHashSet(otherTable.Rows);
      HashSet<BcfRow> table2UniqueRows = Util.ToHashSet(Rows);
      var diffCellPairs = new List<BcfCell>();
      var diffParentRelationPairs = new List<BcfParentRelationCell>();
      var diffChildRelationPairs = new List<BcfChildRelationCell>();

      // Only columns defined in both tables by name are compared, and the predicate can narrow
      // them further.
      IEnumerable<BcfColumn> columns = this == otherTable ? Columns.Defined : Columns.Defined.Where(c => otherTable.Columns.Defined.Contains(c.Name));

      if (columnPredicate != null)
      {
        columns = columns.Where(columnPredicate);
      }

      var columnsArray = columns.ToArray();

      // A parent relation takes part only if the other table has a relation of the same name
      // pointing to a parent table of the same name.
      IEnumerable<BcfRelation> parentRelations = this == otherTable ? ToParentRelations : ToParentRelations.Where(r =>
      {
        BcfRelation r2;
        return otherTable.ToParentRelations.TryGetRelation(r.Name, out r2) && r.ParentTable.Name == r2.ParentTable.Name;
      });

      if (relationPredicate != null)
      {
        parentRelations = parentRelations.Where(relationPredicate);
      }

      var sourceParentRelationsArray = parentRelations.ToArray();

      IEnumerable<BcfRelation> childRelations = this == otherTable ? ToChildRelations : ToChildRelations.Where(r =>
      {
        BcfRelation r2;
        return otherTable.ToChildRelations.TryGetRelation(r.Name, out r2) && r.ChildTable.Name == r2.ChildTable.Name;
      });
      if (relationPredicate != null)
      {
        childRelations = childRelations.Where(relationPredicate);
      }

      var sourceChildRelationsArray = childRelations.ToArray();

      if (rowComparisonMode == BcfRowComparisonMode.PrimaryKey)
      {
        // Every table reached through the included relations must also have a compatible primary
        // key, since related rows are matched by key too.
        EnforcePrimaryKeyDefinitionForDiff(otherTable, sourceParentRelationsArray.Select(r => r.ParentTable).Concat(sourceChildRelationsArray.Select(r => r.ChildTable)));
      }

      // Starts at -1 so the first increment gives index 0. The index is passed on so that RowIndex
      // mode does not need IndexOf for every row.
      int otherRowIndex = -1;
      // Loop over the rows of the other table, remembering each row's index in that table
      foreach (var row in otherTable)
      {
        ++otherRowIndex;

        var targetRow = TryFindAdequateRowInternal(row, rowComparisonMode, otherRowIndex);

        if (targetRow != null)
        {
          table1UniqueRows.Remove(row);
          table2UniqueRows.Remove(targetRow);
                  
          if (columnsArray.Length != 0)
          {
            diffCellPairs.AddRange(targetRow.DiffCellsInternal(row, columnsArray, valueComparisonMode, format, pragmaticNull));
          }

          if (sourceParentRelationsArray.Length != 0)
          {
            diffParentRelationPairs.AddRange(targetRow.DiffParentRelationCellsInternal(row, rowComparisonMode, sourceParentRelationsArray));
          }

          if (sourceChildRelationsArray.Length != 0)
          {
            diffChildRelationPairs.AddRange(targetRow.DiffChildRelationCellsInternal(row, rowComparisonMode, childRowsComparisonMode, sourceChildRelationsArray));
          }
        }
      }

      // This table's unpaired rows are passed first and the other table's second.
      return new BcfChangeSet(table2UniqueRows.ToImmutableHashSet(ReferenceComparer<BcfRow>.Default), table1UniqueRows.ToImmutableHashSet(ReferenceComparer<BcfRow>.Default), diffCellPairs.ToImmutableHashSet(ReferenceComparer<BcfCell>.Default), diffParentRelationPairs.ToImmutableHashSet(ReferenceComparer<BcfParentRelationCell>.Default), diffChildRelationPairs.ToImmutableHashSet(ReferenceComparer<BcfChildRelationCell>.Default));
    }

    /// <summary>
    /// Deletes all rows in this table.
    /// </summary>
    public void Clear()
    {
      // Goes through row deletion rather than ClearInternal, so rows are deleted through
      // BcfRow.DeleteRows rather than dropped with a reset of ids and sequences.
      BcfRow.DeleteRows(Rows.Immutable);
    }

    [ExcludeFromCodeCoverage]
    private class DebuggerProxy
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      readonly BcfTable _table;

      public DebuggerProxy(BcfTable table)
      {
        _table = table;
      }

      public BcfReadOnlyArrayList<BcfRow> Rows
      {
        get { return _table.Rows.Immutable; }
      }

      public BcfColumnCollection Columns
      {
        get { return _table.Columns; }
      }

      public BcfRuleCollection Rules
      {
        get { return _table.Rules; }
      }

      public BcfRelationCollection ToParentRelations
      {
        get { return _table.ToParentRelations; }
      }

      public BcfRelationCollection ToChildRelations
      {
        get { return _table.ToChildRelations; }
      }

      public BcfPrimaryKey PrimaryKey
      {
        get { return _table.PrimaryKey; }
      }

      public BcfDataSet DataSet
      {
        get { return _table.DataSet; }
      }

      public string AsHtmlTable
      {
        get { return HtmlTableRenderer.ToPage(_table.Rows, _table, String.Format("Table: {0}", _table.Name)); }
      }
    }

    #region visitor

    /// <summary>
    /// Tables with options are visited by the visitor's VisitTable; others are not visited.
    /// </summary>
    internal virtual void Accept(BcfDataSetVisitorBase visitor)
    {
    }

    internal virtual TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg)
    {
      return default(TResult);
    }

    #endregion
  }
}
