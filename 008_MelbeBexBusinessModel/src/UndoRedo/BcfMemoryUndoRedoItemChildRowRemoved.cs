/*
 * Records in memory the removal of a child row from a relation cell. It keeps the cell, the
 * removed row and the position the row had, so both directions can be replayed on that cell. It
 * reports itself as a child-rows change and not as a data update.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoChildRowRemoved RelationCell = {_cell} ChildRow = {_childRow} RowIndex = {_rowIndex}")]
    public sealed class BcfMemoryUndoRedoItemChildRowRemoved : IBcfUndoRedoItem, IChildRowsChangedItem, IDataUpdateItem
    {
        private readonly BcfChildRelationCell _cell;
        private readonly BcfRow _childRow;
        private readonly int _rowIndex;

        internal BcfMemoryUndoRedoItemChildRowRemoved([NotNull] BcfChildRelationCell cell, [NotNull] BcfRow childRow, int rowIndex)
        {
            _cell = cell;
            _childRow = childRow;
            _rowIndex = rowIndex;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _cell.UndoRemove(_childRow, _rowIndex);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            // Redo passes only the index. For example, removing the third child stores 2: undo
            // reinserts the row at 2 and redo removes whatever sits at 2. That is this row only
            // once the matching undo has run and the list is back in that state.
            _cell.RedoRemove(_rowIndex);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet) => false;

        BcfChildRelationCell IChildRowsChangedItem.GetCell(BcfDataSet dataSet) => _cell;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ChildRowsChanged;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // Memory items hold object references and have no serializable state.
            throw new NotSupportedException();
        }
    }
}
