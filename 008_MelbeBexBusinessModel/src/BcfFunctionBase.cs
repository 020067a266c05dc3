using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel
{
    /// <summary>Evaluates an expression for calculated <see cref="BcfCell">cells</see>.</summary>
    public abstract class BcfFunctionBase : BcfFunctionBaseInternal
    {
        private BcfColumn columnField;

        internal abstract Object Evaluate();

        /// <summary>The <see cref="BcfColumn">column</see> for cells affected by this BcfFunction.</summary>
        protected internal BcfColumn Column
        {
            [DebuggerStepThrough]
            get { return columnField; }
        }

        internal void SetColumn(BcfColumn column)
        {
            Table = column.Table;
            columnField = column;
        }

        internal Action ComputeInternal(BcfCell cell, bool parallel)
        {
            // It should be possible to invoke Compute() multiple times concurrently.
            // This is accomplished by computing on a clone of this instance.
            if (parallel)
            {
                // The shallow clone gives each parallel computation its own parameter values and
                // current row; fields that hold references are still shared with the original.
                var clone = (BcfFunctionBase)MemberwiseClone();
                return clone.ComputeOnInstance(cell, true);
            }
            return ComputeOnInstance(cell, false);
        }

        private Action ComputeOnInstance(BcfCell cell, bool parallel)
        {
            // Begin and end diagnostics are always paired; the end call reports whether the
            // calculation failed.
            cell.Column.Table.DataSet.Diagnostic(d => d.OnBeginCalculatingCell(cell, parallel));
            Object value;
            try
            {
                var parameterValues = CollectParameters(cell.Row);
                // Defaults fill any parameters that were not collected, and everything is applied
                // before the row is set and Evaluate runs.
                AddDefaultParameterValues(parameterValues);
                ApplyParameters(parameterValues);
                SetCurrentRow(cell.Row);
                value = Evaluate();
                cell.Column.Table.DataSet.Diagnostic(d => d.OnEndCalculatingCell(cell, parallel, false));
            }
            catch (Exception e)
            {
                cell.Column.Table.DataSet.Diagnostic(d => d.OnEndCalculatingCell(cell, parallel, true));
                // Wraps the failure together with the function, cell and parallel flag for
                // context.
                throw Internal.ExceptionBuilder.Calculation(e, this, cell, parallel);
            }
            finally
            {
                // Clears the current row even after a failure, so a reused instance keeps no stale
                // row.
                SetCurrentRow(null);
            }
            // The value is stored only after a successful evaluation; the action returned is
            // handed back to the caller.
            return cell.FunctionSetValue(value, parallel);
        }

        private void ApplyParameters(List<ParameterValue> parameterValues)
        {
            foreach (var value in parameterValues)
            {
                value.Parameter.SetValueInternal(value.Value, this);
            }
        }

        /// <summary>
        /// The parameters are initialised before their accessors, which are resolved against the
        /// data set setup.
        /// </summary>
        internal void InitializeInternal(BcfFunctionSetup functionSetup)
        {
            AllowExecuteParallel = functionSetup.AllowExecuteParallel;
            InitializeParameters(functionSetup.ParametersInternal);
            InitializeParameterAccessors(functionSetup.ParametersInternal, functionSetup.ColumnSetup.TableSetup.DataSetSetup);
        }
    }

    /// <summary>
    /// Evaluates an expression for calculated <see cref="BcfCell">cells</see>.
    /// Derived by an inherited class and overrides the <c>Compute()</c> method.
    /// </summary>
    /// <typeparam name="T">Specifies the return value type of the <c>Compute()</c> method.</typeparam>
    public abstract class BcfFunctionBase<T> : BcfFunctionBase
    {
        /// <summary>Computes the value of a calculated cell; must be overridden.</summary>
        /// <returns>Operation results</returns>
        public abstract T Compute();

        /// <summary>Returns the result of <see cref="Compute"/>.</summary>
        /// <returns>Operation results</returns>
        internal override Object Evaluate()
        {
            return Compute();
        }
    }
}
