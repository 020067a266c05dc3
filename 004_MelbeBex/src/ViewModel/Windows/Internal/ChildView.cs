/*
 * Keeps an observable list of the row views that belong to one parent row through one relation,
 * and takes each row view from the table's default view instead of creating its own. When the
 * builder asks for it, the constructor fills the list from the parent row's related-rows cell and
 * subscribes to that row collection, so later additions and removals are mirrored. Each added row
 * view is also watched for disposal so that it leaves the list. Relation metadata queries are
 * answered by the default view, and Discard drops the subscriptions before the base list is
 * cleared.
 */
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows.Internal
{
    internal class ChildView : ViewBase
    {
		[NotNull]
		private readonly BcfRowView parentRowViewField;
	    [NotNull]
	    private readonly BcfRelation relationField;
        [NotNull]
        private readonly DefaultView defaultViewImpField;

        /// <summary>
        /// The base gets the relation's child table, while the default view is looked up by the
        /// builder's table name and cast, so that entry's Imp must be a DefaultView or an
        /// InvalidCastException is thrown.
        /// </summary>
        public ChildView(BcfTableViewBuilder builder, BcfTableViewBase host)
            : base(host, builder.Relation.ChildTable, builder.ViewManager)
		{
			parentRowViewField = builder.ParentRowView;
			relationField = builder.Relation;
			defaultViewImpField = (DefaultView)builder.ViewManager.DefaultViews[builder.Table.Name].Imp;
			if (builder.AddChildRows)
			{
			    InitializeChildViewItems();
			}
		}

		/// <summary>
		/// Unsubscribes from the child row collection and from each row view's Disposed event, so
		/// neither can reach this view after the list is cleared.
		/// </summary>
		protected internal override void Discard()
		{
			BcfRow parentRow = parentRowViewField.GetRow();
			if (parentRow != null)
			{
				BcfRelatedRowsCell childRowsCell = parentRow.GetRelatedRowsCell(relationField);
				childRowsCell.ChildRows.RowCollectionChanged -= OnRowCollectionChanged;
			}

		    foreach (var rowView in InnerList)
		    {
		        rowView.Disposed -= RowViewOnDisposed;
		    }
		    base.Discard();
		}

		internal void InitializeChildViewItems()
		{
            // A disposed host means nothing is added or subscribed; the same holds when the parent
            // row view has no row.
            if (Host.IsDisposed)
            {
                return;
            }

			BcfRow parentRow = parentRowViewField.GetRow();
			if (parentRow != null)
			{
                BcfRelatedRowsCell childRowsCell = parentRow.GetRelatedRowsCell(relationField);
				// Only rows that the default view already holds a row view for are shown; rows it
				// does not know are skipped.
				foreach (var child in childRowsCell.ChildRows)
				{
                    var rowView = GetRowView(child);
				    if (rowView != null)
				    {
				        AddItem(rowView);
				    }
				}
				childRowsCell.ChildRows.RowCollectionChanged += OnRowCollectionChanged;
			}
		}

        internal override BcfModelObjectCollection<BcfRelation> ReflectedChildViews
	    {
	        get
	        {
	            return defaultViewImpField.ReflectedChildViews;
	        }
	    }
		internal override BcfModelObjectCollection<BcfRelation> ReflectedParentRowViews
	    {
	        get
	        {
	            return defaultViewImpField.ReflectedParentRowViews;
	        }
	    }

        [NotNull]
        internal override string GetRelationChildKey([NotNull] BcfRelation relation)
	    {
	        return defaultViewImpField.GetRelationChildKey(relation);
	    }

        [NotNull]
        internal override string GetRelationParentKey([NotNull] BcfRelation relation)
        {
            return defaultViewImpField.GetRelationParentKey(relation);
        }
        internal override BcfTableViewBase DefaultTableView
		{
			get
			{
				return defaultViewImpField.Host;
			}
		}
		protected internal override BcfTableViewType ViewType
		{
			get
			{
				return BcfTableViewType.ChildView;
			}
		}
		protected internal override BcfRowView ParentRowView
		{
			get
			{
				return parentRowViewField;
			}
		}
		protected internal override BcfRelation Relation
		{
			get
			{
				return relationField;
			}
		}
		protected internal override string Name
		{
			get
			{
				return relationField.Name;
			}
		}

		protected internal override BcfRowView GetRowView(BcfRow row)
		{
			return defaultViewImpField.GetRowView(row);
		}

		/// <summary>
		/// Add puts the default view's row view in the list, any other action removes it, and rows
		/// without a row view are ignored.
		/// </summary>
		private void OnRowCollectionChanged(object sender, BcfRowCollectionChangedEventArgs e)
		{
			if (e.Action == BcfRowCollectionChangeType.Add)
			{
				var rowView = GetRowView(e.Row);
			    if (rowView != null)
			    {
			        AddItem(rowView);
			    }
			}
			else
			{
				var rowView = GetRowView(e.Row);
			    if (rowView != null)
			    {
			        RemoveItem(rowView);
			    }
			}
		}

        /// <summary>
        /// Watching Disposed lets a row view that is disposed elsewhere remove itself through
        /// RowViewOnDisposed, which calls RemoveItem and so also unsubscribes.
        /// </summary>
        internal override void AddItem(BcfRowView rowView)
        {
            base.AddItem(rowView);
            rowView.Disposed += RowViewOnDisposed;
        }

        internal override void RemoveItem(BcfRowView rowView)
        {
            base.RemoveItem(rowView);
            rowView.Disposed -= RowViewOnDisposed;
        }
    }
}
