/*
 * Binds a Command to a ToolStripMenuItem: after AddHandler each click runs the command, and
 * UpdateState mirrors both the enabled and checked flags onto the item.
 */
using System;
using System.Windows.Forms;
namespace BcfEditor.Util
{
  public class ToolStripMenuItemCommandAdapter : IUiCommandAdapter
  {
    private readonly ToolStripMenuItem _uiElement;
    private readonly Command _command;

    public ToolStripMenuItemCommandAdapter(object uiElement, Command command)
    {
      // The cast throws InvalidCastException for any other element type.
      _uiElement = (ToolStripMenuItem)uiElement;
      _command = command;
    }

    public void AddHandler()
    {
      _uiElement.Click += SenderClick;
    }

    public void RemoveHandler()
    {
      _uiElement.Click -= SenderClick;
    }

    private void SenderClick(object sender, EventArgs e)
    {
      _command.Execute();
    }

    public void UpdateState(bool isEnabled, bool isChecked)
    {
      if (_uiElement.Enabled != isEnabled)
      {
        _uiElement.Enabled = isEnabled;
      }
      // The check mark is updated only when it changes, as Enabled is above.
      if (_uiElement.Checked != isChecked)
      {
        _uiElement.Checked = isChecked;
      }
    }

    public object UiElement
    {
      get { return _uiElement; }
    }
  }
}
