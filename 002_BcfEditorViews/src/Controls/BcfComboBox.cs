/*
 * A WinForms combo box that raises Validating as soon as the user commits a selection, and clears
 * text highlighting whenever it is resized or shown.
 */
namespace BcfEditor.Views.Controls
{
	public class BcfComboBox : System.Windows.Forms.ComboBox
	{
		public BcfComboBox()
		{
		}

		protected override void OnSelectionChangeCommitted(System.EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			// The CancelEventArgs is created here and then discarded, so a handler setting Cancel
			// does not stop anything.
			base.OnValidating(new System.ComponentModel.CancelEventArgs());
		}

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			try
			{
				// Select(0, 0) puts the caret at the start with nothing highlighted, and any
				// exception is ignored.
				this.Select(0, 0);
			}
			catch
			{
			}
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			try
			{
				this.Select(0, 0);
			}
			catch
			{
			}
		}
	}
}
