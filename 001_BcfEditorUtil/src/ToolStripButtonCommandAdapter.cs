/*
 * Binds a Command to a ToolStripButton: after AddHandler each click runs the command, and
 * UpdateState mirrors both the enabled and checked flags, so the button can act as a toggle.
 */
using System;
using System.Windows.Forms;
namespace BcfEditor.Util
{
  public class ToolStripButtonCommandAdapter : IUiCommandAdapter
  {
    private readonly ToolStripButton _uiElement;
    private readonly Command _command;

    public ToolStripButtonCommandAdapter(object uiElement, Command command)
    {
      _uiElement = (ToolStripButton)uiElement;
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
      // Properties are written only when they differ from the new flags.
      if (_uiElement.Enabled != isEnabled)
      {
        _uiElement.Enabled = isEnabled;
      }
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
