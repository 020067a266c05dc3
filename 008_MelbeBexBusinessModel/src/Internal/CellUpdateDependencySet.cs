/*
 * Works out, for one key cell that is being updated or whose row is being deleted, which child
 * cells in related rows must follow the change. The constructor walks each relation in which the
 * cell's column acts as a parent key and looks only at child rows still in the Valid state. It
 * sorts their cells into cascade, set-default and set-null arrays according to the relation's
 * rule, and a NoAction relation with such children throws. An array stays null when no relation
 * added to it, which is what IsEmpty tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    internal class CellUpdateDependencySet
    {
        internal readonly BcfCell Cell;
        internal readonly BcfRelationRule Action;
        internal readonly object Value;
        internal readonly BcfCell[] UpdateCascadeChildCells;
        internal readonly BcfCell[] UpdateSetDefaultChildCells;
        internal readonly BcfCell[] UpdateSetNullChildCells;

        /// <summary>
        /// deleting chooses which rule is read: DeleteRule when true, UpdateRule otherwise. Action
        /// and Value are stored as given.
        /// </summary>
        internal CellUpdateDependencySet(BcfCell cell, BcfRelationRule action, object value, bool deleting)
        {
            Cell = cell;
            Action = action;
            Value = value;

            var cellSet = cell.Column.RelationKeySetter;

            List<BcfCell> cellsCascade = null;
            List<BcfCell> cellsDefault = null;
            List<BcfCell> cellsNull = null;

            foreach (BcfRelation parentRelation in cellSet.ParentRelations)
            {
                // Child rows in any other state are ignored, and a relation with no Valid child
                // rows is skipped before its rule is looked at, so NoAction throws only when
                // dependants exist.
                var dependentRows = cell.Row.GetRelatedRowsCellInternal(parentRelation).ChildRows
                                                                                       .Where(r => r.RowState == BcfRowState.Valid)
                                                                                       .ToArray();

                if (dependentRows.Length == 0)
                    continue;

                BcfRelation parentRelation2 = parentRelation;

                switch (deleting ? parentRelation.DeleteRule : parentRelation.UpdateRule)
                {
                    case BcfRelationRule.NoAction:
                        throw ExceptionBuilder.ForeignKeyUpdate(cell.Row.GetRelatedRowsCellInternal(parentRelation));
                    case BcfRelationRule.Cascade:
                        // Cascade takes only the matching child column: the cell's position in
                        // ParentKeyColumns picks the column at the same position in
                        // ChildKeyColumns. For example, parent keys (A, B) and child keys (X, Y)
                        // with the cell in B give index 1, so column Y of each child row is
                        // collected.
                        var childColumnIndex = parentRelation2.ChildKeyColumns[parentRelation2.ParentKeyColumns.IndexOf(cell.Column)];
                        var cellsC = dependentRows.Select(r => r[childColumnIndex]);
                        if (cellsCascade == null)
                        {
                            cellsCascade = new List<BcfCell>(cellsC);
                        }
                        else
                        {
                            cellsCascade.AddRange(cellsC);
                        }

                        break;
                    case BcfRelationRule.SetNull:

                        // SetNull and SetDefault collect whatever SelectChildCells yields for each
                        // dependent row, which can be several cells per row, unlike the single
                        // column that Cascade picks.
                        var cellsN = dependentRows.SelectMany(parentRelation2.SelectChildCells);
                        if (cellsNull == null)
                        {
                            cellsNull = new List<BcfCell>(cellsN);
                        }
                        else
                        {
                            cellsNull.AddRange(cellsN);
                        }

                        break;
                    case BcfRelationRule.SetDefault:
                        var cellsD = dependentRows.SelectMany(parentRelation2.SelectChildCells);
                        if (cellsDefault == null)
                        {
                            cellsDefault = new List<BcfCell>(cellsD);
                        }
                        else
                        {
                            cellsDefault.AddRange(cellsD);
                        }

                        break;
                    default:
                        break;
                }

            }

            // When the key setter reports child columns shared between parent relations, the same
            // cell can be collected once per relation, so duplicates are removed; otherwise the
            // lists are copied as they are.
            if (cellSet.NonDistinctChildColumnsInParentRelations)
            {

                // 同じセル(行)が別親結合に複数回出現するケースを除去する。

                if (cellsCascade != null)
                {
                    UpdateCascadeChildCells = cellsCascade.Distinct().ToArray();
                }

                if (cellsDefault != null)
                {
                    UpdateSetDefaultChildCells = cellsDefault.Distinct().ToArray();
                }

                if (cellsNull != null)
                {
                    UpdateSetNullChildCells = cellsNull.Distinct().ToArray();
                }

            }
            else
            {

                if (cellsCascade != null)
                {
                    UpdateCascadeChildCells = cellsCascade.ToArray();
                }

                if (cellsDefault != null)
                {
                    UpdateSetDefaultChildCells = cellsDefault.ToArray();
                }

                if (cellsNull != null)
                {
                    UpdateSetNullChildCells = cellsNull.ToArray();
                }

            }

        }

        internal bool IsEmpty
        {
            get
            {
                return UpdateCascadeChildCells == null && UpdateSetDefaultChildCells == null && UpdateSetNullChildCells == null;
            }

        }

    }
}
