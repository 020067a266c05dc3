/*
 * Gives relation option rows a two-level order taken from their related rows' positions.
 */
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public partial class RelationOptionTable : EditorTableBase<RelationOptionRow,  ProjectTableOptions>
    {
        public override System.Collections.Generic.IEnumerable<RelationOptionRow> GetRowsOrdered()
        {
            // Rows tied on both positions keep the table's enumeration order, because OrderBy is
            // stable.
            return this.OrderBy(r => r.RelationRow.Position).ThenBy(r => r.RelationOptionsPropertyRow.Position);
        }
    }
}
