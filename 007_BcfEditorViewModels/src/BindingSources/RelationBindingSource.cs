/*
 * Binds the relation grid and clones the selected relations in one ViewManager.Perform step named
 * by count, for example "Clone 3 Relation(s)". Afterwards the clones are selected, with focus on
 * the Name cell of the first one.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System.Collections.Generic;
using System.Linq;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RelationBindingSource : ProjectBindingSource<RelationTableViewModel, RelationRowViewModel, RelationRow>
    {
        public RelationBindingSource(BcfBindingSourceBuilder builder) : base(builder)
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
            IEnumerable<RelationRow> newRows = null;

            ViewManager.Perform(() =>
            {
                newRows = ViewManager.DataSet.RelationTable.CloneRows(rows);
            }, $"Clone {rows.Length} Relation(s)", () =>
            {
                Grid.SetSelected(newRows.Select(nr=>nr.RowId).ToArray(), null,
                    new GridCellId { RowId = newRows.First().RowId, PropertyName = nameof(RelationRow.Name) }
                );
            });
        }
    }
}
