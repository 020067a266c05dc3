using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
    /// <summary>
    /// Design-time expression parameter, constant value.
    /// </summary>
    /// <typeparam name="T">Parameter type</typeparam>
    public sealed class BcfCustomValueParameterSetup<T> : BcfParameterSetup<T>
    {
        /// <summary>
        /// The parameter value to use.
        /// </summary>
        [ CanBeNull ]
        public T Value { get; set; }

        /// <summary>
        /// The setup object itself is passed on, so the parameter reads Value from it rather than
        /// copying the value.
        /// </summary>
        internal override BcfParameter CreateParameter( short index, BcfCalculator calculator )
        {
            return new BcfCustomValueParameter<T>( index, calculator, this );
        }
    }
}
