/*
 * Gives rule option rows a three-level order taken from their related rows.
 */
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public partial class RuleOptionTable : EditorTableBase<RuleOptionRow,  ProjectTableOptions>
    {
        public override System.Collections.Generic.IEnumerable<RuleOptionRow> GetRowsOrdered()
        {
            // Sorts by the rule's table row Position, then the rule row Position, then the options
            // property row Position.
            return this.OrderBy(r => r.RuleRow.TableRow.Position).ThenBy(r => r.RuleRow.Position).ThenBy(r => r.RuleOptionsPropertyRow.Position);
        }
    }
}
