/*
 * Binds a Command to a WinForms Button: once AddHandler is called, each click runs the command,
 * and UpdateState copies only the enabled flag onto the button.
 */
using System;
using System.Windows.Forms;
namespace BcfEditor.Util
{
  public class ButtonCommandAdapter : IUiCommandAdapter
  {
    private readonly Button _uiElement;
    private readonly Command _command;

    public ButtonCommandAdapter(object uiElement, Command command)
    {
      _uiElement = (Button)uiElement;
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
      // Enabled is written only when it differs, and isChecked has no effect on a Button.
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
