/*
 * Draws tool strips in the professional style with rounded edges, and draws no tool strip border.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace BcfEditor.Views {
	public class BcfToolStripRenderer: ToolStripProfessionalRenderer {
		public BcfToolStripRenderer() {  
			RoundedEdges = true;
		}
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
		}
	
	}
}
