/*
 * A read-only list of the table columns that row views reflect, kept in the order the names were
 * given. _indexMap takes a column's Index to its position, and _nameDictionary takes a column name
 * to its position. RowViewBase and its subclasses use TryGetValueRepositoryIndex to find a
 * column's slot in the cached cell values. Create builds both maps from a name array and the
 * repository's table.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel;
using JetBrains.Annotations;

namespace MelbeBex.ViewModel.Windows
{
    /// <summary>
    /// <see cref="BcfRowView"/> で反映している列のコレクションです。
    /// </summary>
    [DebuggerDisplay(@"Count = {" + nameof(Count) + @"}")]
    public sealed class BcfReflectedColumnCollection : BcfReadOnlyArrayList<BcfColumn>
    {
        /// <summary>
        /// A shared empty instance. Its null repository makes TryGetValueRepositoryIndex return -1
        /// for every column.
        /// </summary>
        [NotNull]
        private static BcfReflectedColumnCollection Empty = new BcfReflectedColumnCollection(
            BcfArrayHelper.Empty<BcfColumn>(), BcfArrayHelper.Empty<int>(), null);

        // 各要素を同じ index の BcfColumn の _index にマップする配列.
        [NotNull]
        private readonly int[] _indexMap;

        [CanBeNull]
        private readonly BcfRowViewRepository _repository;

        [NotNull]
        private readonly ImmutableSortedDictionary<string, int> _nameDictionary;

        internal static BcfReflectedColumnCollection Create(string[] columnNames, BcfRowViewRepository repository)
        {
            if (columnNames.Length == 0)
                return Empty;
            // Unlike the child relation list, there is no sorting. Position i is the column named
            // by columnNames[i].
            var list = columnNames.Select(name => repository.Table.Columns[name]).ToArray();
            // Sized to the largest column Index plus one. For example, columns with Index 4 and 1,
            // in that order, give [-1, 1, -1, -1, 0].
            var indexMap = new int[list.Max(c => c.Index) + 1];
            for (int i = 0; i < indexMap.Length; i++)
            {
                indexMap[i] = -1;
            }
            for (int i = 0; i < list.Length; i++)
            {
                // ReSharper disable once PossibleNullReferenceException
                indexMap[list[i].Index] = i;
            }
            return new BcfReflectedColumnCollection(list, indexMap, repository);
        }

        private BcfReflectedColumnCollection(
            [NotNull]BcfColumn[] list, [NotNull]int[] indexMap, [CanBeNull]BcfRowViewRepository repository)
            : base(list)
        {
            this._indexMap = indexMap;
            this._repository = repository;
            // Maps each column name to its position in this list.
            this._nameDictionary = this.Select((c, i) => new { c.Name, Index = i })
                .ToImmutableSortedDictionary(e => e.Name, e => e.Index);
        }

        internal void ValidateColumnArgument([NotNull]BcfColumn column)
        {
            if (column == null)
                throw new ArgumentNullException(nameof(column));

            if (this.TryGetValueRepositoryIndex(column) == -1)
                throw new ArgumentException($"Specified column '{column.Name}' is not reflected in this view.",
                    nameof(column));
        }

        [NotNull]
        internal BcfColumn ValidateColumnNameArgument([NotNull]string columnName)
        {
            // A null name also reaches the throw below, as ArgumentException, because TryGetColumn
            // returns null for it.
            var retval = this.TryGetColumn(columnName);
            if (retval == null)
                throw new ArgumentException($"Specified column-name '{columnName}' is not reflected in this view.",
                    nameof(columnName));
            return retval;
        }

        internal int TryGetValueRepositoryIndex(BcfColumn column)
        {
            if (column == null)
                return -1;

            // A column from another table gives -1, as does any column on the empty instance.
            if (this._repository == null || column.Table != this._repository.Table)
                return -1;

            // A column Index past the map gives -1 instead of throwing.
            if (column.Index >= this._indexMap.Length)
                return -1;

            return this._indexMap[column.Index];
        }

        // ----------------------------------------------------
        // properties (public)
        // ----------------------------------------------------

        /// <summary>
        /// 指定した名前を持つ列の情報を取得します。
        /// </summary>
        /// <param name="columnName">
        /// 取得する列の名前を指定します。<c>null</c> を指定することはできません。
        /// </param>
        /// <returns>
        /// 指定した名前を持つ列の情報を返します。
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="columnName"/> が <c>null</c> 参照です。
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="columnName"/> で指定した名前を持つ列はこのビューで反映していません。
        /// </exception>
        [NotNull]
        public BcfColumn this[[NotNull]string columnName]
        {
            [DebuggerStepThrough]
            get { return this.ValidateColumnNameArgument(columnName); }
        }

        // ----------------------------------------------------
        // operations (public)
        // ----------------------------------------------------

        /// <summary>
        /// 指定した名前を持つ列の情報を取得します。
        /// </summary>
        /// <param name="columnName">
        /// 取得する列の名前を指定します。<c>null</c> を指定することもできます。
        /// </param>
        /// <returns>
        /// 指定した名前を持つ列の情報を返します。
        /// このビューで反映していない名前を指定した場合は <c>null</c> を返します。
        /// </returns>
        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfColumn TryGetColumn([CanBeNull] string columnName)
        {
            int index;
            // The name resolves to a position, and the base int indexer returns the column there.
            if (columnName != null && this._nameDictionary.TryGetValue(columnName, out index))
                return this[index];
            return null;
        }

        /// <summary>
        /// このビューが指定した名前を持つ列を反映しているか調べます。
        /// </summary>
        /// <param name="columnName">
        /// 調べる列の名前を指定します。
        /// </param>
        /// <returns>
        /// このビューが指定した名前を持つ列を反映している場合に <c>true</c>、
        /// そうでない場合に <c>false</c> を返します。
        /// </returns>
        [ContractAnnotation("null=>false")]
        public bool Contains(string columnName)
        {
            return columnName != null && this._nameDictionary.ContainsKey(columnName);
        }
    }
}
