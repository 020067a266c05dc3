/*
 * Runs a validator for one row: parameter values are collected through the inherited access steps,
 * pushed into the parameters, Validate is called, and the message is wrapped with the cells marked
 * for tagging. For a parallel run the work happens on a shallow copy whose original field points
 * back. The copy gets its own current row, while diagnostics, errors and results still name the
 * registered validator. InitializeInternal needs Table set through SetTable before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.BusinessModel.Design;
using MelbeBex.BusinessModel.Internal;

#nullable enable

namespace MelbeBex.BusinessModel
{
    public abstract class BcfValidatorBase : BcfFunctionBaseInternal
    {
        private BcfValidatorBehavior behaviorField = null!;
        private BcfValidatorBase? original; // Set on copies made for parallel execution

        public abstract BcfValidatorMessage Validate();

        public BcfValidatorBehavior Behavior => this.behaviorField;

        internal void SetTable(BcfTable table)
        {
            this.Table = table;
        }

        internal BcfValidatorResult ComputeInternal(BcfRow row, bool parallel)
        {
            if (parallel)
            {
                // MemberwiseClone copies fields shallowly: the clone shares the parameter
                // collection and step arrays but has its own current row.
                var validator = (BcfValidatorBase) this.MemberwiseClone();
                validator.original = this;
                return validator.ComputeOnInstance(row);
            }

            return ComputeOnInstance(row);
        }

        private BcfValidatorBase GetValidatorForAddress()
        {
            return this.original ?? this;
        }

        /// <summary>
        /// Diagnostics bracket every run; the end event's last argument is true on failure.
        /// </summary>
        private BcfValidatorResult ComputeOnInstance(BcfRow row)
        {
            this.Table.DataSet.Diagnostic(d => d.OnBeginValidatingCell(new BcfValidatorCell(row, GetValidatorForAddress()),
                this.original != null));
            List<ParameterValue> parameterValues;
            BcfValidatorCellContent result;

            try
            {
                parameterValues = CollectParameters(row);
                AddDefaultParameterValues(parameterValues);
                ApplyParameters(parameterValues);
                // The row is set after the parameters so Validate sees both; finally clears it
                // even when Validate throws.
                SetCurrentRow(row);

                result = new BcfValidatorCellContent(GetValidatorForAddress(), row, Validate());
                this.Table.DataSet.Diagnostic(d => d.OnEndValidatingCell(new BcfValidatorCell(row, this.GetValidatorForAddress()),
                    this.original != null, false));
            }
            catch (Exception Ex)
            {
                this.Table.DataSet.Diagnostic(d => d.OnEndValidatingCell(new BcfValidatorCell(row, this.GetValidatorForAddress()),
                    this.original != null, true));
                // Every exception is rethrown wrapped with the cell address, so parameterValues is
                // always assigned when the code below runs.
                throw ExceptionBuilder.Calculation(Ex, this, new BcfValidatorCell(row, GetValidatorForAddress()),
                    this.original != null);
            }
            finally
            {
                SetCurrentRow(null);
            }

            // Cells from all parameters are merged and duplicates removed, e.g. two parameters
            // reading the same cell tag it once.
            var cells = parameterValues.Where(p => p.CellsToTag != null).SelectMany(p => p.CellsToTag!).Distinct().ToArray();
            return new BcfValidatorResult(result, cells);
        }

        private void ApplyParameters(List<ParameterValue> parameterValues)
        {
            foreach (var item in parameterValues)
            {
                // Passes this instance, which for parallel runs is the copy.
                item.Parameter.SetValueInternal(item.Value, this);
            }
        }

        /// <summary>
        /// Order matters: behavior first, then parameters, then accessors, which look parameters up
        /// by name.
        /// </summary>
        internal void InitializeInternal(BcfValidatorSetup validatorSetup)
        {
            this.Initialize(validatorSetup);
            InitializeParameters(validatorSetup.ParametersInternal);
            InitializeParameterAccessors(validatorSetup.ParametersInternal, validatorSetup.TableSetup.DataSetSetup);
        }

        private void Initialize(BcfValidatorSetup setup)
        {
            AllowExecuteParallel = setup.AllowExecuteParallel;
            this.behaviorField = this.Table.DataSet.Behavior.ValidatorBehaviorFactory.CreateValidatorBehavior(setup);
            // Each behavior item is pointed at this instance.
            foreach (BcfValidatorBehaviorItemBase item in this.behaviorField)
            {
                item.Validator = this;
            }
        }
    }
}
