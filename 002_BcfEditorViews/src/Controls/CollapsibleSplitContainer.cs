using System.Windows.Forms;

namespace BcfEditor.Views.Controls
{
	/// <summary>
	/// Split container whose panels can be collapsed by a double-click on the splitter; a
	/// double-click again, or activating an area inside, shows both panels.
	/// </summary>
	public class CollapsibleSplitContainer : SplitContainer
	{
		public void SetPanel1NotMinimized()
		{
			if (Panel1Collapsed)
				Panel1Collapsed = false;
		}

		public void SetPanel2NotMinimized()
		{
			if (Panel2Collapsed)
				Panel2Collapsed = false;
		}

		protected override void OnDoubleClick(System.EventArgs e)
		{
			base.OnDoubleClick(e);
			// The second panel collapses first; once collapsed, the next double-click shows both.
			if (Panel1Collapsed || Panel2Collapsed)
			{
				SetPanel1NotMinimized();
				SetPanel2NotMinimized();
			}
			else
			{
				Panel2Collapsed = true;
			}
		}
	}
}
