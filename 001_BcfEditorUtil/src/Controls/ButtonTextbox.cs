/*
 * A TextBox with an empty 15-pixel button docked inside its right edge, exposed through Button so
 * callers can attach handlers.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace BcfEditor.Util.Controls
{
  public class ButtonTextbox : TextBox
  {
    private readonly Button _button = new Button();

    public ButtonTextbox()
    {
      _button.Text = string.Empty;
      _button.Dock = DockStyle.Right;
      _button.Width = 15;
      Controls.Add(_button);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Button Button
    {
      get { return _button; }
    }
  }
}
