/*
 * Records in memory that a row was added to its table, keeping the row object itself. Undo takes
 * that row out again and redo puts the same object back. Whether it counts as a data update
 * follows the table's ShouldPersist, so additions to tables that are not persisted are not
 * reported as updates.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoRowAdded Row = {_row}")]
    public sealed class BcfMemoryUndoRedoItemRowAdded : IBcfUndoRedoItem, IRowAddedItem, IDataUpdateItem
    {
        private readonly BcfRow _row;

        internal BcfMemoryUndoRedoItemRowAdded([NotNull] BcfRow row)
        {
            _row = row;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _row.UndoAdd(transaction);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _row.RedoAdd(transaction, true);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
            // Only an undone add holds a row that is no longer in the table.
            if (undone)
                _row.Discard(false);
        }

        public bool ShouldSerialize => true;

        /// <summary>
        /// This is read from the row's table each time it is asked, so changing ShouldPersist later
        /// also changes the answer for items already recorded.
        /// </summary>
        public bool IsDataUpdate(BcfDataSet dataSet) => _row.Table.ShouldPersist;

        BcfRow IRowAddedItem.GetRow() => _row;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.RowAdded;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // Memory items hold object references and have no serializable state.
            throw new NotSupportedException();
        }
    }
}
