/*
 * Exposes the data set's validation results to binding as a read-only BindingList of view objects.
 * The constructor fills the list through a predicate and then subscribes to the result
 * collection's change event, so additions, removals and changes are mirrored one item at a time.
 * Any sort change rebuilds every view and raises a single Reset. Sorted insertion uses
 * BcfListSortComparer, and the list disposes itself when its view manager is disposed. Each item
 * view wraps one validation result, formats its message, and reaches the validator, row and table
 * through the result's validator cell.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using MelbeBex.BusinessModel;


namespace MelbeBex.ViewModel.Forms
{
    /// <summary>
    /// BCFデータセットのValidatorResultをあらわすテーブルビューを表します。
    /// </summary>
    /// <typeparam name="TValidatorResultView"></typeparam>
    public abstract class BcfValidatorResultTableView<TValidatorResultView> :
        BindingList<TValidatorResultView>, IBindingListView, IDisposable where TValidatorResultView : BcfValidatorResultView
    {
        /// <summary>
        /// Parent view manager. Its Disposed event drives this list's own disposal, and the field
        /// is nulled on Dispose.
        /// </summary>
        private BcfViewManager viewManagerField;
        /// <summary>
        /// Predicate deciding which results appear. It is never null between construction and
        /// Dispose.
        /// </summary>
        private Func<BcfValidatorResult, bool> filterFunctionField;
        /// <summary>
        /// Null means unsorted. Any non-null collection, even an empty one, makes IsSortedCore
        /// true.
        /// </summary>
        private ListSortDescriptionCollection sortsField;
        /// <summary>
        /// Data set captured from the manager at construction. It is the source for every refill
        /// and the event source that Dispose unsubscribes from.
        /// </summary>
        private BcfDataSet dataSetField;

        /// <summary>
        /// <see cref="BcfValidatorResultView"/>派生クラスのインスタンスを取得するためのファクトリーメソッドです。
        /// </summary>
        /// <param name="result">ビューを作成するための<see cref="BcfValidatorResult"/>。</param>
        /// <returns>新たに作成した<see cref="BcfValidatorResultView"/>派生クラスのインスタンス。</returns>
        public abstract TValidatorResultView CreateValidatorResultView(BcfValidatorResult result);


        /// <summary>
        /// <paramref name="viewManager"/>を指定してインスタンスを初期化します。
        /// </summary>
        /// <param name="viewManager">親<see cref="BcfViewManager"/>。</param>
        /// <param name="filterFunction">このビューに含めるかどうかを調べる述語</param>
        protected BcfValidatorResultTableView(BcfViewManager viewManager, Func<BcfValidatorResult, bool> filterFunction = null)
        {
            if (viewManager == null)
            {
                throw new ArgumentNullException("viewManager");
            }

            // A missing predicate is replaced with one that accepts every result.
            if (filterFunction == null)
            {
                filterFunction = validatorResult => true;
            }

            this.viewManagerField = viewManager;
            this.dataSetField = viewManager.DataSet;
            this.filterFunctionField = filterFunction;

            // Bound controls cannot edit, add or remove rows. The list changes only through the
            // data set's events and the sort calls.
            this.AllowEdit = false;
            this.AllowNew = false;
            this.AllowRemove = false;

            // The list is filled before events are wired. sortsField is still null here, so
            // results are appended in the data set's order and no per-item ListChanged is raised.
            FillList();

            WireUp();
        }

        /// <summary>
        /// 内部リストを構築します。
        /// </summary>
        private void FillList()
        {
            foreach (BcfValidatorResult validatorResult in this.dataSetField.ValidationResults)
            {
                if (this.filterFunctionField(validatorResult))
                {
                    // Passes false because each bulk fill is either followed by a single Reset or
                    // is the initial fill at construction.
                    InsertValidatorResult(CreateResultViewItem(validatorResult), false);
                }
            }
        }

        /// <summary>
        /// アイテムのビューを作成します。
        /// </summary>
        private TValidatorResultView CreateResultViewItem(BcfValidatorResult result)
        {
            // The derived factory creates the view, then Initialize runs as the final setup step
            // before the view enters the list.
            TValidatorResultView view = CreateValidatorResultView(result);
            view.Initialize();
            return view;
        }

        /// <summary>
        /// 内部リストに<see cref="BcfValidatorResultView"/>を挿入します。
        /// </summary>
        /// <param name="result"><see cref="BcfValidatorResult"/>で初期化された<see cref="BcfValidatorResultView"/>。</param>
        /// <param name="fireListChanged">内部リストに挿入した後、ListChangedイベントを発行するならTrue。</param>
        /// <returns>挿入した位置。</returns>
        private int InsertValidatorResult(TValidatorResultView result, bool fireListChanged)
        {
            // 挿入すべき位置を探す
            int insertIndex = FindRowIndexForInsert(result);

            // BindingList.InsertItem raises ItemAdded, while writing to Items directly inserts
            // silently.
            if (fireListChanged)
            {
                InsertItem(insertIndex, result);
            }
            else
            {
                Items.Insert(insertIndex, result);
            }

            return insertIndex;
        }

        /// <summary>
        /// <paramref name="resultView"/>をソートに応じた挿入位置を決めます。
        /// </summary>
        /// <param name="resultView">挿入位置を決めたいビュー。</param>
        /// <returns>挿入位置のインデックス。</returns>
        private int FindRowIndexForInsert(TValidatorResultView resultView)
        {
            // Defaults to the end of the list. This is used when unsorted or when no existing item
            // ranks after the new one.
            var insertIndex = this.Count;
            if (this.IsSortedCore == false)
            {
                // ソートしていない場合はリスト末尾に挿入
                return insertIndex;
            }

            // ソートが存在する場合は、ソートに応じて挿入位置を決める
            BcfListSortComparer<TValidatorResultView> comparer =
                new BcfListSortComparer<TValidatorResultView>( this.SortDescriptions );

            for (int i = 0; i < this.Count; i++)
            {
                // Linear scan: the new view goes before the first existing item whose comparison
                // returns exactly 1, so it lands after items it ties with. For results -1, 0, 1 at
                // indexes 0, 1, 2, it is inserted at index 2.
                if (comparer.Compare(this.Items[i], resultView) == 1)
                {
                    insertIndex = i;
                    break;
                }
            }

            return insertIndex;
        }

        /// <summary>
        /// ソートを適用するかどうかを取得します。
        /// </summary>
        protected override bool IsSortedCore
        {
            get
            {
                // True whenever a sort collection is held, regardless of how many descriptions it
                // contains.
                return false == ( null == sortsField );
            }
        }

        /// <summary>
        /// ソートを適用します。
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            EnforceNotDisposed();

            // The single-property sort from the IBindingList path is stored as a one-element
            // collection, replacing any multi-key sort.
            sortsField = new ListSortDescriptionCollection(new ListSortDescription[]
            {
                new ListSortDescription(prop, direction)
            });

            SortInternal();
        }

        /// <summary>
        /// ソートを解除します。
        /// </summary>
        protected override void RemoveSortCore()
        {
            EnforceNotDisposed();

            // Clearing the sort and rebuilding restores the data set's result order.
            sortsField = null;

            SortInternal();
        }

        /// <summary>
        /// フィルタを適用します。
        /// </summary>
        public void ApplyFilter()
        {
            // The predicate is fixed at construction, so this re-runs it over the current results
            // by rebuilding the list.
            EnforceNotDisposed();

            SortInternal();
        }

        /// <summary>
        /// Rebuilds rather than reorders. The old views are cleaned up, and fresh ones are created
        /// and inserted one by one according to sortsField, so each insertion scans the list. Code
        /// still holding an old item sees its result cleared.
        /// </summary>
        private void SortInternal()
        {
            // RaiseListChangedResetを発行させる
            List<TValidatorResultView> listOld = Items.ToList();

            Items.Clear();
            // Cleanup runs after the items are detached, releasing each old view's result
            // reference.
            listOld.ForEach(i => i.Cleanup());

            FillList();

            // One Reset replaces the per-item notifications skipped during FillList.
            OnListChanged( new ListChangedEventArgs( ListChangedType.Reset, -1 ) );
        }

        //========================================
        #region Eventsおよび、それを発行するメソッド

        /// <summary>
        /// イベントを購読します。
        /// </summary>
        private void WireUp()
        {
            // Subscribed after the initial fill; both handlers are removed again in Dispose.
            this.dataSetField.ValidationResults.ValidatorCellContentCollectionChanged +=
                ValidationResults_ValidatorCellContentCollectionChanged;
            this.viewManagerField.Disposed += viewManagerField_Disposed;
        }

        private void viewManagerField_Disposed(object sender, EventArgs e)
        {
            // Disposing the manager disposes this list too, which releases its subscription to the
            // data set.
            Dispose();
        }

        /// <summary>
        /// ValidatorResultの変更に対応します。
        /// </summary>
        private void ValidationResults_ValidatorCellContentCollectionChanged(
            object sender,
            BcfValidatorResultCollectionChangedEventArgs e)
        {
            // Add inserts only results that pass the predicate, at their sorted position. Remove
            // and Change look up the existing view by validator cell and do nothing when none is
            // found.
            switch (e.Action)
            {
                case BcfValidatorResultCollectionChangeAction.Add:
                    {
                        if (this.filterFunctionField(e.ValidatorResult))
                        {
                            InsertValidatorResult(CreateResultViewItem(e.ValidatorResult), true);
                        }
                        break;
                    }
                case BcfValidatorResultCollectionChangeAction.Remove:
                    {
                        // Views are matched by equality of their validator cell with the changed
                        // result's cell; only the first match is handled.
                        TValidatorResultView remove = this.Items.FirstOrDefault(i =>
                            i.GetValidatorCell().Equals(e.ValidatorResult.CellContent.ValidatorCell));
                        if (remove != null)
                        {
                            var index = this.IndexOf(remove);
                            // The view is removed from Items directly, so no event fires before
                            // Cleanup. ItemDeleted is raised afterwards with the old index.
                            Items.RemoveAt(index);
                            remove.Cleanup();
                            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index, index));
                        }
                        break;
                    }
                case BcfValidatorResultCollectionChangeAction.Change:
                    {
                        TValidatorResultView change = this.Items.FirstOrDefault(i =>
                            i.GetValidatorCell().Equals(e.ValidatorResult.CellContent.ValidatorCell));
                        if (change != null)
                        {
                            var index = this.IndexOf(change);
                            // The replacement keeps the old index; its position is not checked
                            // again against the current sort.
                            Items[index] = CreateResultViewItem(e.ValidatorResult);
                            // The replaced view is cleaned up only after the new view is in place.
                            change.Cleanup();
                            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
                        }
                        break;
                    }
            }
        }

        #endregion

        /// <summary>
        /// このインスタンスを破棄しているかどうかを取得します。
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// <see cref="BcfValidatorResultTableView{TValidatorResultView}"/>の親<see cref="BcfViewManager"/>を取得します。
        /// </summary>
        public BcfViewManager GetViewManager()
        {
            EnforceNotDisposed();

            return this.viewManagerField;
        }

        /// <summary>
        /// 親<see cref="BcfViewManager"/> から参照している<see cref="BcfDataSet"/>を返します。
        /// </summary>
        public BcfDataSet GetDataSet()
        {
            EnforceNotDisposed();

            return this.dataSetField;
        }

        /// <summary>
        /// リソースを開放します。
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern: managed teardown, then finalization is suppressed.
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        /// <summary>
        /// リソースを開放します。
        /// </summary>
        /// <param name="disposing">管理リソースを破棄するならTrue。</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Teardown runs only once; a second Dispose just sets the flag again.
                if (false == IsDisposed)
                {
                    // An already disposed data set is not touched when unsubscribing.
                    if (false == this.dataSetField.IsDisposed)
                    {
                        this.dataSetField.ValidationResults.ValidatorCellContentCollectionChanged -= // イベントの購読を終了
                            ValidationResults_ValidatorCellContentCollectionChanged;
                    }

                    this.viewManagerField.Disposed -= viewManagerField_Disposed;

                    // References are dropped so this list does not keep the manager, data set or
                    // predicate alive. Members guarded by EnforceNotDisposed throw afterwards
                    // instead of reaching these nulls.
                    this.viewManagerField = null;
                    this.dataSetField = null;
                    this.filterFunctionField = null;
                    this.sortsField = null;

                    // BindingList.ClearItems empties the list and raises a Reset for bound
                    // controls.
                    ClearItems();
                }

                IsDisposed = true;
            }
        }

        #region IBindingListViewの実装

        /// <summary>
        /// ソートを適用する
        /// </summary>
        public void ApplySort( ListSortDescriptionCollection sorts )
        {
            // The multi-key sort is stored by reference and the list is rebuilt. Passing null
            // removes the sort, the same as RemoveSortCore.
            EnforceNotDisposed();

            this.sortsField = sorts;
            SortInternal();
        }

        /// <summary>
        /// Filtering is not supported, so removing a filter has no effect.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065")]
        void IBindingListView.RemoveFilter()
        {
        }

        /// <summary>
        /// フィルタ文字列。フィルタには対応しないため常に空文字列を返し、設定は無視する
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065")]
        string IBindingListView.Filter
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// ソートの説明を取得
        /// </summary>
        public ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                EnforceNotDisposed();

                // Null while the list is unsorted.
                return sortsField;
            }
        }

        /// <summary>
        /// ソートのサポートを取得
        /// </summary>
        bool IBindingListView.SupportsAdvancedSorting
        {
            get
            {
                // Advertises multi-key sorting, so binders may call ApplySort with a description
                // collection.
                return true;
            }
        }

        /// <summary>
        /// フィルターのサポートを取得
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065")]
        bool IBindingListView.SupportsFiltering
        {
            get
            {
                // Filtering is reported as unsupported; the constructor's predicate is the only
                // filter.
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Guard used by the public operations once the list is disposed. It throws
        /// ObjectDisposedException naming the runtime type.
        /// </summary>
        private void EnforceNotDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name);
            }
        }
    }


    /// <summary>
    /// BCFデータセットのValidatorResultをあらわすテーブルビューを表します。
    /// </summary>
    public class BcfValidatorResultTableView : BcfValidatorResultTableView<BcfValidatorResultView>
    {
        /// <summary>
        /// <paramref name="viewManager"/>を指定してインスタンスを初期化します。
        /// </summary>
        /// <param name="viewManager">親<see cref="BcfViewManager"/>。</param>
        /// <param name="filterFunction">このビューに含めるかどうかを調べる述語</param>
        public BcfValidatorResultTableView( BcfViewManager viewManager, Func<BcfValidatorResult, bool> filterFunction = null ) :
            base( viewManager, filterFunction)
        {
        }

        /// <summary>
        /// <see cref="BcfValidatorResultView"/>派生クラスのインスタンスを取得するためのファクトリーメソッドです。
        /// </summary>
        /// <param name="result">ビューを作成するための<see cref="BcfValidatorResult"/>。</param>
        /// <returns>新たに作成した<see cref="BcfValidatorResultView"/>派生クラスのインスタンス。</returns>
        public override BcfValidatorResultView CreateValidatorResultView( BcfValidatorResult result )
        {
            // Supplies the plain view type for the non-generic list.
            return new BcfValidatorResultView( result );
        }
    }

    /// <summary>
    /// BCFデータセットのValidatorResultの行ビューを表します。
    /// </summary>
    public class BcfValidatorResultView
    {
        /// <summary>
        /// The wrapped result. Cleanup sets it to null, after which GetValidatorResult returns
        /// null.
        /// </summary>
        private BcfValidatorResult validatorResultField;

        /// <summary>
        /// <paramref name="validatorResult"/>を指定してインスタンスを初期化します。
        /// </summary>
        /// <param name="validatorResult">初期化に使用する<see cref="BcfValidatorResult"/>。</param>
        protected internal BcfValidatorResultView(BcfValidatorResult validatorResult)
        {
            // The argument is stored before the null check, which throws for a missing result.
            this.validatorResultField = validatorResult;
            if (validatorResult == null)
            {
                throw new ArgumentNullException("validatorResult");
            }
        }

        /// <summary>
        /// 初期化の最後のフェーズで呼ばれます。
        /// </summary>
        protected internal virtual void Initialize()
        {
        }

        /// <summary>
        /// クリーンアップに呼ばれます。
        /// </summary>
        protected internal virtual void Cleanup()
        {
            // Releases the result reference when the view is discarded by its list.
            this.validatorResultField = null;
        }

        /// <summary>
        /// 表示に使われるエラーメッセージを取得します。
        /// </summary>
        public virtual string MessageText
        {
            get
            {
                BcfValidatorCellContent result = GetValidatorResult().CellContent;

                // With no parameters the format string is returned as is, so braces in it are
                // shown literally; for example, "{0}" is displayed unchanged.
                if ( result.Message.FormatParameters.Length == 0 )
                {
                    return result.Message.FormatString;
                }

                string messageText;
                try
                {
                    // Formatted with the current culture, so numbers and dates among the
                    // parameters follow the thread culture.
                    messageText = string.Format( CultureInfo.CurrentCulture,
                                                 result.Message.FormatString,
                                                 result.Message.FormatParameters );
                }
                catch ( FormatException )
                {
                    // A FormatException, such as "{1}" with only one parameter, yields a fallback
                    // message quoting the format string instead of propagating.
                    messageText = string.Format( CultureInfo.CurrentCulture,
                                                 "formatting '{0}' failed",
                                                 result.Message.FormatString );
                }

                return messageText;
            }
        }

        /// <summary>
        /// 検証結果に関連付けられているBCF検証を取得します。
        /// </summary>
        public BcfValidatorBase GetValidator()
        {
            // The validator, row, table and cell accessors all walk the same chain from the
            // result's cell content to its validator cell.
            return GetValidatorResult().CellContent.ValidatorCell.Validator;
        }

        /// <summary>
        /// 検証結果に関連付けられているBCF行を取得します。
        /// </summary>
        public BcfRow GetValidatingRow()
        {
            return GetValidatorResult().CellContent.ValidatorCell.ValidatingRow;
        }

        /// <summary>
        /// 検証結果に関連付けられているBCF表を取得します。
        /// </summary>
        public BcfTable GetValidatingTable()
        {
            // The table is obtained from the validating row.
            return GetValidatorResult().CellContent.ValidatorCell.ValidatingRow.GetTable();
        }

        /// <summary>
        /// 検証結果に関連付けられているBCFバリデータセルを取得します。
        /// </summary>
        public BcfValidatorCell GetValidatorCell()
        {
            return GetValidatorResult().CellContent.ValidatorCell;
        }

        /// <summary>
        /// <see cref="BcfValidatorResult"/>を返します。
        /// </summary>
        public BcfValidatorResult GetValidatorResult()
        {
            return this.validatorResultField;
        }

        /// <summary>
        /// セルをタグで検索した結果からできた<see cref="IEnumerable{BcfCell}"/>を返します。
        /// </summary>
        /// <returns>該当する<see cref="BcfCell"/>の<see cref="IEnumerable{BcfCell}"/>。</returns>
        public IEnumerable<BcfCell> GetCellsTagged()
        {
            // Delegates to the wrapped result's search for tagged cells.
            return GetValidatorResult().GetCellsTagged();
        }

    }
}
