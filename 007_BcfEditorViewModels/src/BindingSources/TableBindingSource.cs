/*
 * Binds the table grid and clones the selected tables in one ViewManager.Perform step named by
 * count, for example "Clone 2 Table(s)". Afterwards the clones are selected, with focus on the
 * Name cell of the first one.
 */
using System.Collections.Generic;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System.Linq;
using BcfEditor.Core;

namespace BcfEditor.ViewModels.BindingSources
{
    public class TableBindingSource : ProjectBindingSource<TableTableViewModel, TableRowViewModel, TableRow>
    {
        public TableBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        internal void CloneSelectedRowViews()
        {
            // Virtual rows are left out, and nothing happens when none remain.
            var rows = SelectedRowViews.Where(r => !r.IsVirtual()).Select(rv => rv.Row).ToArray();

            if (!rows.Any())
            {
                return;
            }

            // Filled by the clone action and read by the selection action that runs after it.
            IEnumerable<TableRow> newRows = null;

            ViewManager.Perform(() =>
            {
                newRows = ViewManager.DataSet.TableTable.CloneRows(rows);
            }, $"Clone {rows.Length} Table(s)", () =>
            {
                Grid.SetSelected(newRows.Select(nr=>nr.RowId).ToArray(), null,
                    new GridCellId { RowId = newRows.First().RowId, PropertyName = nameof(TableRow.Name) }
                );
            });
        }
    }
}
