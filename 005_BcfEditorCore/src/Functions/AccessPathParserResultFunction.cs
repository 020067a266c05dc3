/*
 * Parses a parameter's access path against the table that owns the parameter. For rows of the
 * "Parameter" table, that table is reached through ParametersInColumn and then ColumnsInTable. For
 * any other table, it is reached through ValidatorParametersInValidator and then
 * ValidatorsInTable. A null path returns null before any relation is read.
 */
#region

using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

#endregion

namespace BcfEditor.Core.Functions {
    internal sealed class AccessPathParserResultFunction : BcfFunctionBase<AccessPathParserResult>
    {
        [BcfMandatory]
        public string AccessPath { get; set; }

        public override AccessPathParserResult Compute()
        {
            // Null present?
            if( this.AccessPath == null ) 
            {
                // Null
                return null;
            }

            // Get parameter or validator parameter target table
            BcfRow targetTable = this.Column.Table.Name == "Parameter" 
                ? this.CurrentRow.GetRelatedRowCell( "ParametersInColumn" ).ParentRow.GetRelatedRowCell( "ColumnsInTable" ).ParentRow
                : this.CurrentRow.GetRelatedRowCell( "ValidatorParametersInValidator" ).ParentRow.GetRelatedRowCell( "ValidatorsInTable" ).ParentRow;

            // Parse
            return AccessPathParser.Parse( this.AccessPath, (Models.TableRow)targetTable );
        }
    }
}
