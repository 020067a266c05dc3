using System.Drawing;
using System.Windows.Forms;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Floating window of the project control that holds one property view (or a split of two).
    /// Closing it only hides it, so its visibility can be collected and restored with the view
    /// state; the project control disposes it when the project closes.
    /// </summary>
    public class PropertyForm : Form
    {
        private readonly ProjectControl _owner;

        public PropertyForm(ProjectControl owner, Control content, int padding)
        {
            _owner = owner;
            content.Dock = DockStyle.Fill;
            Padding = new Padding(padding);
            ClientSize = new Size(content.Width + 2 * padding, content.Height + 2 * padding);
            Controls.Add(content);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            KeyPreview = true;
        }

        /// <summary>
        /// The control focused when the form is shown for its first area.
        /// </summary>
        public Control Area1 { get; set; }

        /// <summary>
        /// The control focused when the form is shown for its second area.
        /// </summary>
        public Control Area2 { get; set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing && !_owner.IsDisposed && !_owner.Disposing)
            {
                // Pending edits are committed before the form goes away.
                Validate();
                e.Cancel = true;
                Hide();
                // Hiding changes the view state like showing does.
                _owner.ViewManager.CollectViewState();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape && e.Modifiers == Keys.None)
            {
                Close();
                e.Handled = true;
            }
        }
    }
}
