/*
 * Gives a row one parent-relation cell per entry in its table's ToParentRelations list, in that
 * list's order, so a relation's ToParentRelationIndex is also its cell's position here. FromRow is
 * the only way to create one. A table without parent relations shares a single empty instance
 * cached on the table, and every other row gets a fresh array of cells. Lookups by relation or by
 * name validate against the table and then read by position, while the TryGetCell overloads return
 * null or false instead of throwing. Discard passes on to each cell.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
  [PublicAPI]
  [DebuggerTypeProxy(typeof(DebuggerProxy))]
  [DebuggerDisplay("Count = {Count}")]
  public sealed class BcfParentRelationCellCollection : BcfReadOnlyArrayList<BcfParentRelationCell>
  {
    [NotNull]
    private readonly BcfTable _table;

    internal static BcfParentRelationCellCollection FromRow([NotNull] BcfRow owningRow)
    {
      // The empty instance is created on the first call and stored on the table, so every later
      // row of that table gets the same object.
      if (owningRow.Table.ToParentRelations.Count == 0)
      {
        return owningRow.Table.EmptyParentCollection
          ?? (owningRow.Table.EmptyParentCollection = new BcfParentRelationCellCollection(owningRow.Table));
      }

      return new BcfParentRelationCellCollection(owningRow);
    }

    /// <summary>
    /// The table is kept even when there are no cells, so name lookups on the shared empty instance
    /// still validate against the right table.
    /// </summary>
    private BcfParentRelationCellCollection([NotNull] BcfTable table) : base(EmptyArray<BcfParentRelationCell>.Value)
    {
      _table = table;
    }

    private BcfParentRelationCellCollection([NotNull] BcfRow owningRow) : base(CreateArray(owningRow))
    {
      _table = owningRow.Table;
    }

    /// <summary>
    /// Slot i holds the cell for relations[i]; with three parent relations the array has three
    /// cells, and a relation whose ToParentRelationIndex is 2 finds its cell in slot 2.
    /// </summary>
    private static BcfParentRelationCell[] CreateArray([NotNull] BcfRow owningRow)
    {
      var relations = owningRow.Table.ToParentRelations;
      var array = new BcfParentRelationCell[relations.Count];
      for (var i = 0; i < relations.Count; i++)
        array[i] = new BcfParentRelationCell(relations[i], owningRow);
      return array;
    }

    [NotNull]
    public BcfParentRelationCell this[[NotNull] BcfRelation parentRelation]
    {
      [DebuggerStepThrough]
      get
      {
        // Validation comes before indexing, so a relation that does not belong to this table fails
        // through the table's check and does not pick the cell at an unrelated position.
        _table.ValidateParentRelationArgument(parentRelation);
        return this[parentRelation.ToParentRelationIndex];
      }
    }

    [NotNull]
    public BcfParentRelationCell this[[NotNull] string parentRelationName]
    {
      [DebuggerStepThrough]
      get { return GetUnchecked(_table.ValidateParentRelationNameArgument(parentRelationName)); }
    }

    /// <summary>
    /// Performs no validation, so the caller must pass a relation from this table's
    /// ToParentRelations; any other relation reads whatever cell sits at its index, or the lookup
    /// fails out of range.
    /// </summary>
    internal BcfParentRelationCell GetUnchecked(BcfRelation parentRelation)
    {
      return this[parentRelation.ToParentRelationIndex];
    }

    internal void Discard()
    {
      for (var i = 0; i < Count; i++)
        this[i].Discard();
    }

    [CanBeNull]
    [ContractAnnotation("null=>null; notnull=>canbenull")]
    public BcfParentRelationCell TryGetCell(string relationName)
    {
      // An unknown name yields null here, and the method then returns null without indexing.
      var parentRelation = _table.ToParentRelations.TryGetRelation(relationName);
      return parentRelation == null ? null : GetUnchecked(parentRelation);
    }

    [ContractAnnotation("relationName:null => false,cell:null;false <= cell:null;true <= cell:notnull", true)]
    public bool TryGetCell(string relationName, out BcfParentRelationCell cell)
    {
      BcfRelation parentRelation;
      // Sets cell to null on failure so the out parameter is always assigned.
      if (_table.ToParentRelations.TryGetRelation(relationName, out parentRelation) == false)
      {
        cell = null;
        return false;
      }
      cell = GetUnchecked(parentRelation);
      return true;
    }

    [ExcludeFromCodeCoverage]
    private class DebuggerProxy
    {
      public DebuggerProxy(BcfParentRelationCellCollection list)
      {
        ParentRows = list.ToList();
      }

      [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
      public System.Collections.Generic.List<BcfParentRelationCell> ParentRows { get; }
    }
  }
}
