/*
 * Fills a drop-down button with the command's sub-items each time it opens and runs the command
 * with the clicked entry's text. Items present when the adapter is built stay fixed at the top,
 * and generated entries follow them. The command must be a Command<string>, since clicks cast to
 * it and pass the text through Param.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Util
{
  public class ToolStripDropDownCommandListCommandAdapter : IUiCommandAdapter
  {
    private readonly ToolStripDropDownButton _uiElement;
    private readonly Command _command;

    private List<ToolStripItem> _defaultItems;

    public ToolStripDropDownCommandListCommandAdapter(object uiElement, Command command)
    {
      _uiElement = (ToolStripDropDownButton)uiElement;
      // Snapshot of the fixed items; it must hold at least one item, as the opening handler reads
      // its last entry.
      _defaultItems = _uiElement.DropDownItems.Cast<ToolStripItem>().ToList();
      _command = command;
    }

    public void AddHandler()
    {
      _uiElement.DropDownOpening += uiElement_DropDownOpening;
      _uiElement.DropDownItemClicked += uiElement_DropDownItemClicked;
    }

    public void RemoveHandler()
    {
      _uiElement.DropDownOpening -= uiElement_DropDownOpening;
      _uiElement.DropDownItemClicked -= uiElement_DropDownItemClicked;
    }

    private void uiElement_DropDownOpening(object sender, EventArgs e)
    {
      var dd = _uiElement.DropDown;
      // Clearing first drops the entries generated on the previous opening so they do not pile up.
      dd.Items.Clear();
      dd.Items.AddRange(_defaultItems.ToArray());

      var names = GetSubItems();

      // With fixed items Open and a separator, no sub-items leave just Open visible, while
      // sub-items A and B give Open, the separator, A, B.
      var separator = _defaultItems[_defaultItems.Count - 1] as ToolStripSeparator;
      if (separator != null)
      {
        if (names.Length > 0)
        {
          separator.Visible = true;
        }
        else
        {
          separator.Visible = false;
        }
      }

      dd.Items.AddRange(names.Select(name => new ToolStripMenuItem(name)).Cast<ToolStripItem>().ToArray());
    }

    private string[] GetSubItems()
    {
      return _command.GetSubItems().Select(i => i.ToString()).ToArray();
    }

    private void uiElement_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      if (_defaultItems.Contains(e.ClickedItem))
      {
        return;
      }

      var command = (Command<string>)_command;
      command.Param = e.ClickedItem.Text;
      command.Execute();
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
