/*
 * Switches a row's class name override on or off. A true value clears the manual column. False or
 * null copies the current value of the result column into the manual column, so the override
 * starts from the value already shown. Both column names must be configured.
 */
#region

using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

#endregion

namespace BcfEditor.Core.Setter {
    /// <summary>
    /// Clears or fills the class name override column
    /// </summary>
    internal sealed class UseClassNameOverrideSetter : BcfColumnValueSetter
    {
        [BcfMandatory]
        public string ResultColumnName { get; set; }
        [BcfMandatory]
        public string ManColumnName { get; set; }

        public override void SetValue( BcfCell cell, object value )
        {
            // Null counts as false here, so it takes the copy branch rather than the clear branch.
            if( value != null && (bool)value )
            {
                // Clear class name override
                cell.Row[ManColumnName].Value = null;
                // Ready
                return;
            }

            // Copy contextual class name into override
            cell.Row[ManColumnName].Value = cell.Row[ResultColumnName].Value;
        }
    }
}
