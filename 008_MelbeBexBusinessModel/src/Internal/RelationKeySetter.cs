/*
 * Propagates a change of relation key cells through the relations that depend on them and then
 * rebuilds the cached links between related rows. An instance, built for one column, precomputes
 * the relations in which that column is part of the parent key or of the child key. UpdateKeyCells
 * works through a stack of CellUpdateDependencySet items, writing each value and queuing follow-up
 * updates for cascade, set-null and set-default child cells, and throws when two paths would give
 * one cell different values. Once all values are written it refreshes indexes, then recomputes
 * parent rows and child row sets for the affected relation cells using the Select helpers.
 */
#pragma warning disable 219

using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    internal sealed class RelationKeySetter
    {
        internal readonly BcfRelation[] ChildRelations;
        internal readonly BcfRelation[] ParentRelations;

        /// <summary>
        /// True when a child key column appears more than once across ParentRelations: two
        /// relations whose child keys are both {C} give 2 columns but 1 distinct, so true, while
        /// {C} and {D} give 2 and 2, so false.
        /// </summary>
        internal readonly bool NonDistinctChildColumnsInParentRelations;

        /// <summary>
        /// Both lists are filtered from the column's own table, so ParentRelations holds relations
        /// whose parent key includes the column and ChildRelations those whose child key includes
        /// it.
        /// </summary>
        public RelationKeySetter(BcfColumn column)
        {
            ParentRelations = column.Table.ParentRelations.Where(rel => rel.ParentKeyColumns.Contains(column)).ToArray();
            ChildRelations = column.Table.ChildRelations.Where(rel => rel.ChildKeyColumns.Contains(column)).ToArray();


            var parentRelColumns = ParentRelations.SelectMany(r => r.ChildKeyColumns).ToArray();
            NonDistinctChildColumnsInParentRelations = parentRelColumns.Length != new HashSet<BcfColumn>(parentRelColumns).Count;
        }

        internal static void UpdateKeyCell(BcfCell cell, object value)
        {
            // Wraps one cell and value in a dependency set with the NoAction rule and runs the
            // full propagation on it.
            UpdateKeyCells(new[] { new CellUpdateDependencySet(cell, BcfRelationRule.NoAction, value, false) });
        }

        /// <summary>
        /// dependencySets must not be empty, because the do-while pops before testing the count and
        /// Stack.Pop throws on an empty stack.
        /// </summary>
        internal static void UpdateKeyCells(CellUpdateDependencySet[] dependencySets)
        {
            var setDefaultCells = new HashSet<BcfCell>();
            var setNullCells = new HashSet<BcfCell>();

            var stack = new Stack<CellUpdateDependencySet>(dependencySets);

            var setValueCells = dependencySets.Select(c => c.Cell).ToArray();
            // Starting cells count as visited, so a child reference that leads back to one of them
            // is handled as a repeat instead of a new push.
            var visitedCells = new HashSet<BcfCell>(setValueCells);

            var updatedCells = new HashSet<BcfCell>();
            var repeatedCells = new HashSet<BcfCell>();
            do
            {
                var current = stack.Pop();

                // A cell reached a second time after it was already written must receive the same
                // value; a different value means two update rules disagree.
                if (repeatedCells.Contains(current.Cell) && updatedCells.Contains(current.Cell))
                    if (!current.Cell.ValueEquals(current.Value))
                        throw ExceptionBuilder.InconsistentUpdateRulesOnCell(current.Cell);

                // Cells of rows being deleted keep their value but are still recorded as updated,
                // and their child cells are still followed.
                if (current.Cell.Row.RowState != BcfRowState.Deleting)
                    current.Cell.RelationSetValue2(current.Value);

                updatedCells.Add(current.Cell);
                // These sets feed the relation refresh below and let a repeated set-default reach
                // be told apart from other writes.
                if (current.Action == BcfRelationRule.SetDefault)
                    setDefaultCells.Add(current.Cell);
                if (current.Action == BcfRelationRule.SetNull)
                    setNullCells.Add(current.Cell);

                if (current.IsEmpty)
                    continue;

                if (current.UpdateCascadeChildCells != null)
                    foreach (var cell in current.UpdateCascadeChildCells)
                        if (cell.Column.RelationKeySetter.ParentRelations.Length != 0)
                        {
                            if (visitedCells.Add(cell))
                                stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.Cascade, current.Value, false));
                            else
                            {
                                // Already written means the value must match; reached but not yet
                                // written means it is pushed again; either way it is marked
                                // repeated so the check at pop time applies.
                                if (updatedCells.Contains(cell))
                                {
                                    if (!cell.ValueEquals(current.Value))
                                        throw ExceptionBuilder.InconsistentUpdateRulesOnCell(cell);
                                }
                                else
                                    stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.Cascade, current.Value, false));

                                repeatedCells.Add(cell);
                            }
                        }
                        else if (visitedCells.Add(cell))
                        {
                            cell.RelationSetValue2(current.Value);
                            updatedCells.Add(cell);
                        }
                        else if (!cell.ValueEquals(current.Value))
                            throw ExceptionBuilder.InconsistentUpdateRulesOnCell(cell);

                if (current.UpdateSetNullChildCells != null)
                    foreach (var cell in current.UpdateSetNullChildCells)
                        if (cell.Column.RelationKeySetter.ParentRelations.Length != 0)
                        {
                            if (visitedCells.Add(cell))
                                stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.SetNull, null, false));
                            else
                            {
                                if (updatedCells.Contains(cell))
                                {
                                    if (!cell.IsValueNull())
                                        throw ExceptionBuilder.InconsistentUpdateRulesOnCell(cell);
                                }
                                repeatedCells.Add(cell);
                            }
                        }
                        else if (visitedCells.Add(cell))
                        {
                            stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.SetNull, null, false));
                        }
                        else
                        {
                            if (updatedCells.Contains(cell))
                            {
                                if (!cell.ValueEquals(null))
                                    throw ExceptionBuilder.InconsistentUpdateRulesOnCell(cell);
                            }
                            else
                                stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.SetNull, null, false));
                            repeatedCells.Add(cell);
                        }

                if (current.UpdateSetDefaultChildCells != null)
                    foreach (var cell in current.UpdateSetDefaultChildCells)
                        if (cell.Column.RelationKeySetter.ParentRelations.Length != 0)
                        {
                            if (visitedCells.Add(cell))
                                stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.SetDefault, cell.Column.GetDefaultValue(), false));
                            else
                            {
                                if (updatedCells.Contains(cell) && !setDefaultCells.Contains(cell))
                                    throw ExceptionBuilder.InconsistentUpdateRulesOnCell(cell);
                                repeatedCells.Add(cell);
                            }
                        }
                        else if (visitedCells.Add(cell))
                        {
                            stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.SetDefault, cell.Column.GetDefaultValue(), false));
                        }
                        else
                        {
                            if (updatedCells.Contains(cell))
                            {
                                if (!setDefaultCells.Contains(cell))
                                    throw ExceptionBuilder.InconsistentUpdateRulesOnCell(cell);
                            }
                            else
                                stack.Push(new CellUpdateDependencySet(cell, BcfRelationRule.SetDefault, cell.Column.GetDefaultValue(), false));
                            repeatedCells.Add(cell);
                        }
            } while (stack.Count != 0);

            // Indexes are refreshed once every value is written, and only for cells of rows in the
            // Valid state.
            Util.UpdateIndex(from cell in updatedCells where cell.Row.RowState == BcfRowState.Valid select cell);


            var visitedRelatedRowCells = new HashSet<BcfRelatedRowCell>();
            var visitedRelatedRowsCells = new HashSet<BcfRelatedRowsCell>();

            // Relation cells are gathered from the starting, set-null and set-default cells; cells
            // written by cascade are not included in this loop.
            foreach (var cell in setValueCells.Concat(setNullCells.Concat(setDefaultCells)))
            {
                foreach (var pr in cell.Column.RelationKeySetter.ParentRelations)
                    visitedRelatedRowsCells.Add(cell.Row.ParentRelationCellsInternal[pr]);
                foreach (var cr in cell.Column.RelationKeySetter.ChildRelations)
                    visitedRelatedRowCells.Add(cell.Row.ChildRelationCellsInternal[cr]);
            }

            // Each child-side link is pointed at the parent that the new key values select, or at
            // null when none matches.
            foreach (var relatedRowRelatedWithUpdatedCell in visitedRelatedRowCells)
                relatedRowRelatedWithUpdatedCell.SetRelatedRowInternal2(SelectParentRow(relatedRowRelatedWithUpdatedCell.Relation, relatedRowRelatedWithUpdatedCell.Row), true);

            foreach (var relatedRowsRelatedWithUpdatedCell in visitedRelatedRowsCells)
            {
                // removed holds the child rows the new keys select and old the currently linked
                // Valid rows; rows only in removed are linked in, rows only in old are unlinked.
                var newBcfRowChildRows = SelectChildRows(relatedRowsRelatedWithUpdatedCell.Relation, relatedRowsRelatedWithUpdatedCell.Row).ToArray();
                // Nothing changes when the relation had no children before and selects none now.
                if (newBcfRowChildRows.Length == 0 && relatedRowsRelatedWithUpdatedCell.ChildRows.Count == 0)
                    continue;

                var removed = new HashSet<BcfRow>(newBcfRowChildRows);
                var old = new HashSet<BcfRow>(relatedRowsRelatedWithUpdatedCell.ChildRows.Where(r => r.RowState == BcfRowState.Valid));
                if (removed.SetEquals(old))
                    continue;

                foreach (var toAdd in removed.Where(r => !old.Contains(r)))
                {
                    relatedRowsRelatedWithUpdatedCell.AddChildRowInternal(toAdd);
                    toAdd.ChildRelationCellsInternal[relatedRowsRelatedWithUpdatedCell.Relation].SetRelatedRowInternal2(relatedRowsRelatedWithUpdatedCell.Row, false);
                }

                foreach (var toRemove in old.Where(r => !removed.Contains(r)))
                {
                    // isParentSide is true when the departing row's child link still points at
                    // this parent row.
                    var isParentSide = toRemove.ChildRelationCellsInternal[relatedRowsRelatedWithUpdatedCell.Relation].ParentRow == relatedRowsRelatedWithUpdatedCell.Row;
                    relatedRowsRelatedWithUpdatedCell.RemoveChildRowInternal(toRemove, isParentSide);
                }
            }
        }

        internal static BcfRow SelectParentRow(BcfRelation relation, BcfRow childRow)
        {
            return SelectParentRow(relation, relation.ChildKeyIndex.GetKeyValues(childRow).ToArray());
        }

        /// <summary>
        /// All-null keys mean no parent: {null, null} returns null without touching the index,
        /// while {5, null} is looked up and the first match, or null, is returned; an empty array
        /// also counts as all null.
        /// </summary>
        internal static BcfRow SelectParentRow(BcfRelation relation, object[] values)
        {
            if (values.All(v => v == null))
                return null;

            return relation.ParentKeyIndex.SelectForRelation(values).FirstOrDefault();
        }

        internal static IEnumerable<BcfRow> SelectChildRows(BcfRelation relation, BcfRow parentRow)
        {
            // A parent row that is not Valid has no child rows here.
            if (parentRow.RowState != BcfRowState.Valid)
                return Enumerable.Empty<BcfRow>();

            return SelectChildRows(relation, relation.ParentKeyIndex.GetKeyValues(parentRow).ToArray());
        }

        internal static IEnumerable<BcfRow> SelectChildRows(BcfRelation relation, object[] values)
        {
            // The same all-null rule applies, so an all-null or empty key selects no children.
            if (values.All(v => v == null))
                return Enumerable.Empty<BcfRow>();

            return relation.ChildKeyIndex.SelectForRelation(values);
        }
    }
}
