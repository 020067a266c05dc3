/*
 * Holds a table's key indexes keyed by index name, meaning the joined column names. AddRow and
 * RemoveRow pass each row to every index. AddIndex registers an index both here and with each of
 * its columns.
 */
using System.Collections.Generic;
using MelbeBex.BusinessModel.Internal;
namespace MelbeBex.BusinessModel.Internal
{
	internal class KeyIndexCollection : BcfModelObjectCollection<KeyIndex>
	{
		public KeyIndexCollection(int initialCount) : base(initialCount)
		{
		}

		#region internal メソッドの宣言
		internal KeyIndex GetIndex(IEnumerable<BcfColumn> columns)
		{
			// Throws KeyNotFoundException when no index covers exactly these columns in this
			// order; HasIndex can be checked first.
			return this[KeyIndex.GetIndexName(columns)];
		}

		internal bool HasIndex(IEnumerable<BcfColumn> columns)
		{
			return Contains(KeyIndex.GetIndexName(columns));
		}

		internal void AddRow(BcfRow row)
		{
			// Each index requires the row to be in the Valid state and not already added, or the
			// call throws part way through the loop.
			foreach (var index in Items)
			{
				index.Add(row);
			}
		}

		internal void RemoveRow(BcfRow row)
		{
			foreach (var index in Items)
			{
				index.Remove(row);
			}
		}

		internal void AddIndex(KeyIndex keyIndex)
		{
			// A duplicate index name throws here, before any column is touched.
			Add(keyIndex);
			foreach (var column in keyIndex.Columns)
			{
				column.AddIndex(keyIndex);
			}
		}
		#endregion
	}
}
