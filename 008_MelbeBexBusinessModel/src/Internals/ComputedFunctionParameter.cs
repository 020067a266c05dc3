/*
 * Wraps a value getter from a setup object as a computed parameter of a function. Each read calls
 * that getter with the owning function and the row being calculated.
 */
namespace MelbeBex.BusinessModel.Internals
{
    using System;
    using Design;
    using JetBrains.Annotations;

    internal sealed class ComputedFunctionParameter<TValue> : ComputedParameter<TValue>
    {
        [NotNull]
        private readonly Func<BcfFunction, BcfRow, TValue> _getValueFunc;

        internal ComputedFunctionParameter(BcfFunction function, BcfComputedFunctionParameterSetup<TValue> setup)
            : base(function, setup)
        {
            _getValueFunc = setup.GetValueFunc;
        }

        public override TValue GetValueUnchecked(BcfRow calculatingRow)
        {
            return _getValueFunc(Function, calculatingRow);
        }
    }
}
