using System;

using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents a parameter to a <see cref="BcfFunction" /> or <see cref="BcfRule" />. The parameter-value is a value of a (related or unrelated) <see cref="BcfCell" />.
    /// </summary>
    /// <typeparam name="T">The type of parameter-value.</typeparam>
    public sealed class BcfLinkedParameterSetup<T>: BcfParameterSetup<T>, IBcfLinkedParameterSetup {
        /// <summary>Indicates whether the <see cref="BcfCell" /> containing the parameter should be tagged as a wire (<see cref="BcfCell.Tagged" />).
        /// </summary>
        public bool TagCells { get; set; }

        /// <summary>The access-path relative to the function- or rule-row.
        /// </summary>
        public BcfParameterAccessPath ParameterAccessPath { get; set; }

        /// <summary>
        /// Chooses a parameter type. With no relation steps the value comes from the owning row.
        /// With any steps it is reached through relations.
        /// </summary>
        internal override BcfParameter CreateParameter(BcfCalculator calculator)
        {
            // Access-path is not specified.
            if (ParameterAccessPath == null) {
                throw new InvalidOperationException(string.Format("Parameter: '{0}' - {1} requires {2}", Name, nameof(BcfLinkedParameterSetup<T>), nameof(ParameterAccessPath)));
            }
            // Access-path may specify a cell in the owning-row.
            if (ParameterAccessPath.RelationStepCount == 0) {
                if (calculator is BcfFunction function) { // else skipping optimization.
                    // The parameter reads the function's own column. It is turned into a computed
                    // parameter that reads the cell directly, without going through the in-row
                    // link. Rules do not take this path.
                    if (ParameterAccessPath.SourceColumnName == function.Column.Name) {
                        // Parameter is the function-column of the row.
                        return new ComputedFunctionParameter<T>(function, new BcfComputedFunctionParameterSetup<T> {
                            Name = Name,
                            GetValueFunc = (fn, row) => row.Cells.GetUnchecked((BcfColumn<T>)fn.Column).Value
                        });
                    }
                }
                return new InRowLinkedParameter<T>(calculator, this);
            }
            return new RelationalLinkedParameter<T>(calculator, this);
        }

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitLinkedParameterSetup(this);
        }
    }
}
