/*
 * Declares a table's primary key by column names. Once SetColumns resolves the names to columns,
 * it builds a KeyIndex over them that Find uses to look up rows by key values. Columns and
 * KeyIndex stay null until SetColumns runs, so Find needs that call first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MelbeBex.BusinessModel.Internal;

namespace MelbeBex.BusinessModel.Behaviors
{
	public sealed class BcfTablePrimaryKey : BcfTableBehaviorItemBase
	{
		private readonly string[] columnNamesField;

		private ReadOnlyCollection<BcfColumn> columnsField;

		public BcfTablePrimaryKey(params string[] columnNames)
		{
			if (columnNames == null)
			{
				throw new ArgumentNullException("columnNames");
			}
			if (columnNames.Length == 0)
			{
				throw new ArgumentException("empty array is not valid", "columnNames");
			}

			// The caller's array is kept as-is, not copied.
			this.columnNamesField = columnNames;
		}

		internal string[] ColumnNames
		{
			get
			{
				return this.columnNamesField;
			}
		}

		public ReadOnlyCollection<BcfColumn> Columns
		{
			get
			{
				return this.columnsField;
			}
		}

		internal void SetColumns(BcfColumn[] columns)
		{
			this.columnsField = new ReadOnlyCollection<BcfColumn>(columns);
			// FollowNonUniqueRowHashes makes the index record hashes that receive a second row, so
			// duplicate keys can be checked later.
			KeyIndex = new KeyIndex(columns) { FollowNonUniqueRowHashes = true };
		}

		internal KeyIndex KeyIndex { get; private set; }

		public BcfRow[] Find(params object[] values)
		{
			if (values == null)
			{
				throw new ArgumentNullException("values");
			}
			// The values must be given in the same order as the key columns. For a two-column key,
			// Find(1, "a") is accepted and Find(1) throws.
			if (values.Length != this.columnsField.Count)
			{
				throw new ArgumentException(
					"number of values must match the number of columns",
					"values");
			}

			// Only rows that are currently Valid and whose key values equal the given values are
			// returned. Rows that merely share a hash are excluded.
			return KeyIndex.SelectByValues(values).ToArray();
		}
	}
}
