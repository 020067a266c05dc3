/*
 * A dialog that shows the licence now in force and changes the stored licence. ShowLicense builds
 * the label from License.EffectiveLicense. EnterCode and RemoveLicense change the stored licence,
 * call License.InitializeLicense and then refresh the label. EnterCode first checks the code with
 * LicenseParser, so a code that does not parse is never saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Forms
{
    /// <summary>
    /// Shows the licence in force and lets the user enter a licence code or remove the stored
    /// licence. A code is stored only when LicenseParser accepts it.
    /// </summary>
    public class LicenseDialog : Form
    {
        private readonly Label _lblLicense;
        private readonly TextBox _txtCode;

        public LicenseDialog()
        {
            // The multiline box is added first and fills the space left by the controls docked
            // after it. Because the licence label is added after the caption label, it docks above
            // it.
            _lblLicense = new Label { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8) };
            _txtCode = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
            var btnEnter = new Button { Text = "Enter Code", AutoSize = true };
            var btnRemove = new Button { Text = "Remove License", AutoSize = true };
            var btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            // Surrounding whitespace is trimmed from the code before it is checked.
            btnEnter.Click += (s, e) => EnterCode(_txtCode.Text.Trim());
            btnRemove.Click += (s, e) => RemoveLicense();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnClose, btnRemove, btnEnter });
            Controls.Add(_txtCode);
            Controls.Add(new Label { Text = "License code:", AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(8, 0, 0, 0) });
            Controls.Add(_lblLicense);
            Controls.Add(buttons);
            CancelButton = btnClose;
            Text = "License";
            ClientSize = new Size(500, 260);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ShowLicense();
        }

        private void ShowLicense()
        {
            var license = License.EffectiveLicense;
            // The table limit line is added only for the free edition.
            _lblLicense.Text = license.ToShortString() + Environment.NewLine + "Version " + license.Version
                + (license.IsFreeEdition ? Environment.NewLine + $"At most {license.MaxTables} tables per project" : string.Empty);
        }

        /// <summary>
        /// False when the code is refused or cannot be stored.
        /// </summary>
        public bool EnterCode(string code)
        {
            try
            {
                // Parse serves only as a check and its result is unused. Whatever exception it
                // throws, only its message is shown, and nothing is stored.
                LicenseParser.Parse(code);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A code that parses but cannot be saved is reported and leaves the input box
            // unchanged.
            if (!License.Save(code))
            {
                MessageBox.Show(this, "The license could not be stored.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // InitializeLicense runs before ShowLicense, which reads License.EffectiveLicense. The
            // box is cleared only after a successful save.
            License.InitializeLicense();
            _txtCode.Clear();
            ShowLicense();
            return true;
        }

        private void RemoveLicense()
        {
            // Only a Yes answer removes the licence; after removal the label is rebuilt the same
            // way as after entering a code.
            if (MessageBox.Show(this, "Remove the stored license?", Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                License.Remove();
                License.InitializeLicense();
                ShowLicense();
            }
        }
    }
}
