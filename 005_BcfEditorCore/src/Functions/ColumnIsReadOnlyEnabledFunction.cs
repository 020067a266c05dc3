/*
 * Decides whether a column may be switched into read-only mode. A column without a function always
 * reports true. With a function but no behavior type array, it reports false. Otherwise it reports
 * true only when some valid behavior type passes Is for BcfColumnValueSetter.
 */
#region

using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates to true, if a column is enabled to behave in a read only mode
    /// </summary>
    internal sealed class ColumnIsReadOnlyEnabledFunction : BcfFunctionBase<bool>
    {
        [BcfMandatory]
        public CompiledType[] ColumnBehaviorTypes { get; set; }
        [BcfMandatory]
        public bool HasFunction { get; set; }


        public override bool Compute()
        {
            // Must be read only, if function is missing
            if( !this.HasFunction )
            {
                return true;
            }
            // Must be false, if types are missing
            if( this.ColumnBehaviorTypes == null )
            {
                // A null array differs from an empty one only in how it gets here: an empty array
                // reaches the search below and also yields false.
                return false;
            }
            // Return true, if we have found a setter
            return this.ColumnBehaviorTypes.Where( (t)=>t.IsType() ).Any( (t) => t.Is( "MelbeBex.BusinessModel.Behaviors.BcfColumnValueSetter" ) );

        }
    }
}
