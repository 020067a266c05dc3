using System;
using System.Linq;

using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents a parameter to a <see cref="BcfFunction" /> or <see cref="BcfRule" />. The parameter-value is a value of a related <see cref="BcfCell" />.
    /// </summary>
    /// <typeparam name="T">The value-type of the <see cref="BcfParameter{T}.Value" />.</typeparam>
    public sealed class BcfNullableLinkedParameterSetup<T>: BcfParameterSetup<T?>, IBcfLinkedParameterSetup
        where T: struct {
        /// <summary>Indicates whether the <see cref="BcfCell" /> containing the parameter should be tagged as a wire (<see cref="BcfCell.Tagged" />).
        /// </summary>
        public bool TagCells { get; set; }

        /// <summary>The access-path relative to the function- or rule-row.
        /// </summary>
        public BcfParameterAccessPath ParameterAccessPath { get; set; }

        /// <summary>
        /// Only paths that go all the way up through parent relations are accepted. A child step
        /// could reach many rows, and a missing parent would yield null, which is why the parameter
        /// type is T?.
        /// </summary>
        internal override BcfParameter CreateParameter(BcfCalculator calculator)
        {
            // Access-path is not specified.
            if (ParameterAccessPath == null) {
                throw new InvalidOperationException(string.Format("Parameter: '{0}' - {1} requires {2}", Name, nameof(BcfNullableLinkedParameterSetup<T>), nameof(ParameterAccessPath)));
            }
            // Access-path must at least specify a relation.
            if (ParameterAccessPath.RelationStepCount == 0) {
                throw new InvalidOperationException(string.Format("Parameter: '{0}' - {1} requires at least one 'to-parent' relation step in {2}", Name, nameof(BcfNullableLinkedParameterSetup<T>), nameof(ParameterAccessPath)));
            }
            // One child-direction step anywhere in the path rejects the whole path.
            if (ParameterAccessPath.RelationSteps.Any(s => !s.ToParent)) {
                throw new InvalidOperationException(string.Format("Parameter: '{0}' - {1} requires atall relation steps to be 'to-parent' in {2}", Name, nameof(BcfNullableLinkedParameterSetup<T>), nameof(ParameterAccessPath)));
            }
            return new NullableLinkedParameter<T>(calculator, this);
        }

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitNullableLinkedParameterSetup(this);
        }
    }
}
