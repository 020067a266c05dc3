/*
 * Looks up the type of a named property on a function type. A null, empty or whitespace name and
 * an invalid function type both yield null before any lookup. Otherwise the result is whatever
 * GetPropertyType returns for that name.
 */
#region

using System;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates to the type of a property
    /// </summary>
    internal sealed class PropertyTypeFunction : BcfFunctionBase<CompiledType>
    {
        /// <summary>
        /// Name of the property to search
        /// </summary>
        [BcfMandatory]
        public string PropertyName { get; set; }
        /// <summary>
        /// Type of this function
        /// </summary>
        [BcfMandatory]
        public CompiledType FunctionType { get; set; }

        public override CompiledType Compute()
        {
            // Stop, if property name is null
            if( string.IsNullOrWhiteSpace(this.PropertyName) )
            {
                // Done
                return null;
            }

            // Stop, if function type is null
            if( !this.FunctionType.IsType() )
            {
                return null;
            }

            return this.FunctionType.GetPropertyType( this.PropertyName );
        }
    }
}
