using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// The Goto dialog: one button per area of the project control. Moving the focus to a button
    /// selects its area; a click or Enter closes the dialog and keeps the selection, Esc cancels.
    /// The project control shows the same dialog each time; a closed modal dialog is only hidden.
    /// </summary>
    public class NavigatorForm : Form
    {
        public NavigatorForm(ProjectControl owner)
        {
            var panel = new NaviTablePanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 3,
                AutoSize = true,
                Padding = new Padding(8),
            };
            foreach (Area area in owner.Areas.OrderBy(a => a.AreaKey))
            {
                var button = new Button
                {
                    Text = area.AreaKey.ToString(),
                    Size = new Size(160, 32),
                    Margin = new Padding(4),
                };
                area.SetButton(button);
                button.Click += (sender, e) => Accept();
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "Goto";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
        }

        public bool Canceled { get; private set; }

        /// <summary>
        /// Each showing starts as cancelled; only a click or Enter accepts.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            if (Visible)
                Canceled = true;
            base.OnVisibleChanged(e);
        }

        private void Accept()
        {
            Canceled = false;
            DialogResult = DialogResult.OK;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                Canceled = true;
                DialogResult = DialogResult.Cancel;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                Accept();
                e.Handled = true;
            }
        }
    }
}
