/*
 * Finds the result type of a function type. A valid type that passes Is for the open generic
 * BcfFunctionBase<> yields the return type of its Compute method; every other case yields null.
 */
#region

using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Calculates to the return value type of a function type
    /// </summary>
    internal sealed class FunctionReturnValueTypeFunction : BcfFunctionBase<CompiledType>
    {
        public override bool CanExecuteParallel => false;

        /// <summary>
        /// Function type
        /// </summary>
        [BcfMandatory]
        public CompiledType FunctionType { get; set; }

        public override CompiledType Compute()
        {
            // Stop, if type is not valid
            if( !this.FunctionType.IsType() )
            {
                // Done
                return null;
            }

            // Any exception from the type check or the return type lookup is swallowed. A type
            // that cannot be inspected therefore yields null instead of failing the computation.
            try
            {
                // Is function type?
                if( this.FunctionType.Is( "MelbeBex.BusinessModel.BcfFunctionBase<>" ) )
                {// Yes, get return type
                    // Done
                    return this.FunctionType.ComputeMethodReturnType();
                }
            }
            catch
            {}

            // Done
            return null;
        }
    }
}
