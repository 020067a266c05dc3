/*
 * Maintains a custom table view whose rows are the union of the rows of a set of row view sources,
 * with the repository alone used when no set is given. A per-row state counts duplicate
 * occurrences and records whether the current filter hides the row. Changes reported by sources
 * are not applied at once: they are queued as lists in _addersList and _removersList, the view
 * registers itself once with ViewManager.SyncJobs for a list update, and UpdateList later applies
 * them inside one BeginUpdate/EndUpdate bracket. Filtering and virtual rows work on the same state
 * dictionary, so InnerList holds only rows that are known and not filtered.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Windows;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    /// <summary>
    /// カスタムビューの集合
    /// </summary>
    internal sealed class CustomCollectionViewModel : CollectionViewModelBase
    {
        /// <summary>
        /// Forwards to the private constructor; imp is assigned by the base constructor.
        /// </summary>
        public static CustomCollectionViewModel Create(
                BcfTableViewBuilder builder, BcfTableViewBase host, out CollectionViewModelBase imp)
        {
            return new CustomCollectionViewModel(builder, host, out imp);
        }

        private CustomCollectionViewModel(BcfTableViewBuilder builder, BcfTableViewBase host,
                                          out CollectionViewModelBase imp) :
            base(host, builder.Table, builder.ViewManager, builder.Filter, out imp)
        {
            // Both fields must exist before SetRowViewSources runs. It reads RowViewSources.Count,
            // and the empty set sends it down the branch that wires every new source;
            // initializing: true then makes it call UpdateList at once, which fills _itemStates.
            _itemStates    = new Dictionary<int, ItemState>();
            RowViewSources = ImmutableHashSet<IRowViewSource>.Empty;

            // When builder.BaseTableViews is null, SetRowViewSources falls back to a set holding
            // only Repository.
            SetRowViewSources(builder.BaseTableViews, initializing : true);

            ViewManager.Disposed += ViewManager_Disposed;
        }

        private void ViewManager_Disposed(object sender, EventArgs e)
        {
            // Disposing the view manager also disposes the host view; Discard removes this
            // handler.
            Host.Dispose();
        }

        #region IDiscardable Support

        internal override void Discard()
        {
            // Every source is unwired first, so no handler can queue changes while the list is
            // being emptied. The reset event is raised only when the list had rows, and it is
            // raised inside the update bracket.
            BeginUpdate();

            try
            {
                foreach (var viewSource in RowViewSources)
                {
                    UnwireRowViewSource(viewSource);
                }
                foreach (var itemId in InnerList.AsList())
                {
                    var rowView = Repository.TryGetRowView(itemId);
                    if (rowView != null)
                        UnsubscribeItemChanged(rowView);
                }
                RowViewSources = ImmutableHashSet<IRowViewSource>.Empty;
                if (InnerList.AsList().Count != 0)
                {
                    InnerList.Clear();
                    RaiseListChangedReset();
                }
            }
            finally
            {
                EndUpdate();
            }

            // Pending change lists, filter and sort are dropped after EndUpdate, so changes queued
            // before the discard are not applied afterwards.
            _removersList = null;
            _addersList   = null;
            Filter        = null;
            Sort          = null;

            ViewManager.Disposed -= ViewManager_Disposed;

            base.Discard();
        }

        #endregion

        #region ViewType プロパティ

        internal override BcfTableViewType ViewType => BcfTableViewType.CustomView;

        #endregion

        #region ListSource プロパティ

        /// <summary>
        /// A custom view has neither an owning row nor a relation.
        /// </summary>
        internal override BcfRowView OwningRowView => null;

        #endregion

        #region Relation プロパティ

        internal override BcfRelation Relation => null;

        #endregion

        #region Name プロパティ

        internal override string Name => Table.Name;

        #endregion

        #region 依存関係参照

        /// <summary>
        /// Yields this view's host, then recursively the hosts of every custom-view source, so the
        /// result is this view plus everything it depends on. Sources that are not custom views add
        /// nothing. WireupRowViewSource searches this sequence for cycles.
        /// </summary>
        private IEnumerable<BcfTableViewBase> FlattenDependencies()
        {
            yield return Host;

            foreach (var viewSource in RowViewSources.Where(v => v.IsCustomView))
            {
                foreach (var target in ((CustomCollectionViewModel) viewSource).FlattenDependencies())
                {
                    yield return target;
                }
            }
        }

        #endregion

        /// <summary>
        /// Places this view after all of its sources. With no sources the index is 0; otherwise it
        /// is one more than the highest source index, so sources at 0 and 2 give 3.
        /// </summary>
        public override int GetUpdatePlanIndex()
        {
            return (RowViewSources.Count != 0) ?
                       RowViewSources.Max(b => b.GetUpdatePlanIndex()) + 1 : 0;
        }

        #region ItemState

        /// <summary>
        /// Keyed by RowViewId. It holds an entry for every row added through AddItem, whether the
        /// row is shown or filtered out, so its count minus InnerList's count is ItemsFiltered.
        /// </summary>
        [NotNull] private readonly Dictionary<int, ItemState> _itemStates;

        /// <summary>
        /// For a row that is already known, only the copy count changes (AddCopy) and InnerList is
        /// untouched. A new row that fails the filter is stored with Filtered set. Only a new row
        /// that matches enters InnerList. A new entry starts from default(ItemState), because
        /// TryGetValue leaves status at its default when the key is absent.
        /// </summary>
        private void AddItem([NotNull] BcfRowView rowView, bool isRowViewSource, bool withEvent)
        {
            var key = rowView.RowViewId;

            if (_itemStates.TryGetValue(key, out var status))
            {
                _itemStates[key] = status.AddCopy();
            }
            else if (!MatchesFilter(rowView))
            {
                _itemStates[key] = status.WithFiltered(true);
            }
            else
            {
                _itemStates[key] = status;
                AddToInnerList(rowView, isRowViewSource, withEvent);
            }
        }

        /// <summary>
        /// Gathers rows for the next RowViewCollectionChanged event only when isRowViewSource is
        /// true and the row is not fake; OnRowViewCollectionChanged raises the event and clears the
        /// list.
        /// </summary>
        protected override void CollectAdded(bool isRowViewSource, BcfRowView rowView)
        {
            if (isRowViewSource && !rowView.IsFakeRowView())
            {
                if (_added == null) _added = new LinkedList<BcfRowView>();
                _added.AddLast(rowView);
            }
        }

        protected override void CollectRemoved(bool isRowViewSource, BcfRowView rowView)
        {
            if (isRowViewSource && !rowView.IsFakeRowView())
            {
                if (_removed == null) _removed = new LinkedList<BcfRowView>();
                _removed.AddLast(rowView);
            }
        }

        /// <summary>
        /// Drops the row's entry regardless of its copy count, and the indexer throws
        /// KeyNotFoundException when the row was never added. A filtered row is not in InnerList,
        /// so only an unfiltered row is removed from it.
        /// </summary>
        private void RemoveOwningVirtualRowView(BcfRowView rowView, bool isRowViewSource, bool withEvent)
        {
            var key = rowView.RowViewId;

            var status = _itemStates[key];

            _itemStates.Remove(key);

            if (!status.Filtered)
            {
                RemoveFromInnerList(rowView, isRowViewSource, withEvent);
            }
        }

        /// <summary>
        /// While Copies is above zero, each removed occurrence takes away one copy, so a row still
        /// supplied by another source stays. When no copies remain, the entry is removed, and the
        /// row is collected for InnerList removal only if it was visible. All collected rows leave
        /// InnerList in one range call after the loop.
        /// </summary>
        private void RemoveItemRange(IEnumerable<BcfRowView> range,
                                     bool isRowViewSource, bool withEvent)
        {
            var confReset = new LinkedList<BcfRowView>();
            foreach (var item in range)
            {
                var key = item.RowViewId;

                var status = _itemStates[key];
                if (status.Copies > 0)
                {
                    _itemStates[key] = status.RemoveCopy();
                }
                else
                {
                    _itemStates.Remove(key);
                    if (!status.Filtered)
                        confReset.AddLast(item);
                }
            }

            RemoveRangeFromInnerList(confReset, isRowViewSource, withEvent);
        }

        #endregion

        #region RowViewSources

        internal void SetRowViewSources([CanBeNull] ImmutableHashSet<IRowViewSource> newRowViewSources,
                                        bool                                         initializing)
        {
            // A null argument means the repository alone is the source.
            var newCopy =
                newRowViewSources ?? ImmutableHashSet.Create<IRowViewSource>(Repository);

            LinkedList<BcfRowView> rowViewSourcesRemoved = null;
            LinkedList<BcfRowView> viewSourcesAdded      = null;
            // There are three cases. If the new set is empty, all old rows leave and their
            // handlers are removed. If the old set is empty, all new rows arrive and handlers are
            // added. If both have members, only sources outside the intersection are wired,
            // unwired or have their rows queued. An empty new set while the old one is already
            // empty returns early, so UpdateList is not called even when initializing.
            if (newCopy.Count == 0)
            {
                if (RowViewSources.Count == 0)
                    return;

                rowViewSourcesRemoved = GetRowViewsFromSources(RowViewSources);

                foreach (var originViewSource in RowViewSources)
                {
                    UnwireRowViewSource(originViewSource);
                }
            }
            else if (RowViewSources.Count == 0)
            {
                viewSourcesAdded = GetRowViewsFromSources(newCopy);

                foreach (var newViewSource in newCopy)
                {
                    WireupRowViewSource(newViewSource);
                }
            }
            else
            {
                var common  = RowViewSources.Intersect(newCopy);
                var removed = RowViewSources.Except(common);
                var added   = newCopy.Except(common);

                rowViewSourcesRemoved = GetRowViewsFromSources(removed);
                viewSourcesAdded      = GetRowViewsFromSources(added);

                // New sources are wired before old ones are unwired and before RowViewSources is
                // replaced, so a circular-dependency exception from WireupRowViewSource leaves
                // RowViewSources as it was.
                foreach (var newViewSource in added)
                {
                    WireupRowViewSource(newViewSource);
                }

                foreach (var originViewSource in removed)
                {
                    UnwireRowViewSource(originViewSource);
                }
            }

            RowViewSources = newCopy;

            // The collected rows go into the same pending lists as source events, so UpdateList
            // applies them like any other change.
            LinkCollectionChangeArgs(new RowViewCollectionChangedEventArgs(viewSourcesAdded, rowViewSourcesRemoved));

            // During construction the list is filled at once. Later changes request a full reset
            // and are scheduled, running immediately only when the view manager is not in an
            // update.
            if (initializing)
            {
                UpdateList();
            }
            else
            {
                PreferReset = true;

                EnsureUpdateTaskAdded();
                if (ViewManager.UpdateProgress == BcfViewManagerUpdateProgress.None)
                {
                    ViewManager.SyncJobs.ExecutePendingTasks();
                }
            }
        }

        /// <summary>
        /// Disposable sources contribute every non-fake row; other sources contribute every
        /// non-virtual row.
        /// </summary>
        private LinkedList<BcfRowView> GetRowViewsFromSources(IEnumerable<IRowViewSource> sources)
        {
            var result = new LinkedList<BcfRowView>();

            foreach (var source in sources)
            {
                if (source.CanDispose)
                {
                    foreach (var item in source.InnerListItems())
                    {
                        if (!item.IsFakeRowView())
                            result.AddLast(item);
                    }
                }
                else
                {
                    foreach (var item in source.InnerListItems())
                    {
                        if (!item.IsVirtual())
                            result.AddLast(item);
                    }
                }
            }

            return result;
        }

        private void OnRowViewCollectionChanged(bool isRowViewSource)
        {
            // Raises the event only when asked and when something was collected. Both lists are
            // cleared either way, so rows gathered while no event was wanted are dropped.
            if (isRowViewSource && (_added?.Count > 0 || _removed?.Count > 0))
            {
                OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(_added, _removed));
            }

            _added   = null;
            _removed = null;
        }

        private void RowViewSourceDisposed(object sender, EventArgs e)
        {
            if (HostIsDisposed)
                return; // このビューは既に解放されており、リスナーの除去は不要(操作も意味がない)。

            // The disposed source's Imp is taken out of the set, which queues its rows for removal
            // and schedules a reset update.
            var viewSource = ((BcfTableViewBase) sender).Imp;

            SetRowViewSources(RowViewSources.Remove(viewSource), initializing : false);
        }

        private void RowViewSourceOnRowViewCollectionChanged(object sender, RowViewCollectionChangedEventArgs e)
        {
            // Queues the source's change lists and runs pending tasks right away when the view
            // manager is idle; otherwise the scheduled update later applies everything queued so
            // far.
            EnsureUpdateTaskAdded();

            LinkCollectionChangeArgs(e);

            if (ViewManager.UpdateProgress == BcfViewManagerUpdateProgress.None)
            {
                ViewManager.SyncJobs.ExecutePendingTasks();
            }
        }

        /// <summary>
        /// Stores the event's lists by reference, skipping null or empty ones; UpdateList flattens
        /// all stored lists.
        /// </summary>
        private void LinkCollectionChangeArgs(RowViewCollectionChangedEventArgs e)
        {
            if (e.Added?.Count > 0)
            {
                if (_addersList == null)
                    _addersList = new LinkedList<LinkedList<BcfRowView>>();

                _addersList.AddLast(e.Added);
            }

            if (e.Removed?.Count > 0)
            {
                if (_removersList == null)
                    _removersList = new LinkedList<LinkedList<BcfRowView>>();

                _removersList.AddLast(e.Removed);
            }
        }

        /// <summary>
        /// UpdateTaskAdded keeps this view registered at most once until UpdateList clears the flag
        /// in its finally block.
        /// </summary>
        private void EnsureUpdateTaskAdded()
        {
            if (!UpdateTaskAdded)
            {
                ViewManager.SyncJobs.AddListUpdate(this);
                UpdateTaskAdded = true;
            }
        }

        [CanBeNull]
        private LinkedList<LinkedList<BcfRowView>> _removersList;
        [CanBeNull]
        private LinkedList<LinkedList<BcfRowView>> _addersList;

        private void WireupRowViewSource(IRowViewSource add)
        {
            // Suppose view A has custom view B as a source. Giving B the source A finds B's host
            // among A's dependencies and throws, because B would then depend on itself through A.
            if (add.IsCustomView)
            {
                var dest = new HashSet<BcfTableViewBase>(
                        ((CustomCollectionViewModel) add).FlattenDependencies(),
                        ReferenceComparer<BcfTableViewBase>.Default);

                if (dest.Contains(Host))
                {
                    throw new InvalidOperationException("circular dependency; given viewSource depends on this instance");
                }
            }

            add.RowViewCollectionChanged += RowViewSourceOnRowViewCollectionChanged;

            if (add.CanDispose)
                ((IDisposableRowViewSource) add).Disposed += RowViewSourceDisposed;
        }

        private void UnwireRowViewSource(IRowViewSource remove)
        {
            remove.RowViewCollectionChanged -= RowViewSourceOnRowViewCollectionChanged;

            if (remove.CanDispose)
                ((IDisposableRowViewSource) remove).Disposed -= RowViewSourceDisposed;
        }

        /// <summary>
        /// Replaced as a whole by SetRowViewSources and Discard, each time with a non-null set.
        /// </summary>
        [NotNull]
        internal ImmutableHashSet<IRowViewSource> RowViewSources;

        #endregion

        #region 動的な更新

        /// <summary>
        /// Filled through CollectAdded and CollectRemoved, or directly by ApplyFilter, and consumed
        /// by OnRowViewCollectionChanged.
        /// </summary>
        [CanBeNull] private LinkedList<BcfRowView> _added;
        [CanBeNull] private LinkedList<BcfRowView> _removed;

        internal void UpdateList()
        {
            BeginUpdate();

            try
            {
                // The counts cover all pending lists. When both are zero nothing changes except
                // the flags cleared in finally.
                var removersCount = _removersList?.Sum(l => l.Count) ?? 0;
                var addersCount   = _addersList?.Sum(l => l.Count) ?? 0;
                var count         = addersCount + removersCount;

                if (count > 0)
                {
                    // A reset replaces per-item list events when a source change requested one,
                    // when the change exceeds Repository.ListResetOnUpdateThreshold, or when the
                    // list is empty. With a threshold of 100 and 150 queued rows, a single reset
                    // event is raised at the end. doOnlyAdd sends per-item events only to list
                    // subscribers of an update that is not a reset.
                    var hasReseted     = PreferReset || count > Repository.ListResetOnUpdateThreshold || InnerList.AsList().Count == 0;
                    var hasListChanged = Host.HasListChangedSubscriber();
                    var hasViewChanged = HasRowViewCollectionChangedSubscriber();
                    var doOnlyAdd      = hasListChanged && !hasReseted;

                    Comparison<BcfRowView> sort = null;
                    // For a large reset, the sort is suspended while rows are added, and the rows
                    // are sorted once afterwards by SortInternalList.
                    var reserveSort = hasReseted && addersCount > Repository.ListResetOnUpdateThreshold;
                    if (reserveSort)
                    {
                        sort = Sort;
                        Sort = null;
                    }

                    if (_addersList != null)
                    {
                        // Adds run before removals. A row removed from one source and added by
                        // another in the same batch first gains a copy and then loses it, so it
                        // stays in the list instead of leaving and re-entering.
                        foreach (var item in _addersList.SelectMany(l => l))
                        {
                            // hasViewChanged is passed as isRowViewSource, so rows are gathered
                            // for RowViewCollectionChanged only when that event has subscribers.
                            AddItem(item, hasViewChanged, doOnlyAdd);
                        }
                        _addersList = null;
                    }

                    if (_removersList != null)
                    {
                        RemoveItemRange(_removersList.SelectMany(l => l), hasViewChanged, doOnlyAdd);
                        _removersList = null;
                    }

                    if (sort != null)
                    {
                        Sort = sort;
                        SortInternalList(sort);
                    }
                    else
                    {
                        InnerList.Normalize();
                    }

                    if (hasReseted && hasListChanged)
                    {
                        RaiseListChangedReset();
                    }

                    OnRowViewCollectionChanged(hasViewChanged);
                }
            }
            finally
            {
                // PreferReset is cleared in finally, so one reset request covers only one update.
                PreferReset = false;

                EndUpdate();

                // Cleared after EndUpdate, also when applying the changes throws, so the next source
                // change schedules a new update task.
                UpdateTaskAdded = false;
            }
        }

        #endregion

        /// <summary>
        /// Sources reporting true are cast to CustomCollectionViewModel by FlattenDependencies and
        /// WireupRowViewSource.
        /// </summary>
        public override bool IsCustomView => true;

        #region Virtual属性

        /// <summary>
        /// Fake rows skip the update bracket and raise no view events.
        /// </summary>
        public override void AddVirtualRowView(BcfRowView virtualRowView)
        {
            if (!virtualRowView.IsFakeRowView())
            {
                BeginUpdate();
            }

            try
            {
                // ビューの外側でリスナーがいればイベントを発行する。
                var hasViewChanged = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();

                // A single row never triggers a reset, so list events are raised per item whenever
                // the host has ListChanged subscribers; a row that is already present only gains a
                // copy.
                AddItem(virtualRowView, hasViewChanged, Host.HasListChangedSubscriber());

                InnerList.Normalize();

                OnRowViewCollectionChanged(hasViewChanged);
            }
            finally
            {
                if (!virtualRowView.IsFakeRowView())
                {
                    EndUpdate();
                }
            }
        }

        public override void RemoveVirtualRowView(BcfRowView virtualRowView)
        {
            if (!virtualRowView.IsFakeRowView())
            {
                BeginUpdate();
            }

            var hasViewChanged = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();

            try
            {
                // Unlike RemoveItemRange, this removes the whole entry at once, copies included,
                // and the row must already be present.
                RemoveOwningVirtualRowView(virtualRowView, hasViewChanged, Host.HasListChangedSubscriber());

                InnerList.Normalize();

                OnRowViewCollectionChanged(hasViewChanged);
            }
            finally
            {
                if (!virtualRowView.IsFakeRowView())
                {
                    EndUpdate();
                }
            }
        }

        #endregion

        #region フィルタ処理

        internal override Predicate<BcfRowView> Filter { get; set; }

        public override void ApplyFilter()
        {
            BeginUpdate();

            try
            {
                var tmpReAdd  = new LinkedList<BcfRowView>();
                var tmpRemove = new LinkedList<BcfRowView>();

                // Iterates a snapshot because the loop writes to _itemStates. A row is collected
                // only when its match result differs from its Filtered flag, and the flag is
                // flipped at once.
                foreach (var row in _itemStates.ToArray())
                {
                    var rowView = GetRowViewFromId(row.Key);

                    // Only an explicit false hides a row; a null Filter lets every row through.
                    var matches = !(Filter?.Invoke(rowView) == false);

                    if (!matches)
                    {
                        if (!row.Value.Filtered)
                        {
                            tmpRemove.AddLast(rowView);
                            _itemStates[rowView.RowViewId] = _itemStates[rowView.RowViewId].WithFiltered(true);
                        }
                    }

                    if (matches)
                    {
                        if (row.Value.Filtered)
                        {
                            tmpReAdd.AddLast(rowView);
                            _itemStates[rowView.RowViewId] = _itemStates[rowView.RowViewId].WithFiltered(false);
                        }
                    }
                }

                var hasListChanged = Host.HasListChangedSubscriber();
                var hasViewChanged = HasRowViewCollectionChangedSubscriber();

                var filterRowViewsCount = tmpReAdd.Count + tmpRemove.Count;

                // A reset happens when the number of flipped rows reaches the threshold, so a
                // threshold of 100 with exactly 100 flips resets, whereas UpdateList resets only
                // above it. An empty list also forces a reset.
                var hasReseted     = InnerList.AsList().Count == 0 || !(filterRowViewsCount < Repository.ListResetOnUpdateThreshold);
                var doOnlyAdd      = hasListChanged && !hasReseted;

                // 連続した処理ですべての項目を除去/追加した場合、並び順は失われ
                // ない。単純な除去/追加では並び順は失われる。
                Comparison<BcfRowView> sortForRecover = null;
                // On a reset, the sort is suspended during removal and re-adding and then
                // reapplied once.
                var reserveSort = Sort != null && hasReseted;
                if (reserveSort)
                {
                    sortForRecover = Sort;
                    Sort           = null;
                }

                RemoveRangeFromInnerList(tmpRemove, isRowViewSource : false, withEvent : doOnlyAdd);
                AddRangeToInnerList(tmpReAdd, isRowViewSource : false, withEvent : doOnlyAdd);

                if (sortForRecover != null)
                {
                    Sort = sortForRecover;
                    SortInternalList(sortForRecover);
                }
                else
                {
                    InnerList.Normalize();
                }

                // A reset event is raised exactly when per-item events were suppressed and the
                // host has list subscribers.
                if (hasListChanged && !doOnlyAdd)
                {
                    RaiseListChangedReset();
                }

                // The flipped rows become the pending view change. When the view manager is idle,
                // the event is raised as a callback of ExecutePendingTasks.
                if (hasViewChanged)
                {
                    _added   = tmpReAdd;
                    _removed = tmpRemove;

                    if (ViewManager.UpdateProgress == BcfViewManagerUpdateProgress.None)
                    {
                        ViewManager.SyncJobs.ExecutePendingTasks(
                                () => OnRowViewCollectionChanged(isRowViewSource : true));
                    }
                    else
                    {
                        OnRowViewCollectionChanged(isRowViewSource : true);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion

        /// <summary>
        ///     コレクション内のRowViewのインデックスを取得する。
        /// </summary>
        public override int IndexOf(int rowViewId)
        {
            ItemState state;
            // Unknown rows and filtered rows both give -1; a shown row's position is looked up by
            // id in InnerList.
            if (!_itemStates.TryGetValue(rowViewId, out state) || state.Filtered)
            {
                return -1;
            }

            return InnerList.AsList().IndexOf(rowViewId);
        }

        public override bool Contains(int rowViewId)
        {
            return _itemStates.TryGetValue(rowViewId, out var state) && !state.Filtered;
        }

        /// <summary>
        /// Counts entries in _itemStates that are not in InnerList; for example, 10 entries with 7
        /// shown give 3.
        /// </summary>
        public override int ItemsFiltered => _itemStates.Count - InnerList.AsList().Count;
    }
}
