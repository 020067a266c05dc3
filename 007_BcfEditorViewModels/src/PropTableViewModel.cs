/*
 * Table view over the prop table; its CreateRowView override makes each row view a
 * PropRowViewModel, which the casts in PropBindingSource rely on.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{

	/// <summary>
	/// Propテーブルビューモデル
	/// PropTableViewModel
	/// :BcfTableViewBase&lt;PropRowViewModel&gt;
	/// :BcfTableViewBase
	/// concrete class
	/// </summary>
	public class PropTableViewModel : BcfTableViewBase<PropRowViewModel>
	{
		internal PropTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

		protected override PropRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder) => new PropRowViewModel(rowViewBuilder);
	}
}
