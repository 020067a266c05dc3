/*
 * Binds a Command to a ToolStripDropDownButton's own click, leaving its drop-down items alone;
 * UpdateState copies only the enabled flag and ignores isChecked.
 */
using System;
using System.Windows.Forms;
namespace BcfEditor.Util
{
  public class ToolStripDropDownCommandAdapter : IUiCommandAdapter
  {
    private readonly ToolStripDropDownButton _uiElement;
    private readonly Command _command;

    public ToolStripDropDownCommandAdapter(object uiElement, Command command)
    {
      // Throws InvalidCastException if the element is not a ToolStripDropDownButton.
      _uiElement = (ToolStripDropDownButton)uiElement;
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
      // Enabled is set only when it changes.
      if (_uiElement.Enabled != isEnabled)
      {
        _uiElement.Enabled = isEnabled;
      }
    }

    public object UiElement
    {
      get { return _uiElement; }
    }
  }
}
