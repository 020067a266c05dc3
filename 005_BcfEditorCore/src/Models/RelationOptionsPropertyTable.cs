/*
 * Orders options property rows by their own Position column alone.
 */
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public partial class RelationOptionsPropertyTable : EditorTableBase<RelationOptionsPropertyRow,  ProjectTableOptions>
    {
        public override System.Collections.Generic.IEnumerable<RelationOptionsPropertyRow> GetRowsOrdered()
        {
            // Rows with equal Position values keep the table's enumeration order.
            return this.OrderBy(r => r.Position);
        }
    }
}
