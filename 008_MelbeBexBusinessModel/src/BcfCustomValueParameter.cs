/*
 * Parameter that holds a value taken from its setup at construction; the public setter can replace
 * it later.
 */
using MelbeBex.BusinessModel.Design;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public sealed class BcfCustomValueParameter<TValue>
        : BcfParameter
    {
        internal BcfCustomValueParameter(short index, BcfCalculator calculator, BcfCustomValueParameterSetup<TValue> setup)
            : base(index, calculator, setup)
        {
            Value = setup.Value;
        }

        [CanBeNull]
        public TValue Value { get; set; }
    }
}
