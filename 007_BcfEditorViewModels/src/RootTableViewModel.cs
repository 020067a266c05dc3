/*
 * Table view over the root table; its CreateRowView override makes the base wrap each row in a
 * RootRowViewModel, matching the casts in RootBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{

	/// <summary>
	/// ルートテーブルビューモデル
	/// RootTableViewModel
	/// :BcfTableViewBase&lt;RootRowViewModel&gt;
	/// :BcfTableViewBase
	/// concrete class
	/// </summary>
	public class RootTableViewModel : BcfTableViewBase<RootRowViewModel>
	{
		internal RootTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

		protected override RootRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder) => new RootRowViewModel(rowViewBuilder);
	}
}
