/*
 * Records in memory a deleted row and the index it had, so undo reinserts the same row object
 * there and redo deletes it again. It counts as a data update only when the row's table is
 * persisted.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoRowDeleted Row = {_row} RowIndex = {_rowIndex}")]
    public sealed class BcfMemoryUndoRedoItemRowDeleted : IBcfUndoRedoItem, IRowDeletedItem, IDataUpdateItem
    {
        private readonly BcfRow _row;
        /// <summary>
        /// For a row that was third in the table this holds 2. Undo and redo both pass it on, so
        /// the table must be back in its order from around the delete when either of them runs.
        /// </summary>
        private readonly int _rowIndex;

        internal BcfMemoryUndoRedoItemRowDeleted([NotNull] BcfRow row, int rowIndex)
        {
            _row = row;
            _rowIndex = rowIndex;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _row.UndoDelete(_rowIndex, transaction, true);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _row.RedoDelete(_rowIndex, transaction);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
            // A delete that was not undone leaves a row outside the table.
            if (!undone)
                _row.Discard(false);
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet) => _row.Table.ShouldPersist;

        BcfRow IRowDeletedItem.GetRow() => _row;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.RowDeleted;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // Memory items hold object references and have no serializable state.
            throw new NotSupportedException();
        }
    }
}
