/*
 * Adds a generic layer over the untyped binding source that casts its list, current row view,
 * current row and view manager to the types of one table. It then fixes those types for the root,
 * entity and prop tables. SchemaImportViewManager creates the three concrete classes through
 * lambdas that receive a builder, and they differ only in their type arguments.
 */
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System.Linq;

namespace BcfEditor.ViewModels
{
	public class TypedBindingSource<TTableView, TRowView, TRow, TViewManager> : BcfBindingSource
		where TTableView : BcfTableViewBase<TRowView>
		where TRowView : BcfRowView
		where TRow : BcfRow
		where TViewManager : BcfHierarchicalViewManager
	{
		public TypedBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

		// ドメインクラスにキャストして再宣言する

		public virtual TTableView CurrentTableView
		{
			get
			{
				// A source with no parent is the root, so its table view is the first of the
				// list's sources; the cast yields null when there are none.
				if (ParentBindingSource == null)
					return (TTableView)base.List.Sources.FirstOrDefault();
				var rowView = CurrentRowView;
				// For a branch, the table view is reached by going up from the current row view to
				// its parent under Relation and back down to that parent's child view; a missing
				// or discarded current row gives null.
				return rowView != null && !rowView.IsDiscarded ? (TTableView)rowView.GetParentRowView(Relation).GetChildView(Relation) : default(TTableView);
			}
		}
		public virtual TTableView                           List => (TTableView)base.List;
		public virtual TRowView                    CurrentRowView { get => (TRowView)base.CurrentRowView; set => base.CurrentRowView = value; }
		public virtual TRow                        CurrentRow    { get => (TRow    )base.CurrentRow;     set => base.CurrentRow     = value; }
		public virtual TViewManager                ViewManager => (TViewManager)base.ViewManager;

	}

	// RootBindingSourceの型指定
	public class RootBindingSource   : TypedBindingSource<RootTableViewModel  , RootRowViewModel  , RootRow  , SchemaImportViewManager> { public RootBindingSource  (BcfBindingSourceBuilder builder) : base(builder) { } }

	// EntityBindingSourceの型指定
	public class EntityBindingSource : TypedBindingSource<EntityTableViewModel, EntityRowViewModel, EntityRow, SchemaImportViewManager> { public EntityBindingSource(BcfBindingSourceBuilder builder) : base(builder) { } }

	// PropBindingSourceの型指定
	public class PropBindingSource   : TypedBindingSource<PropTableViewModel  , PropRowViewModel  , PropRow  , SchemaImportViewManager> { public PropBindingSource  (BcfBindingSourceBuilder builder) : base(builder) { } }
}
