using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BcfEditor.Views.NamespaceImportHelper;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Chooses the imported namespaces: a list of the known namespaces and the current imports,
    /// each with a check box. OK gives the checked names in NewNamespaces.
    /// </summary>
    public class NamespacesDialog : Form
    {
        private readonly NsImportViewManager _viewManager;

        public NamespacesDialog(string[] known, string[] current)
        {
            _viewManager = new NsImportViewManager();
            var table = _viewManager.DataSet.NamespacesTable;
            var transaction = _viewManager.DataSet.BeginTransaction(null);
            foreach (var name in known.Union(current).Distinct().OrderBy(n => n))
            {
                var row = table.AddNewRow();
                row.Name = name;
                row.Known = known.Contains(name);
                row.Imported = current.Contains(name);
            }
            transaction.Commit();
            _viewManager.DataSet.AcceptChanges();

            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                DataSource = _viewManager.NamespacesTableView,
            };
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Imported", HeaderText = "Import", Width = 50 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Namespace", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Known", HeaderText = "Known", ReadOnly = true, Width = 50 });
            grid.CurrentCellDirtyStateChanged += (s, e) => grid.CommitEdit(DataGridViewDataErrorContexts.Commit);

            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "Namespaces";
            ClientSize = new Size(500, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The namespaces checked for import, in name order.
        /// </summary>
        public string[] NewNamespaces => _viewManager.DataSet.NamespacesTable.Where(r => r.Imported).Select(r => r.Name).OrderBy(n => n).ToArray();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                var dataSet = _viewManager.DataSet;
                _viewManager.Dispose();
                dataSet.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
