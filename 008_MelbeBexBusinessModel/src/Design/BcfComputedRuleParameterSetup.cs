using System;

using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design {
    /// <summary>
    ///     Represents a functional parameter to a <see cref="BcfRule" />. The parameter-value is the computed by a C# function.
    /// </summary>
    /// <typeparam name="T">The type of parameter-value.</typeparam>
    public sealed class BcfComputedRuleParameterSetup<T>: BcfParameterSetup<T> {
        /// <summary>The function used to get the value of the parameter.
        /// </summary>
        [CanBeNull] public Func<BcfRule, BcfRow, T> GetValueFunc { get; set; }

        /// <summary>
        /// A missing GetValueFunc is rejected at creation. The cast requires the calculator to be a
        /// BcfRule; any other calculator throws InvalidCastException.
        /// </summary>
        internal override BcfParameter CreateParameter(BcfCalculator calculator)
        {
            if (GetValueFunc == null)
                throw new InvalidOperationException(string.Format("Parameter: '{0}' - {1} with {2} = null", Name, nameof(BcfComputedRuleParameterSetup<T>), nameof(GetValueFunc)));
            return new ComputedRuleParameter<T>((BcfRule)calculator, this);
        }

        internal override void Accept2(BcfDataSetSetupVisitorBase visitor)
        {
            visitor.VisitComputedRuleParameterSetup(this);
        }
    }
}
