/*
 * Derives a parameter's type from its source column type. An invalid source type yields null. A
 * valid one is returned as is, or as the array type built by MakeArray when MakeArray is set.
 */
#region

using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates source type of parameter from source column
    /// </summary>
    internal sealed class ParameterSourceTypeFunction : BcfFunctionBase<CompiledType>
    {
        /// <summary>
        /// Column that contains the parameter
        /// </summary>
        [BcfMandatory]
        public CompiledType SourceColumnType { get; set; }
        [BcfMandatory]
        public bool MakeArray { get; set; }

        public override CompiledType Compute()
        {
            // Input present?
            if( !this.SourceColumnType.IsType() )
            {
                // The MakeArray flag is never consulted for an invalid type, so no array type is
                // built from it.
                return null;
            }
            // Make array?
            if( this.MakeArray )
            {
                // Done
                return this.SourceColumnType.MakeArray();
            }
            // Just same source type
            return this.SourceColumnType;
        }
    }
}
