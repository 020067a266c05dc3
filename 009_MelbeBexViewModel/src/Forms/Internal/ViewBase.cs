/*
 * Base for the internal views behind BCF table views. It keeps rows that pass the filter in
 * InnerList, in sort order when a sort is set, and parks rows that fail it in FilteredList.
 * Changes are reported to the host through ListChanged and to listeners through
 * RowViewCollectionChanged. Updates are bracketed by OnUpdating and OnUpdated, which count
 * nesting. Bulk operations set WillRaiseReset to suppress per-item events. When the outermost
 * update ends, the single Reset is raised at once, or queued as a sync job while the view manager
 * is processing data set changes or pending tasks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;


namespace MelbeBex.ViewModel.Forms.Internal
{
    /// <summary>
    /// BCF行コレクション変更イベント引数を表します。
    /// </summary>
    internal class RowViewCollectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the affected row view and whether it was added or removed.
        /// </summary>
        internal RowViewCollectionChangedEventArgs( BcfRowView rowView, BcfRowCollectionChangeType changeType )
        {
            this.RowView = rowView;
            this.ChangeType = changeType;
        }

        /// <summary>
        /// 変化の種類を取得します。
        /// </summary>
        public BcfRowCollectionChangeType ChangeType { get; private set; }

        /// <summary>
        /// ビューに追加する<see cref="BcfRowView"/>を取得します。
        /// </summary>
        public BcfRowView RowView { get; private set; }
    }

    /// <summary>
    /// BCFビューの基本仕様を表します。
    /// </summary>
    [SuppressMessage( "Microsoft.Design", "CA1063" )]
    internal abstract class ViewBase
    {
        /// <summary>
        /// Owner that raises ListChanged; its IsDisposing flag silences both event paths here.
        /// </summary>
        protected internal readonly BcfTableViewBase Host;
        /// <summary>
        /// Rows that pass the filter. Indexes in ListChanged events refer to positions in this
        /// list.
        /// </summary>
        protected internal readonly List<BcfRowView> InnerList;

        /// <summary>
        /// Null lets every row pass.
        /// </summary>
        protected internal Func<BcfRowView, bool> FilterFunction;
        /// <summary>
        /// Rows that failed the filter, kept so later re-filtering can bring them back. Null until
        /// the first such row is added.
        /// </summary>
        protected List<BcfRowView> FilteredList;
        /// <summary>
        /// Null or empty means unsorted, both for insertion and for IsSorted.
        /// </summary>
        protected internal ListSortDescriptionCollection SortDescriptions;

        protected internal BcfTable Table;
        /// <summary>
        /// A row that passes the filter regardless of FilterFunction.
        /// </summary>
        protected internal BcfRowView FakeRow;

        /// <summary>
        /// Updateを呼び出した時に発行されるイベント。
        /// </summary>
        internal event EventHandler Updating;
        /// <summary>
        /// Updating/Updatedの入れ子の深さ。
        /// </summary>
        protected int UpdatingLevel;
        /// <summary>
        /// 更新の最後にListChangedResetを発行するかどうか。
        /// </summary>
        protected bool WillRaiseReset;
        /// <summary>
        /// リスト更新の同期ジョブを登録済みかどうか。
        /// </summary>
        protected bool UpdateTaskAdded;

        /// <summary>
        /// Updateの最後に呼び出される
        /// </summary>
        internal event EventHandler Updated;

        /// <summary>
        /// ViewManagerを取得する
        /// </summary>
        internal BcfViewManager ViewManager;

        /// <summary>
        /// ビューの種類を取得します。
        /// </summary>
        protected internal abstract BcfTableViewType ViewType { get; }

        /// <summary>
        /// 親の<see cref="BcfRowView"/>を取得します。
        /// </summary>
        protected internal abstract BcfRowView ParentRowView { get; }

        internal abstract Dictionary<string, string> ReflectedParentRowViews { get; }

        /// <summary>
        /// 既定のテーブルビューを取得します。
        /// </summary>
        internal abstract BcfTableViewBase DefaultTableView { get; }

        /// <summary>
        /// どの Relationからできたビューかを示す。
        /// </summary>
        protected internal abstract BcfRelation Relation { get; }

        /// <summary>
        /// 更新計画のインデックスを取得します。
        /// </summary>
        internal abstract int GetUpdatePlanIndex();

        /// <summary>
        /// このビューの表す表の名前を取得します。
        /// </summary>
        protected internal abstract string Name { get; }

        /// <summary>
        /// <paramref name="row" />のビューを取得します。
        /// </summary>
        /// <param name="row">ビューを取得したい<see cref="BcfRow" />。</param>
        /// <returns>この表内の<paramref name="row" />のビュー。</returns>
        protected internal abstract BcfRowView GetRowView(BcfRow row);

        /// <summary>
        /// ホストを指定してインスタンスを初期化する
        /// </summary>
        protected ViewBase(BcfTableViewBase host)
        {
            // Only InnerList is created here; FilteredList is created on demand.
            Host = host;
            InnerList = new List<BcfRowView>();
        }

        /// <summary>
        /// ソートされているかを得る
        /// </summary>
        internal bool IsSorted { get { return SortDescriptions != null && SortDescriptions.Count != 0; } }

        /// <summary>
        /// Viewへの<see cref="BcfRowView" />の追加および削除後に，
        /// 内部結果としてビューの内容に変更があれば発生します。
        /// </summary>
        internal event EventHandler<RowViewCollectionChangedEventArgs> RowViewCollectionChanged;

        /// <summary>
        /// イベントを発生させます。
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void OnRowViewCollectionChanged(RowViewCollectionChangedEventArgs e)
        {
            // No notifications are sent while the host is being disposed.
            if (Host.IsDisposing)
            {
                return;
            }

            // The delegate is copied to a local, so an unsubscription between the check and the
            // call cannot lead to invoking null.
            EventHandler<RowViewCollectionChangedEventArgs> rowViewCollectionChanged = RowViewCollectionChanged;
            if (rowViewCollectionChanged != null)
            {
                rowViewCollectionChanged(this, e);
            }
        }


        /// <summary>
        /// ListChangedResetを呼び出します。ソート、フィルタ対応の為にvirtualで定義しています。
        /// </summary>
        protected virtual void RaiseListChangedReset()
        {
            // A Reset with index -1 tells bound controls to reload the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// ホストのListChangedイベントを発行する。
        /// </summary>
        internal virtual void OnListChanged( ListChangedEventArgs e )
        {
            if ( Host.IsDisposing )
            {
                return;
            }

            Host.OnListChanged( e );
        }

        /// <summary>
        /// 基本処理であるUpdatingを発行
        /// </summary>
        protected void RowViewSourceOnUpdating(object sender, EventArgs e)
        {
            OnUpdating();
        }

        /// <summary>
        /// Subscribers are notified before the nesting level rises, and OnUpdated notifies them
        /// before it falls.
        /// </summary>
        protected void OnUpdating()
        {
            EventHandler eventHandler = Updating;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
            UpdatingLevel++;
        }

        /// <summary>
        /// 基本処理であるUpdatedを発行
        /// </summary>
        protected void RowViewSourceOnUpdated(object sender, EventArgs e)
        {
            OnUpdated();
        }

        /// <summary>
        /// Ends one nested update, and only the outermost end flushes. For example, two OnUpdating
        /// calls raise the level to 2. The first OnUpdated brings it to 1 and does nothing more;
        /// the second reaches 0 and flushes.
        /// </summary>
        protected void OnUpdated()
        {
            EventHandler eventHandler = Updated;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
            UpdatingLevel--;

            if (UpdatingLevel == 0)
            {
                // While the manager is processing data set changes or pending tasks, the flush is
                // queued as a sync job. UpdateTaskAdded keeps this to one job until UpdateList
                // clears the flag.
                if (ViewManager.ProcessingDataSetChanges || ViewManager.ProcessingPendingTasks)
                {
                    if (!UpdateTaskAdded)
                    {
                        ViewManager.SyncJobs.AddListUpdate(this);
                        UpdateTaskAdded = true;
                    }
                }
                else
                {
                    // Otherwise the pending Reset, if any, is raised immediately.
                    UpdateList();
                }
            }
        }

        /// <summary>
        /// インナーリストとフィルタリストを結合して列挙する
        /// </summary>
        protected IEnumerable<BcfRowView> AllRowViews()
        {
            // Visible rows first, then filtered rows when any exist.
            IEnumerable<BcfRowView> result = InnerList.AsEnumerable();
            if (FilteredList != null)
            {
                result = result.Concat(FilteredList);
            }
            return result;
        }

        /// <summary>
        /// 与えられた行を挿入する位置を取得する。
        /// </summary>
        protected int FindRowIndexForInsert(BcfRowView rowView)
        {
            // Appends when unsorted, which here also covers an empty sort collection. Otherwise
            // the row goes before the first row that compares as exactly 1, so it lands after any
            // ties.
            var insertIndex = InnerList.Count;
            if (IsSorted == false)
            {
                return insertIndex;
            }

            BcfListSortComparer<BcfRowView> comparer = new BcfListSortComparer<BcfRowView>(SortDescriptions);

            for (int i = 0; i < InnerList.Count; i++)
            {
                if (comparer.Compare(InnerList[i], rowView) == 1)
                {
                    insertIndex = i;
                    break;
                }
            }
            return insertIndex;
        }

        /// <summary>
        /// <paramref name="rowView"/> がフィルター条件を満たすかどうかを調べます。
        /// </summary>
        /// <param name="rowView">テストしたい<see cref="BcfRowView"/>。</param>
        /// <returns><paramref name="rowView"/> がフィルター条件を満たすならばTrue。</returns>
        protected bool MeetsFilterCriteria(BcfRowView rowView)
        {
            // A null row is rejected rather than treated as failing.
            if (rowView == null)
            {
                throw new ArgumentNullException("rowView");
            }

            // Disposing rows always fail, so re-filtering moves them out of InnerList and then
            // drops them.
            if (rowView.IsDisposing)
            {
                return false;
            }

            // FakeRow passes whatever FilterFunction says, though a disposing FakeRow has already
            // failed above.
            if (rowView == FakeRow)
            {
                return true;
            }

            if (FilterFunction == null)
            {
                return true;
            }
            else
            {
                return FilterFunction( rowView );
            }
        }

        /// <summary>
        /// <see cref="BcfRowView"/>が変更されたら、ListChangedイベントを発行する。
        /// </summary>
        protected virtual void RowViewOnItemChanged(object sender, EventArgs e)
        {
            // The sender must be a BcfRowView; only rows added to InnerList are subscribed.
            var rowView = (BcfRowView)sender;
            var index = InnerList.IndexOf(rowView);

            // Rows not in InnerList are ignored. While a Reset is pending, that single Reset
            // covers the change.
            if (index != -1 && !WillRaiseReset)
            {
                OnListChanged( new ListChangedEventArgs( ListChangedType.ItemChanged, index, index ) );
            }
        }

        /// <summary>
        /// <see cref="BcfRowView"/>が破棄されたら、それをビューから削除する。
        /// </summary>
        protected void RowViewOnDisposed( object sender, EventArgs eventArgs )
        {
            BcfRowView rowView = (BcfRowView)sender;

            // Removal searches FilteredList first, then InnerList.
            this.RemoveItem( rowView );
        }

        /// <summary>
        /// <paramref name="rowView" /> をビューに追加します。
        /// フィルター条件を満たさない場合はフィルタリストに追加します。
        /// </summary>
        /// <param name="rowView">挿入する<see cref="BcfRowView" />。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="rowView"/>がnull。</exception>
        internal virtual void AddItem(BcfRowView rowView)
        {
            // Failing rows go silently to FilteredList, with no ListChanged or
            // RowViewCollectionChanged raised for them.
            if (!MeetsFilterCriteria(rowView))
            {
                AddItemToFilterList(rowView);
                return;
            }

            AddItemToInnerList(rowView);
        }

        /// <summary>
        /// <paramref name="rowView" /> をビューから削除します。
        /// </summary>
        /// <param name="rowView">削除するビュー。</param>
        internal virtual void RemoveItem(BcfRowView rowView)
        {
            // Filtered rows are removed silently. A row in neither list ends as a no-op in
            // RemoveItemFromInnerList.
            if (FilteredList != null && FilteredList.Contains(rowView))
            {
                RemoveItemFromFilterList(rowView);
                return;
            }

            RemoveItemFromInnerList(rowView);
        }

        /// <summary>
        /// 内部リストとイベントハンドラを操作して<see cref="BcfRowView"/>を追加する。
        /// </summary>
        /// <param name="rowView">追加する<see cref="BcfRowView"/></param>
        /// <param name="rowIndex">リストに挿入するインデックス</param>
        internal virtual void AddItemToInnerList(BcfRowView rowView, int rowIndex = -1)
        {
            // -1 asks for the sorted position; bulk re-filtering passes InnerList.Count to append
            // instead.
            if (rowIndex == -1)
            {
                rowIndex = FindRowIndexForInsert(rowView);
            }

            if (rowIndex == InnerList.Count)
            {
                InnerList.Add(rowView);
            }
            else
            {
                InnerList.Insert(rowIndex, rowView);
            }

            // ItemChanged is subscribed only while the row is visible, and it is unsubscribed on
            // removal.
            rowView.ItemChanged += RowViewOnItemChanged;

            // Per-item ListChanged is skipped while a Reset is pending, because the Reset will
            // report the whole list.
            if (!WillRaiseReset)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, rowIndex));
            }

            // RowViewCollectionChanged is raised even when ListChanged is deferred.
            OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(rowView, BcfRowCollectionChangeType.Add));
        }

        /// <summary>
        /// 内部リストとイベントハンドラを操作して<see cref="BcfRowView"/>を削除する。
        /// </summary>
        /// <param name="rowView">削除する<see cref="BcfRowView"/></param>
        internal virtual void RemoveItemFromInnerList(BcfRowView rowView)
        {
            // Rows absent from InnerList are ignored without raising events.
            var rowIndex = this.InnerList.IndexOf(rowView);
            if (rowIndex == -1)
            {
                return;
            }

            InnerList.RemoveAt(rowIndex);

            rowView.ItemChanged -= RowViewOnItemChanged;

            if (!WillRaiseReset)
            {
                // ItemDeleted carries the index the row had before removal.
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, rowIndex, rowIndex));
            }

            if (!rowView.IsDisposing) // 破棄中の行ビューについては通知しない
            {
                OnRowViewCollectionChanged(new RowViewCollectionChangedEventArgs(rowView,
                    BcfRowCollectionChangeType.Remove));
            }
        }

        /// <summary>
        /// フィルタリストに<see cref="BcfRowView"/>を追加する。
        /// </summary>
        /// <param name="rowView">追加する<see cref="BcfRowView"/></param>
        internal void AddItemToFilterList(BcfRowView rowView)
        {
            // Created lazily on the first filtered-out row.
            if (FilteredList == null)
            {
                FilteredList = new List<BcfRowView>();
            }
            FilteredList.Add(rowView);
        }

        /// <summary>
        /// フィルタリストから<see cref="BcfRowView"/>を削除する。
        /// </summary>
        /// <param name="rowView">削除する<see cref="BcfRowView"/></param>
        internal void RemoveItemFromFilterList(BcfRowView rowView)
        {
            // RemoveItem checks FilteredList for null before calling this.
            FilteredList.Remove(rowView);
        }

        /// <summary>
        /// 内部リストをソートし、並びが変わった場合はListChangedResetを発行する。
        /// </summary>
        protected internal void SortInternal(ListSortDescriptionCollection sorts, bool setSort)
        {
            // Snapshot of the order before sorting, used to decide whether a Reset is needed.
            List<BcfRowView> listOld = InnerList.ToList();

            // An empty collection leaves the order alone. It is still stored when setSort is true,
            // which makes IsSorted false.
            if (sorts.Count != 0)
            {
                InnerList.Sort(new BcfListSortComparer<BcfRowView>(sorts));
            }

            // With setSort false the list is reordered once, while SortDescriptions, which later
            // inserts use, stays as it was.
            if ( setSort )
            {
                SortDescriptions = sorts;
            }

            // A Reset is raised only when the order actually changed and no Reset is already
            // pending.
            if (!WillRaiseReset && !InnerList.SequenceEqual(listOld))
            {
                RaiseListChangedReset();
            }
        }

        /// <summary>
        /// Filterの差分を適用する
        /// </summary>
        internal void ApplyFilterInternal(bool multipleChangesExpected)
        {
            // A bulk change suppresses per-item events. The single Reset is raised when OnUpdated
            // brings the nesting level to zero, or later from the queued sync job.
            if (multipleChangesExpected)
            {
                WillRaiseReset = true;
            }
            OnUpdating();
            ApplyFilterInternalCore(multipleChangesExpected);
            OnUpdated();
        }

        /// <summary>
        /// Re-partitions every known row between InnerList and FilteredList against the current
        /// filter. Rows that no longer pass are removed first, then newly passing rows are added.
        /// In the bulk case they are appended and InnerList is sorted once at the end; otherwise
        /// each goes to its sorted position with its own event.
        /// </summary>
        private void ApplyFilterInternalCore(bool multipleChangesExpected)
        {
            // Marks that a filter pass is in progress; it is cleared in finally even if an
            // exception escapes.
            UpdatingList = true;

            try
            {
                BcfRowView[] allRowViews;
                // A copy of both lists is taken because they are modified while the partition is
                // applied.
                if ( FilteredList != null )
                {
                    allRowViews = InnerList.Concat( FilteredList ).ToArray();
                }
                else
                {
                    allRowViews = InnerList.ToArray();
                }

                var shouldBeInList = new List<BcfRowView>();
                var shouldBeInFilteredList = new List<BcfRowView>();
                foreach (var rowView in allRowViews)
                {
                    if (MeetsFilterCriteria(rowView))
                    {
                        shouldBeInList.Add(rowView);
                    }
                    else
                    {
                        shouldBeInFilteredList.Add(rowView);
                    }
                }

                // Materialized with ToArray because removal changes InnerList during the loop.
                var listviewsToRemove = this.InnerList.Except(shouldBeInList).ToArray();
                foreach (var rowView in listviewsToRemove)
                {
                    RemoveItemFromInnerList(rowView);
                }

                var listviewsToAdd = shouldBeInList.Except(InnerList);
                foreach (var rowView in listviewsToAdd)
                {
                    var rowViewIndex = multipleChangesExpected ? InnerList.Count : FindRowIndexForInsert(rowView);
                    AddItemToInnerList(rowView, rowViewIndex);
                }

                // FilteredList is rebuilt from scratch. It is null when nothing failed, otherwise
                // the failing rows minus those being disposed, which can leave an empty list.
                FilteredList = shouldBeInFilteredList.Count == 0 ?
                    null : shouldBeInFilteredList.Where( v => false == v.IsDisposing ).ToList();

                if (IsSorted)
                {
                    if (multipleChangesExpected)
                    {
                        // Only the bulk path sorts here. The sort raises no event of its own,
                        // because the pending Reset reports the new order.
                        InnerList.Sort(new BcfListSortComparer<BcfRowView>(SortDescriptions));
                    }
                }
            }
            finally
            {
                UpdatingList = false;
            }
        }

        /// <summary>
        /// 必要ならListChangedResetを発行する。
        /// </summary>
        protected internal virtual void UpdateList()
        {
            // Clears the queued-job flag so a later update can queue again, then raises the
            // deferred Reset if one was requested and clears that request.
            UpdateTaskAdded = false;
            if (WillRaiseReset)
            {
                RaiseListChangedReset();
            }
            WillRaiseReset = false;
        }

        /// <summary>
        /// メモリリーク防止のため、保持している参照を解放する。
        /// </summary>
        protected internal virtual void Discard()
        {
            // Drops the lists, filter, sort, table and manager so this view keeps none of them
            // alive; no events are raised.
            InnerList.Clear();
            FilteredList = null;
            FakeRow = null;
            FilterFunction = null;
            SortDescriptions = null;
            Table = null;
            ViewManager = null;
        }

        /// <summary>
        /// フィルタ適用中かどうかのフラグ
        /// </summary>
        internal bool UpdatingList;
    }
}
