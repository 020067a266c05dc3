/*
 * Turns configured parameter access paths into a tree of column and relation steps. For each row
 * being computed, it walks that tree to read cell values into a list of ParameterValue entries.
 * InitializeParameters must run before InitializeParameterAccessors, because the latter looks
 * parameters up by name in the collection the former builds, and both need Table set. At compute
 * time CollectParameters starts from the row itself: column steps read that row's cells, relation
 * steps follow parent or child relations, and a step that reaches several rows yields arrays of
 * values. Parameters with an empty path get values from default accessors, and equality is by
 * reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

#nullable enable

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Base for functions bound to one table; the internal constructor limits direct subclasses to
    /// code with internal access.
    /// </summary>
    public abstract class BcfFunctionBaseInternal
    {
        /// <summary>
        /// Built by InitializeParameters; most members dereference it with ! and so need that call
        /// first.
        /// </summary>
        private BcfModelObjectCollection<BcfParameter>? parameterCollectionField;
        private BcfRow? currentRowField;

        internal BcfFunctionBaseInternal()
        {
        }

        public BcfTable Table { get; internal set; } = null!;
        
        /// <summary>
        /// Gets whether this function supports parallel execution.
        /// </summary>
        public virtual bool CanExecuteParallel => true;

        /// <summary>
        /// Set to allow parallel execution.
        /// </summary>
        public bool AllowExecuteParallel { get; set; }

        /// <summary>
        /// Gets whether this function is long running.
        /// </summary>
        public virtual bool LongRunning => false;

        /// <summary>
        /// True only when the subclass permits parallel runs and the setup enabled them.
        /// </summary>
        internal bool Parallel => this.CanExecuteParallel && this.AllowExecuteParallel;

        protected BcfRow? CurrentRow => this.currentRowField;

        internal void SetCurrentRow(BcfRow? row)
        {
            this.currentRowField = row;
        }

        /// <summary>
        /// ToArray hands out a snapshot, so callers cannot alter the collection through this
        /// property.
        /// </summary>
        public IEnumerable<BcfParameter> Parameters => this.parameterCollectionField!.ToArray();

        /// <summary>
        /// Top-level steps: direct column steps first, then the roots of the relation trees; set by
        /// InitializeParameterAccessors.
        /// </summary>
        private IAccessStep[]? ParameterAccessors { get; set; }
        /// <summary>
        /// Stays null when no parameter has an empty access path.
        /// </summary>
        private DefaultValueAccessor[]? DefaultValueAccessors { get; set; }

        /// <summary>
        /// Walks each top-level step from the given row; values for default-valued parameters are
        /// appended later by AddDefaultParameterValues.
        /// </summary>
        internal List<ParameterValue> CollectParameters(BcfRow row)
        {
            var parameterValues = new List<ParameterValue>(this.parameterCollectionField!.Count);

            // ReSharper disable once PossibleNullReferenceException
            foreach (var columnStep in this.ParameterAccessors!)
            {
                PrepareParameters(columnStep, row, parameterValues);
            }

            return parameterValues;
        }

        internal void AddDefaultParameterValues(List<ParameterValue> values)
        {
            if (this.DefaultValueAccessors == null) return;

            // Default values carry ReturnsArray false and no cells to tag.
            values.AddRange(this.DefaultValueAccessors.Select(accessor => new ParameterValue(accessor.Parameter, accessor.GetValue(), false, null)));
        }

        /// <summary>
        /// Array counterpart of the single-row walk: once a to-many step has produced several rows,
        /// the next rows are gathered from all current rows together.
        /// </summary>
        private static void PrepareParameters(RelationStep relationStep, BcfRow[] rows, List<ParameterValue> parameterValues)
        {
            if (relationStep.ToMany)
            {
                var childRows = rows.SelectMany((BcfRow? r) =>r!.ParentRelationCellsInternal[relationStep.Relation]
                    .ChildRows).ToArray();
                // Zero child rows continue with a null row so every column below still adds a null
                // entry; one row keeps scalar values; more rows switch to array values. E.g. two
                // rows with 1 and 2 children give 3 rows and the array path.
                switch (childRows.Length)
                {
                    case 0:
                        PrepareParameters(parameterValues, relationStep, (BcfRow?) null);
                        break;
                    case 1:
                        PrepareParameters(parameterValues, relationStep, childRows[0]);
                        break;
                    default:
                        PrepareParameters(parameterValues, relationStep, childRows);
                        break;
                }
            }
            else
            {
                // Missing parents are dropped; with two or more source rows duplicates are
                // removed, e.g. three children of one parent yield one parent row.
                var parentRow = rows.Select((BcfRow r) =>r!.ChildRelationCellsInternal[relationStep.Relation]
                    .ParentRow).Where(r => r != null).ToArray();
                var parentRows = rows.Length < 2 ? parentRow : parentRow.Distinct().ToArray();

                PrepareParameters(parameterValues, relationStep, parentRows);
            }
        }

        /// <summary>
        /// Single-row walk: a column step reads the row directly, a relation step moves to related
        /// rows. row may be null when an earlier relation found nothing, and the null-conditional
        /// reads carry that null down to the column steps.
        /// </summary>
        private static void PrepareParameters(IAccessStep step, BcfRow row, List<ParameterValue> parameterValues)
        {
            if (step is ColumnStep columnStep)
            {
                PrepareParameter(row, parameterValues, columnStep);
                return;
            }

            // Any step that is not a ColumnStep is taken to be a RelationStep; the cast throws
            // otherwise.
            var relationStep = (RelationStep) step;

            if (relationStep.ToMany)
            {
                var childRows = row?.ParentRelationCellsInternal[relationStep.Relation].ChildRows.ToArray();
                // Same split as the array path: none, one or many child rows.
                switch (childRows?.Length ?? 0)
                {
                    case 0:
                        PrepareParameters(parameterValues, relationStep, (BcfRow?) null);
                        break;
                    case 1:
                        PrepareParameters(parameterValues, relationStep, childRows![0]);
                        break;
                    default:
                        PrepareParameters(parameterValues, relationStep, childRows!);
                        break;
                }
            }
            else
            {
                // A missing parent yields null, which PrepareParameter records as a null value.
                var parentRow = row?.ChildRelationCellsInternal[relationStep.Relation].ParentRow;

                PrepareParameters(parameterValues, relationStep, parentRow);
            }
        }

        /// <summary>
        /// Adds this step's column values first, then recurses into deeper relations, so values
        /// come out in depth-first order of the step tree.
        /// </summary>
        private static void PrepareParameters(List<ParameterValue> parameterValues, RelationStep relationStep, BcfRow[] nextRows)
        {
            foreach (var columnStep in relationStep.ColumnSteps)
            {
                PrepareParameter(nextRows, parameterValues, columnStep);
            }

            foreach (var nextStep in relationStep.NextRelationSteps)
            {
                PrepareParameters(nextStep, nextRows, parameterValues);
            }
        }

        private static void PrepareParameters(List<ParameterValue> parameterValues, RelationStep relationStep, BcfRow? nextRow)
        {
            foreach (var columnStep in relationStep.ColumnSteps)
            {
                PrepareParameter(nextRow, parameterValues, columnStep);
            }

            foreach (IAccessStep nextStep in relationStep.NextRelationSteps)
            {
                // nextRow may be null despite the !; the callee handles a null row.
                PrepareParameters(nextStep, nextRow!, parameterValues);
            }
        }

        /// <summary>
        /// Builds one typed array per column step, one element per row in rows order; column steps
        /// without a parameter add nothing.
        /// </summary>
        private static void PrepareParameter(BcfRow[] rows, List<ParameterValue> parameterValues, ColumnStep columnStep)
        {
            if (columnStep.Parameter != null)
            {
                var value = CreatePropertyArray(columnStep, rows.Length);
                BcfCell[]? cells = null;
                // Cells are kept only when tagging is requested so they can be reported with the
                // result; otherwise cells stays null.
                if (columnStep.TagWithMessage)
                {
                    cells = new BcfCell[rows.Length];
                    for (int i = 0;
                        i < rows.Length;
                        i++)
                    {
                        var cell = rows[i].Cells[columnStep.Column];
                        value.SetValue(cell.Value, i);
                        cells[i] = cell;
                    }
                }
                else
                {
                    for (int i = 0;
                        i < rows.Length;
                        i++)
                    {
                        value.SetValue(rows[i].Cells[columnStep.Column].Value, i);
                    }
                }

                parameterValues.Add(new ParameterValue(columnStep.Parameter, value, columnStep.ReturnsArray, cells));
            }
        }

        /// <summary>
        /// The element type comes from the parameter's property type; callers must already know
        /// Parameter is not null.
        /// </summary>
        private static Array CreatePropertyArray(ColumnStep columnStep, int length)
        {
            return Array.CreateInstance(columnStep.Parameter!.PropertyElementType, length);
        }

        /// <summary>
        /// Scalar read: with no row the value is null and an empty cell array is passed; otherwise
        /// the value is wrapped in a one-element array when the step returns an array.
        /// </summary>
        private static void PrepareParameter(BcfRow? row, List<ParameterValue> parameterValues, ColumnStep columnStep)
        {
            if (row == null)
            {
                parameterValues.Add(new ParameterValue(columnStep.Parameter!, null, columnStep.ReturnsArray,
                    new BcfCell[0]));
            }
            else
            {
                object value;
                if (columnStep.ReturnsArray)
                {
                    var array = CreatePropertyArray(columnStep, 1);
                    array.SetValue(row.Cells[columnStep.Column].Value, 0);
                    value = array;
                }
                else
                {
                    value = row.Cells[columnStep.Column].Value;
                }

                // The cell is recorded only when tagging is on.
                BcfCell[]? cells = columnStep.TagWithMessage ? new[] {row.Cells[columnStep.Column]} : null;

                parameterValues.Add(new ParameterValue(columnStep.Parameter!, value, columnStep.ReturnsArray,
                    cells));
            }
        }

        /// <summary>
        /// Creates one BcfParameter per setup in setup order and lets each read its setup, with
        /// this function as owner.
        /// </summary>
        internal void InitializeParameters(BcfModelObjectCollection<BcfParameterSetup> parameterSetups)
        {
            this.parameterCollectionField = new BcfModelObjectCollection<BcfParameter>(parameterSetups.Count);

            foreach (var item in parameterSetups)
            {
                var parameter = new BcfParameter(item.Name);
                this.parameterCollectionField.Add(parameter);
                parameter.InitializeSetup(item, this);
            }
        }

        /// <summary>
        /// Groups access paths into shared step trees. A path of length 1 is a column of this
        /// table, a longer path is relations ending in a column name, and length 0 means a default
        /// value. Paths starting with the same relation and direction share one RelationStep, so
        /// those rows are followed once for all such parameters.
        /// </summary>
        internal void InitializeParameterAccessors(BcfModelObjectCollection<BcfParameterSetup> parameterSetups,
            BcfDataSetSetup dataSetSetup)
        {
            var columnSteps = new List<ColumnStep>();
            foreach (var parameterSetup in parameterSetups.Where(p => p.AccessPathInternal.Count == 1))
            {
                var stepSetup = parameterSetup.GetColumnStep(dataSetSetup, this.Table.Name);
                if (stepSetup == null)
                {
                    // A one-item path that names no column of this table is a setup error.
                    throw ExceptionBuilder.InvalidAccessPath(this, parameterSetup);
                }

                columnSteps.Add(CreateColumnStep(stepSetup.Name, null, parameterSetup));
            }

            var relationSteps = new List<RelationStep>();
            foreach (var parameterSetup in parameterSetups.Where(pd => pd.AccessPathInternal.Count > 1))
            {
                parameterSetup.GetRelationStep(dataSetSetup, 0, out var nextStep, out var toMany);
                // A root is reused only when relation name and direction both match, since one
                // relation can be walked either way.
                var firstStep = relationSteps.FirstOrDefault(s => s.ToMany == toMany && s.Relation.Name == nextStep.Name);
                if (firstStep == null)
                {
                    firstStep = (RelationStep) CreateStep(nextStep, null, toMany);
                    relationSteps.Add(firstStep);
                }

                var parentStep = firstStep;
                // Middle path items (index 1 to Count-2) are relations; e.g. path [R1, R2, Col]
                // makes R1 the root, R2 a child step and Col the column.
                for (var i = 1; i < parameterSetup.AccessPathInternal.Count - 1; i++)
                {
                    parameterSetup.GetRelationStep(dataSetSetup, i, out nextStep, out toMany);

                    var nextSteps = parentStep.NextRelationSteps;
                    var step = nextSteps.FirstOrDefault(s =>
                        s.ToMany == toMany && s.Relation.Name == nextStep.Name);
                    if (step == null)
                    {
                        // CreateStep also appends the new step to parentStep.NextRelationSteps, so
                        // later paths will find it.
                        step = (RelationStep) CreateStep(nextStep, parentStep, toMany);
                    }

                    parentStep = step;
                }

                // CreateColumnStep registers the column step on parentStep, so the return value
                // need not be kept.
                CreateColumnStep(parameterSetup.AccessPathInternal.Last(), parentStep, parameterSetup);
            }


            var defaultValueAccessors = new List<DefaultValueAccessor>();
            foreach (var item in parameterSetups.Where(pd => pd.AccessPathInternal.Count == 0))
            {
                // Setups without a matching parameter are skipped without error.
                if (this.parameterCollectionField!.TryGetValue(item.Name, out var p))
                {
                    defaultValueAccessors.Add(new DefaultValueAccessor(p!));
                }
            }

            if (defaultValueAccessors.Count != 0)
            {
                this.DefaultValueAccessors = defaultValueAccessors.ToArray();
            }

            // Column steps come before relation roots, which fixes the order of the collected
            // values.
            this.ParameterAccessors = Enumerable.Concat(Enumerable.Cast<IAccessStep>(columnSteps), relationSteps).ToArray();
        }

        /// <summary>
        /// Creates a RelationStep for a named relation of the data set, links it under its parent
        /// and registers it on the relation: to-many steps in ParentRelationSteps, others in
        /// ChildRelationSteps.
        /// </summary>
        private IAccessStep CreateStep(BcfRelationSetup stepDesc, RelationStep? parentStep, bool toMany)
        {
            var nextStepDesc = stepDesc;
            var nextStep = new RelationStep(Table.DataSet.Relations[nextStepDesc.Name], toMany, parentStep);
            if (parentStep != null)
            {
                // The array is replaced rather than mutated, appending at the end to keep creation
                // order.
                parentStep.NextRelationSteps = parentStep.NextRelationSteps.Concat(new[] {nextStep}).ToArray();
            }

            if (nextStep.ToMany)
            {
                nextStep.Relation.ParentRelationSteps.Add(nextStep);
            }
            else
            {
                nextStep.Relation.ChildRelationSteps.Add(nextStep);
            }

            return nextStep;
        }

        /// <summary>
        /// Resolves the column on the table the parent step lands on: the child table for a to-many
        /// step, the parent table otherwise, or this table at the root; the step is then registered
        /// on the column and on its parent.
        /// </summary>
        private ColumnStep CreateColumnStep(string columnName, RelationStep? parentRelationStep, BcfParameterSetup parameterSetup)
        {
            var parameter = this.parameterCollectionField![parameterSetup.Name];
            BcfColumn column;
            if (parentRelationStep != null)
            {
                column = parentRelationStep.ToMany
                    ? parentRelationStep.Relation.ChildTable.Columns[columnName]
                    : parentRelationStep.Relation.ParentTable.Columns[columnName];
            }
            else
            {
                column = Table.Columns[columnName];
            }

            var columnStep =
                new ColumnStep(column, parentRelationStep, parameter, parameterSetup.TagCells);
            if (parentRelationStep != null)
            {
                parentRelationStep.ColumnSteps =
                    parentRelationStep.ColumnSteps.Concat(new[] {columnStep}).ToArray();
            }

            column.ColumnSteps.Add(columnStep);
            return columnStep;
        }

        /// <summary>
        /// Equality and hashing are by reference and sealed; the == and != operators below match
        /// that, even when the right operand is another type.
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            return ReferenceEquals(this, obj);
        }

        public sealed override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator !=(BcfFunctionBaseInternal? objA, object? objB)
        {
            return !ReferenceEquals(objA, objB);
        }

        public static bool operator ==(BcfFunctionBaseInternal? objA, object? objB)
        {
            return ReferenceEquals(objA, objB);
        }
    }
}
