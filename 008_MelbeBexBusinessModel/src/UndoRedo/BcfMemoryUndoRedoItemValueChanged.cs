using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    [DebuggerDisplay("MemoryUndoValueChanged Cell = {_cell} OldValue = {_oldValue} NewValue = {_newValue}")]
    public sealed class BcfMemoryUndoRedoItemValueChanged<T> : IBcfUndoRedoItemValueChanged, ICellUpdateItem, IDataUpdateItem
    {
        private readonly BcfCell<T> _cell;
        private readonly T _oldValue;
        private readonly T _newValue;

        internal BcfMemoryUndoRedoItemValueChanged([NotNull] CellValueToken<T> cvt, T oldValue)
        {
            _cell = cvt.Cell;
            _oldValue = oldValue;
            _newValue = cvt.ProposedValue;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            _cell.UndoRedoSetValue(_oldValue, transaction, false);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            _cell.UndoRedoSetValue(_newValue, transaction, false);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
            // The value that is no longer in use is released: the new value if the change was undone.
            BcfUndoRedoItemValueChanged2.Discard(undone, true, _newValue, _oldValue, _cell.Column);
        }

        // A change of a column that is not kept in undo is split off the undo entry at commit; a
        // data set that serializes undo makes memory items only for such columns.
        public bool ShouldSerialize => _cell.Column.IncludeInUndo;

        public bool IsDataUpdate(BcfDataSet dataSet) => _cell.Column.ShouldPersist;

        public BcfCellId CellId => _cell.CellId;

        BcfCell ICellUpdateItem.GetCell(BcfDataSet dataSet) => _cell;

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ValueChanged;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // Memory items hold object references and have no serializable state.
            throw new NotSupportedException();
        }
    }
}
