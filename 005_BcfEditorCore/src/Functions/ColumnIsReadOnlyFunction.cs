/*
 * Computes whether a column's values are read-only in the UI by checking its inputs in a fixed
 * order, where the first deciding case wins. A manual read-only flag forces true, and a column
 * without a function is editable. Missing behavior types or a missing compiler context make the
 * column read-only. Otherwise it stays editable only when some valid behavior type passes Is for
 * BcfColumnValueSetter.
 */
#region

using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    /// <summary>
    /// Manages read only mode of column values in the UI
    /// </summary>
    internal sealed class ColumnIsReadOnlyFunction : BcfFunctionBase<bool>
    {
        /// <summary>
        /// Importer override
        /// </summary>
        [BcfMandatory]
        public bool ReadOnlyMan { get; set; }
        [BcfMandatory]
        public CompiledType[] ColumnBehaviorTypes { get; set; }
        [BcfMandatory]
        public bool HasFunction { get; set; }
        [BcfMandatory]
        public CompilerContext CompilerContext { get; set; }


        public override bool Compute()
        {
            // Return true, if read only mode is forced
            if( this.ReadOnlyMan )
            {
                return true;
            }
            // Return true, if we have no function
            if( !this.HasFunction )
            {
                // This check comes before the type and context checks, so a column without a
                // function stays editable even when those inputs are missing.
                return false;
            }
            // Must be true, if types are missing
            if( this.ColumnBehaviorTypes == null )
            {
                return true;
            }
            // Not ready yet
            if( this.CompilerContext == null )
            {
                return true;
            }
            // Return false, if we have found a setter, since than we should allow to change values via code
            return !this.ColumnBehaviorTypes.Any( ( t ) => t.IsType() && t.Is( "MelbeBex.BusinessModel.Behaviors.BcfColumnValueSetter" ) );

        }
    }
}
