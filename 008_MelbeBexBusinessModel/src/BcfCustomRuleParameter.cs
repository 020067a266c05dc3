/*
 * Parameter whose value comes from a setup delegate, which is called with the owning BcfRule and a
 * row on each GetValue.
 */
using System;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfCustomRuleParameter<TValue>
        : BcfParameter
    {
        internal BcfCustomRuleParameter(short index, BcfRule rule, BcfCustomRuleParameterSetup<TValue> setup)
            : base(index, rule, setup)
        {
            GetValueFunc = setup.GetValueFunc;
        }

        [NotNull]
        private Func<BcfRule, BcfRow, TValue> GetValueFunc { get; set; }

        [CanBeNull]
        public TValue GetValue(BcfRow row)
        {
            // The delegate alone decides the result, including for a null row.
            return GetValueFunc(Rule, row);
        }
    }
}
