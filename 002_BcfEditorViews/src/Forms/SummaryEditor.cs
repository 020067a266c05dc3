using System.Drawing;
using System.Windows.Forms;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Edits a summary (comment) in a multi-line text box; OK keeps the text, Cancel drops it.
    /// </summary>
    public class SummaryEditor : Form
    {
        private readonly TextBox _txtComment;

        public SummaryEditor()
        {
            _txtComment = new TextBox
            {
                Dock = DockStyle.Fill,
                Multiline = true,
                AcceptsReturn = true,
                ScrollBars = ScrollBars.Both,
            };
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(_txtComment);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Text = "Edit Summary";
            ClientSize = new Size(500, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public string Comment
        {
            get { return _txtComment.Text; }
            set { _txtComment.Text = value; }
        }
    }
}
