/*
 * A grid cell that edits through AutoCompleteTextBoxEditingControl and lets Ctrl+Space or
 * Ctrl+Period open the suggestion list from a cell that is not yet in edit mode.
 */
using System;
using System.Windows.Forms;
using BcfEditor.Core;

namespace BcfEditor.Views.Controls
{
	public class AutoCompleteTextBoxCell : DataGridViewTextBoxCell
	{
		public override Type EditType => typeof(AutoCompleteTextBoxEditingControl);

		protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
		{
			var control = DataGridView.EditingControl as AutoCompleteTextBoxEditingControl;
			if (control == null
			    && (e.KeyCode == Keys.Space && e.Modifiers == Keys.Control ||
			        e.KeyCode == Keys.OemPeriod && e.Modifiers == Keys.Control))
			{
				// 編集モードになります。
				DataGridView.BeginEdit(true);

				control = DataGridView.EditingControl as AutoCompleteTextBoxEditingControl;
				// BeginEdit may leave no editing control of this type, so each step is checked;
				// Handled is set whenever an enabled, closed popup was asked to open here.
				if (control?.AutoCompleteAdapter != null && control.AutoCompleteAdapter.PopupEnabled
					&& control.AutoCompleteAdapter.PopupVisible == false)
				{
					// ポップアップ画面を開きます。
					control.AutoCompleteAdapter.PopupVisible = true;
					e.Handled = true;
				}
			}

			base.OnKeyDown(e, rowIndex);
		}
	}
}
