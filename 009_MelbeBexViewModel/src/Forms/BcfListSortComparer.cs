/*
 * Orders items by a list of sort descriptions, reading each key through its property descriptor
 * and comparing the two values with null handling, culture-aware string comparison, IComparable
 * and finally hash codes. Keys are tried in collection order and the first non-zero result wins.
 * When every key ties, the items themselves are compared ascending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelbeBex.BusinessModel;


namespace MelbeBex.ViewModel.Forms
{
    /// <summary>
    /// ソート実装クラス。BCFではビュー間のソートを統一するためにこのクラスで一元管理する
    /// </summary>
    public class BcfListSortComparer<T> : IComparer<T>
    {
        /// <summary>
        /// Sort keys in priority order. Compare enumerates it with foreach, so it must not be null.
        /// </summary>
        private readonly ListSortDescriptionCollection sortsField;

        /// <summary>
        /// ソート情報を指定してインスタンス初期化
        /// </summary>
        /// <param name="sorts">ソート情報</param>
        public BcfListSortComparer( ListSortDescriptionCollection sorts )
        {
            this.sortsField = sorts;
        }

        /// <summary>
        /// 比較
        /// </summary>
        public int Compare( T x, T y )
        {
            foreach ( ListSortDescription sort in this.sortsField )
            {
                object xv = sort.PropertyDescriptor.GetValue( x );
                object yv = sort.PropertyDescriptor.GetValue( y );
                // Only a non-zero result ends the loop; equal keys move on to the next
                // description.
                int result = CompareValues( xv, yv, sort.SortDirection );
                if ( 0 != result )
                {
                    return result;
                }
            }

            // Reached only when every key is equal or the collection is empty. The items
            // themselves then go through CompareValues ascending, so two row views can end in the
            // hash-code branch below.
            return CompareValues( x, y, ListSortDirection.Ascending );
        }

        /// <summary>
        /// オブジェクトの比較
        /// </summary>
        private static int CompareValues( object a, object b, ListSortDirection sortDirection )
        {
            // DBNull from data rows is treated as null here, so database nulls and CLR nulls rank
            // the same.
            a = a.ToNull();
            b = b.ToNull();

            if ( null == a && null == b )
            {
                return 0;
            }

            // A null ranks before any value when ascending and after it when descending. For
            // example, (null, 5) gives -1, which Descending flips to 1.
            if ( null == a )
            {
                return WithSortDirection( -1, sortDirection );
            }

            if ( null == b )
            {
                return WithSortDirection( 1, sortDirection );
            }

            string stringA = a as string;
            string stringB = b as string;
            if ( null != stringA && null != stringB )
            {
                // Two strings are compared with the current culture's rules, so their order can
                // vary with the thread culture.
                return WithSortDirection( StringComparer.CurrentCulture.Compare( stringA,
                                                                                 stringB ),
                                          sortDirection );
            }

            IComparable comparableA = a as IComparable;
            if ( null != comparableA )
            {
                return WithSortDirection( comparableA.CompareTo( b ), sortDirection );
            }

            IComparable comparableB = b as IComparable;
            if ( null != comparableB )
            {
                // The result is negated because it is taken from b's side. If b.CompareTo(a) is 1,
                // then a sorts before b and the result is -1.
                return WithSortDirection( - comparableB.CompareTo( a ),
                                          sortDirection );
            }

            // 最終手段フォールバック (行データ比較 = ハッシュ値比較)
            BcfRowView aRowView = a as BcfRowView;
            BcfRowView bRowView = b as BcfRowView;
            if ( null != aRowView && null != bRowView )
            {
                // Virtual row views are compared by their own hash code and other views by the
                // hash code of their underlying row, so two views of one row compare equal here.
                return WithSortDirection( StringComparer.CurrentCulture.Compare(
                    aRowView.IsVirtual() ? aRowView.GetHashCode() : aRowView.Row.GetHashCode(),
                    bRowView.IsVirtual() ? bRowView.GetHashCode() : bRowView.Row.GetHashCode() ),
                                          sortDirection );
            }

            return WithSortDirection( StringComparer.CurrentCulture.Compare( a.GetHashCode(),
                                                                             b.GetHashCode() ),
                                      sortDirection );
        }

        /// <summary>
        /// 昇順/降順を意識した比較結果値を返す
        /// </summary>
        private static int WithSortDirection( int result, ListSortDirection sortDirection )
        {
            // Descending simply negates the ascending result, so 0 stays 0.
            if ( ListSortDirection.Descending == sortDirection )
            {
                return - result;
            }

            return result;
        }
    }
}
