/*
 * Keeps the rows of one relation's child table that belong to a single parent row view, as the
 * data source for that parent's child view. Row views are not created here. They are looked up in
 * the default view of the builder's table, so the same row view object also appears in that
 * default view. When the builder asks for child rows, the view fills itself from the parent row's
 * related-rows cell and then follows that collection's add and remove events. Discard undoes these
 * subscriptions and the per-row handlers before handing off to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelbeBex.BusinessModel;

namespace MelbeBex.ViewModel.Forms.Internal
{
	/// <summary>
	/// This is view is the data source for the child BcfRowView.ChildView[relationName] view
	/// </summary>
	internal class ChildView : ViewBase
	{
		/// <summary>
		/// Parent whose related child rows are listed; a virtual parent has no backing row, so it
		/// never yields items or subscriptions.
		/// </summary>
		private BcfRowView parentRowViewField;
		private BcfRelation relationField;
		/// <summary>
		/// Default view that owns the row views; GetRowView and the reflected parent row views
		/// delegate to it.
		/// </summary>
		private DefaultView defaultViewImpField;

		public ChildView(BcfTableViewBuilder builder, BcfTableViewBase host)
			: base(host)
		{
			ViewManager = builder.ViewManager;
			defaultViewImpField = (DefaultView) builder.ViewManager.DefaultViews[builder.Table.Name].Imp;
			parentRowViewField = builder.ParentRowView;
			relationField = builder.Relation;
			Table = relationField.ChildTable;

			// A fake parent row should have no child data rows, so it is correct to create this view without
			// initializing its rows.  This view will have items added and removed as needed.
			if (builder.AddChildRows)
				InitializeChildViewItems();

		}

		/// <inheritdoc />
		protected internal override void Discard()
		{
			// Unsubscribes only under the conditions in which InitializeChildViewItems subscribed
			// (non-virtual parent), and only while the view manager and data set still exist to be
			// touched.
			if (ViewManager != null && !ViewManager.IsDisposed && !ViewManager.DataSet.IsDisposed &&
				!parentRowViewField.IsVirtual())
			{

				BcfRelatedRowsCell relatedRowsCell = parentRowViewField.GetRow().GetRelatedRowsCell(relationField);
				relatedRowsCell.ChildRows.RowCollectionChanged -= OnRowCollectionChanged;
			}
			// Inner-list items carry both ItemChanged and Disposed handlers, while filtered-list
			// items are only unhooked from Disposed.
			foreach (BcfRowView rowView in InnerList)
			{
				rowView.ItemChanged -= RowViewOnItemChanged;
				rowView.Disposed -= RowViewOnDisposed;
			}
			if (FilteredList != null)
			{
				foreach (BcfRowView rowView in FilteredList)
				{
					rowView.Disposed -= RowViewOnDisposed;
				}
			}
			Host.OnDisposed();
			parentRowViewField = null;
			relationField = null;
			parentRowViewField = null;
			defaultViewImpField = null;

			base.Discard();
		}

		internal void InitializeChildViewItems()
		{
			// A disposed host is left empty rather than raising an error.
			if (Host.IsDisposed)
				return;
			if (ViewType != BcfTableViewType.ChildView)
				throw new InvalidOperationException("method in only valid in child views");
			// Virtual parents are skipped entirely: no child rows are added and no collection
			// handler is attached.
			if (!parentRowViewField.IsVirtual())
			{
				BcfRelatedRowsCell relatedRowsCell = parentRowViewField.GetRow().GetRelatedRowsCell(relationField);
				foreach (BcfRow row in relatedRowsCell.ChildRows)
				{
					// A null result means the default view holds no row view for this row; for
					// example, DefaultView only creates row views for rows added in the Normal
					// state, so such rows are skipped here.
					BcfRowView rowView = GetRowView(row);
					if (rowView != null)
					{
						AddItem(rowView);
					}
				}
				// Attached after the initial fill; later adds and removes on the parent's child
				// rows reach OnRowCollectionChanged until Discard detaches it.
				relatedRowsCell.ChildRows.RowCollectionChanged += OnRowCollectionChanged;
			}
		}

		internal override Dictionary<string, string> ReflectedParentRowViews
		{
			get { return defaultViewImpField.ReflectedParentRowViews; }
		}

		internal override BcfTableViewBase DefaultTableView
		{
			get { return defaultViewImpField.Host; }
		}

		protected internal override BcfTableViewType ViewType
		{
			get { return BcfTableViewType.ChildView; }
		}

		protected internal override BcfRowView ParentRowView
		{
			get { return parentRowViewField; }
		}

		protected internal override BcfRelation Relation
		{
			get { return relationField; }
		}
		/// <summary>
		/// Child views come after default views (0) and before custom views (2 or more) in the
		/// update plan.
		/// </summary>
		internal override int GetUpdatePlanIndex()
		{
			return 1;
		}

		protected internal override string Name
		{
			get { return relationField.Name; }
		}
		protected internal override BcfRowView GetRowView(BcfRow row)
		{
			return defaultViewImpField.GetRowView(row);
		}

		/// <summary>
		/// Every action other than Add is handled as a removal.
		/// </summary>
		private void OnRowCollectionChanged(object sender, BcfRowCollectionChangedEventArgs e)
		{
			if (e.Action == BcfRowCollectionChangeType.Add)
			{
				BcfRowView rowView = GetRowView(e.Row);
				if (rowView != null)
				{
					AddItem(rowView);
				}
			}
			else
			{
				BcfRowView rowView = GetRowView(e.Row);
				if (rowView != null)
				{
					RemoveItem(rowView);
				}
			}
		}

		internal override void AddItem(BcfRowView rowView)
		{
			base.AddItem(rowView);
			// Subscribing lets RowViewOnDisposed react if the shared row view is disposed by its
			// owning default view; RemoveItem detaches it again.
			rowView.Disposed += RowViewOnDisposed;
		}

		internal override void RemoveItem(BcfRowView rowView)
		{
			base.RemoveItem(rowView);
			rowView.Disposed -= RowViewOnDisposed;
		}

		internal override void OnListChanged(ListChangedEventArgs e)
		{
			// List-change notifications are swallowed while the parent is disposing, or while its
			// backing row is in any state other than Normal; a virtual parent is checked only for
			// disposing.
			if (parentRowViewField.IsDisposing
				|| (!parentRowViewField.IsVirtual() && parentRowViewField.GetRow()
					.GetRowState() != BcfRowState.Normal
					)
					)
				return;
			base.OnListChanged(e);
		}

	}
}
