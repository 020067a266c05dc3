/*
 * Resolves the row or rows a linked parameter refers to, starting from a focus row and walking the
 * parameter's chain of relation steps. GetRow2 follows parent relations only and yields one row or
 * null, while GetRows2 can fan out over to-many relations into a BcfArrayBox of rows. Both check
 * for an optimizer column first, in which case a cell value is read instead of walking the chain.
 * In GetRows2 the walk switches between a single-row and a multi-row overload of
 * GetRowsFromRelationStep depending on how many rows a step produced, and PrepareParameter decides
 * whether to recurse into the next step.
 */
using System.Collections.Immutable;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Internals {
    internal static class ParameterHelper2
    {
        /// <summary>
        /// Retrieves the row of a parameter by following its parent relations.
        /// </summary>
        /// <param name="row">Row with focus, which a necessary starting point for many parameters</param>
        /// <param name="linkedParameter">Parameter with path and function</param>
        /// <returns>Found row</returns>
        public static BcfRow GetRow2([NotNull] BcfRow row, [NotNull] BcfLinkedParameter linkedParameter)
        {
            // An optimizer column short-circuits the path walk; the value of its cell becomes the
            // result.
            if (linkedParameter.OptimizerColumn != null)
                return GetRowOptimized(linkedParameter, row);

            if (linkedParameter.RootStep == null)
                // Target parameter has no path: the starting row is the target.
                return row;

            return GetRowFromRelationStep(linkedParameter.RootStep, row);
        }

        private static BcfRow GetRowFromRelationStep([NotNull] RelationStepBase relationStep, [NotNull] BcfRow row)
        {
            // Every step moves to the parent row of the step's relation; ToMany is not examined
            // here, so each step is treated as a to-one link. A null parent ends the walk and is
            // returned as the result.
            var nextRow = row.ParentRowCells.GetUnchecked(relationStep.Relation).ParentRow;
            if (nextRow == null || relationStep.NextRelationStep == null)
                return nextRow;

            return GetRowFromRelationStep(relationStep.NextRelationStep, nextRow);
        }

        public static BcfArrayBox<BcfRow> GetRows2([NotNull] BcfRow row, [NotNull] BcfLinkedParameter linkedParameter)
        {
            if (linkedParameter.OptimizerColumn != null)
                return GetRowsOptimized2(linkedParameter, row);

            if (linkedParameter.RootStep == null)
                // Target parameter has no path: the starting row is the target.
                return GetRowsFinal(row);

            return GetRowsFromRelationStep(linkedParameter.RootStep, row);
        }

        private static BcfArrayBox<BcfRow> GetRowsFromRelationStep([NotNull] RelationStepBase relationStep, [NotNull] BcfRow row)
        {
            BcfRow nextRow;
            // A to-many step reads the child rows of the focus row. No children returns null, one
            // child continues on the single-row path, and several continue on the multi-row
            // overload.
            if (relationStep.ToMany)
            {
                BcfArrayBox<BcfRow> rows = row.ChildRowsCells.GetUnchecked(relationStep.Relation).Immutable;
                if (rows.Array.IsEmpty)
                    return null;

                if (rows.Array.Length == 1)
                    return PrepareParameter(relationStep, rows.Array[0]);

                return PrepareParameter(relationStep, rows);
            }

            // A to-one step yields at most one parent; PrepareParameter turns a null parent into
            // BcfArrayBox.Empty rather than null.
            nextRow = row.ParentRowCells.GetUnchecked(relationStep.Relation).ParentRow;
            return PrepareParameter(relationStep, nextRow);
        }

        private static BcfArrayBox<BcfRow> PrepareParameter(RelationStepBase relationStep, BcfArrayBox<BcfRow> nextRows)
        {
            if (relationStep.NextRelationStep != null)
                return GetRowsFromRelationStep(relationStep.NextRelationStep, nextRows);

            return nextRows;
        }

        private static BcfArrayBox<BcfRow> PrepareParameter(RelationStepBase relationStep, BcfRow nextRow)
        {
            // Recursion stops at a null row or at the last step, and GetRowsFinal then wraps the
            // row, so a missing parent anywhere on the path ends as an empty box.
            if (nextRow != null && relationStep.NextRelationStep != null)
                return GetRowsFromRelationStep(relationStep.NextRelationStep, nextRow);

            return GetRowsFinal(nextRow);
        }

        private static BcfArrayBox<BcfRow> GetRowsFromRelationStep([NotNull] RelationStepBase relationStep, BcfArrayBox<BcfRow> rows)
        {
            BcfArrayBox<BcfRow> nextRows;
            if (relationStep.ToMany)
            {
                // With DistinctRow the input rows are deduplicated first and the children are
                // passed true; otherwise the input box's EnsuresDistinct is carried over.
                if (relationStep.DistinctRow)
                    nextRows = ParameterHelper.ConcatChildRows(rows.Distinct(), relationStep.Relation, true);
                else
                    nextRows = ParameterHelper.ConcatChildRows(rows, relationStep.Relation, rows.EnsuresDistinct);
            }
            else
            {
                nextRows = ParameterHelper.ConcatParentRows(rows, relationStep.Relation, relationStep.DistinctRow);
            }

            // An empty result returns null here, unlike the empty box produced for a missing
            // single parent.
            if (nextRows.Count == 0)
                return null;

            // Shrinking back to one row switches to the single-row overload, e.g. two rows of
            // which only one has a single child under the relation give one row, and the walk
            // continues from it.
            if (nextRows.Count == 1)
                return PrepareParameter(relationStep, nextRows[0]);

            return PrepareParameter(relationStep, nextRows);
        }

        private static BcfArrayBox<BcfRow> GetRowsFinal(BcfRow row)
        {
            if (row == null)
                return BcfArrayBox<BcfRow>.Empty;

            // A one-element array is passed true, consistent with a single row holding no
            // duplicates.
            return new BcfArrayBox<BcfRow>(ImmutableArray.Create(row), true);
        }

        [CanBeNull]
        private static BcfRow GetRowOptimized([NotNull] BcfLinkedParameter parameter, [NotNull] BcfRow row)
        {
            BcfRow valueRow;
            // A null Function makes the ?? fall back to false, so the optimizer cell is then read
            // on the starting row itself.
            if (parameter.Function?.Column.IsOptimizerColumn ?? false)
            {
                // The function's column is also an optimizer column, so it must be accessed on the target row.
                var relationStep = parameter.RootStep;
                // Only the root step's relation is followed, as one parent hop; later steps are
                // not consulted.
                valueRow = row.ParentRowCells.GetUnchecked(relationStep.Relation).ParentRow;
                if (valueRow == null)
                    return null;
            }
            else
            {
                valueRow = row;
            }

            return ((BcfCell<BcfRow>) valueRow.Cells.GetUnchecked(parameter.OptimizerColumn)).Value;
        }

        private static BcfArrayBox<BcfRow> GetRowsOptimized2(BcfLinkedParameter parameter, BcfRow row)
        {
            if (parameter.Function?.Column.IsOptimizerColumn ?? false)
            {
                // The function's column is also an optimizer column, so it must be accessed on the target row.
                var relationStep = parameter.RootStep;

                if (relationStep.ToMany)
                {
                    var relationCell = row.ChildRowsCells.GetUnchecked(relationStep.Relation);
                    if (parameter.ReturnsArray)
                    {
                        // Each child's optimizer cell holds a box of rows; null boxes are skipped
                        // and the rest flattened, so children holding 2, null and 3 rows give 5
                        // rows.
                        var arr = relationCell.Immutable.Array.Select(r => ((BcfCell<BcfArrayBox<BcfRow>>)r.Cells.GetUnchecked(parameter.OptimizerColumn)).Value)
                                  .Where(a => a != null)
                                  .SelectMany(a => a)
                                  .ToImmutableArray();
                        if (!arr.IsEmpty)
                        {
                            // The distinct flag comes from the root step's DistinctRow, not from
                            // the child boxes.
                            return new BcfArrayBox<BcfRow>(arr, relationStep.DistinctRow);
                        }

                        return null;
                    }
                    else
                    {
                        // Each child's cell holds a single row here; null values are dropped
                        // before the box is built.
                        var arr = relationCell.Immutable.Array.Select(r => ((BcfCell<BcfRow>)r.Cells.GetUnchecked(parameter.OptimizerColumn)).Value).Where(a => a != null).ToImmutableArray();
                        if (!arr.IsEmpty)
                        {
                            return new BcfArrayBox<BcfRow>(arr, relationStep.DistinctRow);
                        }

                        return null;
                    }
                }
                // For a to-one root step only an array-valued parameter reads the parent's cell; a
                // missing parent or ReturnsArray being false yields null.
                var parentRow = row.ParentRowCells.GetUnchecked(relationStep.Relation).ParentRow;
                if (parentRow != null && parameter.ReturnsArray)
                    return ((BcfCell<BcfArrayBox<BcfRow>>) parentRow.Cells.GetUnchecked(parameter.OptimizerColumn)).Value;
                return null;
            }

            // Without the function condition the starting row's own cell is read as an array box,
            // whether or not ReturnsArray is set.
            return ((BcfCell<BcfArrayBox<BcfRow>>) row.Cells.GetUnchecked(parameter.OptimizerColumn)).Value;
        }
    }
}
