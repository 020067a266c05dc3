/*
 * Table view over the entity table; its CreateRowView override makes the base wrap each row in an
 * EntityRowViewModel, which the casts in EntityBindingSource rely on.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{

	/// <summary>
	/// Entityテーブルビューモデル
	/// EntityTableViewModel
	/// :BcfTableViewBase&lt;EntityRowViewModel&gt;
	/// :BcfTableViewBase
	/// concrete class
	/// </summary>
	public class EntityTableViewModel : BcfTableViewBase<EntityRowViewModel>
	{
		internal EntityTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder) { }

		protected override EntityRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder) => new EntityRowViewModel(rowViewBuilder);
	}
}
