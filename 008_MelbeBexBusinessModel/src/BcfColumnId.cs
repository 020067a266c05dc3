/*
 * Packs a table index and a column index into one int so a column of a BcfDataSet can be passed,
 * compared and hashed as a plain value. Each part is masked with
 * Internals.Util.PositiveIntPartsMask, with the table in the upper 16 bits and the column in the
 * lower 16. Equality, ordering, hashing and the int conversions all use that packed value.
 * GetColumn and TryGetColumn split it back into the two parts to reach a column.
 */
using System;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    [System.Diagnostics.DebuggerDisplay("TableIndex = {TableIndex} ColumnIndex = {ColumnIndex}")]
    public struct BcfColumnId : IComparable<BcfColumnId>, IEquatable<BcfColumnId>
    {
        private readonly int _innerValue;

        public static bool operator ==(BcfColumnId left, BcfColumnId right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(BcfColumnId left, BcfColumnId right)
        {
            return !(left == right);
        }

        public static bool operator >(BcfColumnId left, BcfColumnId right)
        {
            // Ordering compares the packed value, and the table index sits in the higher bits, so
            // ids sort by table first and then by column.
            return left._innerValue > right._innerValue;
        }

        public static bool operator <(BcfColumnId left, BcfColumnId right)
        {
            return left._innerValue < right._innerValue;
        }

        public static implicit operator int(BcfColumnId value)
        {
            return value._innerValue;
        }

        public static explicit operator BcfColumnId(int columnId)
        {
            return new BcfColumnId(columnId);
        }

        public BcfColumnId(int tableIndex, int columnIndex)
        {
            // For example, table 2 and column 5, if the mask leaves both unchanged, pack to (2 <<
            // 16) | 5 = 131077.
            _innerValue = ((tableIndex & Internals.Util.PositiveIntPartsMask) << 16) | (columnIndex & Internals.Util.PositiveIntPartsMask);
        }

        public BcfColumnId(int columnId)
        {
            // Takes an already packed value, so the output of the int conversion can be fed back
            // here.
            _innerValue = columnId & Internals.Util.PositiveIntPartsMask;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is BcfColumnId && Equals((BcfColumnId)obj);
        }

        public bool Equals(BcfColumnId other)
        {
            return _innerValue == other._innerValue;
        }

        public int CompareTo(BcfColumnId other)
        {
            return _innerValue.CompareTo(other._innerValue);
        }

        public override int GetHashCode()
        {
            return _innerValue.GetHashCode();
        }

        public override string ToString()
        {
            return _innerValue.ToString();
        }

        public short TableIndex
        {
            // Shifts the upper half down, so 131077 yields 2.
            get { return unchecked((short)(_innerValue >> 16)); }
        }

        public short ColumnIndex
        {
            // The short cast keeps only the low 16 bits, so 131077 yields 5.
            get { return unchecked((short)_innerValue); }
        }
        /// <summary>
        /// Возвращает ссылку на столбец в наборе данных
        /// </summary>
        [NotNull]
        public BcfColumn GetColumn([NotNull]BcfDataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }
            return dataSet.Tables[TableIndex].Columns[ColumnIndex];
        }
        /// <summary>
        /// Пытается получить ссылку на столбец из набора данных
        /// </summary>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfColumn TryGetColumn(BcfDataSet dataSet)
        {
            if (dataSet == null)
            {
                return null;
            }
            // Each count is checked before its indexer, so an id that does not fit this data set
            // returns null instead of being indexed.
            if (TableIndex >= dataSet.Tables.Count)
            {
                return null;
            }
            var table = dataSet.Tables[TableIndex];
            if (ColumnIndex >= table.Columns.Count)
            {
                return null;
            }
            return table.Columns[ColumnIndex];
        }
    }
}
