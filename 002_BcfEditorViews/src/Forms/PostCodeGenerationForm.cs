using System.Drawing;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Lists the outcome of a code generation run: one line per generator with its status and
    /// file, and the error where one occurred.
    /// </summary>
    public class PostCodeGenerationForm : Form
    {
        public PostCodeGenerationForm(GenerateAllCodeEventArgs e)
        {
            var list = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
            };
            list.Columns.Add("Generator", 140);
            list.Columns.Add("Status", 160);
            list.Columns.Add("File", 400);
            list.Columns.Add("Error", 300);
            foreach (var item in e.Items)
            {
                list.Items.Add(new ListViewItem(new[]
                {
                    item.GeneratorCodeItem.ToString(),
                    item.Status.ToString(),
                    item.CodeFileFullName,
                    item.Exception?.Message ?? string.Empty,
                }));
            }
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
            CancelButton = btnOk;
            Text = "Code Generation";
            ClientSize = new Size(1000, 220);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }
    }
}
