/*
 * Moves keyboard focus between the cells of a table layout with the arrow keys. When the form's
 * active control sits directly in this panel, an arrow key scans from that control's cell toward
 * the nearest cell holding a different control and focuses it. Other keys, and controls outside
 * the panel, get the default handling.
 */
using System.Windows.Forms;
namespace BcfEditor.Views.Forms
{
public class NaviTablePanel : TableLayoutPanel
{
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        var form = FindForm();
        if (form != null)
        {
            var control = form.ActiveControl;
            if (control != null)
            {
                // Only direct children are handled. A control nested inside a child container has
                // another Parent, so its keys fall through to base.
                if (control.Parent == this)
                {
                    var column = this.GetColumn(control);
                    var row = this.GetRow(control);
                    Control nextControl = null;

                    // 左矢印.
                    if (keyData == Keys.Left)
                    {
                        // Steps left one column at a time until a cell holds a control other than
                        // the current one, or column 0 is reached. Cells the current control spans
                        // return itself and are skipped. For example, from column 3 with column 2
                        // empty and a box in column 1, the scan stops at 1.
                        while (false == (column <= 0 || nextControl != null && nextControl != control))
                        {
                            column -= 1;
                            nextControl = this.GetControlFromPosition(column, row);
                        }
                        if (nextControl != null)
                        {
                            nextControl.Focus();
                        }

                        // The key is consumed even when no control was found, so at the edge the
                        // focus stays where it is.
                        return true;
                    }

                    // 右矢印.
                    if (keyData == Keys.Right)
                    {
                        // Same scan to the right, ending once column reaches ColumnCount.
                        while (false == (column >= this.ColumnCount || nextControl != null && nextControl != control))
                        {
                            column += 1;
                            nextControl = this.GetControlFromPosition(column, row);
                        }
                        if (nextControl != null)
                        {
                            nextControl.Focus();
                        }

                        return true;
                    }

                    // 上矢印.
                    if (keyData == Keys.Up)
                    {
                        // Same scan upward, ending at row 0.
                        while (false == (row <= 0 || nextControl != null && nextControl != control))
                        {
                            row -= 1;
                            nextControl = this.GetControlFromPosition(column, row);
                        }
                        if (nextControl != null)
                        {
                            nextControl.Focus();
                        }

                        return true;
                    }

                    // 下矢印.
                    if (keyData == Keys.Down)
                    {
                        // Same scan downward, ending once row reaches RowCount.
                        while (false == (row >= this.RowCount || nextControl != null && nextControl != control))
                        {
                            row += 1;
                            nextControl = this.GetControlFromPosition(column, row);
                        }
                        if (nextControl != null)
                        {
                            nextControl.Focus();
                        }

                        return true;
                    }
                }
            }
        }

        // keyData is compared to the bare arrow values, so arrows pressed with Shift or Ctrl also
        // land here.
        return base.ProcessCmdKey(ref msg, keyData);
    }
}
}
