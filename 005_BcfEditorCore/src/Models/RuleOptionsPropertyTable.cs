/*
 * Orders rule options property rows by their Position column only.
 */
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public partial class RuleOptionsPropertyTable : EditorTableBase<RuleOptionsPropertyRow,  ProjectTableOptions>
    {
        public override System.Collections.Generic.IEnumerable<RuleOptionsPropertyRow> GetRowsOrdered()
        {
            // Rows sharing a Position keep the table's enumeration order.
            return this.OrderBy(r => r.Position);
        }
    }
}
