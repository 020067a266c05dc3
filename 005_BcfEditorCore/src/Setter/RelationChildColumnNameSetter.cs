/*
 * Resolves a name typed into a relation column's child column cell. It first runs Compute(false)
 * on the current transaction. It then reads the table row reached through
 * ParentRelationsInTableRow and searches that table's columns for an exact, case-sensitive name
 * match. On a match it stores the column's id and clears the manual name. Otherwise it keeps the
 * raw text in ChildColumnNameMan and leaves ChildColumnId as it was.
 */
#region

using System.Linq;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

#endregion

namespace BcfEditor.Core.Setter {
    /// <summary>
    /// Setter for relation child column name
    /// </summary>
    internal sealed class RelationChildColumnNameSetter : BcfColumnValueSetter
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
            // Get table row holding the child columns
            TableRow childRelationsTableRow = relationColumnRow.RelationColumnsInRelationRow.ParentRelationsInTableRow;
            // Is child relations table row set
            if( childRelationsTableRow != null )
            {
                // Get child relations table row column matching input
                ColumnRow childRelationsColumnRow = childRelationsTableRow.GetColumnsInTableRows().FirstOrDefault( ( c ) => c.Name == name );
                // Is child relations table row colimn set
                if( childRelationsColumnRow != null )
                {
                    // Set child column id, because child relations table row column name matches input
                    relationColumnRow.ChildColumnId = childRelationsColumnRow.ColumnId;
                    // Clear child column name
                    relationColumnRow.ChildColumnNameMan = null;
                    // Done
                    return;
                }
            }
            // Else set child column name
            relationColumnRow.ChildColumnNameMan = name;
        }
    }
}
