/*
 * Compares two items by the value a PropertyDescriptor reads from each, so that a bound list can
 * be sorted on that property. DBNull counts as null, and nulls come first in ascending order. Two
 * strings are compared by the current culture; otherwise either value's IComparable is used, then
 * row views by id. Anything else counts as equal. Desc negates every result, including the null
 * ordering.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

#endregion

namespace MelbeBex.ViewModel.Internals
{
    /// <summary>
    /// <para>任意型比較クラス（国際化対応）</para>
    /// <para><see href="http://www.eggheadcafe.com/community/aspnet/17/10105602/binding-a-datagridview-to-.aspx#10105602"/>を参照</para>
    /// <seealso href="http://msdn.microsoft.com/en-us/library/610ko277.aspx"/>
    /// </summary>
    internal class PropertyDescriptorSort<TItem>
    {
        private PropertyDescriptor PropertyDescriptor;
        private bool Desc;

        public PropertyDescriptorSort(PropertyDescriptor pDesc, bool desc)
        {
            this.PropertyDescriptor = pDesc;
            this.Desc = desc;
        }

        /// <summary>
        /// 指定した値を比較します。
        /// </summary>
        /// <param name="x">比較对象</param>
        /// <param name="y">比較对象</param>
        public int Compare(TItem x, TItem y)
        {
            // ToNull makes DBNull.Value behave like null in the checks below.
            var xValue = PropertyDescriptor.GetValue(x).ToNull();
            var yValue = PropertyDescriptor.GetValue(y).ToNull();

            if (xValue == null && yValue == null)
                return 0;
            // Example: ascending null versus 5 gives -1, so the null sorts first; with Desc it
            // gives 1 and sorts last.
            if (xValue == null)
                return WithSortDirection(-1);
            if (yValue == null)
                return WithSortDirection(1);

            String xString, yString;
            if ((xString = xValue as string) != null && (yString = yValue as string) != null)
            {
                return WithSortDirection(StringComparer.CurrentCulture.Compare(xString, yString));
            }

            IComparable xComparable;
            if ((xComparable = xValue as IComparable) != null)
            {
                // x's own CompareTo is used even when y has another type; built-in types such as
                // int throw ArgumentException for a mismatched argument.
                return WithSortDirection(xComparable.CompareTo(yValue));
            }

            IComparable yComparable;
            if ((yComparable = yValue as IComparable) != null)
                return WithSortDirection(-yComparable.CompareTo(xValue));

            var xRv = xValue as BcfRowView;
            var yRv = yValue as BcfRowView;
            if (xRv != null && yRv != null)
                return WithSortDirection(Comparer<int>.Default.Compare(xRv.RowViewId, yRv.RowViewId));

            // 代替値ですら取れないものに関しては現状どうしようもない。
            return 0;
        }

        private int WithSortDirection(int result)
        {
            // Example: with Desc set, 3 becomes -3 and 0 stays 0.
            return (Desc) ? -result : result;
        }
    }
}
