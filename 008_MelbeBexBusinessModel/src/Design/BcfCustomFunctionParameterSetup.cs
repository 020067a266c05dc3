using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
    /// <summary>
    /// Design-time expression parameter, custom function.
    /// </summary>
    /// <typeparam name="T">Parameter type</typeparam>
    public sealed class BcfCustomFunctionParameterSetup<T> : BcfParameterSetup<T>
    {
		/// <summary>
		/// Callback function to get the parameter value.
		/// </summary>
	    [CanBeNull]
	    public Func<BcfFunction, BcfRow, T>  GetValueFunc { get; set; }

	    internal override BcfParameter CreateParameter( short index, BcfCalculator calculator )
        {
            // The callback is checked when the parameter is made, not when it is set, so a missing
            // callback shows up while the formula is being set up.
            if (GetValueFunc == null)
				throw new InvalidOperationException( nameof( GetValueFunc ) + " required" );

            // The calculator must be a BcfFunction, or the cast throws InvalidCastException.
            return new BcfCustomFunctionParameter<T>( index, (BcfFunction)calculator, this );
        }
    }
}
