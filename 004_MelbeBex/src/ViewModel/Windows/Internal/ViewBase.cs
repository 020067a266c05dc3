/*
 * Holds what every table view implementation shares: the host table view, the table, the view
 * manager, and a mutable list of row views that is exposed read-only. Subclasses decide which row
 * views are added or removed, and they override AddItem and RemoveItem to keep their own
 * bookkeeping. RowViewOnDisposed routes disposal through the same RemoveItem override.
 */
using System;
using System.Collections.ObjectModel;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows.Internal
{
	internal abstract class ViewBase
	{
		[NotNull]
		protected internal readonly BcfTableViewBase Host;
        [NotNull]
        protected internal readonly ObservableCollection<BcfRowView> InnerList;
        /// <summary>
        /// Read-only wrapper over InnerList, so consumers see every change made through AddItem and
        /// RemoveItem but cannot edit the list.
        /// </summary>
        [NotNull]
        protected internal readonly ReadOnlyObservableCollection<BcfRowView> List;
        [NotNull]
        protected internal readonly BcfTable Table;
        [NotNull]
        internal readonly BcfViewManager ViewManager;

        [NotNull]
        internal abstract BcfModelObjectCollection<BcfRelation> ReflectedParentRowViews { get; }
        [NotNull]
        internal abstract BcfModelObjectCollection<BcfRelation> ReflectedChildViews { get; }

        [NotNull]
        internal abstract string GetRelationChildKey([NotNull] BcfRelation relation);

        [NotNull]
        internal abstract string GetRelationParentKey([NotNull] BcfRelation relation);

        internal abstract BcfTableViewBase DefaultTableView
        {
            // Getters marked Pure are meant to read state without changing it.
            [Pure]
            get;
        }
        protected internal abstract BcfTableViewType ViewType
        {
            [Pure]
            get;
        }
        protected internal abstract BcfRowView ParentRowView
        {
            [Pure]
            get;
        }
        protected internal abstract BcfRelation Relation
        {
            [Pure]
            get;
        }
        protected internal abstract string Name
        {
            [Pure]
            get;
        }

        protected internal abstract BcfRowView GetRowView(BcfRow row);

		protected ViewBase(BcfTableViewBase host, BcfTable table, BcfViewManager viewManager)
		{
		    Host = host;
		    Table = table;
            ViewManager = viewManager;

		    InnerList = new ObservableCollection<BcfRowView>();
		    List = new ReadOnlyObservableCollection<BcfRowView>(InnerList);
        }

        /// <summary>
        /// Handler for a row view's Disposed event; calling the virtual RemoveItem lets a subclass
        /// also unsubscribe and drop its index entry.
        /// </summary>
        protected void RowViewOnDisposed(object sender, EventArgs eventArgs)
        {
            var rowView = (BcfRowView)sender;
            RemoveItem(rowView);
        }

        internal virtual void AddItem(BcfRowView rowView)
        {
            InnerList.Add(rowView);
        }

        internal virtual void RemoveItem(BcfRowView rowView)
        {
            InnerList.Remove(rowView);
        }

        /// <summary>
        /// The overrides release their own subscriptions first and call this last; here the list is
        /// only emptied.
        /// </summary>
        protected internal virtual void Discard()
        {
            InnerList.Clear();
        }
    }
}
