/*
 * Walks a tree of relation steps from a row to dependent cells, either collecting them into a list
 * or passing each to an action. A to-many step goes from a parent row to its child rows, and any
 * other step goes from a child row to its parent row. At each row reached, every TargetStep yields
 * one cell, and NextSteps continue the walk from those rows. To-many walks move to the array
 * overloads, which stop when no rows are reached; in those overloads, to-one hops drop null and
 * duplicate parent rows.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    [DebuggerDisplay("{Relation.Name}")]
    internal sealed class ReverseRelationStep : IReverseStep
    {
        internal readonly BcfRelation Relation;
        internal readonly bool ToMany;
        internal readonly List<ReverseRelationStep> NextSteps;
        internal readonly List<ReverseStep> TargetSteps;

        internal ReverseRelationStep(BcfRelation relation, bool toMany)
        {
            Relation = relation;
            ToMany = toMany;
            NextSteps = new List<ReverseRelationStep>();
            TargetSteps = new List<ReverseStep>();
        }

        public void AddTargets(BcfRow row, List<ICell> targets)
        {
            if (ToMany)
            {
                AddTargets(new[] {row}, targets);
                return;
            }
            BcfRow nextRow = GetNextRow(row);
            // A to-one step whose row has no parent ends this branch: no targets are added and
            // NextSteps are not visited.
            if (nextRow != null)
            {
                if (TargetSteps.Count > 0)
                {
                    targets.AddRange(TargetSteps.Select(ts => ts.ToTarget(nextRow)));
                }
                foreach (ReverseRelationStep item in NextSteps)
                {
                    item.AddTargets(nextRow, targets);
                }
            }
        }

        public void ExecuteOnTargets(BcfRow row, System.Action<ICell> action)
        {
            if (ToMany)
            {
                ExecuteOnTargets(new[] { row }, action);
                return;
            }
            BcfRow nextRow = GetNextRow(row);
            if (nextRow != null)
            {
                foreach (var target in TargetSteps.Select(ts => ts.ToTarget(nextRow)))
                {
                    action(target);
                }
                foreach (ReverseRelationStep item in NextSteps)
                {
                    item.ExecuteOnTargets(nextRow, action);
                }
            }
        }

        /// <summary>
        /// Treats firstStep as the row this step has already reached, so unlike
        /// ExecuteOnTargets(row, action) it does not follow the relation first; for a to-many step
        /// the (action, firstStep) overload does the same.
        /// </summary>
        public void ExecuteOnTargets2(System.Action<ICell> action, BcfRow firstStep)
        {
            if (ToMany)
            {
                ExecuteOnTargets(action, firstStep);
                return;
            }
            BcfRow nextRow = firstStep;
            if (nextRow != null)
            {
                foreach (var target in TargetSteps.Select(ts => ts.ToTarget(nextRow)))
                {
                    action(target);
                }
                foreach (ReverseRelationStep item in NextSteps)
                {
                    item.ExecuteOnTargets(nextRow, action);
                }
            }
        }

        public void ExecuteOnTargets(BcfRow[] rows, System.Action<ICell> action)
        {
            BcfRow[] nextRows = GetNextRows(rows);
            if (nextRows.Length == 0)
            {
                return;
            }
            if (TargetSteps.Count > 0)
            {
                foreach (var target in nextRows.SelectMany(nextRow => TargetSteps.Select(ts => ts.ToTarget(nextRow))))
                {
                    action(target);
                }
            }
            foreach (ReverseRelationStep item in NextSteps)
            {
                item.ExecuteOnTargets(nextRows, action);
            }
        }

        /// <summary>
        /// Starts from firstStep as the reached row, then gives NextSteps a one-element array, so
        /// the walk continues through the array overloads.
        /// </summary>
        public void ExecuteOnTargets(System.Action<ICell> action, BcfRow firstStep)
        {
            var nextRows = new[] { firstStep };
            if (TargetSteps.Count > 0)
            {
                foreach (var target in nextRows.SelectMany(nextRow => TargetSteps.Select(ts => ts.ToTarget(nextRow))))
                {
                    action(target);
                }
            }
            foreach (ReverseRelationStep item in NextSteps)
            {
                item.ExecuteOnTargets(nextRows, action);
            }
        }

        private void AddTargets(BcfRow[] rows, List<ICell> targets)
        {
            BcfRow[] nextRows = GetNextRows(rows);
            if (nextRows.Length == 0)
            {
                return;
            }
            if (TargetSteps.Count > 0)
            {
                foreach (BcfRow nextRow in nextRows)
                {
                    targets.AddRange(TargetSteps.Select(ts => ts.ToTarget(nextRow)));
                }
            }
            foreach (ReverseRelationStep item in NextSteps)
            {
                item.AddTargets(nextRows, targets);
            }
        }

        private BcfRow[] GetNextRows(BcfRow[] source)
        {
            if (ToMany)
            {
                // Child rows of all source rows are concatenated without Distinct, so a source row
                // that appears twice yields its children twice.
                return source.SelectMany(r => r.ParentRelationCellsInternal[Relation].ChildRows).ToArray();
            }
            var rows = source.Select(r => r.ChildRelationCellsInternal[Relation].ParentRow).Where(r => r != null).ToArray();
            // With zero or one row there is nothing to deduplicate; two children of one parent P
            // give [P, P], which becomes [P].
            if (rows.Length < 2)
            {
                return rows;
            }
            return rows.Distinct().ToArray();
        }

        /// <summary>
        /// Single-row to-one hop; it may return null, which the callers treat as the end of the
        /// walk.
        /// </summary>
        private BcfRow GetNextRow(BcfRow source)
        {
            return source.ChildRelationCellsInternal[Relation].ParentRow;
        }
    }
}
