/*
 * Exposes a form's menu strip and tool strip to other code.
 */
using System.Windows.Forms;
namespace BcfEditor.Util
{
  public interface IChildForm
  {
    MenuStrip MenuStrip { get; }
    ToolStrip ToolStrip { get; }
  }
}
