/*
 * Keeps an ordered list of row-view ids for one table view and turns additions, removals, re-sorts
 * and item edits into ListChanged notifications that are forwarded to Host. Ids are resolved to
 * row views through the Repository that the view manager holds for the table. When Sort is set,
 * inserts keep the list in comparison order; without it they append. Subclasses supply filtering,
 * virtual row views and the CollectAdded/CollectRemoved hooks, which run after each insert or
 * removal. BeginUpdate/EndUpdate set a flag that item-change handling rejects, and once
 * HostIsDisposed is set no events go out.
 */
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    internal abstract class CollectionViewModelBase: IDisposableRowViewSource, IRowViewSource
    {
        [NotNull] internal readonly BcfTableViewBase Host;
        [NotNull] internal readonly BcfTable Table;
        [NotNull] internal readonly FlexList InnerList;

        // Flags
        int _flags;
        /// <summary>
        /// Each mask is a separate bit of _flags, so the five boolean properties below share one
        /// int.
        /// </summary>
        const int IsVirtualRowViewOwnerMask = 0b1;
        const int UpdateTaskAddedMask = 0b10;
        const int UpdatingListMask = 0b100;
        const int HostIsDisposedMask = 0b1000;
        const int PreferResetMask = 0b10000;

        /// <summary>
        /// ORs the mask in or ANDs its complement out, leaving the other bits alone; e.g. _flags
        /// 0b101 with SetFlag(false, 0b100) becomes 0b001.
        /// </summary>
        void SetFlag(bool value, int mask)
        {
            if(value)
            {
                _flags = _flags | mask;
            }
            else
            {
                _flags = _flags & ~mask;
            }
        }

        bool GetFlag(int mask)
        {
            return (_flags & mask) != 0;
        }

        /// <summary>
        /// Maps every id stored in InnerList back to its row view; set once in the constructor and
        /// never replaced.
        /// </summary>
        [NotNull] internal readonly BcfRowViewRepository Repository;

        internal abstract Predicate<BcfRowView> Filter{ get; set; }

        internal abstract BcfTableViewType ViewType { get; }
        internal abstract BcfRowView OwningRowView { get; }
        internal abstract BcfRelation Relation { get; }

        internal Comparison<BcfRowView> Sort
        {
            get;
            set;
        }

        internal abstract string Name { get; }

        public abstract int GetUpdatePlanIndex();

        protected bool UpdateTaskAdded 
        { 
            get
            {
                return GetFlag(UpdateTaskAddedMask);
            }
            set
            {
                SetFlag(value, UpdateTaskAddedMask);
            }
        }

        bool UpdatingList 
        { 
            get
            {
                return GetFlag(UpdatingListMask);
            }
            set
            {
                SetFlag(value, UpdatingListMask);
            }
        }

        protected bool IsVirtualRowViewOwner 
        {
            get
            {
                return GetFlag(IsVirtualRowViewOwnerMask);
            }
            set
            {
                SetFlag(value, IsVirtualRowViewOwnerMask);
            }
        }

        internal bool HostIsDisposed 
        { 
            get
            {
                return GetFlag(HostIsDisposedMask);
            }
            set
            {
                SetFlag(value, HostIsDisposedMask);
            }
        }

        internal bool PreferReset
        {
            get
            {
                return GetFlag(PreferResetMask);
            }
            set
            {
                SetFlag(value, PreferResetMask);
            }
        }

        /// <summary>
        /// Base constructor, see sub-classes
        /// </summary>
        /// <param name="host"></param>
        /// <param name="table"></param>
        /// <param name="viewManager"></param>
        /// <param name="filter"></param>
        /// <param name="imp"></param>
        protected CollectionViewModelBase(BcfTableViewBase host,
                                          BcfTable table,
                                          BcfViewManager viewManager,
                                          Predicate<BcfRowView> filter,
                                          out CollectionViewModelBase imp)
        {
            // Filter is assigned through the subclass's property before Repository and InnerList
            // are set, so an override of its setter must not use either of them.
            Host = host;
            Table = table;
            Filter = filter;
            imp = this;
            Repository = viewManager.Repository[table];
            InnerList = new FlexList();
        }

        public IEnumerable<BcfRowView> InnerListItems()
        {
            // Lazy: each id is resolved only when the sequence is enumerated, so the result
            // follows later changes to the list.
            return InnerList.Select(GetRowViewFromId);
        }

        internal bool IsSorted
        {
            get
            {
                return Sort != null;
            }
        }
        
        public abstract void ApplyFilter();

        public event EventHandler<RowViewCollectionChangedEventArgs> RowViewCollectionChanged;

        protected void OnRowViewCollectionChanged(RowViewCollectionChangedEventArgs e)
        {
            // After the host is disposed, events are dropped silently rather than raised on a dead
            // view.
            if(HostIsDisposed)
            {
                return;
            }
            RowViewCollectionChanged?.Invoke(this, e);
        }

        protected bool HasRowViewCollectionChangedSubscriber()
        {
            var invocationList = RowViewCollectionChanged?.GetInvocationList();
            // A null event has no invocation list, which counts as zero subscribers.
            return (invocationList?.Length ?? 0) != 0;
        }

        protected void RaiseListChangedReset()
        {
            // Reset carries index -1 and no item, telling listeners to re-read the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1), null);
        }

        void OnListChanged(ListChangedEventArgs e, BcfRowView item)
        {
            if(HostIsDisposed)
            {
                return;
            }
            Host.OnListChanged(e, item);
        }

        public BcfViewManager ViewManager
        {
            get
            {
                return Repository.ViewManager;
            }
        }

        protected void RowViewOnItemChanged(System.Object sender, System.EventArgs e)
        {
            // Throws if an item reports a change during BeginUpdate/EndUpdate; the position is
            // found by a linear search on the id, and row views no longer in the list raise
            // nothing.
            EnforceNotUpdating();
            var rowView = (BcfRowView)sender;
            var index = InnerList.AsList().IndexOf(rowView.RowViewId);
            if(index != -1)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index, index), rowView);
            }
        }

        protected void SubscribeItemChanged(BcfRowView rowView)
        {
            rowView.ItemChanged += RowViewOnItemChanged;
        }

        protected void UnsubscribeItemChanged(BcfRowView rowView)
        {
            rowView.ItemChanged -= RowViewOnItemChanged;
        }

        protected BcfRowView GetRowViewFromId(int rowViewId) => Repository[rowViewId];

        /// <summary>
        /// Writes items in list order starting at index; the array needs room for every item from
        /// that position.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            foreach(var x in InnerListItems())
            {
                array.SetValue(x, index++); 
            }
        }

        [ExcludeFromCodeCoverage]
        protected bool MatchesFilter(BcfRowView rowView)
        {
            // The checks run in order: discarded row views are rejected even when there is no
            // filter, and the fake row view passes any filter.
            if(rowView == null)
            {
                throw new ArgumentNullException(nameof(rowView));
            }

            if(rowView.IsDiscarded)
            {
                return false;
            }

            if(Filter == null)
            {
                return true;
            }

            if(rowView.IsFakeRowView())
            {
                return true;
            }

            return Filter(rowView);
        }

        internal virtual void Discard()
        {
            // Clears every subscriber at once, so later changes notify nobody through this event.
            RowViewCollectionChanged = null;
        }

        public abstract bool IsCustomView { get; }

        public abstract int ItemsFiltered { get; }

        public abstract void RemoveVirtualRowView(BcfRowView host);

        [ExcludeFromCodeCoverage]
        protected void EnforceNotUpdating()
        {
            if(UpdatingList)
            {
                throw new InvalidOperationException("Operation not allowed while list is in updating state.");
            }
        }


        [ExcludeFromCodeCoverage]
        protected void EnforceUpdating()
        {
            if(!UpdatingList)
            {
                throw new InvalidOperationException("Operation requires list is in updating-state.");
            }
        }

        /// <summary>
        /// Not reentrant: a nested BeginUpdate throws, and each call must be paired with EndUpdate,
        /// as SortInternal does in a finally block.
        /// </summary>
        protected void BeginUpdate()
        {
            EnforceNotUpdating();
            UpdatingList = true;
        }

        protected void EndUpdate()
        {
            EnforceUpdating();
            UpdatingList = false;
        }

        public void RemoveFakeRow()
        {
            // Delegates to the subclass's removal, passing the repository's single fake row.
            RemoveVirtualRowView(Repository.FakeRow);
        }

        public abstract void AddVirtualRowView(BcfRowView virtualRowView);

        protected void RemoveFromInnerList(BcfRowView rowView, bool isRowViewSource, bool withEvent)
        {
            // The handler is detached first so the row view can no longer raise ItemChanged into
            // this list; the index returned by Remove is the one reported in ItemDeleted.
            UnsubscribeItemChanged(rowView);
            var index = InnerList.Remove(rowView.RowViewId);
            CollectRemoved(isRowViewSource, rowView);
            if(withEvent)
            {
                     OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index), rowView);
            }
        }

        protected void RemoveRangeFromInnerList(IEnumerable<BcfRowView> rowViews, bool isRowViewSource, bool withEvent)
        {
            // Removal goes from the highest index down, so earlier captured indices stay valid;
            // e.g. items at 2 and 5: removing 5 first leaves 2 in place, while removing 2 first
            // would shift 5 to 4.
            var itemsToRemove = OrderedByIndexDesc(rowViews);
            foreach(var itemToRemove in itemsToRemove)
            {
                if(itemToRemove == null)
                {
                    // Ids not found in the list leave null slots at the end of the array, so the
                    // first null means every found item has been handled.
                    break;
                }
                UnsubscribeItemChanged(itemToRemove.Item1);
                InnerList.RemoveAt(itemToRemove.Item2);
                CollectRemoved(isRowViewSource, itemToRemove.Item1);
                if(withEvent)
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, itemToRemove.Item2, itemToRemove.Item2), itemToRemove.Item1);
                }
            }
        }

        Tuple<BcfRowView, int>[] OrderedByIndexDesc(IEnumerable<BcfRowView> distinctRowViewsOfThisTable)
        {
            // Keyed by id, so membership checks during the scan are lookups rather than searches.
            var verifySet = System.Collections.Immutable.ImmutableSortedDictionary.ToImmutableSortedDictionary(distinctRowViewsOfThisTable, v => v.RowViewId, v => v);

            var list = InnerList.Immutable;
            // Fast path for a single id: an id that is not in the list gives a null entry, as
            // below.
            if(verifySet.Count == 1)
            {
                var entry = verifySet.First();
                var entryIndex = list.IndexOf(entry.Key);
                return new[]
                {
                    entryIndex < 0 ? null : new Tuple<BcfRowView, int>(entry.Value, entryIndex)
                };
            }
            var result = new Tuple<BcfRowView, int>[verifySet.Count];
            var index = 0;
            // Scans from the end so results come out in descending index and stops once all ids
            // are found; e.g. list [7,3,9,4] with ids {3,4} gives (4 at 3), (3 at 1) after two
            // hits.
            for(var i = list.Count - 1; i >= 0; i--)
            {
                var rowViewId = list[i];
                if(verifySet.TryGetValue(rowViewId, out var fromSet))
                {
                    result[index++] = new Tuple<BcfRowView, int>(fromSet, i);
                    if(index == verifySet.Count) break;
                }
            }
            return result;
        }

        protected void AddToInnerList(BcfRowView rowView, bool isRowViewSource, bool withEvent)
        {
            SubscribeItemChanged(rowView);
            var index = Insert(rowView);
            CollectAdded(isRowViewSource, rowView);
            if(withEvent)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index), rowView);
            }
        }

        protected void AddRangeToInnerList(System.Collections.Generic.LinkedList<BcfRowView> range, bool isRowViewSource, bool withEvent)
        {
            if(range.Count == 0)
            {
                return;
            }
            var sort = Sort;
            // Without a sort, items are appended one by one in the range's own order.
            if(sort == null)
            {
                foreach(var rowView in range)
                {
                    AddToInnerList(rowView, isRowViewSource, withEvent);
                }
            }
            else
            {
                if(range.Count == 1)
                {
                    AddToInnerList(range.First.Value, isRowViewSource, withEvent);
                    return;
                }

                // The range is sorted first so each insertion can resume scanning where the
                // previous one stopped.
                var sortedRange = range.ToList();
                sortedRange.Sort(sort);

                // An empty list needs no comparisons: the sorted range is appended and position i
                // is the reported index.
                if(InnerList.AsList().Count == 0)
                {
                    for(var i = 0; i < sortedRange.Count; i++)
                    {
                        var item = sortedRange[i];
                        SubscribeItemChanged(item);
                        InnerList.Add(item.RowViewId);
                        CollectAdded(isRowViewSource, item);
                        if(withEvent)
                        {
                            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, i), item);
                        }
                    }
                    return;
                }


                var firstIndex = 0;
                // Merges the sorted range into the sorted list; e.g. list [10,30] with range
                // [20,40]: 20 stops at 30 (index 1), firstIndex becomes 2, then 40 runs to the end
                // and is appended at 3.
                for(var j = 0; j < sortedRange.Count; j++)
                {
                    var rowView = sortedRange[j];
                    SubscribeItemChanged(rowView);
                    var list = InnerList.AsList();
                    var index = firstIndex;
                    for(; index <= list.Count; index++)
                    {
                        // Stops at the first existing item not less than the new one, so the new
                        // item lands before equal items, as in Insert.
                        if(index == list.Count || sort(rowView, GetRowViewFromId(list[index])) <= 0)
                            break;
                    }
                    InnerList.Insert(rowView.RowViewId, index);
                    firstIndex = index + 1;
                    CollectAdded(isRowViewSource, rowView);
                    if(withEvent)
                    {
                        OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index), rowView);
                    }
                }
            }
        }

        int Insert(BcfRowView rowView)
        {
            var sort = Sort;
            if(sort == null)
            {
                // Unsorted: the position is whatever InnerList.Add reports, which is then used as
                // the event index.
                return InnerList.Add(rowView.RowViewId);
            }
            else
            {
                // Counts the leading items the new one sorts after; e.g. [10,20,20,30] with a new
                // 20 counts only 10, so it is inserted at 1, ahead of the existing 20s.
                var insert = InnerList.AsList().TakeWhile(id => sort(rowView, GetRowViewFromId(id)) > 0).Count();
                InnerList.Insert(rowView.RowViewId, insert);
                return insert;
            }
        }

        protected abstract void CollectAdded(bool isRowViewSource, BcfRowView rowView);

        protected abstract void CollectRemoved(bool isRowViewSource, BcfRowView rowView);

        protected bool SortInternalList([CanBeNull] Comparison<BcfRowView> sorts)
        {
            // A null comparison or an empty list means nothing to reorder, and false tells the
            // caller no event is needed.
            if(sorts == null || InnerList.Immutable.Count == 0)
            {
                return false;
            }
            var sorted = InnerListItems().ToList();
            sorted.Sort(sorts);
            var ints = sorted.Select(r => r.RowViewId).ToArray();
            var changed = !InnerList.Immutable.SequenceEqual(ints);//before the Acception
            InnerList.Accept(ints);
            return changed;
        }

        public void SortInternal(Comparison<BcfRowView> sorts)
        {
            BeginUpdate();
            try
            {
                // Reset goes out only when the order really changed and the host has listeners;
                // the finally block clears the updating flag even if the comparison throws.
                if(SortInternalList(sorts) && Host.HasListChangedSubscriber())
                    RaiseListChangedReset();
            }
            finally
            {
                EndUpdate();
            }
        }

        public abstract int IndexOf(int rowViewId);

        public abstract bool Contains(int rowViewId);

        public bool CanDispose
        {
            get { return true; }
        }

        public event EventHandler Disposed
        {
            // Handlers are attached to the Host's Disposed event rather than stored here.
            add
            {
                Host.Disposed += value;
            }
            remove
            {
                Host.Disposed -= value;
            }
        }
    };
}
