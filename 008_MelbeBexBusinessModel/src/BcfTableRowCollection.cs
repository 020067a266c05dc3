/*
 * Keeps a table's row order in one of two forms. _innerList is a mutable builder used while edits
 * are pending, and _current is a frozen ArrayBox snapshot used for reads. Add, Insert, Remove and
 * Accept change the builder under _lockObject, bump _version and drop the snapshot. Reading
 * Immutable turns the builder back into a snapshot and clears the builder. Sort and SetRowOrder go
 * through SetRowsOrderTransactional, which records the old and new row-id sequences with the data
 * set's transaction, and UndoRedoSort replays a recorded sequence by row id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using MelbeBex.BusinessModel.Internals;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    [DebuggerDisplay("Count = {Count}")]
    public sealed class BcfTableRowCollection : IEnumerable<BcfRow>, IBcfMutableEnumerable
    {
        private readonly object _lockObject;
        /// <summary>
        /// Every locked mutation increments this value. Enumerators receive this collection and can
        /// read the value through IBcfMutableEnumerable.Version.
        /// </summary>
        private int _version;

        /// <summary>
        /// When both forms are set, AsList prefers this builder; this happens because GetInnerList
        /// creates the builder without clearing _current.
        /// </summary>
        [CanBeNull]
        private ImmutableList<BcfRow>.Builder _innerList;

        [CanBeNull]
        private ArrayBox<BcfRow> _current;

        internal BcfTableRowCollection(BcfTable table)
        {
            Table = table;
            _lockObject = new object();
        }

        public BcfTable Table { get; }

        /// <summary>
        /// Each row is discarded and marked deleted before both forms are dropped. Unlike the other
        /// mutators, this method takes no lock and leaves _version unchanged.
        /// </summary>
        internal void ClearInternal()
        {
            foreach (var row in AsList())
            {
                row.Discard(clear: true);
                row.ValidToDeleted();
            }

            _innerList = null;
            _current = null;
        }

        internal void Add([NotNull] BcfRow row)
        {
            lock (_lockObject)
            {
                // GetInnerList builds the builder from a copy of the snapshot, and _current is
                // then dropped rather than edited.
                GetInnerList().Add(row);
                _version++;
                _current = null;
            }
        }

        private void Accept(int[] sequence)
        {
            // Locks on _lockObject, the lock that Add, Insert and Remove take.
            lock (_lockObject)
            {
                var rows = new BcfRow[sequence.Length];
                for (var i = 0; i < sequence.Length; i++)
                {
                    int rowId = sequence[i];
                    // Each id is resolved through the table, so the sequence must list ids of rows
                    // that the table can still find.
                    rows[i] = Table.GetRowFromId(rowId);
                }

                _innerList = rows.ToImmutableList().ToBuilder();
                _version++;
                _current = null;
            }
        }

        private void Accept(ImmutableList<BcfRow> list)
        {
            lock (_lockObject)
            {
                _innerList = list.ToBuilder();
                _version++;
                _current = null;
            }
        }

        internal void Insert([NotNull] BcfRow row, int rowIndex)
        {
            lock (_lockObject)
            {
                GetInnerList().Insert(rowIndex, row);
                _version++;
                _current = null;
            }
        }

        internal int Remove(int rowIndex)
        {
            lock (_lockObject)
            {
                // The builder's RemoveAt throws ArgumentOutOfRangeException for an index outside
                // 0..Count-1.
                GetInnerList().RemoveAt(rowIndex);
                _version++;
                _current = null;

                return rowIndex;
            }
        }

        public int Count => AsList().Count;
        
        /// <summary>
        /// Returns a token for each given row with its current index, highest index first. For rows
        /// [A,B,C,D] and the set {B,D}, the result is (D,3),(B,1). Removing rows in that order
        /// leaves the indices in the remaining tokens correct.
        /// </summary>
        internal RowToken[] OrderedByIndexDesc(IEnumerable<BcfRow> distinctRowsOfThisTable)
        {
            var distinctRowSet = Util.ToHashSet(distinctRowsOfThisTable);

            var rowList = AsList();

            if (distinctRowSet.Count == 1)
            {
                var row = distinctRowSet.First();
                // With a single row, IndexOf gives its position, or -1 if the row is not in the
                // list.
                return new[] { new RowToken(row, rowList.IndexOf(row)) };
            }
            
            var result = new RowToken[distinctRowSet.Count];

            // When the set is as large as the list, it is taken to hold every row, and the list is
            // copied back to front without membership checks.
            if (distinctRowSet.Count == rowList.Count)
            {
                for (int i = rowList.Count - 1; i >= 0; i--)
                {
                    // The slot mirrors the index: with 4 rows, i=3 goes to slot 0 and i=0 goes to
                    // slot 3.
                    result[rowList.Count - i - 1] = new RowToken(rowList[i], i);
                }

                return result;
            }
            
            int j = 0;
            for (int i = rowList.Count - 1; i >= 0; i--)
            {
                var row = rowList[i];
                if (distinctRowSet.Contains(row))
                {
                    result[j] = new RowToken(row, i);
                    j++;
                    // The scan stops once every row in the set is found. If some rows are not in
                    // the list, their trailing slots keep default values.
                    if (j == distinctRowSet.Count) break;
                }
            }

            return result;
        }

        internal IList<BcfRow> AsList()
        {
            // The cast gives the null-coalescing chain a common IList<BcfRow> type.
            return (IList<BcfRow>)_innerList ?? _current ?? Table.EmptyArray;
        }

        [NotNull]
        public BcfReadOnlyArrayList<BcfRow> Immutable
        {
            get
            {
                // The check is repeated inside the lock, so two readers cannot both convert the
                // builder. An empty builder leaves _current null, and the table's EmptyArray is
                // returned instead.
                if (_innerList != null)
                {
                    lock (_lockObject)
                    {
                        if (_innerList != null)
                        {
                            _current = _innerList.Count == 0 ? null : Table.ArrayFromList(_innerList);
                            _innerList = null;
                        }
                    }
                }
                
                return _current ?? Table.EmptyArray;
            }
        }

        private ImmutableList<BcfRow>.Builder GetInnerList()
        {
            return _innerList ?? (_innerList = _current != null ? _current.ToImmutableList().ToBuilder() : ImmutableList<BcfRow>.Empty.ToBuilder());
        }

        [ExcludeFromCodeCoverage]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<BcfRow>)this).GetEnumerator();
        }

        IEnumerator<BcfRow> IEnumerable<BcfRow>.GetEnumerator()
        {
            return Immutable.GetEnumeratorObject(this);
        }

        public BcfListEnumerator<BcfRow> GetEnumerator()
        {
            return Immutable.GetEnumerator(this);
        }
        
        internal BcfListEnumerator<TRow> GetEnumerator<TRow>() where TRow : BcfRow
        {
            // The cast holds only because Table.ArrayFromList and Table.EmptyArray produce
            // RowArrayBox<TRow>.
            return (((RowArrayBox<TRow>)Immutable).Typed).GetEnumerator(this);
        }
        
        internal IEnumerator<TRow> GetEnumeratorObject<TRow>() where TRow : BcfRow
        {
            return (((RowArrayBox<TRow>)Immutable).Typed).GetEnumeratorObject(this);
        }

        int IBcfMutableEnumerable.Version => _version;

        internal void UndoRedoSort(int[] sequence)
        {
            Accept(sequence);
        }

        public void Sort([NotNull] Comparison<BcfRow> comparison)
        {
            if (comparison == null) throw new ArgumentNullException(nameof(comparison));
            SetRowsOrderTransactional(GetInnerList().ToImmutable().Sort(comparison));
        }
        
        public void SetRowOrder([NotNull] ImmutableList<BcfRow> rowsOrdered)
        {
            if (rowsOrdered == null) throw new ArgumentNullException(nameof(rowsOrdered));
            // Equal counts and equal sets are both required, so a list that repeats one row and
            // omits another is rejected. For example, with rows A,B the list A,A has the right
            // count but a different set.
            if (rowsOrdered.Count != Count || !Util.ToHashSet(this.GetInnerList()).SetEquals(rowsOrdered))
            {
                throw new ArgumentException("Specified rows is not a valid set", nameof(rowsOrdered));
            }

            SetRowsOrderTransactional(rowsOrdered);
        }

        [ExcludeFromCodeCoverage]
        private void SetRowsOrderTransactional(ImmutableList<BcfRow> rowsOrdered)
        {
            var oldSequence = GetInnerList();

            // If the new order holds the same row references in the same order, the method returns
            // without opening a transaction.
            if (oldSequence.SequenceEqual(rowsOrdered, ReferenceComparer<BcfRow>.Default))
            {
                return;
            }

            // oldSequence still holds the previous order after Accept, because Accept swaps in a
            // new builder instead of editing the old one. The transaction therefore receives the
            // old and new row-id arrays.
            Table.BeginTransactionForTableSortIfRequired().Execute(() =>
            {
                var transaction = Table.DataSet.CurrentTransaction;
                Accept(rowsOrdered);
                transaction.NotifyTableSort(Table, oldSequence.Select(r => r.RowId).ToArray(), rowsOrdered.Select(r => r.RowId).ToArray());
            });
        }

        [ContractAnnotation("null=>false")]
        public bool Contains(BcfRow row)
        {
            // Membership is judged by owning table and Valid state, not by a list search; a null
            // row gives false.
            return row?.Table == Table && row.RowState == BcfRowState.Valid;
        }
    }
}
