/*
 * Rebuilds a split button's drop-down on every opening and runs the command with the text of a
 * clicked generated entry, which requires a Command<string>. Each opening creates a new
 * ToolStripDropDown, moves the fixed items captured at construction into it, appends one button
 * per sub-item, installs it and disposes the previous drop-down. The main button part is not wired
 * here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Util
{
  public class ToolStripSplitButtonCommandAdapter : IUiCommandAdapter
  {
    private readonly ToolStripSplitButton _uiElement;
    private readonly Command _command;
    private List<ToolStripItem> _defaultItems;
    private ToolStripItem _defaultItem;

    public ToolStripSplitButtonCommandAdapter(object uiElement, Command command)
    {
      _uiElement = (ToolStripSplitButton)uiElement;
      // Fixed items in their original order; the list must be non-empty because the last one is
      // toggled on every opening.
      _defaultItems = _uiElement.DropDownItems.Cast<ToolStripItem>().ToList();
      _defaultItem = _uiElement.DefaultItem;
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
      var dd = new ToolStripDropDown
      {
        OwnerItem = _uiElement,
        AutoSize = true,
        LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow
      };
      // Mono keeps an item in its old drop-down's list when it is added to another; the fixed
      // items are taken out so that disposing the old drop-down leaves them alive.
      var oldDropDown = _uiElement.DropDown;
      _defaultItems.ForEach(item => oldDropDown.Items.Remove(item));
      dd.Items.AddRange(_defaultItems.ToArray());

      var names = _command.GetSubItems().Select(i => i.ToString()).ToArray();
      if (names.Length > 0)
      {
        // The last fixed item is toggled whatever its type: three sub-item names show it, none
        // hide it.
        _defaultItems[_defaultItems.Count - 1].Visible = true;
      }
      else
      {
        _defaultItems[_defaultItems.Count - 1].Visible = false;
      }
      dd.Items.AddRange(names.Select(name => new ToolStripButton(name)
      {
        DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
        AutoSize = true,
        TextAlign = ContentAlignment.MiddleLeft
      }).Cast<ToolStripItem>().ToArray());

      // The new drop-down is installed before the old one is disposed; since the fixed items were
      // removed from the old one, only its generated buttons go with it.
      _uiElement.DropDown = dd;
      if (oldDropDown != null && oldDropDown != dd)
      {
        oldDropDown.Dispose();
      }
    }

    private void uiElement_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Fixed items are skipped; only generated entries run the command.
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
