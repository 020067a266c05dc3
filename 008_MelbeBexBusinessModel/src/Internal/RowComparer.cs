/*
 * Compares and hashes key values, either as object arrays or read from the cells of a row's
 * KeyColumns, so that a row and an array of key values in the same column order agree. The
 * object[] comparer interface uses the static array forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
    internal class RowComparer : IEqualityComparer<object[]>
    {

        protected readonly BcfColumn[] KeyColumns;
        internal RowComparer(BcfColumn[] keyColumns)
        {
            KeyColumns = keyColumns;
        }

        /// <summary>
        /// Weights for key positions after the first. Index i uses PrimeNumbers[i % 16], so
        /// position 16 reuses the first weight.
        /// </summary>
        internal readonly static int[] PrimeNumbers = new[] { 1009, 1013, 1019, 1021, 1031, 1033, 1039, 1049, 1051, 1061, 1063, 1069, 1087, 1091, 1093, 1097 };

        internal static bool AreEqualKey(object[] x, object[] y)
        {
            // Compares element by element with the default equality of each value, so arrays of
            // different lengths are unequal.
            return x.SequenceEqual(y);
        }

        /// <summary>
        /// values needs at least one element, since values[0] is read first. For [a, b, c] the
        /// result is hash(a) + hash(b)*1013 + hash(c)*1019, with null values hashing to 0.
        /// </summary>
        internal static int GetKeyValueHashCode(object[] values)
        {
            var hashCode = GetHash(values[0]);
            if (values.Length == 1)
                return hashCode;

            for (int i = 1; i < values.Length; i++)
                hashCode += GetHash(values[i]) * PrimeNumbers[i % 16];

            return hashCode;
        }

        /// <summary>
        /// <see cref="KeyColumns"/> の列で指定された Key 値の比較を行います。
        /// </summary>
        internal bool AreEqualKey(BcfRow x, object[] y)
        {

            // y must list the key values in KeyColumns order, and the first mismatch ends the loop
            // with false.
            for (int i = 0; i < KeyColumns.Length; i++)
            {
                var column = KeyColumns[i];
                var keyValue = y[i];
                if (!x.Cells[column].ValueEquals(keyValue))
                    return false;
            }
            return true;

        }


        /// <summary>
        /// 行 <paramref name="x"/> の <see cref="KeyColumns"/> で指定された列の Value が
        /// <paramref name="y"/> と同じであることを比較します。
        /// *x.KeyColumns == y の比較で、x,y は同じ順序で格納されている必要があります。
        /// </summary>
        /// <param name="x">比較対象オブジェクトの行。</param>
        /// <param name="y">比較元オブジェクトのキー値。*x と同じ順序で格納されている必要があります。</param>
        /// <returns>true: 一致し結合可能。false: 一致しません。</returns>
        internal bool AreEqualRelation(BcfRow x, object[] y)
        {
            var isAllNull = true;
            for (int i = 0; i < KeyColumns.Length; i++)
            {
                var column = KeyColumns[i];
                var keyValue = y[i];
                if (!x.Cells[column].ValueEquals(keyValue))
                    return false;

                if (keyValue != null)
                    isAllNull = false;
            }

            // すべての列が NULL のとき、子行は、親行未選択として扱われます。
            // したがって、この場合には結合失敗とします。
            return !isAllNull;
        }

        /// <summary>
        /// 行の <see cref="KeyColumns"/> の値から、キー値の一致関係を検出するために
        /// 用いられるハッシュ値を計算します。
        /// </summary>
        public int GetKeyValueHashCode(BcfRow row)
        {
            // Reads the key cells through GetValueObject and reuses the array hash, so a row and
            // its key array hash alike when those values match.
            return GetKeyValueHashCode(KeyColumns.Select(c => row.Cells[c].GetValueObject()).ToArray());
        }

        private static int GetHash(object value)
        {

            return value?.GetHashCode() ?? 0;
        }



        internal IEnumerable<object> GetKeyValues(BcfRow row)
        {
            return KeyColumns.Select(c => row.Cells[c].GetValueObject());

        }

        bool IEqualityComparer<object[]>.Equals(object[] x, object[] y)
        {
            return AreEqualKey(x, y);
        }

        int IEqualityComparer<object[]>.GetHashCode(object[] obj)
        {
            return GetKeyValueHashCode(obj);
        }
    }
}
