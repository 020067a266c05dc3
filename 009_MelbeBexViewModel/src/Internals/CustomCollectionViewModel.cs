/*
 * Maintains a custom view's row list, built from a set of row-view sources that are other views or
 * the repository. Source changes arrive as added and removed batches, which are queued in
 * _addersList and _removersList. UpdateList applies them, either at once during construction or
 * through a single view-manager sync job guarded by UpdateTaskAdded. _itemStates keeps one entry
 * per row id, counting extra copies supplied by overlapping sources and marking rows the filter
 * hid, so a row enters the inner list once and leaves only with its last copy. Rows that really
 * changed are gathered into _added and _removed and republished as this view's own collection
 * change, so custom views can feed one another.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Forms;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Internals
{
    /// <summary>
    /// コレクションビューモデルの実装クラス
    /// </summary>
    internal sealed class CustomCollectionViewModel : CollectionViewModelBase
    {
        #region フィールド

        /// <summary>
        /// 削除オブジェクトを格納するリストのリスト
        /// </summary>
        [CanBeNull]
        private LinkedList<LinkedList<BcfRowView>> _removersList;


        /// <summary>
        /// 追加オブジェクトを格納するリストのリスト
        /// </summary>
        [CanBeNull]
        private LinkedList<LinkedList<BcfRowView>> _addersList;


        /// <summary>
        /// 行ビューデーターのソースとなるテーブルビュー
        /// </summary>
        [NotNull]
        internal ImmutableHashSet<IRowViewSource> RowViewSources;


        /// <summary>
        /// <para>要素の状態（フィルター有無・追加コピー数）を格納するディクショナリー</para>
        /// <list type="table">
        /// <listheader>
        /// <term>Key</term>
        /// <description>要素を識別するID</description>
        /// </listheader>
        /// <item>
        /// <term>Value</term>
        /// <description>フィルターにより除外されたかどうか</description>
        /// </item>
        /// </list>
        /// </summary>
        [NotNull]
        private readonly Dictionary<int, ItemState> _itemStates;


        /// <summary>
        /// 追加されたオブジェクトを格納するリスト
        /// </summary>
        [CanBeNull]
        private LinkedList<BcfRowView> _added;


        /// <summary>
        /// 削除されたオブジェクトを格納するリスト
        /// </summary>
        [CanBeNull]
        private LinkedList<BcfRowView> _removed;

        #endregion


        #region メソッド

        /// <summary>
        /// Repository property-collection changes are handed to the host as its own list change;
        /// the handler is attached in AddPropertyCollectionChanged and detached in Discard.
        /// </summary>
        private void DefaultCollectionViewModelImpOnPropertyCollectionChanged(object sender,
            ListChangedEventArgs eventArgs)
        {
            Host.OnListChanged(eventArgs, null);
        }

        /// <summary>
        /// imp is assigned by the base constructor, so the caller receives the base implementation
        /// handle together with the new instance.
        /// </summary>
        public static CustomCollectionViewModel Create(BcfTableViewBuilder builder, BcfTableViewBase host,
            out CollectionViewModelBase imp)
        {
            return new CustomCollectionViewModel(builder, host, out imp);
        }


        private CustomCollectionViewModel(BcfTableViewBuilder builder, BcfTableViewBase host,
            out CollectionViewModelBase imp)
            : base(host, builder.Table, builder.ViewManager, builder.Filter, out imp)
        {
            // Both collections must exist before SetRowViewSources runs, because it reads
            // RowViewSources.Count and, with initializing set, calls UpdateList, which fills
            // _itemStates through AddItem.
            _itemStates = new Dictionary<int, ItemState>();
            RowViewSources = ImmutableHashSet<IRowViewSource>.Empty;

            // A null BaseTableViews makes the repository the only source (see SetRowViewSources),
            // and initializing true applies the rows synchronously instead of through a sync job.
            SetRowViewSources(builder.BaseTableViews, true);
            // Disposing the view manager disposes the host; Discard removes this handler again.
            ViewManager.Disposed += ViewManager_Disposed;
            AddPropertyCollectionChanged();
        }

        private void AddPropertyCollectionChanged()
        {
            Repository.PropertyCollectionChanged +=
                DefaultCollectionViewModelImpOnPropertyCollectionChanged;
        }

        private void RemovePropertyCollectionChanged()
        {
            Repository.PropertyCollectionChanged -=
                DefaultCollectionViewModelImpOnPropertyCollectionChanged;
        }

        private void ViewManager_Disposed(object sender, EventArgs e)
        {
            Host.Dispose();
        }

        /// <summary>
        /// <inheritdoc cref="CollectionViewModelBase.Discard"/>
        /// </summary>
        internal override void Discard()
        {
            // The whole teardown runs inside one BeginUpdate/EndUpdate pair, and the finally block
            // closes it even if unwiring or clearing throws.
            BeginUpdate();

            try
            {
                // Sources are unwired first so no source change can queue new work while the list
                // is being emptied.
                foreach (var o in RowViewSources)
                    UnwireRowViewSource(o);

                // The inner list holds row ids; ids whose row view no longer resolves are skipped
                // rather than unsubscribed.
                foreach (var ri in InnerList.AsList())
                {
                    var rowView = Repository.TryGetRowView(ri);
                    if (rowView != null)
                        UnsubscribeItemChanged(rowView);
                }

                RowViewSources = ImmutableHashSet<IRowViewSource>.Empty;
                // A Reset is raised only if there were rows to clear, so discarding an empty view
                // sends no list event.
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

            // Dropping the pending batches means an update task that is still queued finds zero
            // changes and does nothing.
            _removersList = null;
            _addersList = null;

            Filter = null;
            Sort = null;

            // These two removals undo the subscriptions made in the constructor and must stay
            // paired with them.
            ViewManager.Disposed -= ViewManager_Disposed;
            RemovePropertyCollectionChanged();

            base.Discard();
        }

        internal override BcfTableViewType ViewType => BcfTableViewType.CustomView;

        internal override BcfRowView OwningRowView => null;

        internal override BcfRelation Relation => null;

        internal override string Name => Table.Name;

        /// <summary>
        /// 自分自身と依存するビューのIEnumerableオブジェクトを借ります
        /// </summary>
        private IEnumerable<BcfTableViewBase> FlattenDependencies()
        {
            // Yields the host first, then walks every custom-view source recursively;
            // WireupRowViewSource refuses cycles, so this recursion ends.
            yield return Host;
            foreach (var v in RowViewSources.Where(v => v.IsCustomView))
            {
                foreach (var dependency in ((CustomCollectionViewModel)v).FlattenDependencies())
                {
                    yield return dependency;
                }
            }
        }

        public override int GetUpdatePlanIndex()
        {
            // A view ranks one above its deepest source, e.g. sources at 0 and 2 give 3, and a
            // view without sources gives 0.
            return RowViewSources.Count == 0 ? 0 : RowViewSources.Max(b => b.GetUpdatePlanIndex()) + 1;
        }

        /// <summary>
        /// メソッドからオブジェクトを追加します。
        /// </summary>
        private void AddItem([NotNull] BcfRowView rowView, bool isRowViewSource, bool withEvent)
        {
            // Example: the same row from sources A and B. The first call inserts it, and the
            // second finds the id and only raises its copy count, so the row appears once.
            var id = rowView.RowViewId;

            ItemState state;
            if (_itemStates.TryGetValue(id, out state))
            {
                _itemStates[id] = state.AddCopy();
                return;
            }

            // A row that fails the filter still gets an entry, marked filtered, so Contains and
            // IndexOf report it absent while ApplyFilter can later show it.
            if (!MatchesFilter(rowView))
            {
                _itemStates[id] = state.WithFiltered(true);
                return;
            }

            _itemStates[id] = state;

            AddToInnerList(rowView, isRowViewSource, withEvent);
        }

        protected override void CollectAdded(bool isRowViewSource, BcfRowView rowView)
        {
            // Only non-fake rows are kept, and only when isRowViewSource says someone listens for
            // collection changes; the list is created on first use.
            if (isRowViewSource && !rowView.IsFakeRowView())
                (_added ?? (_added = new LinkedList<BcfRowView>())).AddLast(rowView);
        }

        protected override void CollectRemoved(bool isRowViewSource, BcfRowView rowView)
        {
            if (isRowViewSource && !rowView.IsFakeRowView())
                (_removed ?? (_removed = new LinkedList<BcfRowView>())).AddLast(rowView);
        }

        /// <summary>
        /// メソッドから仮想行の行ビューを削除します。
        /// </summary>
        private void RemoveOwningVirtualRowView(BcfRowView rowView, bool isRowViewSource, bool withEvent)
        {
            // A virtual row is removed whole: its entry is dropped without looking at Copies, and
            // the inner list is touched only if the row was visible; an unknown id makes the
            // indexer throw.
            var id = rowView.RowViewId;
            var state = _itemStates[id];
            _itemStates.Remove(id);
            if (state.Filtered)
                return;

            RemoveFromInnerList(rowView, isRowViewSource, withEvent);
        }

        private void RemoveItemRange(IEnumerable<BcfRowView> range, bool isRowViewSource, bool withEvent)
        {
            // Rows that truly leave are gathered first, so the inner list is changed by one range
            // call instead of one call per row.
            var unfiltered = new LinkedList<BcfRowView>();
            foreach (var rowView in range)
            {
                var id = rowView.RowViewId;
                var state = _itemStates[id];
                // A remaining copy means another source still supplies the row, so only the count
                // drops and the row stays listed.
                if (state.Copies > 0)
                {
                    _itemStates[id] = state.RemoveCopy();
                    continue;
                }

                _itemStates.Remove(id);
                // Filtered rows were never in the inner list; their entry is dropped and nothing
                // else changes.
                if (state.Filtered)
                    continue;

                unfiltered.AddLast(rowView);
            }

            RemoveRangeFromInnerList(unfiltered, isRowViewSource, withEvent);
        }

        internal void SetRowViewSources([CanBeNull] ImmutableHashSet<IRowViewSource> newRowViewSources,
            bool initializing)
        {
            // Null means the repository alone, while an empty set means no sources, which clears
            // the view through the first branch.
            var np = newRowViewSources ?? ImmutableHashSet.Create((IRowViewSource)Repository);

            LinkedList<BcfRowView> removed = null, added = null;

            if (np.Count == 0)
            {
                // a: remove all
                if (RowViewSources.Count == 0)
                    return;

                // Rows are read from the old sources before unwiring, so their removal can still
                // be queued.
                removed = GetRowViewsFromSources(RowViewSources);
                foreach (var remove in RowViewSources)
                {
                    UnwireRowViewSource(remove);
                }
            }
            else if (RowViewSources.Count == 0)
            {
                // b: add only
                added = GetRowViewsFromSources(np);
                foreach (var add in np)
                {
                    WireupRowViewSource(add);
                }
            }
            else
            {
                // Hash-based diff, O(n)
                var common = RowViewSources.Intersect(np);
                // Sources that are new, for example old {A,B} and new {B,C} give addedSources = {C}, so
                // only C's rows are added and wired.
                var addedSources = np.Except(common);
                var removedSources = RowViewSources.Except(common);

                // Both row lists are taken from the sources' current contents before any wiring
                // changes.
                removed = GetRowViewsFromSources(removedSources);
                added = GetRowViewsFromSources(addedSources);

                foreach (var add in addedSources)
                {
                    WireupRowViewSource(add);
                }

                foreach (var remove in removedSources)
                {
                    UnwireRowViewSource(remove);
                }
            }

            // The new set is stored only after every source has been wired without a
            // circular-dependency error.
            RowViewSources = np;

            // The diff is queued exactly like a change reported by a source, so one UpdateList
            // path applies both.
            LinkCollectionChangeArgs(new RowViewCollectionChangedEventArgs(added, removed));

            if (initializing)
            {
                // During construction the change is applied straight away, with no sync job and no
                // PreferReset.
                UpdateList();
                return;
            }


            // A changed source set forces UpdateList to rebuild with a Reset instead of per-row
            // events.
            PreferReset = true;
            EnsureUpdateTaskAdded();
            // When the view manager is not mid-update, the pending jobs run now; otherwise the
            // queued task is left to the job queue.
            if (ViewManager.UpdateProgress == BcfViewManagerUpdateProgress.None)
            {
                ViewManager.SyncJobs.ExecutePendingTasks();
            }
        }

        private LinkedList<BcfRowView> GetRowViewsFromSources(IEnumerable<IRowViewSource> sources)
        {
            var result = new LinkedList<BcfRowView>();
            foreach (var source in sources)
            {
                // Disposable sources give every row except fake ones; other sources give every row
                // except virtual ones.
                if (source.CanDispose)
                {
                    // fakeRowViewの場合、直下のRelatedRowの代表になるので、CVMは扱わない
                    foreach (var rv in source.InnerListItems().Where(e => !e.IsFakeRowView()))
                        result.AddLast(rv);
                    continue;
                }

                // VirtualRowView is owned by other CustomCollectionViewModel instance.
                foreach (var rv in source.InnerListItems().Where(e => !e.IsVirtual()))
                    result.AddLast(rv);
            }

            return result;
        }

        private void OnRowViewCollectionChanged(bool isRowViewSource)
        {
            // Publishes only when a listener was expected and something changed, then clears both
            // lists so the next batch starts empty.
            if (isRowViewSource && (_added?.Count > 0 || _removed?.Count > 0))
                OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(_added, _removed));
            _added = null;
            _removed = null;
        }

        private void RowViewSourceDisposed(object sender, EventArgs e)
        {
            // Once the host is disposed, a source's disposal is ignored instead of rebuilding this
            // view.
            if (HostIsDisposed)
                return;

            // The sender is the source's host view, and its Imp is the instance held in
            // RowViewSources, so Remove finds it.
            var source = (IDisposableRowViewSource)((BcfTableViewBase)sender).Imp;
            SetRowViewSources(RowViewSources.Remove(source), false);
        }

        private void RowViewSourceOnRowViewCollectionChanged(object sender, RowViewCollectionChangedEventArgs e)
        {
            // Several source events before the task runs accumulate in the queued lists and are
            // applied by one UpdateList.
            EnsureUpdateTaskAdded();
            LinkCollectionChangeArgs(e);
            if (ViewManager.UpdateProgress == BcfViewManagerUpdateProgress.None)
                ViewManager.SyncJobs.ExecutePendingTasks();
        }

        private void LinkCollectionChangeArgs(RowViewCollectionChangedEventArgs e)
        {
            // Empty lists are skipped; non-empty ones are stored by reference, so UpdateList reads
            // the event's own lists.
            if (e.Added?.Count > 0)
                (_addersList ?? (_addersList = new LinkedList<LinkedList<BcfRowView>>())).AddLast(e.Added);
            if (e.Removed?.Count > 0)
                (_removersList ?? (_removersList = new LinkedList<LinkedList<BcfRowView>>())).AddLast(e.Removed);
        }

        private void EnsureUpdateTaskAdded()
        {
            // The flag keeps at most one list-update job queued; UpdateList clears it in its
            // finally block.
            if (!UpdateTaskAdded)
            {
                ViewManager.SyncJobs.AddListUpdate(this);
                UpdateTaskAdded = true;
            }
        }

        private void WireupRowViewSource(IRowViewSource add)
        {
            // Example: view A reads B, and B is then given A as a source. A's dependencies are A
            // and B, which contain B's host, so wiring throws. Hosts are compared by reference.
            if (add.IsCustomView && new HashSet<BcfTableViewBase>(((CustomCollectionViewModel)add).FlattenDependencies(),
                    ReferenceComparer<BcfTableViewBase>.Default).Contains(Host))
                throw new InvalidOperationException("circular dependency; given viewSource depends on this instance");

            add.RowViewCollectionChanged += RowViewSourceOnRowViewCollectionChanged;
            // Only disposable sources report disposal; RowViewSourceDisposed then drops them from
            // the set.
            if (add.CanDispose)
                ((IDisposableRowViewSource)add).Disposed += RowViewSourceDisposed;
        }

        private void UnwireRowViewSource(IRowViewSource remove)
        {
            remove.RowViewCollectionChanged -= RowViewSourceOnRowViewCollectionChanged;
            // Unwiring mirrors WireupRowViewSource, including the same CanDispose check for the
            // Disposed handler.
            if (remove.CanDispose)
                ((IDisposableRowViewSource)remove).Disposed -= RowViewSourceDisposed;
        }

        /// <summary>
        /// EventArgsの内容をリストに反映します。
        /// </summary>
        internal void UpdateList()
        {
            BeginUpdate();

            try
            {
                // Counts are summed across every queued batch; with nothing queued both are 0 and
                // only the finally block runs.
                var addCount = _addersList?.Sum(l => l.Count) ?? 0;
                var removeCount = _removersList?.Sum(l => l.Count) ?? 0;

                if (addCount + removeCount != 0)
                {
                    // Example: threshold 100, 60 added and 50 removed gives 110, which is over
                    // 100, so a reset follows. Per-row events are then suppressed, and one Reset
                    // is raised at the end.
                    var isReset = PreferReset
                                  || addCount + removeCount > Repository.ListResetOnUpdateThreshold
                                  || InnerList.AsList().Count == 0;
                    var listChangedSubscribed = Host.HasListChangedSubscriber();
                    var rowViewCollectionChangedSubscribed = HasRowViewCollectionChangedSubscriber();
                    var withEvent = listChangedSubscribed && !isReset;

                    Comparison<BcfRowView> prevSort = null;
                    // Sorting is lifted only when the adds alone exceed the threshold, so rows are
                    // inserted unsorted and the list is sorted once afterwards.
                    if (isReset && addCount > Repository.ListResetOnUpdateThreshold)
                    {
                        prevSort = Sort;
                        Sort = null;
                    }

                    if (_addersList != null)
                    {
                        // Add event runs earlier than remove.
                        foreach (var ae in _addersList.SelectMany(l => l))
                            AddItem(ae, rowViewCollectionChangedSubscribed, withEvent);
                        _addersList = null;
                    }

                    if (_removersList != null)
                    {
                        RemoveItemRange(_removersList.SelectMany(l => l), rowViewCollectionChangedSubscribed, withEvent);
                        _removersList = null;
                    }

                    if (prevSort != null)
                    {
                        Sort = prevSort;
                        SortInternalList(prevSort);
                    }
                    else
                        InnerList.Normalize();

                    // Without a ListChanged subscriber no Reset is raised, even when the list was
                    // rebuilt.
                    if (isReset & listChangedSubscribed)
                        RaiseListChangedReset();

                    OnRowViewCollectionChanged(rowViewCollectionChangedSubscribed);
                }
            }
            finally
            {
                // Both flags are cleared even when nothing changed, so the next source change
                // schedules a new task.
                PreferReset = false;
                // Cleared even if applying the changes throws, so the next source change schedules a new update task.
                UpdateTaskAdded = false;
                EndUpdate();
            }
        }

        #endregion


        #region プロパティ

        public override bool IsCustomView => true;

        public override void AddVirtualRowView(BcfRowView virtualRowView)
        {
            if (!virtualRowView.IsFakeRowView())
                BeginUpdate();

            try
            {
                var rowViewCollectionChangedSubscribed = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();
                AddItem(virtualRowView, rowViewCollectionChangedSubscribed, Host.HasListChangedSubscriber());
                InnerList.Normalize();
                OnRowViewCollectionChanged(rowViewCollectionChangedSubscribed);
            }
            finally
            {
                // should not begin/end update a concrete table view
                if (!virtualRowView.IsFakeRowView())
                    EndUpdate();
            }
        }

        public override void RemoveVirtualRowView(BcfRowView virtualRowView)
        {
            if (!virtualRowView.IsFakeRowView())
                BeginUpdate();

            // The flag is computed before the try block, so the finally branch and the removal use
            // the same fake-row test.
            var rowViewCollectionChangedSubscribed = !virtualRowView.IsFakeRowView() && HasRowViewCollectionChangedSubscriber();
            try
            {
                RemoveOwningVirtualRowView(virtualRowView, rowViewCollectionChangedSubscribed, Host.HasListChangedSubscriber());
                InnerList.Normalize();
                OnRowViewCollectionChanged(rowViewCollectionChangedSubscribed);
            }
            finally
            {
                if (!virtualRowView.IsFakeRowView())
                    EndUpdate();
            }
        }

        public override void ApplyFilter()
        {
            BeginUpdate();
            try
            {

                var toAdd = new LinkedList<BcfRowView>();
                var toRemove = new LinkedList<BcfRowView>();

                // Initialize collections.
                foreach (var pair in _itemStates.ToArray())
                {
                    // Not list access! So, it will be slow loop.
                    var rowView = GetRowViewFromId(pair.Key);
                    // Only an explicit false excludes a row, so a null Filter shows every tracked
                    // row.
                    var excluded = Filter?.Invoke(rowView) == false;
                    if (excluded)
                    {
                        // Add to removing list.
                        if (!pair.Value.Filtered)
                        {
                            toRemove.AddLast(rowView);
                            _itemStates[rowView.RowViewId] = _itemStates[rowView.RowViewId].WithFiltered(true);
                        }
                    }

                    if (!excluded)
                    {
                        // Add to adding list.
                        if (pair.Value.Filtered)
                        {
                            toAdd.AddLast(rowView);
                            _itemStates[rowView.RowViewId] = _itemStates[rowView.RowViewId].WithFiltered(false);
                        }
                    }
                }


                var listChangedSubscribed = Host.HasListChangedSubscriber();
                var rowViewCollectionChangedSubscribed = HasRowViewCollectionChangedSubscriber();
                // Here the threshold counts as reached when equal: 70 hidden plus 30 shown with a
                // threshold of 100 gives a reset.
                var isReset = InnerList.AsList().Count == 0
                              || toAdd.Count + toRemove.Count >= Repository.ListResetOnUpdateThreshold;
                var withEvent = listChangedSubscribed && !isReset;

                Comparison<BcfRowView> sort = null;

                // Any reset lifts the sort, so inserts append and the list is sorted once
                // afterwards.
                if (Sort != null && isReset)
                {
                    sort = Sort;
                    Sort = null;
                }

                // isRowViewSource is false, so CollectAdded and CollectRemoved gather nothing; the
                // lists are assigned directly below.
                RemoveRangeFromInnerList(toRemove, false, withEvent);
                AddRangeToInnerList(toAdd, false, withEvent);

                if (sort != null)
                {
                    Sort = sort;
                    SortInternalList(sort);
                }
                else
                    InnerList.Normalize();

                // This is exactly the reset case for a subscribed host, since withEvent is false
                // only on reset.
                if (listChangedSubscribed && !withEvent)
                    RaiseListChangedReset();

                if (rowViewCollectionChangedSubscribed)
                {
                    _added = toAdd;
                    _removed = toRemove;
                    // When the manager is idle the notification is handed to ExecutePendingTasks
                    // with the pending jobs; during an update it fires directly.
                    if (ViewManager.UpdateProgress == BcfViewManagerUpdateProgress.None)
                    {
                        ViewManager.SyncJobs.ExecutePendingTasks(() => OnRowViewCollectionChanged(true));
                    }
                    else
                        OnRowViewCollectionChanged(true);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public override int IndexOf(int rowViewId)
        {
            ItemState state;
            // Unknown and filtered ids return -1 without searching; only visible ids are looked up
            // in the inner list of ids.
            if (!_itemStates.TryGetValue(rowViewId, out state) || state.Filtered)
                return -1;

            return InnerList.AsList().IndexOf(rowViewId);
        }

        public override bool Contains(int rowViewId)
        {
            ItemState state;
            // Answered from _itemStates alone, with no search of the inner list.
            return _itemStates.TryGetValue(rowViewId, out state) && !state.Filtered;
        }

        internal override Predicate<BcfRowView> Filter { get; set; }

        /// <summary>
        /// Counts distinct tracked ids, not copies; e.g. 10 tracked ids with 7 listed gives 3.
        /// </summary>
        public override int ItemsFiltered => _itemStates.Count - InnerList.AsList().Count;

        #endregion
    }
}
