/*
 * Writes an edited cell value to the row's NullHandlingMan property rather than the cell, treating
 * the row as a ColumnRow and the value as a NullHandling.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Setter
{
    /// <summary>
    ///     Custom Setter for NullHandling
    /// </summary>
    internal sealed class NullHandlingSetter : BcfColumnValueSetter
    {
        /// <summary />
        public override void SetValue(BcfCell cell, object value)
        {
            var parameter = (ColumnRow)cell.Row;
            // A null value is ignored, so NullHandlingMan keeps its previous value.
            if (value != null) parameter.NullHandlingMan = (NullHandling)value;
        }
    }
}
