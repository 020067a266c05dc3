/*
 * Holds a table's key indexes, keyed by their joined column names, and passes each row addition
 * and removal on to every index.
 */
namespace MelbeBex.BusinessModel.Internals {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    internal class KeyIndexCollection : KeyedCollection<String, KeyIndex> {
        internal KeyIndex GetIndex(IReadOnlyCollection<BcfColumn> columns) {
            return this[KeyIndex.GetIndexName(columns)];
        }

        internal Boolean HasIndex(IReadOnlyCollection<BcfColumn> columns) {
            return Contains(KeyIndex.GetIndexName(columns));
        }

        /// <summary>
        /// Every index receives the row even after one reports a possible duplicate, so the result
        /// is false if any unique index put the row into a hash bucket already in use.
        /// </summary>
        internal Boolean AddRow3(BcfRow row) {
            var unique = true;

            for (var i = 0; i < Items.Count; i++) {
                if (!Items[i].Add3(row)) {
                    unique = false;
                }
            }

            return unique;
        }

        internal void RemoveRow(BcfRow row) {
            for (var i = 0; i < Items.Count; i++) {
                Items[i].Remove(row);
            }
        }

        /// <summary>
        /// Each key column is also told about the index, after the index has joined the collection.
        /// </summary>
        internal void AddIndex(KeyIndex keyIndex) {
            Add(keyIndex);
            for (var i = 0; i < keyIndex.Columns.Length; i++) {
                keyIndex.Columns[i].AddIndex(keyIndex);
            }
        }

        protected override String GetKeyForItem(KeyIndex item) {
            return item.Name;
        }

        public void ClearIndexes() {
            for (var i = 0; i < Items.Count; i++) {
                Items[i].Clear();
            }
        }
    }
}
