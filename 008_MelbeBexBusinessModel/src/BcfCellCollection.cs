/*
 * Holds a row's cells, one per table column, with the cell for column i stored at position i.
 * Lookups by column name or column object find the column's Index and read that slot. The indexers
 * validate their argument against the owning table first. TryGetCell returns null or false for
 * names the table doesn't resolve, and GetUnchecked reads the slot with no check. Every row of a
 * table with no columns shares one empty collection cached on that table.
 */
using System.Diagnostics;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel {

    [DebuggerDisplay("Count = {Count}")]
    public sealed class BcfCellCollection : BcfReadOnlyArrayList<BcfCell> {

        [NotNull]
        private readonly BcfTable _table;

        internal static BcfCellCollection FromRow (BcfRow owningRow) {

            if (owningRow.Table.Columns.Count == 0) {
                // The first columnless row creates the empty collection and stores it on the
                // table, and later rows reuse that same instance.
                return owningRow.Table.EmptyCellCollection ?? (owningRow.Table.EmptyCellCollection = new BcfCellCollection(owningRow.Table));
            }

            return new BcfCellCollection(owningRow);
        }

        private BcfCellCollection (BcfTable table)
            : base(Internals.EmptyArray<BcfCell>.Value) {
            this._table = table;
        }

        private BcfCellCollection ([NotNull] BcfRow owningRow)
            : base(BcfCellCollection.CreateArray(owningRow)) {
            this._table = owningRow.Table;
        }

        private static BcfCell[] CreateArray (BcfRow owningRow) {
            BcfColumnCollection columns = owningRow.Table.Columns;
            // Cells are built in column order, so array slot i always matches columns[i].Index
            // lookups elsewhere in this class.
            BcfCell[] array = new BcfCell[columns.Count];
            for (var i = 0; i < columns.Count; i++) {
                BcfColumn column = columns[i];
                array[i] = column.CreateCell(owningRow);
            }
            return array;
        }

        [NotNull]
        public BcfCell this [[NotNull] string columnName] {
            [DebuggerStepThrough]
            get { return this[this._table.ValidateColumnNameArgument(columnName).Index]; }
        }

        [ContractAnnotation("null=>null; notnull=>canbenull")]
        public BcfCell TryGetCell (string columnName) {

            BcfColumn column = this._table.Columns.TryGetColumn(columnName);

            if (column == null) {
                return null;
            }

            // The column was resolved through this table's own columns, so its Index can be used
            // without validating it again.
            return GetUnchecked(column);
        }

        [ContractAnnotation("columnName:null => false,cell:null;false <= cell:null;true <= cell:notnull", true)]
        public bool TryGetCell (string columnName, out BcfCell cell) {

            BcfColumn column;

            if (!this._table.Columns.TryGetColumn(columnName, out column)) {
                cell = null;
                return false;
            }

            cell = GetUnchecked(column);
            return true;
        }

        [NotNull]
        public BcfCell this [[NotNull] BcfColumn column] {
            [DebuggerStepThrough]
            get {
                this._table.ValidateColumnArgument(column);
                return this[column.Index];
            }
        }

        internal BcfCell<T> GetUnchecked <T> (BcfColumn<T> column) {
            // The cast assumes the cell that column created at this index is a BcfCell<T>.
            return (BcfCell<T>)this[column.Index];
        }

        internal BcfCell GetUnchecked (BcfColumn column) {
            return this[column.Index];
        }
    }
}
