/*
 * Presents a table of row views as a non-generic IList with change notification, over an
 * implementation object Imp that holds the view's entries, filter, sort and disposed flag. The row
 * view objects themselves are resolved from the Repository, using the keys Imp keeps in order. The
 * constructor picks a child or custom implementation from the builder's ViewType. Membership and
 * index checks require both that the repository currently holds the same instance for an id and
 * that Imp lists that id. Rows are added only with AddVirtualRowView and removed through
 * TryDeleteRowView, which AllowDelete gates. OnListChanged turns Imp's list changes into
 * CollectionChanged events. Dispose flags the host as disposed, notifies subscribers, drops them
 * and then discards Imp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using MelbeBex.BusinessModel.Internals;
using MelbeBex.ViewModel.Internals;
using JetBrains.Annotations;
using ListChangedEventArgs = MelbeBex.ViewModel.Internals.ListChangedEventArgs;
using ListChangedType = MelbeBex.ViewModel.Internals.ListChangedType;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary><see cref="BcfTableView"/>とその他の<see cref="BcfTableView{TRowView}"/>派生クラスが共有する機能を提供する。</summary>
    [DebuggerDisplay("{Name} Count = {Count}")]
    [DebuggerTypeProxy(typeof (DebuggerProxy))]
    public abstract class BcfTableViewBase : IDisposable, IList, INotifyCollectionChanged
    {
        /// <summary>実装クラス。</summary>
        [NotNull]
        internal readonly CollectionViewModelBase Imp;

        /// <summary>この表ビュー内の行ビューに対応した型を取得する。</summary>
        /// <value>この表ビュー内の行ビューに対応した型。ジェネリックのパラメータ型。</value>
        [NotNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract Type RowViewType { get; }

        /// <summary>行ビューを生成する。ジェネリックのパラメータ型の行ビュー型を動的に生成する。</summary>
        /// <param name="builder">コンストラクタの引数。</param>
        /// <returns>生成された行ビュー。</returns>
        [NotNull]
        internal abstract BcfRowView CreateRowViewInternal([NotNull] BcfRowViewBuilder builder);

        /// <summary>インスタンスを初期化する。</summary>
        /// <param name="builder">コンストラクタの引数。</param>
        /// <exception cref="ArgumentNullException">builderがnull。</exception>
        protected BcfTableViewBase([NotNull] BcfTableViewBuilder builder)
        {
            // Rejecting a null builder first means Imp, a readonly field filled through the out
            // argument, is never left unassigned by a later null dereference.
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }
            // ChildView builders get a ChildCollectionViewModel and every other view type gets a
            // CustomCollectionViewModel. Both receive this view, so Imp can refer back to its
            // host; the Sources getter relies on that through the Host property.
            if (builder.ViewType == BcfTableViewType.ChildView)
            {
                ChildCollectionViewModel.Create(builder, this, out Imp);
            }
            else
            {
                CustomCollectionViewModel.Create(builder, this, out Imp);
            }
            // Deletion is enabled by default; setting AllowDelete to false makes every
            // TryDeleteRowView call return false without touching the row view.
            AllowDelete = true;
        }

        /// <summary>このコレクション内の行ビューのコレクションを取得する。</summary>
        /// <value>このコレクション内の行ビューのコレクション。破棄済みなら空。</value>
        [NotNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<BcfRowView> RowViews => IsDisposed ? Enumerable.Empty<BcfRowView>() : Imp.InnerListItems();

        /// <summary>ビューマネージャを取得する。</summary>
        /// <value>ビューマネージャ。</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfViewManager ViewManager => Imp.ViewManager;

        /// <summary>子表ビューの親行ビューを取得する。</summary>
        /// <value>親行ビュー。</value>
        /// <remarks>子表ビューでなければnull。</remarks>
        [CanBeNull]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfRowView ParentRowView => Imp.OwningRowView;

        /// <summary>表モデルを取得する。</summary>
        /// <value>表モデル。</value>
        [NotNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfTable Table => Imp.Table;

        /// <summary>子表ビューの場合の対応する子リレーションを取得する。</summary>
        /// <value>対応する子リレーション。</value>
        /// <remarks><see cref="ViewType"/>が<see cref="BcfTableViewType.ChildView"/>でなければnull。</remarks>
        [CanBeNull]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfRelation Relation => ViewType == BcfTableViewType.ChildView ? Imp.Relation : null;

        /// <summary>列挙子を返す。</summary>
        /// <returns>列挙子。</returns>
        IEnumerator IEnumerable.GetEnumerator() => IsDisposed ? Enumerable.Empty<BcfRowView>().GetEnumerator() : Imp.InnerListItems().GetEnumerator();

        /// <summary>仮想行を追加する。</summary>
        /// <param name="properties">プロパティのディクショナリ。null可。</param>
        /// <returns>作成された行ビュー。</returns>
        /// <exception cref="ObjectDisposedException">破棄済み。</exception>
        [NotNull]
        public BcfRowView AddVirtualRowView([CanBeNull] Dictionary<string, object> properties)
        {
            // A disposed view throws here rather than returning quietly, and it does so before a
            // row view id is taken from the view manager.
            EnforceNotDisposed();
            // The builder carries this view's Repository and Imp, the caller's property dictionary
            // (which may be null) and a fresh id from ViewManager.CreateRowViewId. It goes through
            // the derived CreateRowViewInternal, so the instance has the derived view's row view
            // class.
            var rowView = CreateRowViewInternal(new BcfRowViewBuilder(null, Imp.Repository, properties, Imp.ViewManager.CreateRowViewId(), Imp, false));
            // The new row view becomes part of this view only when Imp registers it here; before
            // this call it exists only as an object.
            Imp.AddVirtualRowView(rowView);
            return rowView;
        }

        /// <summary>行ビューの削除が許可されているかどうかを示す値を取得または設定する。</summary>
        /// <value>行ビューの削除が許可されていればtrue、そうでなければfalse。</value>
        public bool AllowDelete { get; set; }

        /// <summary>現在のコレクションのすべての要素を、1次元のArray配列に、指定されたArrayインデックスを開始位置としてコピーします。</summary>
        /// <param name="array">要素のコピーのコピー先となる1次元のArray。 IListインターフェイスを実装しているクラスで使用されているArrayには、0から始まる単純なインデックスが付いている必要があります。 arrayは複数の次元を持つことはできません。</param>
        /// <param name="index">コピーの格納に使用する、array内の0から始まるインデックス位置。</param>
        /// <remarks>このメソッドのパラメータ型が非ジェネリックなので、<see cref="RowViews"/>を使うよりやや重くなる。</remarks>
        void ICollection.CopyTo(Array array, int index) => Imp.CopyTo(array, index);

        /// <summary>要素数を取得する。</summary>
        /// <value>要素数。</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Count => Imp.InnerList.AsList().Count;

        /// <summary>同期のために使用できるオブジェクトを取得します。</summary>
        /// <value>同期のために使用できるオブジェクトへの参照。</value>
        /// <remarks>常に<see cref="ViewManager"/>を返し、厳密な同期は行わない。</remarks>
        [ExcludeFromCodeCoverage]
        object ICollection.SyncRoot => ViewManager;

        /// <summary>アクセスが同期されているかどうかを取得する。</summary>
        /// <value>常にfalse。</value>
        [ExcludeFromCodeCoverage]
        bool ICollection.IsSynchronized => false;

        /// <summary>このメソッドは<see cref="NotSupportedException"/>になる。<see cref="AddVirtualRowView"/>を使用する。</summary>
        /// <param name="value">追加するオブジェクト</param>
        /// <returns>値を返さず、常に例外になる。</returns>
        [ExcludeFromCodeCoverage]
        int IList.Add(object value) => throw new NotSupportedException();

        /// <summary>このコレクションが指定値を含むかどうかを判定する。</summary>
        /// <param name="value">検査する値。</param>
        /// <returns><paramref name="value"/>を含んでいて、生存中なるのでtrue、そうでなければfalse。</returns>
        [ExcludeFromCodeCoverage]
        bool IList.Contains(object value) => Contains(value as BcfRowView);

        /// <summary>このコレクションが行ビューを含むかどうかを判定する。</summary>
        /// <param name="rowView">検査する行ビュー。</param>
        /// <returns><paramref name="rowView"/>を含んでいて、生存中なるのでtrue、そうでなければfalse。<paramref name="rowView"/>がnullならfalse。</returns>
        [ContractAnnotation("null=>false;")]
        public bool Contains([CanBeNull] BcfRowView rowView)
        {
            // Null is treated as not contained, which also keeps the RowViewId access below from
            // dereferencing null.
            if (rowView == null)
            {
                return false;
            }
            // Fetches whatever instance the repository currently holds under this id, so the
            // identity test below can compare the two.
            var currentRowView = Repository.TryGetRowView(rowView.RowViewId);
            // Requires reference identity as well as id membership. For example, if a second
            // object carries the same RowViewId but is not the repository's instance for that id,
            // the result is false even though Imp lists the id.
            return ReferenceEquals(rowView, currentRowView) && Contains(rowView.RowViewId);
        }

        /// <summary>行ビューが生存中となるなら含まれている行のコレクションが行を含むかどうかを判定する。</summary>
        /// <param name="row">検査する行。</param>
        /// <returns><paramref name="row"/>を含んでいて、生存中なるのでtrue、そうでなければfalse。<paramref name="row"/>がnullならfalse。</returns>
        [ContractAnnotation("null=>false;")]
        public bool Contains([CanBeNull] BcfRow row)
        {
            if (row == null)
            {
                return false;
            }
            // The row must be known to the repository, and its RowId is then passed to the int
            // overload, which asks Imp whether that id is listed.
            return Repository.Contains(row) && Contains(row.RowId);
        }

        /// <summary>行ビューが生存中となるなら含まれている行のコレクションが行を含むかどうかを判定する。</summary>
        /// <param name="rowViewId">含まれる行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns><paramref name="rowViewId"/>の行ビューを含んでいて、生存中なるのでtrue、そうでなければfalse。</returns>
        public bool Contains(int rowViewId) => Imp.Contains(rowViewId);

        /// <summary>このメソッドは<see cref="NotSupportedException"/>になる。<see cref="AddVirtualRowView"/>→<see cref="Dispose()"/>を使用する。</summary>
        [ExcludeFromCodeCoverage]
        void IList.Clear() => throw new NotSupportedException();

        /// <summary>指定値のインデックスを返す。</summary>
        /// <param name="value">索引を取得する対象</param>
        /// <returns>列挙内にある場合、リスト内の value のインデックス。それ以外の場合は -1</returns>
        [ExcludeFromCodeCoverage]
        int IList.IndexOf(object value)
        {
            // Any value that is not a BcfRowView, null included, yields -1 instead of throwing, as
            // IList.IndexOf expects.
            var rowView = value as BcfRowView;
            if (rowView == null)
            {
                return -1;
            }
            return IndexOf(rowView);
        }

        /// <summary>このメソッドは<see cref="NotSupportedException"/>になる。<see cref="AddVirtualRowView"/>を使用する。</summary>
        /// <param name="index">アイテムを挿入する、0 から始まるインデックス。</param>
        /// <param name="value">リストに挿入するオブジェクト。</param>
        [ExcludeFromCodeCoverage]
        void IList.Insert(int index, object value) => throw new NotSupportedException();

        /// <summary>指定値のオブジェクトを生存中なら削除する。</summary>
        /// <param name="value">削除する行ビュー。nullなら何もしない。</param>
        [ExcludeFromCodeCoverage]
        void IList.Remove(object value) => TryDeleteRowView(value as BcfRowView);

        /// <summary>このコレクション内の行ビューのインデックスを返す。</summary>
        /// <param name="rowView">検索対象の行ビュー。</param>
        /// <returns>このコレクション内の行ビューのインデックス。このコレクションが対象行ビューを含まないなら-1。</returns>
        public int IndexOf([CanBeNull] BcfRowView rowView)
        {
            if (rowView == null)
            {
                return -1;
            }
            // This is the same identity check as in Contains: a row view object other than the
            // repository's current instance for its id is reported as absent.
            var currentRowView = Repository.TryGetRowView(rowView.RowViewId);
            if (!ReferenceEquals(rowView, currentRowView))
            {
                return -1;
            }
            // Only after the identity check does Imp give the position, as a zero-based index or
            // -1.
            return Imp.IndexOf(rowView.RowViewId);
        }

        /// <summary>生存中なら行ビューを削除する。</summary>
        /// <param name="rowView">削除する行ビュー。</param>
        /// <returns>行ビューを削除したならtrue、そうでなければfalse。<paramref name="rowView"/>がnullならfalse。</returns>
        internal bool TryDeleteRowView([CanBeNull] BcfRowView rowView)
        {
            // A disposed view reports false without deleting anything.
            if (IsDisposed)
            {
                return false;
            }
            // The checks short-circuit from left to right: with AllowDelete false, Contains is
            // never evaluated, and for null or foreign row views Delete is never called. When
            // Delete does run, its own result is returned.
            return AllowDelete && Contains(rowView) && rowView.Delete();
        }

        /// <summary>生存中なら指定した行ビューを削除する。</summary>
        /// <param name="index">削除する行ビューのインデックス。</param>
        [ExcludeFromCodeCoverage]
        void IList.RemoveAt(int index) => TryDeleteRowView(this[index]);

        /// <summary>インデックスを指定して要素を取得する。</summary>
        /// <param name="index">取得する要素のインデックス。</param>
        /// <returns>指定したインデックスの要素。</returns>
        /// <remarks>リードオンリである。値を設定するならば<see cref="AddVirtualRowView"/>を利用する。</remarks>
        object IList.this[int index]
        {
            // Returns the same element as the public indexer, boxed as object for the non-generic
            // interface.
            get { return (BcfRowView) this[index]; }
            // The setter is part of the interface but always throws NotSupportedException.
            [ExcludeFromCodeCoverage]
            set { throw new NotSupportedException(); }
        }

        /// <summary>リードオンリか否かを取得する。</summary>
        /// <value>常にtrue。</value>
        [ExcludeFromCodeCoverage]
        bool IList.IsReadOnly => true;

        /// <summary>コレクションが固定サイズであるかどうかを示す値を取得する。</summary>
        /// <value>常にfalse。</value>
        [ExcludeFromCodeCoverage]
        bool IList.IsFixedSize => false;

        /// <summary>名前を取得する。</summary>
        /// <value>名前。</value>
        [NotNull]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Name => Imp.Name;

        /// <summary>生存中の指定したインデックスの行ビューを取得する。</summary>
        /// <param name="index">取得する行ビューのインデックス。</param>
        /// <returns>指定したインデックスの行ビュー。</returns>
        /// <remarks>リードオンリである。値を設定するならば<see cref="AddVirtualRowView"/>を利用する。</remarks>
        [NotNull]
        public BcfRowView this[int index] => Repository[Imp.InnerList.AsList()[index]];

        /// <summary>このコレクション内の指定した行の行ビューを返す。</summary>
        /// <param name="row">行ビューを取得する対象の行の行ビュー。</param>
        /// <returns>このコレクション内の指定した行の行ビュー。このコレクションが対象行を含まないならnull。</returns>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRowView TryGetRowView([CanBeNull] BcfRow row)
        {
            BcfRowView rowView;
            // The repository lookup comes first, and row.RowId is read only when it succeeded. The
            // row must also be listed in Imp; a row view that exists in the repository but has
            // been filtered out of or never added to this view gives null.
            if (!Repository.TryGetRowView(row, out rowView) || !Imp.Contains(row.RowId))
            {
                return null;
            }
            return rowView;
        }

        /// <summary>このコレクション内の指定した行の行ビューを返す。</summary>
        /// <param name="row">行ビューを取得する対象の行の行ビュー。</param>
        /// <param name="rowView">このコレクション内の指定した行の行ビュー。このコレクションが対象行を含まないならnull。</param>
        /// <returns>行ビューを見つけたならtrue、見つからなかったならfalse。</returns>
        [ContractAnnotation("row:null => false,rowView:null;false <= rowView:null;true <= rowView:notnull", true)]
        public bool TryGetRowView([CanBeNull] BcfRow row, [CanBeNull] out BcfRowView rowView)
        {
            // Reports success by testing the returned row view for null, so the boolean and the
            // out value always agree.
            rowView = TryGetRowView(row);
            return rowView != null;
        }

        /// <summary>このコレクション内の指定した行の行ビューを返す。</summary>
        /// <param name="row">行ビューを取得する対象の行の行ビュー。</param>
        /// <returns>このコレクション内の指定した行の行ビュー。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="row"/>はnull。</exception>
        /// <exception cref="ArgumentException"><paramref name="row"/>に対応する行ビューがこのコレクションが含まない。</exception>
        [NotNull]
        public BcfRowView GetRowView([NotNull] BcfRow row)
        {
            // The explicit null check gives ArgumentNullException for null, rather than the
            // ArgumentException used for an unknown row.
            if (row == null)
            {
                throw new ArgumentNullException(nameof(row));
            }
            BcfRowView rowView;
            // A row that is null-free but missing from the repository or from Imp ends up in the
            // ArgumentException branch.
            if (!TryGetRowView(row, out rowView))
            {
                throw new ArgumentException("This collection does not contain a row-view of specified row.", nameof(row));
            }
            return rowView;
        }

        /// <summary>このコレクション内の指定した<see cref="BcfRowView.RowViewId"/>の行ビューを返す。</summary>
        /// <param name="rowId">取得する行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns>指定した行ビュー。</returns>
        /// <exception cref="ArgumentException"><paramref name="rowId"/>に対応する行ビューがこのコレクションが含まない。</exception>
        [NotNull]
        public BcfRowView GetRowView(int rowId)
        {
            BcfRowView rowView;
            // Despite its name, rowId is used as a row view id; the int converts to int?, so the
            // nullable TryGetRowView overload handles it.
            if (!TryGetRowView(rowId, out rowView))
            {
                throw new ArgumentException("This collection does not contain a rowview of specified rowId.", nameof(rowId));
            }
            return rowView;
        }

        /// <summary>生存中なら指定したで特定される行ビューを取得する。</summary>
        /// <param name="rowViewId">取得する行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns>行ビュー。このコレクションが指定した行ビューを含まない、もしくは、行ビューが存在しないならnull。</returns>
        /// <remarks>このコレクションが行ビューを含んでいて、かつ、行ビューが生存中なら行ビューを返す。</remarks>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfRowView TryGetRowView([CanBeNull] int? rowViewId)
        {
            // A null id, or an id that Imp does not list, returns null without reaching the
            // repository. Otherwise the repository decides, and it can still return null.
            return (rowViewId == null || !Imp.Contains(rowViewId.Value)) ? null : Repository.TryGetRowView(rowViewId);
        }

        /// <summary>行ビュー取得を試みる。</summary>
        /// <param name="rowViewId">取得対象の行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <param name="rowView">行ビュー。このコレクションが指定した行ビューを含まない、もしくは、行ビューが存在しないならnull。</param>
        /// <returns>行ビューを取得したならtrue、そうでなければfalse。</returns>
        [ContractAnnotation("rowViewId:null => false,rowView:null;false <= rowView:null;true <= rowView:notnull", true)]
        public bool TryGetRowView([CanBeNull] int? rowViewId, [CanBeNull] out BcfRowView rowView)
        {
            // Same pattern as the row-based Try method: the out value is the lookup result, and
            // the boolean is its non-null test.
            rowView = TryGetRowView(rowViewId);
            return rowView != null;
        }

        /// <summary>表ビューの種類を取得する。</summary>
        /// <value>表ビューの種類。</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BcfTableViewType ViewType => Imp.ViewType;

        /// <summary>このビューの行フィルタを再適用する。行フィルタを動的に変更する場合に呼び出す。</summary>
        public void ApplyFilter()
        {
            // A disposed view ignores the call quietly, unlike AddVirtualRowView, which throws
            // ObjectDisposedException.
            if (IsDisposed)
            {
                return;
            }
            Imp.ApplyFilter();
        }

        /// <summary>Raised by disposing.</summary>
        public event EventHandler Disposed;

        /// <summary>このインスタンスを破棄済みかどうかを判定する。</summary>
        /// <value>破棄済みならばtrue。</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDisposed => Imp.HostIsDisposed;

        /// <summary>リソースを解放する。Dispose呼出を複数回された場合は2回目以降は何もしない。</summary>
        public void Dispose()
        {
            // All cleanup happens in the virtual overload, so derived classes extend disposal by
            // overriding Dispose(bool).
            Dispose(true);
            // Suppresses finalization in line with the standard dispose pattern, since cleanup has
            // already run.
            GC.SuppressFinalize(this);
        }

        /// <summary>リソースを解放する。Dispose呼出を複数回された場合は2回目以降は何もしない。</summary>
        /// <param name="disposing">.NET Frameworkのリソースを解放するならばtrue。アンマネージリソースのみの解放ならばfalse。</param>
        protected virtual void Dispose(bool disposing)
        {
            // A call with disposing false does nothing. A repeated call finds IsDisposed already
            // true, because the flag lives in Imp, and also does nothing.
            if (disposing && !IsDisposed)
            {
                // The flag is set before any handler runs, so Disposed subscribers already see
                // IsDisposed as true and RowViews as empty, and any Dispose call they make returns
                // at once.
                Imp.HostIsDisposed = true;
                // Subscribers are notified before their delegates are dropped on the next lines,
                // so each of them is called exactly once.
                OnDisposed();
                // Clearing both event fields releases this view's references to its subscribers.
                Disposed = null;
                // Also cuts off CollectionChanged, so later list changes reach no listener even
                // before OnListChanged checks IsDisposed.
                SetListChangedNull();
                // Imp is discarded last, after every notification that might still read from this
                // view.
                Imp.Discard();
            }
        }

        /// <summary>CollectionChangedをnullにする。</summary>
        private void SetListChangedNull()
        {
            CollectionChanged = null;
        }

        /// <summary>生きているかどうかを強制する。<see cref="IsDisposed"/>ならば<see cref="ObjectDisposedException"/>。</summary>
        /// <exception cref="ObjectDisposedException">生きていない。</exception>
        private void EnforceNotDisposed()
        {
            if (IsDisposed)
            {
                // Uses the runtime type name, so the exception names the derived view class rather
                // than this base class.
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        /// <summary>Raises the Disposed event.</summary>
        protected virtual void OnDisposed()
        {
            // Without subscribers nothing happens; the null-conditional call avoids a null check
            // followed by a separate invoke.
            Disposed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>このビューの行を供給する表ビューを取得する。</summary>
        /// <value>このビューの行を供給する表ビューの集合。レポジトリから供給される場合、または<see cref="ViewType"/>が<see cref="BcfTableViewType.CustomView"/>でない場合はnull。</value>
        [CanBeNull]
        public ImmutableHashSet<BcfTableViewBase> Sources
        {
            get
            {
                // Only custom views have configurable sources; child views always report null.
                if (ViewType != BcfTableViewType.CustomView)
                {
                    return null;
                }
                // The cast to CustomCollectionViewModel matches the constructor, which builds that
                // implementation for every view type other than ChildView.
                var sources = ((CustomCollectionViewModel)Imp).RowViewSources;
                // If the first element of the source set is the repository itself, the view is fed
                // from the repository and null is returned. Otherwise each source that is a
                // CollectionViewModelBase is mapped to its host view. The ReferenceComparer keeps
                // distinct view instances apart even if they compare equal by value.
                return sources.FirstOrDefault() == Repository ? null : sources.OfType<CollectionViewModelBase>().Select(v => v.Host).ToImmutableHashSet(ReferenceComparer<BcfTableViewBase>.Default);
            }
        }

        /// <summary>このビューの行を供給する表ビュー（Repositoryも可）を設定する。</summary>
        /// <param name="sources">このビューの行を供給する表ビュー（Repositoryでも可）。</param>
        /// <exception cref="NotSupportedException">血族関係（<see cref="ViewType"/>が<see cref="BcfTableViewType.ChildView"/>）だった。</exception>
        /// <exception cref="ArgumentException">共有Repositoryの異なる<see cref="BcfTableViewBase"/>が<paramref name="sources"/>に含まれていた。</exception>
        public void SetSources(params BcfTableViewBase[] sources)
        {
            // The view type is checked before the disposed flag, so a child view throws even after
            // it has been disposed.
            if (ViewType != BcfTableViewType.CustomView)
            {
                throw new NotSupportedException("Not Supported in ChildView.");
            }
            // A disposed custom view ignores new sources instead of throwing.
            if (IsDisposed)
            {
                return;
            }
            // A null array is passed on as null, which ResetSources relies on to return the view
            // to the repository.
            if (sources == null)
            {
                ((CustomCollectionViewModel)Imp).SetRowViewSources(null, false);
            }
            else
            {
                // The set is built up completely before it is handed over, so a rejected entry
                // leaves the current sources untouched.
                var newSources = ImmutableHashSet<IRowViewSource>.Empty;
                foreach (var source in sources)
                {
                    // Null and disposed entries are skipped without error. If every entry is
                    // skipped, an empty set, not null, is passed on.
                    if (!(source?.IsDisposed ?? true))
                    {
                        // Every live source must share this view's repository; a single mismatch
                        // rejects the whole call with ArgumentException.
                        if (source.Imp.Repository != Imp.Repository)
                        {
                            throw new ArgumentException("source with wrong RowViewRepository", nameof(sources));
                        }
                        // The set stores each source's Imp rather than the view, and the hash set
                        // collapses an entry that appears more than once.
                        newSources = newSources.Add(source.Imp);
                    }
                }
                ((CustomCollectionViewModel)Imp).SetRowViewSources(newSources, false);
            }
        }

        /// <summary>このビューの行を供給する表ビューをレポジトリに戻す。</summary>
        /// <exception cref="NotSupportedException">血族関係（<see cref="ViewType"/>が<see cref="BcfTableViewType.ChildView"/>）だった。</exception>
        public void ResetSources()
        {
            // A null literal binds to the params array itself rather than to a one-element array,
            // so SetSources takes its null branch.
            SetSources(null);
        }

        /// <summary>このビューが使うレポジトリを取得する。</summary>
        /// <value>このビューが使うレポジトリ。</value>
        [Browsable(false)]
        public BcfRowViewRepository Repository => Imp.Repository;

        /// <summary>行フィルタを設定して現在適用中の行フィルタを更新する。</summary>
        internal Predicate<BcfRowView> Predicate
        {
            set
            {
                // Imp.Filter is assigned even on a disposed view, because ApplyFilter checks the
                // disposed flag only after this assignment.
                Imp.Filter = value;
                // Reapplies immediately, so every filter change through SetFilter, ClearFilter or
                // the typed SetFilter takes effect without an extra call.
                ApplyFilter();

            }
        }

        /// <summary>このビューに行フィルタを設定する。ビューの行フィルタを動的に変更する場合は<see cref="ApplyFilter"/>を続けて呼び出す。</summary>
        /// <param name="predicate">行フィルタ。フィルタを解除する場合はnull。</param>
        public void SetFilter([CanBeNull] Predicate<BcfRowView> predicate)
        {
            // Goes through the Predicate setter, so the filter is stored and applied in one step;
            // null clears it.
            Predicate = predicate;
        }

        /// <summary>row filterをクリアする。</summary>
        public void ClearFilter()
        {
            // Same path as SetFilter(null): Imp.Filter becomes null and the filter is reapplied,
            // so IsFiltered then reads false.
            Predicate = null;
        }

        /// <summary>row filterを適用しているかどうかを取得する。</summary>
        /// <value>row filterを適用しているならtrue、そうでなければfalse。</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsFiltered => Imp.Filter != null;

        /// <summary>フィルタ済み行数を取得する。</summary>
        /// <value>フィルタ済み行数。行フィルタが機能していなければ未定義。</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FilteredCount => Imp.ItemsFiltered;

        /// <summary>行ソートを設定する。</summary>
        /// <param name="comparison">行ソート。解除する場合はnull。</param>
        public void SetSort([CanBeNull] Comparison<BcfRowView> comparison)
        {
            // Goes through the Comparison setter, which re-sorts through Imp before storing the
            // comparison; null removes the sort.
            Comparison = comparison;
        }

        /// <summary>row sortをクリアする。</summary>
        public void ClearSort()
        {
            // Passes null through the same setter, so Imp.SortInternal also runs for a cleared
            // sort.
            Comparison = null;
        }

        /// <summary>row sortを適用しているかどうかを取得する。</summary>
        /// <value>row sortを適用しているならtrue、そうでなければfalse。</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSorted => Imp.IsSorted;

        /// <summary>複数の並べ替えを行うための<see cref="Comparison{T}"/>を生成する。</summary>
        /// <typeparam name="TRowView">行ビューの型。</typeparam>
        /// <param name="sorts">並べ替え方針のリスト。</param>
        /// <returns>リスト順に並べ替える<see cref="Comparison{T}"/>を返す。<paramref name="sorts"/>がnullか空ならばnull。</returns>
        [CanBeNull]
        internal static Comparison<BcfRowView> CreateSort<TRowView>([CanBeNull] IList<Comparison<TRowView>> sorts) where TRowView : BcfRowView
        {
            // With no comparisons there is no sort, and null tells the Comparison setter to clear
            // it.
            if (sorts == null || sorts.Count == 0)
            {
                return null;
            }
            // A single comparison gets a delegate with only the casts, without the loop.
            if (sorts.Count == 1)
            {
                var propSort = sorts[0];
                return (left, right) => propSort((TRowView) left, (TRowView) right);
            }
            // With two or more comparisons the delegate keeps the list and reads it on every call,
            // so entries later in the list act only as tie-breakers.
            return (left, right) =>
            {
                var tLeft = (TRowView) left;
                var tRight = (TRowView) right;
                // Compares by each entry in order and stops at the first non-zero result. For
                // example, with keys name then id, (A,2) against (A,1) gives 0 on name and a
                // positive result on id, so (A,2) sorts after (A,1).
                for (var i = 0; i < sorts.Count; ++i)
                {
                    var compare = sorts[i](tLeft, tRight);
                    if (compare != 0)
                    {
                        return compare;
                    }
                }
                // Only when every comparison returns 0 are the two rows treated as equal.
                return 0;
            };
        }
                
        /// <summary>Occurs when the list changes or an item in the list changes.</summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>Raises the CollectionChanged event.</summary>
        /// <param name="e">Event args.</param>
        protected virtual void OnCollectionChanged([NotNull] NotifyCollectionChangedEventArgs e)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            var listener = CollectionChanged;
            if (listener == null)
            {
                return;
            }
            // The whole invocation of the handlers is wrapped in the try block.
            try
            {
                listener(this, e);
            }
            catch (Exception exc)
            {
                // An exception thrown by a handler is passed to ViewManager.OnDataBindingError
                // instead of propagating into the code that changed the list.
                ViewManager.OnDataBindingError(this, exc);
            }
        }

        /// <summary>リストが変更された時の処理を行う。</summary>
        /// <param name="e">コレクション変更情報。<see cref="BcfRowView.PropertyNames"/>に含まれるプロパティの変更は含まれない。</param>
        /// <param name="item">Modelに更新があったリスト内の要素。</param>
        internal void OnListChanged(ListChangedEventArgs e, [NotNull] BcfRowView item)
        {
            // Once the view or its view manager has been disposed, list changes raise no events.
            if (IsDisposed || ViewManager.IsDisposed)
            {
                return;
            }
            // Reset maps to a Reset event without an item. ItemAdded maps to Add at NewIndex and
            // ItemDeleted to Remove at OldIndex, both carrying the given row view.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;
                case ListChangedType.ItemAdded:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, e.NewIndex));
                    break;
                case ListChangedType.ItemDeleted:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, e.OldIndex));
                    break;
                // Any other change type throws BcfUnreachableCodeException instead of being
                // dropped without a trace.
                default:
                    throw new BcfUnreachableCodeException();
            }
        }

        /// <summary>row sortを取得する。</summary>
        /// <value>row sort。</value>
        [CanBeNull]
        internal Comparison<BcfRowView> Comparison
        {
            get
            {
                return Imp.Sort;
            }
            set
            {
                // Imp re-sorts with the new comparison, null included, before the comparison is
                // stored as Imp.Sort; the getter therefore returns the new value only after the
                // re-sort has completed.
                Imp.SortInternal(value);
                Imp.Sort = value;
            }
        }

        /// <summary>表ビューを通知のリスナを購読していることを判定する。</summary>
        /// <returns>リスナを購読しているならtrue、そうでなければfalse。</returns>
        internal bool HasListChangedSubscriber()
        {
            // A null event field counts as zero subscribers, so the result is false.
            return (CollectionChanged?.GetInvocationList().Length ?? 0) != 0;
        }

        /// <summary>
        /// The debugger shows this proxy in place of the view: a list of row views, the
        /// repository's reflected columns and an HTML rendering.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private class DebuggerProxy
        {
            /// <summary>
            /// Hides the wrapped view, so the debugger lists only the proxy's properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private readonly BcfTableViewBase _list;

            public DebuggerProxy(BcfTableViewBase list)
            {
                _list = list;
            }

            /// <summary>
            /// Copies the row views into a List so the debugger can expand them; after disposal the
            /// list is empty, because RowViews is then empty.
            /// </summary>
            public List<BcfRowView> RowViews => _list.RowViews.ToList();

            public List<BcfColumn> Columns => _list.Repository.ReflectedColumns.ToList();

            /// <summary>
            /// Renders the Imp of each row view together with the repository, titled with the
            /// view's name.
            /// </summary>
            public string AsHtmlTable => HtmlRowViewCollectionRenderer.ToPage(_list.RowViews.Select(r => r.Imp), _list.Repository, $"View: {_list.Name}");
        }
    }
}
