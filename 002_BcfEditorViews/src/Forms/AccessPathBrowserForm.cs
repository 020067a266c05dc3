/*
 * A dialog that builds an access path as two parallel lists: _steps holds the text of each step,
 * and _tables holds the table reached before each step plus the table reached after the last one.
 * The constructor seeds _tables with the parameter's table and lets ReplayPath take over the
 * stored path. After that, AddStep and RemoveStep push and pop one entry on each list together,
 * and UpdateLists filters the three bound lists to the last table. A null last table means a
 * column ended the path, which blocks further steps. After OK, the caller reads AccessPathString
 * and LinkWithOptions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.ViewModels;
using MelbeBex.BusinessModel;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Builds a parameter's access path step by step from its table: a double-click on a child
    /// relation adds "+Name", on a parent relation "-Name", and on a column its name, which ends
    /// the path. Back removes the last step.
    /// </summary>
    public class AccessPathBrowserForm : AccessPathBrowserFormBase
    {
        /// <summary>
        /// One entry per step of the path; joined with periods, they form AccessPathString.
        /// </summary>
        private readonly List<string> _steps = new List<string>();
        /// <summary>
        /// Always holds one more entry than _steps, and entry 0 is the parameter's table. For
        /// example, path "+Orders.Amount" gives steps ["+Orders", "Amount"] and tables [start,
        /// child table of Orders, null].
        /// </summary>
        private readonly List<TableRow> _tables = new List<TableRow>();
        private readonly TextBox _txtPath;
        private readonly ListBox _lstToMany;
        private readonly ListBox _lstToOne;
        private readonly ListBox _lstColumns;
        private readonly CheckBox _chkLinkWithOptions;

        public AccessPathBrowserForm(ProjectViewManager viewManager, BcfRow parameterRow) : base(viewManager)
        {
            _txtPath = new TextBox { Dock = DockStyle.Top, ReadOnly = true };
            // Each list is bound to one of the views that UpdateLists filters to the current
            // table, and shows its rows by their Name.
            _lstToMany = CreateList(ToManyView);
            _lstToOne = CreateList(ToOneView);
            _lstColumns = CreateList(ColumnsView);
            // A child relation leads on to its child table and a parent relation to its parent
            // table. A column yields null, which ends the path, because AddStep refuses to add
            // anything after a null table.
            _lstToMany.DoubleClick += (s, e) => AddStep(_lstToMany, "+", r => ((RelationRow)r).ChildTableRow);
            _lstToOne.DoubleClick += (s, e) => AddStep(_lstToOne, "-", r => ((RelationRow)r).ParentTableRow);
            _lstColumns.DoubleClick += (s, e) => AddStep(_lstColumns, string.Empty, r => null);

            // Three equal columns, each with an auto-sized header label above a list that fills
            // the remaining height.
            var lists = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            for (var i = 0; i < 3; i++)
                lists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            lists.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            lists.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            lists.Controls.Add(new Label { Text = "Child relations (+)", AutoSize = true }, 0, 0);
            lists.Controls.Add(new Label { Text = "Parent relations (-)", AutoSize = true }, 1, 0);
            lists.Controls.Add(new Label { Text = "Columns", AutoSize = true }, 2, 0);
            lists.Controls.Add(_lstToMany, 0, 1);
            lists.Controls.Add(_lstToOne, 1, 1);
            lists.Controls.Add(_lstColumns, 2, 1);

            _chkLinkWithOptions = new CheckBox { Text = "Link with column options", AutoSize = true };
            var btnBack = new Button { Text = "Back" };
            btnBack.Click += (s, e) => RemoveStep();
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // The panel flows right to left, so Cancel, the first control added, sits at the far
            // right and the check box at the far left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk, btnBack, _chkLinkWithOptions });

            // The filling table is added before the two docked controls, so it takes only the
            // space the path box at the top and the button row at the bottom leave over.
            Controls.Add(lists);
            Controls.Add(_txtPath);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "Access Path";
            ClientSize = new Size(700, 400);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            // The row must implement IParameterRow, otherwise the cast throws. The path is
            // replayed before UpdateLists, so the lists open at the end of the existing path.
            var parameter = (IParameterRow)parameterRow;
            _tables.Add(parameter.TableRow);
            ReplayPath(parameter.AccessPathString);
            UpdateLists();
        }

        /// <summary>
        /// The path built so far, its steps joined by periods.
        /// </summary>
        public string AccessPathString => string.Join(".", _steps);

        public bool LinkWithOptions => _chkLinkWithOptions.Checked;

        private static ListBox CreateList(object dataSource)
        {
            return new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, DisplayMember = "Name", DataSource = dataSource };
        }

        /// <summary>
        /// Takes over the steps of the current path for as long as they name relations of the
        /// table reached so far, and a final column.
        /// </summary>
        private void ReplayPath(string path)
        {
            // Each step is checked against the table reached so far. Replay stops at the first
            // step that does not fit, and the steps before it are kept.
            foreach (var step in AccessPathParser.Parse(path))
            {
                var table = _tables.Last();
                // A null table means the previous step was a column, so any step after a column is
                // dropped.
                if (table == null)
                    return;
                // The name used for lookup loses its leading sign and any trailing '*' or '%', but
                // the step is stored as written. For example, "+Orders*" looks up the relation
                // "Orders" and is kept as "+Orders*". The column test compares the whole step.
                var name = step.TrimStart('+', '-').TrimEnd('*', '%');
                TableRow next;
                if (step.StartsWith("+"))
                    next = table.ChildRelationRows.FirstOrDefault(r => r.Name == name)?.ChildTableRow;
                else if (step.StartsWith("-"))
                    next = table.ParentRelationRows.FirstOrDefault(r => r.Name == name)?.ParentTableRow;
                else if (table.ColumnRows.Any(c => c.Name == step))
                    next = null;
                else
                    return;
                // A relation step whose name is not found among the table's relations ends the
                // replay.
                if (next == null && (step.StartsWith("+") || step.StartsWith("-")))
                    return;
                _steps.Add(step);
                _tables.Add(next);
            }
        }

        private void AddStep(ListBox list, string prefix, System.Func<BcfRow, TableRow> nextTable)
        {
            // Nothing happens once a column has ended the path or when no row is selected.
            if (_tables.Last() == null || !(list.SelectedItem is MelbeBex.ViewModel.Forms.BcfRowView rowView))
                return;
            _steps.Add(prefix + rowView.GetValue("Name"));
            _tables.Add(nextTable(rowView.Row));
            UpdateLists();
        }

        /// <summary>
        /// With no steps, Back does nothing, so the starting table always stays in _tables.
        /// </summary>
        private void RemoveStep()
        {
            if (_steps.Count == 0)
                return;
            _steps.RemoveAt(_steps.Count - 1);
            _tables.RemoveAt(_tables.Count - 1);
            UpdateLists();
        }

        /// <summary>
        /// Shows the relations and columns of the table reached by the path; after a column the
        /// lists are empty.
        /// </summary>
        private void UpdateLists()
        {
            // Child relations are those whose parent table is the current one, and parent
            // relations are those whose child table is the current one. After a column, the table
            // is null and every filter rejects all rows.
            var table = _tables.Last();
            ToManyView.SetFilter(r => table != null && ((RelationRow)r.Row).ParentTableRow == table);
            ToOneView.SetFilter(r => table != null && ((RelationRow)r.Row).ChildTableRow == table);
            ColumnsView.SetFilter(r => table != null && ((ColumnRow)r.Row).TableRow == table);
            _txtPath.Text = AccessPathString;
        }
    }
}
