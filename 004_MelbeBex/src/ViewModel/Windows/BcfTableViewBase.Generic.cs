/*
 * Wraps the non-generic table view in a typed list of TRowView, so callers get typed row views
 * without casting. Each lookup calls the matching base member and casts the result to TRowView.
 * Members that would insert, replace or clear rows throw NotSupportedException, and removals go
 * through TryDeleteRowView. Typed filters and sorts are wrapped into BcfRowView delegates and
 * assigned to the base Predicate and Comparison setters, which apply them to Imp at once. Row
 * views are created when the base AddVirtualRowView calls CreateRowViewInternal, which is sealed
 * here to forward to the abstract CreateRowView, so each derived view chooses the concrete row
 * view class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary>表ビュー。表のコレクション型として扱う場合は<see cref="IList{T}"/>を用いると型安全になる。明示実装なので<see cref="IList{T}"/>を使わず各メンバを呼びならばキャスト不要。</summary>
    /// <typeparam name="TRowView">行ビューの型。</typeparam>
    public abstract class BcfTableViewBase<TRowView> : BcfTableViewBase, IList<TRowView>, IReadOnlyList<TRowView> where TRowView : BcfRowView
    {
        /// <summary>行ビューを生成する。</summary>
        /// <param name="builder">コンストラクタの引数。</param>
        /// <returns>生成された行ビュー。</returns>
        [NotNull]
        protected abstract TRowView CreateRowView([NotNull] BcfRowViewBuilder builder);

        /// <summary>インスタンスを初期化する。</summary>
        /// <param name="builder">コンストラクタの引数。</param>
        /// <exception cref="ArgumentNullException">builderがnull。</exception>
        protected BcfTableViewBase([NotNull] BcfTableViewBuilder builder) : base(builder)
        {
        }

        /// <summary>この表ビュー内の行ビューに対応した型を取得する。</summary>
        /// <value>この表ビュー内の行ビューに対応した型。ジェネリックのパラメータ型。</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public sealed override Type RowViewType => typeof(TRowView);

        /// <summary>生存中の指定したインデックスの行ビューを取得する。</summary>
        /// <param name="index">取得する行ビューのインデックス。</param>
        /// <returns>指定したインデックスの行ビュー。</returns>
        /// <remarks>リードオンリである。値を設定するならば<see cref="BcfTableViewBase.AddVirtualRowView"/>を利用する。</remarks>
        [NotNull]
        public new TRowView this[int index] => (TRowView) base[index];

        /// <summary>行ビューを生成する。</summary>
        /// <param name="builder">コンストラクタの引数。</param>
        /// <returns>生成された行ビュー。</returns>
        internal sealed override BcfRowView CreateRowViewInternal(BcfRowViewBuilder builder) => CreateRowView(builder);

        /// <summary>行ビューの列挙子を返す。</summary>
        /// <returns>行ビューの列挙子。</returns>
        public IEnumerator<TRowView> GetEnumerator() => Imp.InnerListItems().Cast<TRowView>().GetEnumerator();

        /// <summary>このメソッドは<see cref="NotSupportedException"/>になる。<see cref="BcfTableViewBase.AddVirtualRowView"/>を使用する。</summary>
        /// <param name="index">アイテムを挿入するインデックス。</param>
        /// <param name="item">リストに挿入するオブジェクト。</param>
        void IList<TRowView>.Insert(int index, TRowView item) => throw new NotSupportedException();

        /// <summary>指定値のオブジェクトを生存中なら削除する。</summary>
        /// <param name="index">削除する行ビューのインデックス。</param>
        void IList<TRowView>.RemoveAt(int index) => TryDeleteRowView(this[index]);

        /// <summary>生存中の指定したインデックスの行ビューを取得する。</summary>
        /// <param name="index">取得する行ビューのインデックス。</param>
        /// <returns>指定したインデックスの行ビュー。</returns>
        /// <remarks>リードオンリである。値を設定するならば<see cref="BcfTableViewBase.AddVirtualRowView"/>を利用する。</remarks>
        /// <exception cref="NotSupportedException">値を設定した。</exception>
        TRowView IList<TRowView>.this[int index]
        {
            // Reads through the public typed indexer, so the element and its cast are the same as
            // for direct index access.
            get { return this[index]; }
            // Setting always throws, even with an index in range; rows can only enter through
            // AddVirtualRowView.
            set { throw new NotSupportedException(); }
        }

        /// <summary>指定値のオブジェクトを生存中なら削除する。</summary>
        /// <param name="item">削除する行ビュー。</param>
        /// <returns><paramref name="item"/>が生存し場合true。<paramref name="item"/>がnullの場合false。</returns>
        bool ICollection<TRowView>.Remove(TRowView item) => TryDeleteRowView(item);

        /// <summary>リードオンリか否かを取得する。</summary>
        /// <value>常にtrue。</value>
        bool ICollection<TRowView>.IsReadOnly => true;

        /// <summary>このメソッドは<see cref="NotSupportedException"/>になる。<see cref="BcfTableViewBase.AddVirtualRowView"/>を使用する。</summary>
        /// <param name="item">追加する行ビュー。</param>
        void ICollection<TRowView>.Add(TRowView item) => throw new NotSupportedException();

        /// <summary>このメソッドは<see cref="NotSupportedException"/>になる。<see cref="BcfTableViewBase.AddVirtualRowView"/>→<see cref="BcfTableViewBase.Dispose()"/>を使用する。</summary>
        /// <exception cref="NotSupportedException">Always. To delete rows, Add rows with AddVirtualRowView and dispose them.</exception>
        void ICollection<TRowView>.Clear() => throw new NotSupportedException();

        /// <summary>指定値を含むかどうかを取得する。</summary>
        /// <param name="item">検査する行ビュー</param>
        /// <returns>指定値を含む場合は true、それ以外の場合は false</returns>
        bool ICollection<TRowView>.Contains([CanBeNull] TRowView item) => Contains(item);

        /// <summary>現在の行ビューの実行時配列のすべての要素を、1次元のArray配列に、指定されたインデックスを開始位置としてコピーします。</summary>
        /// <param name="array">要素のコピーのコピー先となる1次元のArray。配列に開始位置を宣言すること</param>
        /// <param name="arrayIndex">コピーの格納に使用する、array内の0から始まるインデックス位置。</param>
        /// <exception cref="ArgumentNullException"><paramref name="array"/> is null.</exception>
        /// <exception cref="ArgumentException">The number of rows in the <see cref="BcfTableViewBase"/> is greater than the available space from <paramref name="arrayIndex"/> to the end of the destination <paramref name="array"/>.</exception>
        public void CopyTo([NotNull] TRowView[] array, int arrayIndex)
        {
            // The null check runs before any snapshot is built, so the ArgumentNullException names
            // this method's own parameter.
            if (array == null)
            {
                throw new ArgumentNullException(nameof(array));
            }
            // Takes an array snapshot of the live items and lets Array.CopyTo check space and
            // element types. For example, with 3 rows, a destination of length 5 and arrayIndex 3,
            // only 2 slots remain, so Array.CopyTo throws ArgumentException and nothing is copied.
            Imp.InnerListItems().ToArray().CopyTo(array, arrayIndex);
        }

        /// <summary>指定値のインデックスを取得する。</summary>
        /// <param name="rowView">取得対象の行ビュー。</param>
        /// <returns>指定値が存在する場合は、コレクション内の指定値のゼロから始まるインデックス。それ以外の場合は -1</returns>
        int IList<TRowView>.IndexOf([CanBeNull] TRowView rowView) => IndexOf(rowView);

        /// <summary>指定値がこのコレクションに含まれるかどうかを判定する。</summary>
        /// <param name="row">検査する行</param>
        /// <returns><paramref name="row"/>を含み、かつ生存中となる場合はその行ビュー、そうでなければnull。</returns>
        [CanBeNull]
        public new TRowView TryGetRowView([CanBeNull] BcfRow row) => (TRowView) base.TryGetRowView(row);

        /// <summary>このコレクション内の指定した行の行ビューを返す。</summary>
        /// <param name="row">取得対象の行ビューの<see cref="BcfRowView.Row"/>。</param>
        /// <returns>指定した行に対応した行ビュー。ない場合は例外発生。</returns>
        /// <exception cref="ArgumentNullException"><paramref name="row"/>はnull。</exception>
        /// <exception cref="ArgumentException"><paramref name="row"/>に対応する行ビューがこのコレクションにない。</exception>
        [NotNull]
        public new TRowView GetRowView([NotNull] BcfRow row) => (TRowView) base.GetRowView(row);

        /// <summary>このコレクション内の指定した<see cref="BcfRowView.RowViewId"/>の行ビューを返す。</summary>
        /// <param name="rowViewId">取得対象の行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns>指定した<see cref="BcfRowView.RowViewId"/>に対応した行ビュー。ない場合は例外発生。</returns>
        /// <exception cref="ArgumentException">指定した<see cref="BcfRowView.RowViewId"/>を持つ行ビューがこのコレクションにない。</exception>
        [NotNull]
        public new TRowView GetRowView(int rowViewId) => (TRowView) base.GetRowView(rowViewId);

        /// <summary>生存中なら指定したで特定される行ビューを取得する。</summary>
        /// <param name="rowViewId">取得する行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns>行ビューに対応する行ビュー。生存していない場合または存在しない場合はnull。</returns>
        [CanBeNull]
        public new TRowView TryGetRowView([CanBeNull] int? rowViewId) => (TRowView) base.TryGetRowView(rowViewId);

        /// <summary>このコレクションに行ビューを追加する。</summary>
        /// <param name="properties">行ビュー新規作成時の<see cref="BcfRowView.PropertyNames"/>の設定。null可。</param>
        /// <returns>追加した行ビュー。</returns>
        [NotNull]
        public new TRowView AddVirtualRowView([CanBeNull] Dictionary<string, object> properties = null) => (TRowView) base.AddVirtualRowView(properties);

        /// <summary>レポジトリから行ビューを取得する。</summary>
        /// <param name="rowViewId">取得する行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns>行ビュー。<paramref name="rowViewId"/>を<see cref="BcfRowView.RowViewId"/>としてもつ行ビューがレポジトリにないならば、null。</returns>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public TRowView TryGetRowViewFromRepository(int? rowViewId) => (TRowView) Repository.TryGetRowView(rowViewId);

        /// <summary>レポジトリから行ビューを取得する。</summary>
        /// <param name="rowViewId">取得する行ビューの<see cref="BcfRowView.RowViewId"/>。</param>
        /// <returns>行ビュー。</returns>
        /// <exception cref="ArgumentException"><paramref name="rowViewId"/>を<see cref="BcfRowView.RowViewId"/>としてもつ行ビューがレポジトリにないならば発生。</exception>
        [NotNull]
        public TRowView GetRowViewFromRepository(int rowViewId)
        {
            // The int argument converts implicitly to int?, so the nullable repository lookup is
            // used and a missing id comes back as null.
            var result = TryGetRowViewFromRepository(rowViewId);
            // Unlike the Try variant, a missing row view becomes an exception, which lets the
            // result be marked NotNull.
            if (result == null)
            {
                throw new ArgumentException("The repository does not contain a rowview of specified row.", nameof(rowViewId));
            }
            return result;
        }

        /// <summary>このビューに行フィルタを設定する。ビューの行フィルタを動的に変更する場合は<see cref="BcfTableViewBase.ApplyFilter"/>を続けて呼び出す。</summary>
        /// <param name="predicate">行フィルタ。フィルタを解除する場合はnull。</param>
        public void SetFilter([CanBeNull] Predicate<TRowView> predicate)
        {
            // A null predicate clears the filter; the Predicate setter stores null in Imp.Filter
            // and reapplies at once.
            if (predicate == null)
            {
                Predicate = null;
            }
            else
            {
                // Each BcfRowView is cast to TRowView before it reaches the caller's predicate.
                // Assigning Predicate already reapplies the filter, so ApplyFilter is needed
                // afterwards only when the same predicate starts to give different answers.
                Predicate = rowView => predicate((TRowView) rowView);
            }
        }

        /// <summary>行ソートを設定する。</summary>
        /// <param name="comparison">行ソート。解除する場合はnull。</param>
        public void SetSort([CanBeNull] Comparison<TRowView> comparison)
        {
            // A null comparison goes through ClearSort, which assigns null to Comparison and so
            // passes null to Imp.SortInternal.
            if (comparison == null)
            {
                ClearSort();
            }
            else
            {
                // Both operands are cast to TRowView before the caller's comparison runs;
                // assigning Comparison re-sorts through Imp before the new comparison is stored.
                Comparison = (x, y) => comparison((TRowView) x, (TRowView) y);
            }
        }

        /// <summary>複数列の結合の並べ替え行ソートを設定する。</summary>
        /// <param name="comparisons">リスト内の並べ替え方針の優先順位で並び替える行ソート列。要素へのnull指定不可。<paramref name="comparisons"/>がnullか空なら行ソートを解除する。</param>
        public void SetSort(params Comparison<TRowView>[] comparisons)
        {
            // CreateSort returns null for a null or empty array, so calling SetSort() with no
            // arguments clears the sort. With two or more entries, the returned delegate keeps a
            // reference to this array and reads it on every comparison.
            Comparison = CreateSort(comparisons);
        }

        /// <summary>複数列の結合の並べ替え行ソートを設定する。</summary>
        /// <param name="comparisons">リスト内の並べ替え方針の優先順位で並び替える行ソート列。要素へのnull指定不可。<paramref name="comparisons"/>がnullか空なら行ソートを解除する。</param>
        public void SetSort(IEnumerable<Comparison<TRowView>> comparisons)
        {
            // The sequence is copied into a new list, so it is enumerated only once and later
            // changes to the caller's source do not change the sort order.
            Comparison = CreateSort(comparisons == null ? null : new List<Comparison<TRowView>>(comparisons));
        }
    }
}
