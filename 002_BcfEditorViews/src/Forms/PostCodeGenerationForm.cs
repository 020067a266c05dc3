using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Runs the generators of a code generation run in the background and lists their outcome: one
    /// line per generator with its status and file, and the error where one occurred. Undo gives the
    /// written files their original text back and removes the files the run created; Redo writes
    /// the generated text again.
    /// </summary>
    public class PostCodeGenerationForm : Form
    {
        private readonly GenerateAllCodeEventArgs _e;
        private readonly ListView _list;
        private readonly Button _btnUndo;
        private readonly Button _btnRedo;

        public PostCodeGenerationForm(GenerateAllCodeEventArgs e)
        {
            _e = e;
            _list = new ListView
            {
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
            };
            _list.Columns.Add("Generator", 140);
            _list.Columns.Add("Status", 160);
            _list.Columns.Add("File", 400);
            _list.Columns.Add("Error", 300);
            foreach (var item in e.Items)
            {
                _list.Items.Add(new ListViewItem(new[]
                {
                    item.GeneratorCodeItem.ToString(),
                    string.Empty,
                    item.CodeFileFullName,
                    string.Empty,
                }));
            }
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            _btnUndo = new Button { Text = "Undo", Enabled = false };
            _btnRedo = new Button { Text = "Redo", Enabled = false };
            _btnUndo.Click += async (s, ea) => await Run(item => item.UndoAsync());
            _btnRedo.Click += async (s, ea) => await Run(item => item.RedoAsync());
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(_btnRedo);
            buttons.Controls.Add(_btnUndo);
            Controls.Add(_list);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnOk;
            Text = "Code Generation";
            ClientSize = new Size(1000, 220);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The run starts when the window opens; closing the window does not stop it.
        /// </summary>
        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            await Run(item => item.RunAsync());
        }

        /// <summary>
        /// Runs the step on one generator after the other, showing each one's state as it goes;
        /// Undo and Redo wait until the step is done for all.
        /// </summary>
        private async Task Run(Func<CodeGeneratorItem, Task> step)
        {
            _btnUndo.Enabled = _btnRedo.Enabled = false;
            for (var i = 0; i < _e.Items.Count; i++)
            {
                var task = step(_e.Items[i]);
                ShowItem(i);
                await task;
                ShowItem(i);
            }
            if (IsDisposed)
                return;
            _btnUndo.Enabled = _e.Items.Any(item => item.CanUndoRedo && !item.IsUndome);
            _btnRedo.Enabled = _e.Items.Any(item => item.CanUndoRedo && item.IsUndome);
        }

        private void ShowItem(int index)
        {
            if (IsDisposed)
                return;
            var item = _e.Items[index];
            var row = _list.Items[index];
            row.SubItems[1].Text = item.IsUndome ? "Undone" : item.Status.ToString();
            row.SubItems[3].Text = item.Exception?.Message ?? string.Empty;
        }
    }
}
