/*
 * Links a Command to a TextBox without attaching any events, so the box never runs the command;
 * UpdateState instead uses the checked flag to show or hide it and ignores the enabled flag.
 */
using System;
using System.Windows.Forms;
namespace BcfEditor.Util
{
  public class TextBoxCommandAdapter : IUiCommandAdapter
  {
    private readonly TextBox _uiElement;
    private readonly Command _command;

    public TextBoxCommandAdapter(object uiElement, Command command)
    {
      _uiElement = (TextBox)uiElement;
      _command = command;
    }

    public void AddHandler()
    {}

    public void RemoveHandler()
    {}

    private void SenderClick(object sender, EventArgs e)
    {
      _command.Execute();
    }

    public void UpdateState(bool isEnabled, bool isChecked)
    {
      if (_uiElement.Visible != isChecked)
      {
        _uiElement.Visible = isChecked;
      }
    }

    public object UiElement
    {
      get { return _uiElement; }
    }
  }
}
