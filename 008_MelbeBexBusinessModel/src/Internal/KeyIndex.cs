/*
 * Indexes rows by the hash of their key-column values. It maps each hash to a bucket of rows and
 * each row to its last hash. The reverse map lets Remove and Update find the old bucket even after
 * a row's values have changed. Equality and hashing of key values come from the RowComparer base.
 * When FollowNonUniqueRowHashes is on, every hash whose bucket gains a second row is recorded.
 * HasNonUniqueRows and GetNonUniqueRows then compare real key values within those buckets to tell
 * duplicates from hash collisions. ResetTempNonUniqueRowHashes clears that record.
 */
using System.Collections.Generic;
using System.Linq;

namespace MelbeBex.BusinessModel.Internal
{
	internal sealed class KeyIndex : RowComparer, IBcfModelObject
	{
		#region private & protected メンバの宣言
		private readonly Dictionary<int, IndexBucket> hashRowListField = new Dictionary<int, IndexBucket>();

		/// <summary>
		/// Holds the hash each row was filed under. It must stay in step with hashRowListField for
		/// removal to find the right bucket.
		/// </summary>
		private readonly Dictionary<BcfRow, int> rowHashListField = new Dictionary<BcfRow, int>();
		private readonly string indexNameField;
		private bool followNonUniqueRowHashesField;
		/// <summary>
		/// Collects bucket hashes that may hold duplicate keys. Neither check clears it; only
		/// ResetTempNonUniqueRowHashes does.
		/// </summary>
		private readonly HashSet<int> tempNonUniqueRowHashesField;
		#endregion

		public KeyIndex(BcfColumn[] columns) : base(columns)
		{
			indexNameField = GetIndexName(columns);
			tempNonUniqueRowHashesField = new HashSet<int>();
		}

		#region internal readonly プロパティの宣言

		private Dictionary<int, IndexBucket> HashRowList
		{
			get { return hashRowListField; }
		}

		internal Dictionary<BcfRow, int> RowHashList
		{
			get { return rowHashListField; }
		}

		#endregion

		#region internal プロパティの宣言
		internal BcfColumn[] Columns
		{
			get { return KeyColumns; }
		}

		public bool FollowNonUniqueRowHashes
		{
			get { return followNonUniqueRowHashesField; }
			set { followNonUniqueRowHashesField = value; }
		}
		#endregion

		#region IBcfModelObject メンバ

		public string Name
		{
			get { return indexNameField; }
		}

		#endregion

		#region internal メソッドの宣言
		internal void ResetTempNonUniqueRowHashes()
		{
			tempNonUniqueRowHashesField.Clear();
		}

		internal bool HasNonUniqueRows()
		{
			if (tempNonUniqueRowHashesField.Count == 0)
			{
				return false;
			}
			foreach (var valueHash in tempNonUniqueRowHashesField)
			{
				var candidates = GetCandidates(valueHash);
				if (candidates != null && candidates.List != null && candidates.List.Count > 1)
				{
					// The index itself is the comparer, so arrays compare by key values and not by
					// reference. A failed Add means two rows in the bucket share identical key
					// values.
					var keySet = new HashSet<object[]>(this);
					foreach (var candidate in candidates.List)
					{
						var keyValues = GetKeyValues(candidate).ToArray();
						if (!keySet.Add(keyValues))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		internal BcfRow[] GetNonUniqueRows()
		{
			if (tempNonUniqueRowHashesField.Count == 0)
			{
				// Returns null, not an empty array, when no hash was recorded. When hashes were
				// recorded but none shows a duplicate, the result is empty.
				return null;
			}
			var result = new List<BcfRow>();
			foreach (var valueHash in tempNonUniqueRowHashesField)
			{
				var candidates = GetCandidates(valueHash);
				if (candidates != null && candidates.List != null && candidates.List.Count > 1)
				{
					var keySet = new HashSet<object[]>(this);
					var nonUniqueValueArrays = new HashSet<object[]>(this);
					foreach (var candidate in candidates.List)
					{
						var keyValues = GetKeyValues(candidate).ToArray();
						// The first row with given key values is accepted into keySet and later
						// ones fail. The filter below collects every row with those values,
						// including the first. For example, with r1 = (1,"x"), r2 = (1,"x") and r3
						// = (2,"y") in one bucket, the result is r1 and r2.
						if (!keySet.Add(keyValues))
						{
							nonUniqueValueArrays.Add(keyValues);
						}
					}
					foreach (var valueArray in nonUniqueValueArrays)
					{
						result.AddRange(candidates.Where(r => AreEqualKey(r, valueArray)));
					}
				}
			}
			return result.ToArray();
		}

		internal void Add(BcfRow row)
		{
			// Only Valid rows may be indexed. Adding a row twice throws from the Dictionary.Add on
			// the row map.
			row.EnforceState(BcfRowState.Valid);
			var newHash = GetKeyValueHashCode(row);
			Add(row, newHash);
		}

		private void Add(BcfRow row, int newHash)
		{
			RowHashList.Add(row, newHash);
			AddRowToHashRowList(newHash, row);
		}

		internal void Remove(BcfRow row)
		{
			row.EnforceState(BcfRowState.Valid);
			// A row that was never added throws KeyNotFoundException here.
			var oldHash = RowHashList[row];
			Remove(row, oldHash);
		}

		private void Remove(BcfRow row, int oldHash)
		{
			RowHashList.Remove(row);
			RemoveRowFromHashRowList(oldHash, row);
		}

		internal void Update(BcfRow row)
		{
			row.EnforceState(BcfRowState.Valid);
			var newHash = GetKeyValueHashCode(row);
			var currentHash = RowHashList[row];
			// An unchanged hash means the row is already in the right bucket, even if its key
			// values changed. Lookups still filter by actual values.
			if (currentHash == newHash)
			{
				return;
			}

			// The old hash has to be removed before the new one is added, because the row map
			// allows only one entry per row.
			Remove(row, currentHash);
			Add(row, newHash);
		}
		#endregion

		#region private メソッドの宣言
		private void AddRowToHashRowList(int valueHash, BcfRow row)
		{
			IndexBucket list;
			if (HashRowList.TryGetValue(valueHash, out list))
			{
				list.Add(row);
				// A second row in an existing bucket marks that hash as possibly non-unique. The
				// first row in a bucket never marks it.
				if (followNonUniqueRowHashesField)
				{
					tempNonUniqueRowHashesField.Add(valueHash);
				}
			}
			else
			{
				HashRowList.Add(valueHash, new IndexBucket(row));
			}
		}

		private void RemoveRowFromHashRowList(int valueHash, BcfRow row)
		{
			var list = HashRowList[valueHash];
			// The bucket's entry is dropped from the map when the bucket's Remove returns false.
			if (!list.Remove(row))
			{
				HashRowList.Remove(valueHash);
			}
		}
		#endregion

		internal IEnumerable<BcfRow> SelectByValues(object[] values)
		{
			var valueHash = GetKeyValueHashCode(values);

			IndexBucket list;
			if (HashRowList.TryGetValue(valueHash, out list))
			{
				// Rows are filtered lazily when the result is enumerated, so later bucket changes
				// affect a result that has not been enumerated yet. Only Valid rows are yielded.
				return list.Where(r => AreEqualKey(r, values) && r.RowState == BcfRowState.Valid);
			}
			else
			{
				return Enumerable.Empty<BcfRow>();
			}
		}

		internal IEnumerable<BcfRow> SelectForRelation(object[] values)
		{
			var valueHash = GetKeyValueHashCode(values);

			IndexBucket list;
			if (HashRowList.TryGetValue(valueHash, out list))
			{
				// The same bucket lookup as SelectByValues, but rows are matched with the base
				// comparer's relation equality instead of key equality.
				return list.Where(r => AreEqualRelation(r, values) && r.RowState == BcfRowState.Valid);
			}
			else
			{
				return Enumerable.Empty<BcfRow>();
			}
		}

		private IndexBucket GetCandidates(int valueHash)
		{
			IndexBucket result;
			if (HashRowList.TryGetValue(valueHash, out result))
			{
				return result;
			}
			else
			{
				return null;
			}
		}

		internal static string GetIndexName(IEnumerable<BcfColumn> columns)
		{
			// The name is the column names joined by "+". For example, columns A and B give "A+B",
			// which serves as the key in KeyIndexCollection.
			return string.Join("+", columns.Select(c => c.Name).ToArray());
		}
	}
}
