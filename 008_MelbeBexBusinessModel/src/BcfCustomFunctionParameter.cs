/*
 * Parameter whose value comes from a delegate taken from its setup, which is called with the
 * owning BcfFunction and a row.
 */
using System;
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfCustomFunctionParameter<TValue>
        : BcfParameter
    {
        internal BcfCustomFunctionParameter(short index, BcfFunction function, BcfCustomFunctionParameterSetup<TValue> setup)
            : base(index, function, setup)
        {
            GetValueFunc = setup.GetValueFunc;
        }

        [NotNull]
        private Func<BcfFunction, BcfRow, TValue> GetValueFunc { get; set; }

        [CanBeNull]
        public TValue GetValue(BcfRow row)
        {
            // Nothing is cached; every call runs the delegate again.
            return GetValueFunc(Function, row);
        }
    }
}
