/*
 * Binds a computed column to a value delegate and keeps that column's cells up to date.
 * CreateInstance links the function and column to each other, then builds and initializes the
 * parameters. When an observed source changes, ObservedChanged marks the row's cell dirty.
 * ComputeInternal later runs the delegate, compares the result with the stored value, and either
 * only clears the dirty flag or swaps in the value and raises a change notification. In parallel
 * mode that notification is handed back to the caller as an action instead of running at once.
 */
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;

namespace MelbeBex.BusinessModel
{
    /// <summary>
    /// Provides a common base class for <see cref="BcfFunction{T}"/>.
    /// </summary>
    public abstract class BcfFunction : BcfCalculator
    {
        /// <summary>
        /// Abstract so that the base Table and Column properties resolve through the typed column
        /// field held by the generic subclass.
        /// </summary>
        internal abstract BcfColumn GetColumn();

        /// <summary>
        /// Gets the <see cref="BcfTable"/> to which this function belongs.
        /// </summary>
        public sealed override BcfTable Table => Column.Table;

        /// <summary>
        /// Gets the <see cref="BcfColumn"/> to which this function is assigned to.
        /// </summary>
        public BcfColumn Column => GetColumn();

        internal override int ObservingIndex => Column.Index;

        /// <inheritdoc />
        [ExcludeFromCodeCoverage]
        public override string ToString() => $"{Table?.Name}.Column[{Column?.Name}]";

        /// <summary>
        /// Gets a value indicating whether the function is a <see cref="BcfRule"/>. Always <see langword="false"/>.
        /// </summary>
        public sealed override bool IsRule => false;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        protected BcfFunction()
        {
        }
    }

    /// <summary>
    /// Represents a function calculating a cell value.
    /// </summary>
    /// <typeparam name="T">
    /// The type of the cells value.
    /// </typeparam>
    public sealed class BcfFunction<T> : BcfFunction
    {
        private BcfColumn<T> _column;

        internal static void CreateInstance(BcfFunctionSetup<T> setup, BcfColumn<T> column, LinkRegister linkRegister)
        {
            var function = new BcfFunction<T>(setup.Func);
            column.Function = function;
            // This must happen before InitializeInternal, which reads Column.IsDefined through
            // this field.
            function._column = column;

            try
            {
                function.InitializeInternal(setup, column.Table, linkRegister);
            }
            catch (Exception ex)
            {

                // Any initialization failure is rethrown as an ArgumentException naming the table
                // and column, with the original exception kept as the inner exception.
                throw new ArgumentException($"Error initializing function on: [{column.Table.Name}].[{column.Name}]", nameof(setup), ex);
            }
        }

        /// <summary>
        /// Gets the <see cref="BcfColumn{T}"/> to which this function is assigned to.
        /// </summary>
        public new BcfColumn<T> Column => _column;

        internal override BcfColumn GetColumn() => _column;

        private BcfFunction(BcfFunc<T> func)
        {
            Func = func;
        }

        [NotNull]
        private BcfFunc<T> Func { get; }

        internal override void ObservedChanged(BcfRow row, BcfTransaction transaction)
        {
            // During an undo, a column that is included in undo is not marked dirty; every other
            // case flags the cell for recalculation.
            if (transaction.IsUndoContext && Column.IncludeInUndo)
            {
                return;
            }

            row.Cells[Column.Index].SetIsDirty(transaction);
        }

        internal override Action ComputeInternal(BcfRow row, bool parallel, BcfTransaction transaction)
        {
            var cell = new CellToken<T>(Column, row);
            try
            {
                var value = Func.Invoke(Parameters, row);

                var checkedCvt = CellValueToken.FromRawValue(cell, value, true, true);

                // When the new value equals the stored one, the stored value is not switched and
                // no change notification is raised.
                if (CellValueToken.ValueEquals(checkedCvt))
                {
                    checkedCvt.Cell.ResetIsDirty();
                    CellValueToken.CleanupProposedValueIfRequired(checkedCvt);
                }
                else
                {
                    // SwitchValue returns the previous value, which the change notification needs.
                    var replacedValue = checkedCvt.Cell.SwitchValue(checkedCvt);
                    checkedCvt.Cell.ResetIsDirty();

                    // In parallel runs the caller must invoke the returned action later; otherwise
                    // the notification runs inline and null is returned.
                    if (parallel)
                    {
                        return () => PostAction(checkedCvt, replacedValue, transaction);
                    }

                    PostAction(checkedCvt, replacedValue, transaction);
                }

                return null;
            }
            catch (Exception ex) when (Table.DataSet.AllowHandleCalculationException(ex))
            {
                // The exception is wrapped only when the data set allows it; otherwise the filter
                // fails and the original exception propagates unchanged.
                throw new BcfComputeFunctionException(Sr.ExMsgComputeFunction(row.Cells[Column.Index], ex), ex, Table.Name, Column.Name, (int)row.RowIdInternal);
            }
        }

        private static void PostAction(CellValueToken<T> formattedCvt, T replacedValue, BcfTransaction transaction)
        {
            // Optimizer columns report the change through the transaction; all other columns
            // notify through CellValueToken.
            if (formattedCvt.Column.IsOptimizerColumn)
            {
                transaction.NotifyValueChanged(formattedCvt, replacedValue);
            }
            else
            {
                CellValueToken.NotifyChanged(formattedCvt, replacedValue, transaction);
            }
        }

        internal override int GetCalculationPlanBucketIndex(BcfRow row)
        {
            // -1 means there is no static bucket, so each cell's own PlanBucketIndex is used
            // instead.
            if (StaticPlanBucketIndex != -1)
            {
                return StaticPlanBucketIndex;
            }
            else
            {
                return row.Cells[Column.Index].PlanBucketIndex;
            }
        }

        internal void InitializeInternal(BcfFunctionSetup<T> functionSetup, BcfTable table, LinkRegister linkRegister)
        {
            AsyncOption = functionSetup.AsyncOption;
            Parameters = ParameterHelper.CreateParameters(this, functionSetup.Parameters);
            // The third argument is true when the column is not defined.
            ParameterHelper.InitializeParameters(Parameters, table, !Column.IsDefined, linkRegister);
        }
    }
}
