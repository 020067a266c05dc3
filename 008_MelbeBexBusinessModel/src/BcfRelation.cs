/*
 * Links a parent table to a child table within a data set. It holds the key columns on both sides,
 * the delete and update rules and the cardinality settings. The first constructor builds the
 * relation from setup data and gets its positions in the parent table's child-relation list and
 * the child table's parent-relation list from the register. The second copies an existing relation
 * into another data set, matching tables by index and columns by name. When there are key columns,
 * both constructors reuse or create a KeyIndex on each side, and the Find methods query those
 * indexes. Row changes trigger invalidation through reverse trees that MergeRelationSteps builds,
 * unless the transaction has observation disabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  [PublicAPI]
  [DebuggerDisplay("{Name} [Parent:{ParentTable.Name} Child: {ChildTable.Name}] {ParentKeyColumns.Count} key columns")]
  public abstract class BcfRelation
  {
    #region Logic

    /// <summary>
    /// Both trees stay null until MergeRelationSteps finds steps for this relation, and while null
    /// the matching Invalidate method does nothing.
    /// </summary>
    private ReverseRelationStep _childReverseTree;
    private ReverseRelationStep _parentReverseTree;

    public abstract object GetOptions();
    public abstract void SetOptions(object options);

    #endregion
    #region ~

    internal BcfRelation(BcfDataSet dataSet, [NotNull] BcfRelationSetup relationSetup, short index,
      RelationRegister relationRegister)
    {
      DataSet = dataSet;
      Name = relationSetup.Name;
      Index = index;
      ParentTable = dataSet.Tables[relationSetup.ParentTable];
      ChildTable = dataSet.Tables[relationSetup.ChildTable];
      // Without parent key columns the shared Empty list is used, which makes HasKeyColumns false
      // and skips all key-index setup below.
      ParentKeyColumns = relationSetup.HasParentKeyColumns
        ? relationSetup.ParentKeyColumns.Select(name => ParentTable.Columns.Defined[name]).ToReadOnlyArrayList()
        : BcfReadOnlyArrayList<BcfColumn>.Empty;
      // The returned position is what ChildRelationId pairs with the parent table's index.
      ToChildRelationIndex = relationRegister.AddParent(ParentTable, this);
      ChildKeyColumns = relationSetup.HasChildKeyColumns
        ? relationSetup.ChildKeyColumns.Select(name => ChildTable.Columns.Defined[name]).ToReadOnlyArrayList()
        : BcfReadOnlyArrayList<BcfColumn>.Empty;
      ToParentRelationIndex = relationRegister.AddChild(ChildTable, this);


      DeleteRule = relationSetup.DeleteRule;
      UpdateRule = relationSetup.UpdateRule;
      ChildEndMaxConstraint = relationSetup.ChildEndMaxConstraint;
      ChildEndMinConstraint = relationSetup.ChildEndMinConstraint;
      HasParentEndNotNullConstraint = relationSetup.HasParentEndNotNullConstraint;

      // An index the table already has for these columns is reused, so a relation keyed on the
      // primary-key columns shares that index instead of adding a second one.
      if (HasKeyColumns)
      {
        if (ParentTable.KeyIndexes.HasIndex(ParentKeyColumns))
        {
          ParentKeyIndex = ParentTable.KeyIndexes.GetIndex(ParentKeyColumns);
        }
        else
        {
          ParentKeyIndex = new KeyIndex(ParentKeyColumns.InnerArray);
          ParentTable.KeyIndexes.AddIndex(ParentKeyIndex);
        }
        // Applies Unique to whichever index is now registered, so a reused index that was not
        // unique becomes unique from here on.
        ParentTable.KeyIndexes.GetIndex(ParentKeyColumns).Unique = true;

        // The child-side index is not marked unique here, so one key value can map to several
        // child rows, and FindChildRows returns them all.
        if (ChildTable.KeyIndexes.HasIndex(ChildKeyColumns))
        {
          ChildKeyIndex = ChildTable.KeyIndexes.GetIndex(ChildKeyColumns);
        }
        else
        {
          ChildKeyIndex = new KeyIndex(ChildKeyColumns.InnerArray);
          ChildTable.KeyIndexes.AddIndex(ChildKeyIndex);
        }
      }
    }

    /// <summary>
    /// Copies onto dataSet. Tables are resolved by the original's table indexes and columns by name
    /// through Columns, and the relation indexes are copied as they are, without a register, so the
    /// target tables must have matching indexes, column names and relation order.
    /// </summary>
    internal BcfRelation(BcfDataSet dataSet, [NotNull] BcfRelation originalRelation)
    {
      DataSet = dataSet;
      Name = originalRelation.Name;
      Index = originalRelation.Index;
      ParentTable = dataSet.Tables[originalRelation.ParentTable.Index];
      ChildTable = dataSet.Tables[originalRelation.ChildTable.Index];
      ParentKeyColumns = originalRelation.ParentKeyColumns.Any()
        ? originalRelation.ParentKeyColumns.Select(c => ParentTable.Columns[c.Name]).ToReadOnlyArrayList()
        : BcfReadOnlyArrayList<BcfColumn>.Empty;
      ToChildRelationIndex = originalRelation.ToChildRelationIndex;
      ChildKeyColumns = originalRelation.ChildKeyColumns.Any()
        ? originalRelation.ChildKeyColumns.Select(c => ChildTable.Columns[c.Name]).ToReadOnlyArrayList()
        : BcfReadOnlyArrayList<BcfColumn>.Empty;
      ToParentRelationIndex = originalRelation.ToParentRelationIndex;


      DeleteRule = originalRelation.DeleteRule;
      UpdateRule = originalRelation.UpdateRule;
      ChildEndMaxConstraint = originalRelation.ChildEndMaxConstraint;
      ChildEndMinConstraint = originalRelation.ChildEndMinConstraint;
      HasParentEndNotNullConstraint = originalRelation.HasParentEndNotNullConstraint;

      // Repeats the key-index setup of the first constructor against the target data set's tables.
      if (HasKeyColumns)
      {
        if (ParentTable.KeyIndexes.HasIndex(ParentKeyColumns))
        {
          ParentKeyIndex = ParentTable.KeyIndexes.GetIndex(ParentKeyColumns);
        }
        else
        {
          ParentKeyIndex = new KeyIndex(ParentKeyColumns.InnerArray);
          ParentTable.KeyIndexes.AddIndex(ParentKeyIndex);
        }
        ParentTable.KeyIndexes.GetIndex(ParentKeyColumns).Unique = true;

        if (ChildTable.KeyIndexes.HasIndex(ChildKeyColumns))
        {
          ChildKeyIndex = ChildTable.KeyIndexes.GetIndex(ChildKeyColumns);
        }
        else
        {
          ChildKeyIndex = new KeyIndex(ChildKeyColumns.InnerArray);
          ChildTable.KeyIndexes.AddIndex(ChildKeyIndex);
        }
      }
    }

    #endregion
    #region Schema

    [NotNull]
    public BcfDataSet DataSet { get; }

    [NotNull]
    public BcfTable ParentTable { get; }

    public short Index { get; }

    public short ToChildRelationIndex { get; }

    public BcfChildRelationId ChildRelationId => new BcfChildRelationId(ParentTable.Index, ToChildRelationIndex);

    [NotNull]
    public BcfTable ChildTable { get; }

    public short ToParentRelationIndex { get; }

    public BcfParentRelationId ParentRelationId => new BcfParentRelationId(ChildTable.Index, ToParentRelationIndex);

    [NotNull]
    public BcfReadOnlyArrayList<BcfColumn> ParentKeyColumns { get; }

    [NotNull]
    public BcfReadOnlyArrayList<BcfColumn> ChildKeyColumns { get; }

    public BcfRelationRule DeleteRule { get; set; }

    public BcfRelationRule UpdateRule { get; set; }

    [CanBeNull]
    internal KeyIndex ParentKeyIndex { get; }

    [CanBeNull]
    internal KeyIndex ChildKeyIndex { get; }

    [CanBeNull]
    public BcfRow FindParentRow([NotNull] params object[] keyValues)
    {
      if (ParentKeyIndex == null)
        throw new InvalidOperationException("No key-columns defined");
      if (keyValues == null)
        throw new ArgumentNullException(nameof(keyValues));
      if (keyValues.Length != ParentKeyColumns.Count)
        throw new ArgumentException("Key array length does not match key column count.", nameof(keyValues));

      return ParentKeyIndex.SelectSingleByValues(new KeyValue(ParentKeyIndex.Columns, keyValues));
    }

    [NotNull]
    public IEnumerable<BcfRow> FindParentRows([NotNull] params object[] keyValues)
    {
      if (ParentKeyIndex == null)
        throw new InvalidOperationException("No key-columns defined");
      if (keyValues == null)
        throw new ArgumentNullException(nameof(keyValues));
      if (keyValues.Length != ParentKeyColumns.Count)
        throw new ArgumentException("Key array length does not match key column count.", nameof(keyValues));

      return ParentKeyIndex.SelectByValues(new KeyValue(ParentKeyIndex.Columns, keyValues));
    }

    [NotNull]
    public IEnumerable<BcfRow> FindChildRows([NotNull] params object[] keyValues)
    {
      if (ChildKeyIndex == null)
        throw new InvalidOperationException("No key-columns defined");
      if (keyValues == null)
        throw new ArgumentNullException(nameof(keyValues));
      if (keyValues.Length != ChildKeyColumns.Count)
        throw new ArgumentException("Key array length does not match key column count.", nameof(keyValues));

      return ChildKeyIndex.SelectByValues(new KeyValue(ChildKeyIndex.Columns, keyValues));
    }

    [NotNull]
    public string Name { get; }

    public int ChildEndMaxConstraint { get; }

    public int ChildEndMinConstraint { get; }

    public bool HasParentEndNotNullConstraint { get; }

    /// <summary>
    /// Only the parent side is checked; both constructors fill the child-side index whenever this
    /// is true.
    /// </summary>
    public bool HasKeyColumns => ParentKeyColumns.Count != 0;

    #endregion
    #region Observation

    /// <summary>
    /// Walks the parent reverse tree in exclusive mode and passes the captured transaction to each
    /// step; it returns at once when the transaction has observation disabled.
    /// </summary>
    internal void InvalidateParentRelationSteps([NotNull] BcfRow row, BcfTransaction transaction)
    {
      if (transaction.ObservationDisabled2)
        return;

      _parentReverseTree?.VisitExclusive(row, (targetStep, r, tr) => targetStep.ObservedChanged(r, transaction),
        transaction);
    }

    /// <summary>
    /// Mirrors the parent case, but walks the child tree in inclusive mode and passes along the
    /// transaction the visit supplies.
    /// </summary>
    internal void InvalidateChildRelationSteps([NotNull] BcfRow row, BcfTransaction transaction)
    {
      if (transaction.ObservationDisabled2)
        return;

      _childReverseTree?.VisitInclusive(row, (targetStep, r, tr) => targetStep.ObservedChanged(r, tr), transaction);
    }

    #endregion
    #region Observer relation registration

    /// <summary>
    /// A tree is replaced only when the register has steps for this relation, so a side with no
    /// entries keeps its previous tree or stays null.
    /// </summary>
    internal void MergeRelationSteps(LinkRegister linkRegister)
    {
      LinkedList<RelationStepBase> parentSteps;
      if (linkRegister.ParentSteps.TryGetValue(this, out parentSteps))
        _parentReverseTree = AccessPathMerger.BuildReverseTree(parentSteps);

      LinkedList<RelationStepBase> childSteps;
      if (linkRegister.ChildSteps.TryGetValue(this, out childSteps))
        _childReverseTree = AccessPathMerger.BuildReverseTree(childSteps);
    }

    #endregion
    #region Values, validation

    [NotNull]
    internal IEnumerable<BcfCell> SelectChildCells([NotNull] BcfRow row)
    {
      return ChildKeyColumns.Select(c => row.Cells.GetUnchecked(c));
    }

    /// <summary>
    /// Checks in order: null, then a Valid row state, then membership in ChildTable.
    /// </summary>
    internal void ValidateChildRowArgument([NotNull] BcfRow row)
    {
      if (row == null)
        throw new ArgumentNullException(nameof(row));

      BcfRow.ValidateRowArgument(row.RowState, BcfRowState.Valid);

      if (row.Table != ChildTable)
        throw new ArgumentException(Sr.RowArgumentNotInChildTable(), nameof(row));
    }

    /// <summary>
    /// Checks a Valid row state first, then membership in ParentTable.
    /// </summary>
    internal void ValidateParentRowArgument(BcfRow row)
    {
      BcfRow.ValidateRowArgument(row.RowState, BcfRowState.Valid);

      if (row.Table != ParentTable)
        throw new ArgumentException(Sr.RowArgumentNotInParentTable(), nameof(row));
    }

    #endregion

    /// <summary>
    /// Subclasses dispatch to the visitor method for their own relation kind.
    /// </summary>
    internal abstract void Accept(BcfDataSetVisitorBase visitor);

    internal abstract TResult Accept<TResult, TArg>(BcfDataSetVisitorBase<TResult, TArg> visitor, TArg arg);
  }
}
