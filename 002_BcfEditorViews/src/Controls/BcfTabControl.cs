/*
 * Tab control that enables double buffering when it is created.
 */
using System.Windows.Forms;

namespace BcfEditor.Views.Controls
{
	public class BcfTabControl : TabControl
    {
       public BcfTabControl()
       {
	       // Painting off-screen first reduces flicker when tabs redraw.
	       DoubleBuffered = true;
       }
    }
}
