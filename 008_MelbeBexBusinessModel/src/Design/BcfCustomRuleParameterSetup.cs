using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.Design
{
    /// <summary>
    /// Design-time expression parameter, custom rule.
    /// </summary>
    /// <typeparam name="T">Parameter type</typeparam>
    public sealed class BcfCustomRuleParameterSetup<T> : BcfParameterSetup<T>
    {
		/// <summary>
		/// Callback function to get the parameter value.
		/// </summary>
	    [CanBeNull]
	    public Func<BcfRule, BcfRow, T>  GetValueFunc { get; set; }

	    internal override BcfParameter CreateParameter( short index, BcfCalculator calculator )
        {
	        // The callback is checked when the parameter is made, so a missing callback fails
	        // while the formula is being set up.
	        if ( GetValueFunc == null )
		        throw new InvalidOperationException( nameof( GetValueFunc ) + " required" );

	        // The calculator must be a BcfRule, or the cast throws InvalidCastException.
	        return new BcfCustomRuleParameter<T>( index, (BcfRule)calculator, this );
        }
    }
}
