using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// The Goto dialog: one button per area of the project control. Moving the focus to a button
    /// selects its area; a click or Enter closes the dialog and keeps the selection, Esc cancels.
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

        protected override void OnShown(System.EventArgs e)
        {
            Canceled = true;
            base.OnShown(e);
        }

        private void Accept()
        {
            Canceled = false;
            Hide();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
            {
                Canceled = true;
                Hide();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                Accept();
                e.Handled = true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The dialog is reused, so closing it only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
