using System.Collections.Generic;
using System.Linq;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;

namespace BcfEditor.ViewModels.BindingSources
{
    public class TupleParameterBindingSource : ProjectBindingSource<TupleParameterTableViewModel, TupleParameterRowViewModel, TupleParameterRow>
    {
        public TupleParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

        /// <summary>
        /// Rows marked virtual are left out, so only real rows are cloned. The caption's count is
        /// the number of rows actually cloned, not the size of the selection.
        /// </summary>
        internal void CloneSelectedRowViews()
        {
            var rows = SelectedRowViews.Where(r => !r.IsVirtual()).Select(rv => rv.Row).ToArray();
            IEnumerable<TupleParameterRow> newRows = null;
            // The clone and the grid reselection are passed to Perform as one action, under one
            // caption, so the user sees a single step to undo. The reselect callback runs after
            // the clone action has filled newRows. If it runs with an empty result, it leaves
            // the selection as it is.
            ViewManager.Perform(() =>
            {
                newRows = ViewManager.DataSet.TupleParameterTable.CloneRows(rows);
            }, $"Clone {rows.Length} Column(s)", () =>
            {
                // Only the cloned row ids are selected, with no focused column list. The current
                // cell goes to the Name cell of the first clone, so the user can start renaming
                // straight away.
                if (!newRows.Any()) return;
                base.Grid.SetSelected(newRows.Select(nr => nr.RowId).ToArray(), null, new GridCellId { RowId = newRows.First().RowId, PropertyName = "Name" });
            });
        }
    }
}
