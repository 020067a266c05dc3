/*
 * Applies a typed parent or child table name to a relation row. The name is looked up among the
 * rows of the data set's "Table" table: a match gives its TableId, and an empty, null or unknown
 * name gives a null id. The parent side changes only when the edited column's name starts with
 * "Parent"; every other column is handled as the child side. Afterwards, each relation column that
 * already holds a column id on that side has its column name written to null and then back to its
 * cached value.
 */
#region

using System;
using System.Linq;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Behaviors;

#endregion

namespace BcfEditor.Core.Setter {
    /// <summary>
    /// Setter for relation parent or child table name
    /// </summary>
    internal sealed class RelationTableNameSetter : BcfColumnValueSetter
    {
        /// <summary>
        /// The table id is written before the names are re-applied. This way each name is set again
        /// while the new table id is already in place. Relation columns whose id on that side is
        /// null are left untouched.
        /// </summary>
        public override void SetValue(BcfCell cell, object value)
        {
            // Get input value
            string name = (string)value;
            // Get relation column row
            RelationRow relationRow = (RelationRow)cell.Row;
            // Try to find matching table row
            Guid? tableId = null;
            // A null or empty name skips the lookup entirely, so clearing the cell always clears
            // the table id.
            if( !string.IsNullOrEmpty( name ) )
            {
                // The match is an exact, case-sensitive comparison on Name; with duplicate table
                // names, the first row in the table's order wins.
                TableRow row = (TableRow)relationRow.GetTable().DataSet.Tables["Table"].Rows.FirstOrDefault( r => ( (TableRow)r ).Name == name );
                if( row != null )
                {
                    // This is the only assignment; in every other case tableId stays null, so an
                    // unknown name also nulls the relation's table id on the edited side.
                    tableId = row.TableId;
                }
            }
            // Parent name?
            if( cell.Column.Name.StartsWith( "Parent" ) )
            {
                // Change parent table id
                relationRow.ParentTableId = tableId;
                // Change all columns
                foreach( RelationColumnRow childRelationColumnRow in relationRow.GetRelationColumnsInRelationRows() )
                {
                    // Was column id already set?
                    if( childRelationColumnRow.ParentColumnId != null )
                    {
                        // Cache name
                        string lastName = childRelationColumnRow.ParentColumnName;
                        // 1. change to null
                        childRelationColumnRow.ParentColumnName = null;
                        // 2. change to old value
                        childRelationColumnRow.ParentColumnName = lastName;
                    }
                }
            }
            // Else child name
            else
            {
                // Change child table id
                relationRow.ChildTableId = tableId;
                // Change all columns
                foreach( RelationColumnRow childRelationColumnRow in relationRow.GetRelationColumnsInRelationRows() )
                {
                    // Was column id already set?
                    if( childRelationColumnRow.ChildColumnId != null )
                    {
                        // Cache name
                        string lastName = childRelationColumnRow.ChildColumnName;
                        // 1. change to null
                        childRelationColumnRow.ChildColumnName = null;
                        // 2. change to old value
                        childRelationColumnRow.ChildColumnName = lastName;
                    }
                }
            }
        }
    }
}
