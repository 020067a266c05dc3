/*
 * Records in memory a change of the parent row that a relation cell points to, holding the cell
 * and the parent before and after. Undo and redo each hand the cell one of those rows along with
 * the transaction, so each direction sets the other side's value again. It is reported as a
 * parent-row change and not as a data update.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoParentRowSet RelationCell = {_cell} OldRow = {_oldRow} NewRow = {_newRow}")]
    public sealed class BcfMemoryUndoRedoItemParentRowSet : IBcfUndoRedoItem, IParentRowSetItem, IDataUpdateItem
    {
        private readonly BcfParentRelationCell _cell;
        private readonly BcfRow _oldRow;
        private readonly BcfRow _newRow;

        /// <summary>
        /// Either row may be null, for a cell that had no parent before or has none after. The null
        /// is passed on to the cell as it is.
        /// </summary>
        internal BcfMemoryUndoRedoItemParentRowSet([NotNull] BcfParentRelationCell cell, [CanBeNull] BcfRow oldRow, [CanBeNull] BcfRow newRow)
        {
            _cell = cell;
            _oldRow = oldRow;
            _newRow = newRow;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _cell.UndoSetRelatedRow(_oldRow, transaction);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _cell.RedoSetRelatedRow(_newRow, transaction);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet) => false;

        BcfParentRelationCell IParentRowSetItem.GetCell(BcfDataSet dataSet) => _cell;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ParentRowSet;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // Memory items hold object references and have no serializable state.
            throw new NotSupportedException();
        }
    }
}
