/*
 * Gives table option rows an order taken from their related rows' positions.
 */
using System.Linq;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Models
{
    public partial class TableOptionTable : EditorTableBase<TableOptionRow,  ProjectTableOptions>
    {
        public override System.Collections.Generic.IEnumerable<TableOptionRow> GetRowsOrdered()
        {
            // Sorts by the table row's Position, then breaks ties with the options property row's
            // Position.
            return this.OrderBy(r => r.TableRow.Position).ThenBy(r => r.TableOptionsPropertyRow.Position);
        }
    }
}
