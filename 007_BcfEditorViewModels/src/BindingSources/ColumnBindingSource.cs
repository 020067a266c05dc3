/*
 * Binds the column grid and adds column actions: reporting unused parameter names, cloning
 * selected columns, and moving them to another table. Cloning and moving each run as one named
 * ViewManager.Perform step. A follow-up action then selects the affected rows in the grid.
 */
using System;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System.Linq;
using System.Collections.Generic;

namespace BcfEditor.ViewModels.BindingSources
{
    public class ColumnBindingSource : ProjectBindingSource<ColumnTableViewModel, ColumnRowViewModel, ColumnRow>
    {
        public ColumnBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }

        public bool CanAddParameters
        {
            get
            {
                if (!HasRow)
                {
                    return false;
                }

                // Checks only the current row view, while GetUnusedParameterNames merges the names
                // of all selected rows.
                return CurrentRowView.GetUnusedParameterNames().Length > 0;
            }
        }

        public string[] GetUnusedParameterNames()
        {
            if (!HasRow)
            {
                return BcfArrayHelper.Empty<string>();
            }

            // Merges the unused names of every selected row, removes duplicates and sorts them.
            // For example, rows offering {B,A} and {A,C} give [A,B,C].
            return SelectedRowViews.SelectMany(v => v.GetUnusedParameterNames())
                .Distinct().OrderBy(n => n).ToArray();
        }

        internal void CloneSelectedRowViews()
        {
            // Virtual rows are left out; if only virtual rows are selected, nothing happens.
            var rows = SelectedRowViews.Where(r => !r.IsVirtual()).Select(rv => rv.Row).ToArray();

            if (!rows.Any())
            {
                return;
            }

            // Assigned inside the first action and read by the second, so the selection step
            // relies on the clone having run.
            IEnumerable<ColumnRow> newRows = null;

            ViewManager.Perform(() =>
            {
                newRows = ViewManager.DataSet.ColumnTable.CloneRows(rows);
            }, $"Clone {rows.Length} Column(s)", () =>
            {
                Grid.SetSelected(newRows.Select(nr => nr.RowId).ToArray(), null,
                    new GridCellId { RowId = newRows.First().RowId, PropertyName = nameof(ColumnRow.Name) }
                );
            });
        }

        public void MoveSelectedColumnsTo(Guid tableId)
        {
            // Skips virtual rows and columns that already belong to the target table.
            var columnsToMove = SelectedRowViews.Where(c => !c.IsVirtual() && c.TableId != tableId).ToArray();

            if (!columnsToMove.Any())
            {
                return;
            }

            // Looked up before Perform because its Name goes into the step text.
            var targetTable = ViewManager.DataSet.TableTable.FindByPrimaryKey(tableId);

            ViewManager.Perform(() =>
                {
                    ViewManager.DataSet.ColumnTable.MoveRowsToTable(columnsToMove.Select(c => c.Row), targetTable);
                }, $"Move {columnsToMove.Length} Column(s) to '{targetTable.Name}'",
                () =>
                {
                    // we move focus to the table where they moved to
                    ViewManager.NavigateTo(targetTable);

                    // Selection uses RowViewId, and focus goes to the Name cell of the moved
                    // column with the lowest Position.
                    Grid.SetSelected(
                        columnsToMove.Select(nr => nr.RowViewId).ToArray(), null,
                        new GridCellId { RowId = columnsToMove.OrderBy(c=>c.Position).First().RowViewId, PropertyName = nameof(ColumnRow.Name) }
                    );
                });
        }
    }
}
