/*
 * Resolves a name typed into a relation column's parent column cell. It first runs Compute(false)
 * on the current transaction. It then reads the table row reached through ChildRelationsInTableRow
 * and searches that table's columns for an exact, case-sensitive name match. On a match it stores
 * the column's id and clears the manual name. Otherwise it keeps the raw text in
 * ParentColumnNameMan and leaves ParentColumnId as it was.
 */
#region

using System.Linq;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

#endregion

namespace BcfEditor.Core.Setter {
    /// <summary>
    /// Setter for relation parent column name
    /// </summary>
    internal sealed class RelationParentColumnNameSetter : BcfColumnValueSetter
    {
        /// <summary>
        /// The value must be a string or null, or the cast throws. When the relation has no table
        /// row, the lookup is skipped and the text is stored as the manual name. If several columns
        /// share the name, FirstOrDefault takes the first one in enumeration order.
        /// </summary>
        public override void SetValue(BcfCell cell, object value)
        {
            // Ensure value
            cell.Column.Table.DataSet.CurrentTransaction.Compute(false);
            // Get input value
            string name = (string)value;
            // Get relation column row
            RelationColumnRow relationColumnRow = (RelationColumnRow)cell.Row;
            // Get parent relations table row
            TableRow parentRelationsTableRow = relationColumnRow.RelationColumnsInRelationRow.ChildRelationsInTableRow;
            // Is parent relations table row set
            if( parentRelationsTableRow != null )
            {
                // Get parent relations table row column matching input
                ColumnRow parentRelationsColumnRow = parentRelationsTableRow.GetColumnsInTableRows().FirstOrDefault( ( c ) => c.Name == name );
                // Is parent relations table row colimn set
                if( parentRelationsColumnRow != null )
                {
                    // Set parent column id, because parent relations table row column name matches input
                    relationColumnRow.ParentColumnId = parentRelationsColumnRow.ColumnId;
                    // Clear parent column name
                    relationColumnRow.ParentColumnNameMan = null;
                    // Done
                    return;
                }
            }
            // Else set parent column name
            relationColumnRow.ParentColumnNameMan = name;
        }
    }
}
