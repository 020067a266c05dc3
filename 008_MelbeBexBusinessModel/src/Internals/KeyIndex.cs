/*
 * Indexes the rows of one table by the values of a fixed set of key columns so rows can be found
 * by key without scanning. Each row's key is reduced to an integer hash. Rows maps a row id to the
 * hash it was filed under, and Hashes maps each hash to an IndexBucket of the row ids sharing it.
 * For a unique index a shared hash is not yet a violation, so the hash is only remembered as
 * suspect, and HasSuspectHashes later compares the real key values. Lookups hash a KeyValue and
 * then filter the bucket by exact cell comparison.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using JetBrains.Annotations;

    [DebuggerDisplay("{" + nameof(Name) + "} Unique = {" + nameof(Unique) + "}")]
    internal sealed class KeyIndex {
        /// <summary>
        /// Maps a hash to its bucket; a bucket can hold rows with different keys that merely hash
        /// alike, so every lookup rechecks the cells.
        /// </summary>
        private readonly Dictionary<Int32, IndexBucket> _hashes;
        /// <summary>
        /// Maps a row id to the hash it was last filed under; Remove and Update3 need it because
        /// the row's cells may already hold new values.
        /// </summary>
        private readonly Dictionary<RowId, Int32> _rows;

        /// <summary>
        /// Hashes of a unique index that gained a second row; null until the first such case, and
        /// set back to null by ResetSuspectHashes.
        /// </summary>
        [CanBeNull]
        private HashSet<Int32> _suspectHashes;

        private readonly BcfTable _table;
        private readonly BcfColumn[] _keyColumns;

        /// <summary>
        /// The columns array must not be empty, since the owning table is taken from its first
        /// column; its order fixes both the Name and the order in which KeyValue.Values is read.
        /// </summary>
        public KeyIndex(BcfColumn[] columns) {
            _table = columns[0].Table;
            Name = GetIndexName(columns);
            _rows = new Dictionary<RowId, Int32>();
            _hashes = new Dictionary<Int32, IndexBucket>();
            _keyColumns = columns;
        }

        /// <summary>
        /// Exact match: every key cell must equal the value at the same position of key.Values, so
        /// a key of all nulls matches a row whose key cells are all null.
        /// </summary>
        private Boolean AreEqualKey(BcfRow x, KeyValue key) {
            for (var index = 0; index < _keyColumns.Length; index++) {
                var keyValue = key.Values[index];
                if (!x.Cells.GetUnchecked(_keyColumns[index]).KeyValueEquals(keyValue)) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Like AreEqualKey, but a key whose values are all null never matches: key (null, null)
        /// against a row with two null cells compares equal cell by cell, yet allNull stays true
        /// and the result is false.
        /// </summary>
        private Boolean AreEqualRelation(BcfRow x, KeyValue key) {
            var allNull = true;
            for (var index = 0; index < _keyColumns.Length; index++) {
                var keyValue = key.Values[index];
                if (!x.Cells.GetUnchecked(_keyColumns[index]).KeyValueEquals(keyValue)) {
                    return false;
                }

                if (keyValue != null) {
                    allNull = false;
                }
            }

            return !allNull;
        }

        /// <summary>
        /// True as soon as one key cell holds a value; false only when every key cell is null.
        /// </summary>
        internal Boolean ContainsKeyNotNull(BcfRow row) {
            for (var index = 0; index < _keyColumns.Length; index++) {
                var column = _keyColumns[index];
                if (!row.Cells.GetUnchecked(column).IsValueNull()) {
                    return true;
                }
            }

            return false;
        }

        private Dictionary<Int32, IndexBucket> Hashes => _hashes;
        internal Dictionary<RowId, Int32> Rows => _rows;
        internal BcfColumn[] Columns => _keyColumns;

        public Boolean Unique { get; set; }
        public Boolean Primary { get; set; }

        public String Name { get; }

        internal void ResetSuspectHashes() {
            _suspectHashes = null;
        }

        /// <summary>
        /// Turns suspect hashes into a verdict. Buckets with one row are skipped; in the rest, each
        /// row's KeyValue goes into a set, and a failed Add means two rows share the actual key.
        /// That duplicate counts only for a primary index or when the row has a non-null key cell,
        /// so all-null keys may repeat in a non-primary unique index.
        /// </summary>
        internal Boolean HasSuspectHashes() {
            if (_suspectHashes == null || _suspectHashes.Count == 0) {
                return false;
            }

            foreach (var hash in _suspectHashes) {
                var candidates = GetCandidates(hash);
                if (candidates == null || candidates.IsSingle()) {
                    continue;
                }

                var keys = new HashSet<KeyValue>();
                foreach (RowId id in candidates.List) {
                    var row = _table.GetRowFromId((Int32) id);
                    var key = new KeyValue(Columns, row);
                    if (!keys.Add(key) && (Primary || ContainsKeyNotNull(row))) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false when the row landed in an existing bucket of a unique index; the row is
        /// still indexed, and the result only flags a possible duplicate.
        /// </summary>
        internal Boolean Add3(BcfRow row) {
            var valueHash = GetKeyValueHashCode(row);
            return Add3(row.RowIdInternal, valueHash);
        }

        private Boolean Add3(RowId rowId, Int32 newHash) {
            // Dictionary.Add throws if the row id is already indexed, so a row must be removed
            // before it is added again.
            Rows.Add(rowId, newHash);
            return AddToHashes3(newHash, rowId);
        }

        internal void Remove(BcfRow row) {
            // The stored hash, not one freshly computed from the cells, locates the bucket,
            // because the cells may have changed since the row was filed; a row that was never
            // added throws here.
            var oldHash = Rows[row.RowIdInternal];
            Remove(row.RowIdInternal, oldHash);
        }

        private void Remove(RowId row, Int32 oldHash) {
            Rows.Remove(row);
            RemoveFromHashes(oldHash, row);
        }

        internal Boolean Update3(BcfRow row) {
            var newHash = GetKeyValueHashCode(row);
            var oldHash = Rows[row.RowIdInternal];
            // When the hash is unchanged and the unique bucket holds other rows, the row stays
            // where it is and the hash is marked suspect again, since the new values might now
            // equal another row's key; otherwise the row is refiled under its new hash.
            if (oldHash == newHash && Unique && !Hashes[oldHash].IsSingle()) {
                AddSuspectHashCode(oldHash);
                return false;
            }

            Remove(row.RowIdInternal, oldHash);
            return Add3(row.RowIdInternal, newHash);
        }

        private Boolean AddToHashes3(Int32 valueHash, RowId row) {
            IndexBucket list;
            // A second row under an existing hash is always appended, and for a unique index the
            // hash is also recorded for HasSuspectHashes.
            if (Hashes.TryGetValue(valueHash, out list)) {
                list.Add(row);
                if (Unique) {
                    AddSuspectHashCode(valueHash);
                    return false;
                }
            }
            else {
                var candidates = new IndexBucket(row);
                Hashes.Add(valueHash, candidates);
            }

            return true;
        }

        private void AddSuspectHashCode(Int32 valueHash) {
            if (_suspectHashes == null) {
                _suspectHashes = new HashSet<Int32>();
            }

            _suspectHashes.Add(valueHash);
        }

        private void RemoveFromHashes(Int32 valueHash, RowId row) {
            IndexBucket list = Hashes[valueHash];
            if (!list.Remove(row)) {
                Hashes.Remove(valueHash);
            }
        }

        internal BcfRow SelectSingleByValues(KeyValue values) {
            IndexBucket l;
            // The KeyValue's own GetHashCode is used here, so it must produce the same number that
            // GetKeyValueHashCode gives for a row with equal values, or the bucket is never found.
            if (Hashes.TryGetValue(values.GetHashCode(), out l)) {
                return SelectSingleByValues(values, l);
            }

            return null;
        }


        /// <summary>
        /// Returns the one matching row or null; if several rows in the bucket share the exact key,
        /// it throws InvalidOperationException.
        /// </summary>
        private BcfRow SelectSingleByValues(KeyValue values, IndexBucket candidates) {
            BcfRow result;
            if (candidates.IsSingle()) {
                var row = _table.GetRowFromId((Int32) candidates.Row);
                return AreEqualKey(row, values) ? row : null;
            }

            result = null;
            foreach (RowId id in candidates.List) {
                var row = _table.GetRowFromId((Int32) id);
                if (AreEqualKey(row, values)) {
                    if (result != null) {
                        throw new InvalidOperationException("key not unique");
                    }

                    result = row;
                }
            }

            return result;
        }

        internal IEnumerable<BcfRow> SelectForRelation(KeyValue value) {
            IndexBucket l;
            if (Hashes.TryGetValue(value.GetHashCode(), out l)) {
                return SelectForRelation(value, l);
            }

            return Enumerable.Empty<BcfRow>();
        }


        internal IEnumerable<BcfRow> SelectByValues(KeyValue value) {
            IndexBucket l;
            if (Hashes.TryGetValue(value.GetHashCode(), out l)) {
                return SelectByValues(value, l);
            }

            return Enumerable.Empty<BcfRow>();
        }

        private IEnumerable<BcfRow> SelectForRelation(KeyValue values, IndexBucket candidates) {
            if (candidates.IsSingle()) {
                var row = _table.GetRowFromId((Int32) candidates.Row);
                return AreEqualRelation(row, values) ? new[] {row} : Enumerable.Empty<BcfRow>();
            }

            // With several candidates, only rows whose RowState is Valid are returned, and the
            // query is lazy, reading the bucket only when enumerated.
            return candidates.List
                .Select(r => _table.GetRowFromId((Int32) r))
                .Where(r => AreEqualRelation(r, values) && r.RowState == BcfRowState.Valid);
        }

        /// <summary>
        /// Uses exact matching, so unlike SelectForRelation an all-null key does find rows whose
        /// key cells are all null.
        /// </summary>
        private IEnumerable<BcfRow> SelectByValues(KeyValue values, IndexBucket candidates) {
            return candidates.List
                .Select(r => _table.GetRowFromId((Int32) r))
                .Where(r => AreEqualKey(r, values));
        }

        internal BcfRow SelectSingleForRelation(KeyValue value, BcfRow preferredParent) {
            IndexBucket l;
            if (Hashes.TryGetValue(value.GetHashCode(), out l)) {
                return SelectSingleForRelation(value, l, preferredParent);
            }

            return null;
        }

        /// <summary>
        /// Among several relation matches the preferred parent is returned at once; otherwise the
        /// last match in the bucket wins.
        /// </summary>
        private BcfRow SelectSingleForRelation(KeyValue values, IndexBucket candidates, BcfRow preferredParent) {
            BcfRow result;
            if (candidates.IsSingle()) {
                var row = _table.GetRowFromId((Int32) candidates.Row);
                return AreEqualRelation(row, values) ? row : null;
            }

            result = null;
            foreach (RowId id in candidates.List) {
                var row = _table.GetRowFromId((Int32) id);
                if (AreEqualRelation(row, values)) {
                    if (row == preferredParent) {
                        return row;
                    }

                    result = row;
                }
            }

            return result;
        }

        private IndexBucket GetCandidates(Int32 valueHash) {
            if (Hashes.TryGetValue(valueHash, out var l)) {
                return l;
            }

            return null;
        }

        /// <summary>
        /// Joins the column names with '+', so columns A and B give "A+B"; KeyIndexCollection uses
        /// this as its key, so a different column order gives a different name.
        /// </summary>
        internal static String GetIndexName(IReadOnlyCollection<BcfColumn> columns) {
            return String.Join("+", columns.Select(c => c.Name).ToArray());
        }

        /// <summary>
        /// Up to four columns go through Util.GetHashCode with that many arguments; five or more
        /// fold from seed 17 with factor 23, e.g. cell hashes 1..5 give
        /// ((((17*23+1)*23+2)*23+3)*23+4)*23+5. The value must stay the same while the cells are
        /// unchanged, because Rows keeps it for later removal.
        /// </summary>
        internal Int32 GetKeyValueHashCode(BcfRow row) {
            var length = Columns.Length;
            switch (length) {
                case 1:
                    return row.Cells.GetUnchecked(Columns[0]).GetValueHashCode();
                case 2:
                    return Util.GetHashCode(
                        row.Cells.GetUnchecked(Columns[0]).GetValueHashCode(),
                        row.Cells.GetUnchecked(Columns[1]).GetValueHashCode());
                case 3:
                    return Util.GetHashCode(
                        row.Cells.GetUnchecked(Columns[0]).GetValueHashCode(),
                        row.Cells.GetUnchecked(Columns[1]).GetValueHashCode(),
                        row.Cells.GetUnchecked(Columns[2]).GetValueHashCode());
                case 4:
                    return Util.GetHashCode(
                        row.Cells.GetUnchecked(Columns[0]).GetValueHashCode(),
                        row.Cells.GetUnchecked(Columns[1]).GetValueHashCode(),
                        row.Cells.GetUnchecked(Columns[2]).GetValueHashCode(),
                        row.Cells.GetUnchecked(Columns[3]).GetValueHashCode());
                default:
                    var hashCode = 17;
                    for (var index = 0; index < Columns.Length; index++) {
                        var column = Columns[index];
                        hashCode = hashCode * 23 + row.Cells.GetUnchecked(column).GetValueHashCode();
                    }

                    return hashCode;
            }
        }

        /// <summary>
        /// Empties both maps but leaves the Unique and Primary flags and any suspect hashes
        /// unchanged.
        /// </summary>
        internal void Clear() {
            _rows.Clear();
            _hashes.Clear();
        }
    }
}
