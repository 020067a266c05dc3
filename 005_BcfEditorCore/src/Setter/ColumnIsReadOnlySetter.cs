/*
 * Writes an edited cell value to the row's IsReadOnlyMan property rather than the cell, treating
 * the row as a ColumnRow and the value as a bool.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.Core.Setter
{
    /// <summary>
    ///     Custom Setter for ColumnIsReadOnly
    /// </summary>
    internal sealed class ColumnIsReadOnlySetter : BcfColumnValueSetter
    {
        /// <summary />
        public override void SetValue(BcfCell cell, object value)
        {
            var parameter = (ColumnRow)cell.Row;
            // A null value is ignored, so IsReadOnlyMan keeps its previous value.
            if (value != null) parameter.IsReadOnlyMan = (bool)value;
        }
    }
}
