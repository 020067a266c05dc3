using System.Collections.Generic;
using System.Linq;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RuleTupleParameterBindingSource : ProjectBindingSource<RuleTupleParameterTableViewModel, RuleTupleParameterRowViewModel, RuleTupleParameterRow>
    {
        public RuleTupleParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

        /// <summary>
        /// The clone works the same as TupleParameterBindingSource.CloneSelectedRowViews, but on
        /// the rule tuple parameter table. Virtual rows are skipped, and the caption counts only
        /// the rows actually cloned.
        /// </summary>
        internal void CloneSelectedRowViews()
        {
            var rows = SelectedRowViews.Where(r => !r.IsVirtual()).Select(rv => rv.Row).ToArray();
            IEnumerable<RuleTupleParameterRow> newRows = null;
            // Cloning and the grid reselection run as one Perform step, so a single undo reverses
            // them together. newRows is set inside the action before the callback reads it. If the
            // result is empty, the callback leaves the selection as it is.
            ViewManager.Perform(() =>
            {
                newRows = ViewManager.DataSet.RuleTupleParameterTable.CloneRows(rows);
            }, $"Clone {rows.Length} Column(s)", () =>
            {
                // The clones are selected and the cursor is placed on the first clone's Name cell.
                if (!newRows.Any()) return;
                base.Grid.SetSelected(newRows.Select(nr => nr.RowId).ToArray(), null, new GridCellId { RowId = newRows.First().RowId, PropertyName = "Name" });
            });
        }
    }
}
