using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents a constant parameter to a <see cref="BcfFunction" /> or <see cref="BcfRule" />
    /// </summary>
    /// <typeparam name="T">The type of the parameter-value.</typeparam>
    public sealed class BcfValueParameterSetup<T>: BcfParameterSetup<T> {
        /// <summary>The constant value of the parameter.
        /// </summary>
        [CanBeNull]
        public T Value { get; set; }

        /// <summary>
        /// Value is captured from the setup; it is not looked up per row.
        /// </summary>
        internal override BcfParameter CreateParameter(BcfCalculator calculator)
        {
            return new ValueParameter<T>(calculator, this);
        }

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitValueParameterSetup(this);
        }
    }
}
