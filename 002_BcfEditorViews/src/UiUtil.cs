/*
 * Sets up the shared look of WinForms control trees in one recursive pass. Menu strips, tool
 * strips, tab controls, tab pages, collapsible split containers, views and grids get the shared
 * container colors and fixed padding. Two helpers also find the focused control through nested
 * containers and add option-bound grid columns again so they bind anew.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BcfEditor.Views
{
    public static class UiUtil
    {
        /// <summary>
        /// Color is a struct, so ApplySettings copies the current value into each control it
        /// styles; changing these fields later affects only controls styled after the change.
        /// </summary>
        public static Color ContainerBackColor = SystemColors.Window;
        public static Color ContainerForeColor = SystemColors.WindowText;

        public static void ApplySettings(this Control control)
        {
            // Children are styled before their parent, depth first, so the whole tree below the
            // control is covered.
            foreach (Control child in control.Controls)
            {
                child.ApplySettings();
            }

            // MenuStrip derives from ToolStrip, so it must be tested first; otherwise it would
            // fall into the ToolStrip branch and get the custom renderer.
            if (control is MenuStrip m)
            {
                m.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                m.BackColor = ContainerBackColor;
                m.ForeColor = ContainerForeColor;
                m.Padding = new Padding(0);
                m.Margin = Padding.Empty;
                m.GripStyle = ToolStripGripStyle.Hidden;
            }
            else if (control is ToolStrip t)
            {
                // A new renderer instance is created for every tool strip styled.
                t.Renderer = new BcfToolStripRenderer();
                t.BackColor = ContainerBackColor;
                t.ForeColor = ContainerForeColor;
                t.Padding = new Padding(4, 0, 0, 0);
                t.Margin = Padding.Empty;
                t.GripStyle = ToolStripGripStyle.Hidden;
            }
            else if (control is TabControl tc)
            {
                // TabControl.Padding is a Point giving the horizontal and vertical space around
                // each tab's caption.
                tc.Padding = new System.Drawing.Point(10, 5);
                tc.Margin = Padding.Empty;
                tc.BackColor = ContainerBackColor;
                tc.ForeColor = ContainerForeColor;
            }
            else if (control is TabPage tp)
            {
                tp.Padding = Padding.Empty;
                tp.Margin = Padding.Empty;
                tp.BackColor = ContainerBackColor;
                tp.ForeColor = ContainerForeColor;
            }
            else if (control is Controls.CollapsibleSplitContainer c)
            {
                c.SplitterWidth = 10;
                c.Padding = Padding.Empty;
                c.Margin = Padding.Empty;
                c.BackColor = ContainerBackColor;
                c.ForeColor = ContainerForeColor;
            }
            else if (control is ViewBase v)
            {
                v.BackColor = ContainerBackColor;
                v.ForeColor = ContainerForeColor;
                v.Padding = Padding.Empty;
                v.Margin = Padding.Empty;
            }
            else if (control is DataGridView d)
            {
                // The grid's empty background uses the control color, while the cells take the
                // container colors.
                d.BackgroundColor = SystemColors.Control;
                d.DefaultCellStyle.BackColor = ContainerBackColor;
                d.DefaultCellStyle.ForeColor = ContainerForeColor;
            }
        }

        /// <summary>
        /// Follows ActiveControl down through nested containers to the control that has the focus.
        /// </summary>
        public static Control FindActiveControl(this ContainerControl control)
        {
            var active = control.ActiveControl;
            while (active is ContainerControl container && container.ActiveControl != null)
            {
                active = container.ActiveControl;
            }
            return active;
        }

        /// <summary>
        /// Mono binds a grid column to its property only when the column is added, and a removed
        /// option shifts the properties after it, so the option columns left are added again to
        /// bind anew.
        /// </summary>
        public static void RebindOptionColumns(this DataGridView grid)
        {
            // ToArray takes a snapshot of the matching columns, so the loop can remove and insert
            // columns without changing the sequence it walks.
            foreach (var col in grid.Columns.Cast<DataGridViewColumn>().Where(c => c.DataPropertyName.StartsWith("Option.")).ToArray())
            {
                // Inserting again at the saved index keeps the column order unchanged.
                var index = col.Index;
                grid.Columns.Remove(col);
                grid.Columns.Insert(index, col);
            }
        }
    }
}
