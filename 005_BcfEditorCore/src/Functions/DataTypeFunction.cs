/*
 * Reduces a property type to its underlying type. An invalid type yields null, a nullable type is
 * unpacked through GetNullableValueType, and any other valid type is returned as the same
 * instance.
 */
#region

using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates to the internal type behind a type
    /// </summary>
    internal sealed class DataTypeFunction : BcfFunctionBase<CompiledType>
    {
        /// <summary>
        /// Opts this function out of parallel execution through the base class's CanExecuteParallel
        /// switch.
        /// </summary>
        public override bool CanExecuteParallel => false;

        /// <summary>
        /// Input value type
        /// </summary>
        [BcfMandatory]
        public CompiledType PropertyType { get; set; }

        public override CompiledType Compute()
        {
            // Stop, if type is not valid
            if( !this.PropertyType.IsType() )
            {
                // Done
                return null;
            }
            // Get internal type?
            if( this.PropertyType.IsNullable() )
            {// Yes, unpack
                // Done
                return this.PropertyType.GetNullableValueType();
            }
            else
            {// No, return same type
                // Done
                return this.PropertyType;
            }
        }
    }
}
