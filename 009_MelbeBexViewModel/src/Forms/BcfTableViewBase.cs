/*
 * Binds a table's row views to data-binding clients by wrapping an internal collection model, Imp.
 * The constructor picks the child-view model or the custom-view model from the builder's view
 * type, and nearly every list, lookup, filter and sort call is forwarded to it. Sorting is stored
 * in one of two forms: SortDescriptions, which builds a chained comparison, or the internal
 * Comparison property, which clears those descriptions. Either form sorts Imp at once and records
 * the comparison in Imp.Sort. Lookups check both the Repository, which maps ids to row-view
 * instances, and this view's own membership in Imp. After Dispose, most members return empty
 * results or do nothing, while AddNew and AddVirtualRowView throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Forms
{
    /// <summary>
    /// BCF行ビューの汎用コレクションの基底クラスです。
    /// </summary>
    [ToolboxItem(false)]
    [DebuggerDisplay("{Name} Count = {Count}")]
    [DebuggerTypeProxy(typeof(DebuggerProxy))]
    public abstract class BcfTableViewBase : ITypedList, IBindingListView, ICancelAddNew, IComponent, IDisposable
    {
        /// <summary>
        /// Backing field for SortDescriptions. Assigning Comparison resets it to null, so a custom
        /// comparison and sort descriptions are never both reported.
        /// </summary>
        [CanBeNull]
        private ListSortDescriptionCollection _sortDescriptions;

        /// <summary>
        /// Assigned once, through an out parameter, by the factory the constructor calls. Sources
        /// and SetSources cast it to CustomCollectionViewModel only after checking that ViewType is
        /// CustomView.
        /// </summary>
        [NotNull]
        internal readonly CollectionViewModelBase Imp;

        /// <summary>
        /// BcfTableViewBase&lt;TRowView&gt; seals this to typeof(TRowView).
        /// </summary>
        [NotNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract Type RowViewType { get; }
        /// <summary>
        /// Factory used by AddVirtualRowView to turn a builder into the concrete row-view object.
        /// The generic subclass forwards it to its abstract CreateRowView.
        /// </summary>
        [NotNull]
        internal abstract BcfRowView CreateRowViewInternal([NotNull] BcfRowViewBuilder builder);
        #region IBindingList

        /// <summary>
        /// Throws ObjectDisposedException on a disposed view. Otherwise it registers the
        /// repository's fake row as a virtual row view and returns that same object as the new
        /// item. ICancelAddNew.CancelNew removes it again through RemoveFakeRow.
        /// </summary>
        object IBindingList.AddNew()
        {
            EnforceNotDisposed();
            Imp.AddVirtualRowView(Repository.FakeRow);
            return Repository.FakeRow;
        }

        /// <summary>
        /// Indexed searching is not offered, and SupportsSearching reports false. Binding clients
        /// should not call this or Find.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        [ExcludeFromCodeCoverage]
        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A no-op, because AddIndex never creates an index that could be removed.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            //do nothing
        }

        bool IBindingList.AllowNew => false;

        [ExcludeFromCodeCoverage]
        bool IBindingList.AllowEdit => true;

        /// <summary>
        /// Mirrors AllowDelete, which TryDeleteRowView also checks. Setting AllowDelete to false
        /// blocks removal through binding and through the IList members alike.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool IBindingList.AllowRemove => AllowDelete;

        /// <summary>
        /// ListChanged is raised through OnListChanged, which drops events after disposal.
        /// </summary>
        bool IBindingList.SupportsChangeNotification => true;

        [ExcludeFromCodeCoverage]
        bool IBindingList.SupportsSearching => false;

        /// <summary>
        /// 変更通知イベント
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        #endregion

        /// <summary>
        /// With no accessors, returns the table name. Otherwise the last accessor must be a
        /// BcfChildViewPropertyDescriptor, because the cast throws for any other descriptor type.
        /// For a path ending in a child-relation descriptor, the result is that relation's name.
        /// </summary>
        [NotNull]
        string ITypedList.GetListName([CanBeNull] PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                return Imp.Table.Name;
            }

            var propertyDescriptor = listAccessors[listAccessors.Length - 1];
            var relPd = (BcfChildViewPropertyDescriptor)propertyDescriptor;

            return relPd.Relation.Name;
        }

        /// <summary>
        /// With no accessors, returns the row-view properties of this table. If the last accessor
        /// is a child-relation descriptor, returns the child table's properties instead. Any other
        /// descriptor answers with its own child properties.
        /// </summary>
        [NotNull]
        PropertyDescriptorCollection ITypedList.GetItemProperties([CanBeNull] PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null || listAccessors.Length == 0)
            {
                return Imp.ViewManager.GetRowViewProperties(Imp.Table);
            }

            var lastPropDesc = listAccessors[listAccessors.Length - 1];
            var relPd = lastPropDesc as BcfChildViewPropertyDescriptor;
            if (relPd != null)
            {
                return Imp.ViewManager.GetRowViewProperties(relPd.Relation.ChildTable);
            }
            //子コレクションのCompareDescriptorの場合
            return lastPropDesc.GetChildProperties();
        }

        /// <summary>
        /// Entry point for raising list events. Events are dropped once this view or its
        /// ViewManager is disposed, so subscribers never hear from a torn-down view.
        /// </summary>
        internal void OnListChanged([NotNull] ListChangedEventArgs e, BcfRowView item)
        {
            if (IsDisposed || ViewManager.IsDisposed)
            {
                return;
            }
            OnListChanged(e);
        }

        /// <summary>
        /// ListChangedイベントを発生します。
        /// 派生クラスでオーバーライドする場合、最終行で基底クラスのメソッドを呼び出して下さい。
        /// </summary>
        protected virtual void OnListChanged([NotNull] ListChangedEventArgs e)
        {
            // Reads the event into a local once, so the null check and the invocation use the same
            // delegate even if a handler unsubscribes in between.
            var ev = ListChanged;
            if (ev == null)
            {
                return;
            }
            // The exception is handed to the ViewManager and not rethrown. The code that changed
            // the list therefore continues even when a binding target fails.
            try
            {
                ev(this, e);
            }
            catch (Exception exception)
            {
                // ターゲット先の ListChanged Event から例外が発生した場合の処理。
                ViewManager.OnDataBindingError(this, exception);
            }
        }

        #region IBindingListView

        /// <summary>
        /// テーブルビューを指定した列で、指定した方向で並べ替えます。
        /// </summary>
        /// <param name="columnName">並べ替えの基準となるカラム名</param>
        /// <param name="direction">テーブルビュー内の項目で昇順か降順か</param>
        /// <exception cref="System.ArgumentNullException">
        /// columnName が 'null'なので行ビューコレクションを並べ替えできません。
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// columnName をこのコレクションのプロパティのリスト内で見つけることができないので行ビューコレクションを並べ替えできません。
        /// </exception>
        public virtual void ApplySort([NotNull] string columnName, ListSortDirection direction)
        {
            // The disposal check comes first, so a null name on a disposed view returns quietly
            // instead of throwing.
            if (IsDisposed)
            {
                return;
            }
            if (columnName == null)
            {
                throw new ArgumentNullException(nameof(columnName));
            }

            // PropertyDescriptorCollection's string indexer returns null for an unknown name,
            // which the next check turns into ArgumentException.
            var property = Repository.GetRowViewProperties()[columnName];
            if (property == null)
            {
                throw new ArgumentException($"Columnname '{columnName}' not found in repository of table '{Table.Name}'", nameof(columnName));
            }
            ApplySort(property, direction);
        }

        /// <summary>
        /// テーブルビューを指定した列で、指定した方向で並べ替えます。
        /// </summary>
        /// <param name="property">並べ替えの基準となる列</param>
        /// <param name="direction">テーブルビュー内の項目で昇順か降順か</param>
        /// <exception cref="System.ArgumentNullException">
        /// property が 'null'のため行ビューコレクションを並べ替えできません。
        /// </exception>
        public void ApplySort([NotNull] PropertyDescriptor property, ListSortDirection direction)
        {
            if (IsDisposed)
            {
                return;
            }
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }
            // On the first sort, the single property becomes the whole description list. Later
            // calls make the new property the primary key and keep the earlier keys after it,
            // minus any earlier entry for the same property name. Example: [Name asc, Age desc]
            // followed by ApplySort(Age, asc) becomes [Age asc, Name asc]. Each assignment to
            // SortDescriptions re-sorts immediately.
            if (SortDescriptions == null)
            {
                SortDescriptions = new ListSortDescriptionCollection(new[] { new ListSortDescription(property, direction) });
                return;
            }
            var sort = new[] { new ListSortDescription(property, direction) };
            if (SortDescriptions != null)
            {
                sort = sort.Concat(SortDescriptions.Cast<ListSortDescription>().Where(s => s.PropertyDescriptor.Name != property.Name)).ToArray();
            }

            SortDescriptions = new ListSortDescriptionCollection(sort);
        }

        /// <summary>
        /// Routed through Comparison, so the descriptions are also cleared and Imp is re-sorted
        /// with a null comparison.
        /// </summary>
        void IBindingList.RemoveSort()
        {
            Comparison = null;
        }

        bool IBindingList.SupportsSorting => true;

        /// <summary>
        /// Yields null when SortDescriptions is null (the null-conditional yields null) or empty.
        /// Otherwise it returns the primary key's property.
        /// </summary>
        [CanBeNull]
        PropertyDescriptor IBindingList.SortProperty => SortDescriptions?.Count == 0 ? null : SortDescriptions?[0].PropertyDescriptor;

        /// <summary>
        /// Follows the same rule as SortProperty. The ?? covers a null SortDescriptions, where both
        /// null-conditional expressions yield null.
        /// </summary>
        ListSortDirection IBindingList.SortDirection => SortDescriptions?.Count == 0 ? ListSortDirection.Ascending : SortDescriptions?[0].SortDirection ?? ListSortDirection.Ascending;

        /// <summary>
        /// 複数のリストソート記述を使用して、リスト内の項目を並べ替えます。
        /// </summary>
        /// <param name="sorts">
        /// 並べ替えに使用する<see cref="System.ComponentModel.ListSortDescriptionCollection"/>。
        /// </param>
        public void ApplySort([CanBeNull] ListSortDescriptionCollection sorts)
        {
            // A null or empty collection clears the sort, which also sets Imp.Sort to null. Any
            // other collection is stored as-is and applied at once.
            if (IsDisposed)
            {
                return;
            }
            if (sorts == null || sorts.Count == 0)
            {
                SortDescriptions = null;
            }
            else
            {
                SortDescriptions = sorts;
            }
        }

        /// <summary>
        /// 複数のリストソート記述を使用して、リスト内の項目を並び替えます。
        /// </summary>
        public virtual void Sort([NotNull] ListSortDescriptionCollection sorts)
        {
            // Sorts the current items once. Unlike ApplySort, it changes neither SortDescriptions
            // nor Imp.Sort. An empty collection gives a null comparison, so nothing happens.
            if (IsDisposed)
            {
                return;
            }
            if (sorts == null)
            {
                throw new ArgumentNullException(nameof(sorts));
            }
            var comparison = GetComparison(sorts);
            if (comparison != null)
            {
                Imp.SortInternal(comparison);
            }
        }

        /// <summary>
        /// Builds one comparison per description in collection order, each wrapping a
        /// PropertyDescriptorSort with its descending flag. It then appends a RowViewId tie-breaker
        /// and chains them all through CreateSort. Null or empty input means no sort.
        /// </summary>
        [CanBeNull]
        private Comparison<BcfRowView> GetComparison([CanBeNull] ListSortDescriptionCollection sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                return null;
            }
            var sortComparisons = new List<Comparison<BcfRowView>>();
            foreach (ListSortDescription descriptor in sorts)
            {
                // propComp is declared inside the loop, so each lambda captures its own comparer
                // rather than the last one.
                var propComp = new PropertyDescriptorSort<BcfRowView>(descriptor.PropertyDescriptor, descriptor.SortDirection == ListSortDirection.Descending);
                sortComparisons.Add((x,y)=>propComp.Compare(x,y));
            }

            //同値の場合、順序を変えないために、増加していくRowViewIdを比較の最後に回す
            sortComparisons.Add((x, y) => y.RowViewId.CompareTo(x.RowViewId));
            // Because the tie-breaker is always appended, the list holds at least two entries and
            // CreateSort returns the chained form. The call is y.CompareTo(x): for equal keys with
            // x id 3 and y id 7, the result is 7.CompareTo(3) = 1, so id 7 sorts before id 3.
            return CreateSort(sortComparisons);
        }

        /// <summary>
        /// Null or empty input gives null, meaning unsorted, and a single entry is returned
        /// unchanged. Otherwise the entries are compared in order and the first nonzero result
        /// wins, with 0 only when all entries tie. The closure captures the list itself, not a
        /// copy.
        /// </summary>
        internal static Comparison<BcfRowView> CreateSort(IList<Comparison<BcfRowView>> sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                return null;
            }
            if (sorts.Count == 1)
            {
                return sorts[0];
            }
            return (left, right) =>
            {
                for (int i = 0; i < sorts.Count; i++)
                {
                    int compareResult = sorts[i](left, right);
                    if (compareResult != 0)
                    {
                        return compareResult;
                    }
                }

                return 0;
            };
        }
        #endregion

        /// <summary>
        /// 現在のソートプロパティ
        /// </summary>
        [Browsable(false)]
        [CanBeNull]
        public ListSortDescriptionCollection SortDescriptions
        {
            get { return _sortDescriptions; }
            // Stores the descriptions, converts them with GetComparison, sorts Imp immediately,
            // then records the comparison as Imp.Sort. Assigning null passes a null comparison to
            // both.
            set
            {
                _sortDescriptions = value;
                var comparison = GetComparison(value);
                Imp.SortInternal(comparison);
                Imp.Sort = comparison;
            }
        }

        /// <summary>
        /// 現在の比較関数 - 比較しない場合は（nullの場合があります）。
        /// </summary>
        [CanBeNull]
        internal Comparison<BcfRowView> Comparison
        {
            // Reads Imp.Sort, so after SortDescriptions is set this returns the comparison built
            // from them.
            get { return Imp.Sort; }
            // Clears the descriptions first. SortProperty then reports null while a custom
            // comparison is active, and a null value removes sorting entirely.
            set
            {
                _sortDescriptions = null;
                Imp.SortInternal(value);
                Imp.Sort = value;
            }
        }

        /// <summary>
        /// Binding clients may therefore pass multi-column sorts to
        /// ApplySort(ListSortDescriptionCollection).
        /// </summary>
        bool IBindingListView.SupportsAdvancedSorting => true;

        //以下行追加を禁止しているため、fakeの行以外ではCancelは発生しない
        [ExcludeFromCodeCoverage]
        void ICancelAddNew.CancelNew(int itemIndex)
        {
            // Only the fake placeholder added by AddNew is removed; cancelling any other item does
            // nothing. The index goes through the indexer, which throws when it is out of range.
            if (this[itemIndex].IsFakeRowView())
            {
                Imp.RemoveFakeRow();
            }
        }

        [ExcludeFromCodeCoverage]
        void ICancelAddNew.EndNew(int itemIndex)
        {
        }

        [ExcludeFromCodeCoverage]
        ISite IComponent.Site { get; set; }

        /// <summary>
        /// The string-based IBindingListView filter is not supported. Filtering works through
        /// SetFilter, which stores a predicate on Imp.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void IBindingListView.RemoveFilter()
        {
            //do nothing
        }

        /// <summary>
        /// Always reports an empty filter, and the setter discards the value.
        /// </summary>
        [ExcludeFromCodeCoverage]
        string IBindingListView.Filter
        {
            get { return string.Empty; }
            set
            {
                //do nothing
            }
        }

        /// <summary>
        /// フィルタは未対応です。
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool IBindingListView.SupportsFiltering => false;

        /// <summary>
        /// False when there are no handlers, because a null event gives length 0 through the ??
        /// fallback.
        /// </summary>
        internal bool HasListChangedSubscriber()
        {
            return (ListChanged?.GetInvocationList().Length ?? 0) != 0;
        }

        /// <summary>
        /// The builder's view type chooses the backend: child views get ChildCollectionViewModel,
        /// and every other type gets CustomCollectionViewModel. Create receives this host and
        /// assigns Imp through the out parameter. Deletion is allowed by default.
        /// </summary>
        protected BcfTableViewBase([NotNull] BcfTableViewBuilder builder)
        {
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            if (builder.ViewType == BcfTableViewType.ChildView)
            {
                ChildCollectionViewModel.Create(builder, this, out Imp);
            }
            else
            {
                CustomCollectionViewModel.Create(builder, this, out Imp);
            }
            AllowDelete = true;
        }

        #region 参照関係の列挙メソッド

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotNull]
        public IEnumerable<BcfRowView> RowViews
        {
            // Returns an empty sequence on a disposed view instead of throwing. Otherwise it is a
            // live enumeration of Imp's items.
            get
            {
                if (IsDisposed)
                {
                    return Enumerable.Empty<BcfRowView>();
                }
                return Imp.InnerListItems();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfViewManager ViewManager => Imp.ViewManager;

        /// <summary>
        /// The row view that owns this collection, as recorded by Imp. Marked CanBeNull.
        /// </summary>
        [CanBeNull]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfRowView ParentRowView => Imp.OwningRowView;

        #endregion

        [NotNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfTable Table => Imp.Table;

        /// <summary>
        /// Reported only for child views; any other view type returns null regardless of what Imp
        /// holds.
        /// </summary>
        [CanBeNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfRelation Relation => ViewType == BcfTableViewType.ChildView ? Imp.Relation : null;

        /// <summary>
        /// Like RowViews, this yields an empty enumerator after disposal.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            if (IsDisposed)
            {
                return Enumerable.Empty<BcfRowView>().GetEnumerator();
            }
            return Imp.InnerListItems().GetEnumerator();
        }

        /// <summary>
        /// リポジトリには登録されない行ビューを作成して返します。
        /// </summary>
        /// <param name="properties">
        /// 行に対して設定する列名と値の<see cref="Dictionary{K,V}"/>。
        /// </param>
        [NotNull]
        public BcfRowView AddVirtualRowView(Dictionary<string, object> properties)
        {
            // Throws on a disposed view. The builder is given a null row, which makes the
            // BcfRowView constructor choose VirtualRowView, and a fresh id from the ViewManager.
            // The optional property map is also passed to the builder. The concrete type comes
            // from CreateRowViewInternal, and the new view is added to Imp as a virtual row view.
            EnforceNotDisposed();
            var row = CreateRowViewInternal(new BcfRowViewBuilder(null, Imp.Repository, properties, Imp.ViewManager.CreateRowViewId(), Imp, false));
            Imp.AddVirtualRowView(row);
            return row;
        }

        /// <summary>
        /// Checked by TryDeleteRowView. When false, Remove and RemoveAt return without deleting
        /// anything.
        /// </summary>
        public bool AllowDelete { get; set; }

        /// <summary>
        /// Forwards to Imp without a disposal check.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            Imp.CopyTo(array, index);
        }

        /// <summary>
        /// Counts Imp.InnerList, the same list the indexer reads from, so indices 0 to Count-1 are
        /// valid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Count => Imp.InnerList.AsList().Count;

        [ExcludeFromCodeCoverage]
        object ICollection.SyncRoot => ViewManager;

        [ExcludeFromCodeCoverage]
        bool ICollection.IsSynchronized => false;

        //行の追加、フェイク行の追加と挿入
        //このコレクションの処理として行の追加、行ビューの追加と挿入は禁止しています。
        [ExcludeFromCodeCoverage]
        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Values that are not row views become null and therefore return false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        bool IList.Contains(object value) => Contains(value as BcfRowView);

        /// <summary>
        /// A match needs two things: the instance must be the same object the Repository holds
        /// under its RowViewId, and Imp must contain that id. Example: a view with id 5 that is
        /// registered in the repository but absent from this view's list returns false.
        /// </summary>
        [ContractAnnotation("null=>false;")]
        public bool Contains(BcfRowView rowView)
        {
            if (rowView == null)
            {
                return false;
            }
            var checkRowView = Repository.TryGetRowView(rowView.RowViewId);
            return ReferenceEquals(rowView, checkRowView) && Contains(rowView.RowViewId);
        }

        /// <summary>
        /// Passes the row's RowId to the row-view-id overload, the same membership check
        /// TryGetRowView(BcfRow) applies.
        /// </summary>
        [ContractAnnotation("null=>false;")]
        public bool Contains(BcfRow row)
        {
            if (row == null)
            {
                return false;
            }
            //Repositoryに登録済みの行で、かつビューの中にあるか
            return Repository.Contains(row) && Contains(row.RowId);
        }

        public bool Contains(int rowViewId)
        {
            return Imp.Contains(rowViewId);
        }

        [ExcludeFromCodeCoverage]
        void IList.Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Any value that is not a row view returns -1.
        /// </summary>
        [ExcludeFromCodeCoverage]
        int IList.IndexOf(object value) => (value is BcfRowView rowView) ? IndexOf(rowView) : -1;

        [ExcludeFromCodeCoverage]
        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The result of TryDeleteRowView is ignored, so a disallowed or foreign item is silently
        /// left in place.
        /// </summary>
        [ExcludeFromCodeCoverage]
        void IList.Remove(object value) => TryDeleteRowView(value as BcfRowView);

        /// <summary>
        /// Uses the same identity check as Contains, so a different instance carrying the same id
        /// returns -1. The position comes from Imp by id.
        /// </summary>
        public int IndexOf([CanBeNull]BcfRowView rowView)
        {
            if (rowView == null)
            {
                return -1;
            }

            var checkRowView = Repository.TryGetRowView(rowView.RowViewId);
            if (!ReferenceEquals(rowView,checkRowView))
            {
                return -1;
            }
            return Imp.IndexOf(rowView.RowViewId);
        }

        /// <summary>
        /// Deletes the row behind a row view of this collection. It returns false when the view is
        /// disposed or deletion is not allowed.
        /// </summary>
        internal bool TryDeleteRowView([CanBeNull] BcfRowView rowView)
        {
            if (IsDisposed)
            {
                // On a disposed view this reports false without deleting anything.
                return false;
            }
            if (!AllowDelete)
            {
                return false;
            }

            // Contains returns false for null and short-circuits, so Delete is never called on
            // null. BcfRowView.Delete returns true for an already discarded row view.
            return Contains(rowView) && rowView.Delete();
        }

        [ExcludeFromCodeCoverage]
        void IList.RemoveAt(int index)
        {
            // The indexer throws for an invalid index before any deletion is attempted.
            TryDeleteRowView(this[index]);
        }

        object IList.this[int index]
        {
            // Returns the typed indexer's result; writing through IList throws.
            get { return this[index]; }
            [ExcludeFromCodeCoverage]
            set
            {
                throw new NotSupportedException();
            }
        }

        [ExcludeFromCodeCoverage]
        bool IList.IsReadOnly => true;

        [ExcludeFromCodeCoverage]
        bool IList.IsFixedSize => false;

        [NotNull]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Name => Imp.Name;

        /// <summary>
        /// 指定インデックスの行ビューを取得。禁止、フェイク行への参照は返さない。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [NotNull]
        public BcfRowView this[int index] => Repository[Imp.InnerList.AsList()[index]];

        /// <summary>
        /// 指定行を表現する行ビューを取得。禁止、フェイク行では機能しない。
        /// </summary>
        /// <param name="row">参照したい行。</param>
        /// <returns>指定行を表現する行ビュー。無い場合はnull。</returns>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRowView TryGetRowView(BcfRow row)
        {
            // The repository lookup by row comes first, then membership in Imp by row.RowId. The
            // result is null when either fails, and row.RowId is read only when the repository
            // lookup succeeds.
            BcfRowView rowView;
            if (!Repository.TryGetRowView(row, out rowView) || !Imp.Contains(row.RowId))
            {
                return null;
            }
            return rowView;
        }

        /// <summary>
        /// 指定行を表現する行ビューの取得を試行。禁止、フェイク行では機能しない。
        /// </summary>
        /// <param name="row">参照したい行。</param>
        /// <param name="rowView">出力される参照したい行を表現する行ビュー。無い場合はnull。</param>
        /// <returns>行を表現する行ビューが見つかった場合はtrue。見つからない場合はfalse。</returns>
        [ContractAnnotation("row:null => false,rowView:null;false <= rowView:null;true <= rowView:notnull", true)]
        public bool TryGetRowView(BcfRow row, out BcfRowView rowView)
        {
            rowView = TryGetRowView(row);
            return rowView != null;
        }

        /// <summary>
        /// 指定行を表現する行ビューを取得のが試行。禁止、フェイク行では機能しない。
        /// </summary>
        /// <param name="row">参照したい行。</param>
        /// <returns>指定行を表現する行ビュー。</returns>
        [NotNull]
        public BcfRowView GetRowView([NotNull] BcfRow row)
        {
            // A null row throws ArgumentNullException; a row with no row view in this collection
            // throws ArgumentException.
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            BcfRowView rowView;
            if (!TryGetRowView(row, out rowView))
            {
                throw new ArgumentException("This collection does not contain a row-view of specified row.", "row");
            }
            return rowView;
        }

        /// <summary>
        /// 指定IDを行番号に持つ行を表現する行ビューを取得。禁止、フェイク行では機能しない。
        /// </summary>
        /// <param name="rowId">参照したい行ビューの番号。</param>
        /// <returns>指定行を表現する行ビュー。</returns>
        [NotNull]
        public BcfRowView GetRowView(int rowId)
        {
            // The int converts to int? and goes through the TryGetRowView overload; failure throws
            // ArgumentException naming "rowId".
            BcfRowView rowView;
            if (!TryGetRowView(rowId, out rowView))
            {
                throw new ArgumentException("This collection does not contain a rowview of specified rowId.", "rowId");
            }
            return rowView;
        }

        /// <summary>
        /// 指定IDを行番号に持つ行ビューを取得。禁止、フェイク行では機能しない。フェイク行への参照は返さない。
        /// </summary>
        /// <param name="rowViewId">参照したい行ビューの番号。</param>
        /// <returns>指定した行ビューが存在する場合はその行ビュー。無い場合はnull。</returns>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRowView TryGetRowView([CanBeNull] int? rowViewId)
        {
            // Membership in this view is checked first, and only then is the instance fetched from
            // the Repository. The result is null for a null id or an id outside this view.
            if (rowViewId == null || !Imp.Contains(rowViewId.Value))
            {
                return null;
            }
            return Repository.TryGetRowView(rowViewId);
        }

        /// <summary>
        /// 指定IDを行番号に持つ行ビューを取得。禁止、フェイク行では機能しない。
        /// </summary>
        /// <param name="rowViewId">参照したい行の番号。</param>
        /// <param name="rowView">指定した行ビュー。</param>
        /// <returns>指定した行ビューが見つかった場合はtrue。見つからない場合はfalse。</returns>
        [ContractAnnotation("rowViewId:null => false,rowView:null;false <= rowView:null;true <= rowView:notnull", true)]
        public bool TryGetRowView(int? rowViewId, out BcfRowView rowView)
        {
            rowView = TryGetRowView(rowViewId);
            return rowView != null;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfTableViewType ViewType => Imp.ViewType;

        /// <summary>
        /// テーブルビューの再フィルタ：手動で更新したい場合、フィルタの基準になった条件変更時に呼びます。
        /// </summary>
        public void ApplyFilter()
        {
            if (IsDisposed)
            {
                return;
            }
            // Re-runs the current Imp.Filter over the items. It does nothing on a disposed view.
            Imp.ApplyFilter();
        }

        #region Disposable

        public event EventHandler Disposed;

        /// <summary>
        /// Backed by Imp.HostIsDisposed, which Dispose sets. Every disposal check in this class
        /// reads it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed => Imp.HostIsDisposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag is set before Disposed is raised, so handlers already see IsDisposed as
            // true and list events are suppressed. Handlers are cleared before Imp is discarded. A
            // second call does nothing because IsDisposed is already true.
            if (disposing && !IsDisposed)
            {
                Imp.HostIsDisposed = true;
                OnDisposed();
                Disposed = null;
                SetListChangedNull();
                Imp.Discard();
            }
        }

        private void SetListChangedNull()
        {
            ListChanged = null;
        }

        private void EnforceNotDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>
        /// Unlike OnListChanged, exceptions from Disposed handlers are not caught here and reach
        /// the caller of Dispose.
        /// </summary>
        protected virtual void OnDisposed()
        {
            if (Disposed != null)
            {
                Disposed(this, EventArgs.Empty);
            }
        }
        #endregion

        [CanBeNull]
        public ImmutableHashSet<BcfTableViewBase> Sources
        {
            // Only custom views report sources; child views return null. A null is also returned
            // when the first source is the Repository itself. Otherwise it returns the hosts of
            // the source models, compared by reference.
            get
            {
                if (ViewType == BcfTableViewType.CustomView)
                {
                    var sources = ((CustomCollectionViewModel)Imp).RowViewSources;
                    if (sources.FirstOrDefault() == Repository)
                    {
                        return null;
                    }
                    return sources.OfType<CollectionViewModelBase>().Select(v => v.Host).ToImmutableHashSet(ReferenceComparer<BcfTableViewBase>.Default);
                }
                return null;
            }
        }

        public void SetSources(params BcfTableViewBase[] sources)
        {
            // The view-type check runs before the disposal check, so child views throw
            // NotSupportedException even when disposed.
            if (ViewType != BcfTableViewType.CustomView)
            {
                throw new NotSupportedException("Not Supported in ChildView.");
            }
            if (IsDisposed)
            {
                return;
            }
            // A null array resets the sources through SetRowViewSources(null, false).
            if (sources == null)
            {
                ((CustomCollectionViewModel)Imp).SetRowViewSources(null, false);
                return;
            }
            var immutable = ImmutableHashSet<IRowViewSource>.Empty;
            // Null and disposed entries are skipped, and duplicates collapse in the set. A source
            // from another repository throws before anything is applied. Example: SetSources(a,
            // null, b), with a and b live and sharing this repository, applies {a.Imp, b.Imp}.
            foreach (var source in sources)
            {
                if (source?.IsDisposed == false)
                {
                    if (source.Imp.Repository != Imp.Repository)
                    {
                        throw new ArgumentException("source with wrong RowViewRepository", nameof(sources));
                    }
                    immutable = immutable.Add(source.Imp);
                }
            }
            ((CustomCollectionViewModel)Imp).SetRowViewSources(immutable, false);
        }

        /// <summary>
        /// Passes a null params array, which takes the reset branch of SetSources.
        /// </summary>
        public void ResetSources()
        {
            SetSources(null);
        }

        [Browsable(false)]
        public BcfRowViewRepository Repository => Imp.Repository;

        /// <summary>
        /// Write-only property: it stores the predicate on Imp and re-filters immediately. The
        /// generic SetFilter wraps a typed predicate with a cast before assigning it here.
        /// </summary>
        internal Predicate<BcfRowView> Predicate
        {
            set
            {
                Imp.Filter = value;
                ApplyFilter();
            }
        }

        public void SetFilter([CanBeNull] Predicate<BcfRowView> predicate)
        {
            Predicate = predicate;
        }

        public void ClearFilter()
        {
            Predicate = null;
        }

        /// <summary>
        /// True whenever a predicate is set, even one that keeps every row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsFiltered => Imp.Filter != null;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FilteredCount => Imp.ItemsFiltered;

        /// <summary>
        /// Goes through Comparison, so SortDescriptions is cleared; null removes sorting.
        /// </summary>
        public void SetSort([CanBeNull] Comparison<BcfRowView> comparison)
        {
            Comparison = comparison;
        }

        public void ClearSort()
        {
            Comparison = null;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSorted => Imp.IsSorted;

        /// <summary>
        /// Typed counterpart of CreateSort. It casts both arguments to TRowView, so items of
        /// another type throw InvalidCastException. In the chained form each pair is cast once per
        /// comparison, not once per criterion.
        /// </summary>
        internal static Comparison<BcfRowView> CreateSort<TRowView>(IList<Comparison<TRowView>> sorts) where TRowView:BcfRowView
        {
            if (sorts == null || sorts.Count == 0)
            {
                return null;
            }
            if (sorts.Count == 1)
            {
                var propSort = sorts[0];
                return (left, right) => propSort((TRowView)left, (TRowView)right);
            }
            return (left, right) =>
            {
                var l = (TRowView)left;
                var r = (TRowView)right;

                for (int i = 0; i < sorts.Count; i++)
                {
                    int compareResult = sorts[i](l, r);
                    if (compareResult != 0)
                    {
                        return compareResult;
                    }
                }

                return 0;
            };
        }

        #region DebuggerProxy
        /// <summary>
        /// Debugger view that shows materialised lists instead of lazy enumerations.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private class DebuggerProxy
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly BcfTableViewBase _list;

            public DebuggerProxy(BcfTableViewBase list)
            {
                _list = list;
            }

            public List<BcfRowView> RowViews => _list.RowViews.ToList();
            public List<BcfColumn> Columns => _list.Repository.ReflectedColumns.ToList();

            /// <summary>
            /// Passes each row view's backend, the repository and a title built from Name to
            /// HtmlRowViewCollectionRenderer.ToPage.
            /// </summary>
            public string AsHtmlTable => HtmlRowViewCollectionRenderer.ToPage(_list.RowViews.Select(r => r.Imp), _list.Repository, @"View: " + _list.Name);
        }
        #endregion
    }
}
