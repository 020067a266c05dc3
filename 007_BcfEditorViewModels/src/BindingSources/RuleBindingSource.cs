/*
 * Binding source for rule rows, adding queries for unused parameter names and commands that clone
 * or move the selected rules. Each command skips virtual rows and returns early when nothing is
 * left. Otherwise it passes ViewManager.Perform the change, a label such as "Clone 2 Rule(s)" and
 * a callback that reselects the affected rows.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core.Models;

using Core = BcfEditor.Core;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RuleBindingSource : ProjectBindingSource<RuleTableViewModel, RuleRowViewModel, RuleRow>
    {
        public RuleBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

        public bool CanAddParameters
        {
            get
            {
                if (!HasRow) return false;
                // This looks only at the current row, while GetUnusedParameterNames combines every
                // selected row.
                return CurrentRowView.GetUnusedParameterNames().Length != 0;
            }
        }

        public string[] GetUnusedParameterNames()
        {
            if (!HasRow) return BcfArrayHelper.Empty<string>();

            // Names from all selected views are merged, deduplicated and sorted, so ["b","a"] and
            // ["a"] give ["a","b"].
            return SelectedRowViews.SelectMany(v => {
		           return v.GetUnusedParameterNames();
	           })
	           .Distinct()
	           .OrderBy(n => n)
	           .ToArray();
        }

        internal void CloneSelectedRowViews()
        {
            var rows = SelectedRowViews
                .Where(r => !r.IsVirtual())
                .Select(rv => rv.Row).ToArray();
            // With nothing to clone, no undo step is recorded.
            if (rows.Length == 0) return;
            IEnumerable<RuleRow> newRows = null;
            // newRows is filled only by the first delegate, and the last delegate reads it to
            // select the clones and focus the first clone's Key cell.
            ViewManager.Perform(() => newRows = ViewManager.DataSet.RuleTable.CloneRows(rows), 
                string.Format("Clone {0} Rule(s)", rows.Length), 
                () => {
                    Grid.SetSelected(newRows.Select(nr => nr.RowId).ToArray(), null, new Core.GridCellId { RowId = newRows.First().RowId, PropertyName = "Key" });
                }
            );

        }

        public void MoveSelectedColumnsTo(Guid tableId)
        {
            // Virtual rows and rules already in the target table are excluded.
            var rulesToMove = SelectedRowViews
                .Where(c => !c.IsVirtual() && c.TableId != tableId)
                .ToArray();
            if (rulesToMove.Length == 0) return;
            var targetTable = ViewManager.DataSet.TableTable.FindByPrimaryKey(tableId);
            ViewManager.Perform(() => {
                    ViewManager.DataSet.RuleTable
                    .MoveRowsToTable(rulesToMove.Select(c => c.Row), targetTable);
                },
                string.Format("Move {0} Rules(s) to '{1}'", rulesToMove.Length, targetTable.Name),
                () => {
                    ViewManager.NavigateTo(targetTable);
                    // All moved rules are selected, and focus goes to the Key cell of the one with
                    // the lowest Position.
                    Grid.SetSelected(rulesToMove.Select(nr => nr.RowViewId).ToArray(), null, new Core.GridCellId {
                        RowId = rulesToMove.OrderBy(c => c.Position).First().RowViewId,
                        PropertyName = "Key"
                    });
                }
            );
        }
    }
}
