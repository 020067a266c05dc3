/*
 * Replays a value change for a cell whose column has a surrogate converter. After construction
 * with live values, undo and redo just write the cached old or new object back. When rebuilt from
 * serialized state, those objects are not known yet. The first undo or redo then converts the
 * stored surrogate through the cell and keeps both objects it returns, and later calls reuse them.
 * On discard, the object no longer in use is handed to the column's discard action.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    /// <summary>
    /// Restores value of a cell with converter at undo or redo.
    /// </summary>
    [DebuggerDisplay("ValueChanged Surrogate State = {" + nameof(_state) + "}")]
    public sealed class BcfUndoRedoItemValueChanged2 : IBcfUndoRedoItemValueChanged, ICellUpdateItem
    {
        [NotNull]
        private readonly BcfUndoRedoItemValueChanged.IState _state;

        /// <summary>
        /// Cached value objects, valid only once _valuesInitialized is true. Null is allowed and is
        /// skipped when discarding.
        /// </summary>
        [CanBeNull]
        private object _oldValue;

        [CanBeNull]
        private object _newValue;

        /// <summary>
        /// False only for an item rebuilt from serialized state that has not yet been undone or
        /// redone.
        /// </summary>
        private bool _valuesInitialized;

        internal static BcfUndoRedoItemValueChanged2 FromDeserializedState([NotNull] BcfUndoRedoItemValueChanged.IState state)
        {
            return new BcfUndoRedoItemValueChanged2(state);
        }

        /// <summary>
        /// Does not null-check the state. The public constructor and FromDeserializedState both go
        /// through here.
        /// </summary>
        private BcfUndoRedoItemValueChanged2([NotNull] BcfUndoRedoItemValueChanged.IState state)
        {
            _state = state;
        }

        public BcfUndoRedoItemValueChanged2([NotNull] BcfUndoRedoItemValueChanged.IState state, [CanBeNull] object oldValue, [CanBeNull] object newValue)
            : this(state)
        {
            _oldValue = oldValue;
            _newValue = newValue;
            _valuesInitialized = true;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var id = new BcfCellId(_state.CellId);
            var cell = id.GetCell(transaction.DataSet);
            // Example: a freshly deserialized item being undone converts OldValue from its
            // surrogate. It keeps the returned object as _oldValue and the out value as _newValue,
            // and a second undo takes the cached branch.
            if (_valuesInitialized)
                cell.UndoRedoSetValueObject(_oldValue, transaction);
            else
                _oldValue = cell.UndoRedoSetValueFromSurrogate(_state.OldValue, transaction, out _newValue);
            _valuesInitialized = true;
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var id = new BcfCellId(_state.CellId);
            var cell = id.GetCell(transaction.DataSet);
            if (_valuesInitialized)
                cell.UndoRedoSetValueObject(_newValue, transaction);
            else
                _newValue = cell.UndoRedoSetValueFromSurrogate(_state.NewValue, transaction, out _oldValue);
            _valuesInitialized = true;
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
            // Passes the initialized flag, so nothing is discarded while the values were never
            // built.
            Discard(dataSet, CellId, undone, _valuesInitialized, _newValue, _oldValue);
        }

        private static void Discard([NotNull] BcfDataSet dataSet, long cellId, bool undone, bool valuesInitialized, object newValue, object oldValue)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            var id = new BcfCellId(cellId);
            var c = id.ColumnId.GetColumn(dataSet);
            Discard(undone, valuesInitialized, newValue, oldValue, c);
        }

        [ExcludeFromCodeCoverage]
        internal static void Discard(bool undone, bool valuesInitialized, object newValue, object oldValue, BcfColumn column)
        {
            // Releases the new value after an undo and the old value otherwise, and only when the
            // column defines a discard action.
            if (valuesInitialized && column.HasDiscardAction)
                CleanupIfNotNull(undone ? newValue : oldValue, column);
        }

        private static void CleanupIfNotNull(object value, BcfColumn column)
        {
            // Null values are skipped rather than passed to the column.
            if (value != null)
                column.DiscardValueObject(value);
        }

        public bool ShouldSerialize => true;

        [ExcludeFromCodeCoverage]
        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            return new BcfCellId(_state.CellId).ColumnId.GetColumn(dataSet).ShouldPersist;
        }

        public object GetState()
        {
            return _state;
        }

        public BcfCellId CellId => (BcfCellId)_state.CellId;

        BcfCell ICellUpdateItem.GetCell(BcfDataSet dataSet)
        {
            return CellId.TryGetCell(dataSet);
        }

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ValueChanged;
    }
}
