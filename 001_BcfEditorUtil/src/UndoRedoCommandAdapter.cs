/*
 * Binds a Command<string> to a split button: the button part runs the command directly, and the
 * drop-down lists up to 20 sub-items, a click on one running the command with that entry's 1-based
 * position as text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Util
{
  public class UndoRedoCommandAdapter : IUiCommandAdapter
  {
    private readonly ToolStripSplitButton _uiElement;
    private readonly Command _command;

    public UndoRedoCommandAdapter(object uiElement, Command command)
    {
      _uiElement = (ToolStripSplitButton)uiElement;
      _command = command;
    }

    public void AddHandler()
    {
      _uiElement.DropDownOpening += uiElement_DropDownOpening;
      _uiElement.DropDownItemClicked += uiElement_DropDownItemClicked;
      _uiElement.ButtonClick += SenderClick;
    }

    public void RemoveHandler()
    {
      _uiElement.DropDownOpening -= uiElement_DropDownOpening;
      _uiElement.DropDownItemClicked -= uiElement_DropDownItemClicked;
      _uiElement.ButtonClick -= SenderClick;
    }

    private void SenderClick(object sender, EventArgs e)
    {
      // The button part passes whatever Param holds, which after a previous run is the default,
      // such as null for string.
      _command.Execute();
    }

    private void uiElement_DropDownOpening(object sender, EventArgs e)
    {
      // Entries from the previous opening are removed so positions match the current sub-items.
      _uiElement.DropDown.Items.Clear();
      _uiElement.DropDown.Items.AddRange(_command.GetSubItems()
        .Take(20)
        .Select(item => new ToolStripMenuItem(item.ToString())
        {
          DisplayStyle = ToolStripItemDisplayStyle.Text,
          TextAlign = ContentAlignment.MiddleLeft
        }).Cast<ToolStripItem>()
        .ToArray());
    }

    private void uiElement_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // The list is rebuilt from the sub-items in order, so clicking the third entry gives IndexOf
      // 2 plus 1, sent as "3".
      var selectedIndex = _uiElement.DropDownItems.IndexOf(e.ClickedItem) + 1;

      var cmd = (Command<string>) _command;
      cmd.Param = selectedIndex.ToString();
      cmd.Execute();
    }

    public void UpdateState(bool isEnabled, bool isChecked)
    {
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
