/*
 * Records in memory that a child row was added to a relation cell, so the change can be undone and
 * redone by direct calls on that cell. The item keeps references to the cell and the row, not ids.
 * It reports itself as a child-rows change and never as a data update.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoChildRowAdded RelationCell = {_cell} ChildRow = {_childRow}")]
    public sealed class BcfMemoryUndoRedoItemChildRowAdded : IBcfUndoRedoItem, IChildRowsChangedItem, IDataUpdateItem
    {
        private readonly BcfChildRelationCell _cell;
        private readonly BcfRow _childRow;

        internal BcfMemoryUndoRedoItemChildRowAdded([NotNull] BcfChildRelationCell cell, [NotNull] BcfRow childRow)
        {
            _cell = cell;
            _childRow = childRow;
        }

        /// <summary>
        /// Undo gives the cell no row, so it is correct only while this item's row is still the
        /// last one the cell added; later additions must be undone first.
        /// </summary>
        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            // The cell takes back the row it added last.
            _cell.UndoAdd();
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _cell.RedoAdd(_childRow);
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
