using System.Drawing;
using System.Windows.Forms;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Shows a read-only text, for example the workspace diagnostics; it is shown modeless.
    /// </summary>
    public class RichtextDialog : Form
    {
        private readonly RichTextBox _richTextBox;

        public RichtextDialog()
        {
            _richTextBox = new RichTextBox
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                WordWrap = false,
                Font = new Font(FontFamily.GenericMonospace, 9F),
            };
            Controls.Add(_richTextBox);
            ClientSize = new Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public string Content
        {
            get { return _richTextBox.Text; }
            set { _richTextBox.Text = value; }
        }
    }
}
