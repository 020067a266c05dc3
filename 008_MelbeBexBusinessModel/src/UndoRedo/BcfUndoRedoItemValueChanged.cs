/*
 * Records a single cell value change as old and new value objects, and replays it by writing one
 * of them back into the cell. When restoring from serialized state, the cell's column decides the
 * item type. A column with a surrogate converter gets a BcfUndoRedoItemValueChanged2 instead,
 * which builds its values from surrogates. The internal static Replace and Discard helpers work
 * from a cell id alone, without an item instance.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    /// <summary>
    /// Restores value of a cell at undo or redo.
    /// </summary>
    [DebuggerDisplay("ValueChanged State = {" + nameof(_state) + "}")]
    public sealed class BcfUndoRedoItemValueChanged : IBcfUndoRedoItemValueChanged, ICellUpdateItem
    {
        /// <summary>
        /// Serialized properties of an <see cref="BcfUndoRedoItemValueChanged"/>.
        /// </summary>
        public interface IState
        {
            /// <summary>
            /// The cell id of the changed cell.
            /// </summary>
            long CellId { get; }

            /// <summary>
            /// The value before change.
            /// </summary>
            object OldValue { get; }

            /// <summary>
            /// The value after change.
            /// </summary>
            object NewValue { get; }
        }

        /// <summary>
        /// Serialized properties of a value change with a typed (or surrogate) value.
        /// </summary>
        public interface IState<out T>
        {
            /// <summary>
            /// Same shape as IState but with typed values. The covariant T lets a state of a
            /// derived value type be used where a base type is expected.
            /// </summary>
            long CellId { get; }

            T OldValue { get; }

            T NewValue { get; }
        }

        [ExcludeFromCodeCoverage]
        public static IBcfUndoRedoItem FromDeserializedState([NotNull] object state, BcfDataSet dataSet)
        {
            // A null state also fails this cast, so it throws ArgumentException rather than
            // ArgumentNullException. The state is checked before the data set.
            var s = state as IState;
            if (s == null)
                throw new ArgumentException(Internals.Sr.InvalidStateObject(typeof(IState).FullName, nameof(state)), nameof(state));
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            var id = new BcfCellId(s.CellId);
            var c = id.ColumnId.GetColumn(dataSet);
            // The column comes from the column id packed in the cell id. Example: a column with
            // HasSurrogateConverter set yields a BcfUndoRedoItemValueChanged2 over the same state.
            if (c.HasSurrogateConverter)
                return BcfUndoRedoItemValueChanged2.FromDeserializedState(s);
            return new BcfUndoRedoItemValueChanged(s);
        }

        /// <summary>
        /// Holds the cell id and both values; GetState returns this same object.
        /// </summary>
        [NotNull]
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public BcfUndoRedoItemValueChanged([NotNull] IState state)
        {
            _state = state ?? throw new ArgumentNullException(nameof(state));
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            Replace(_state.CellId, _state.OldValue, transaction);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            Replace(_state.CellId, _state.NewValue, transaction);
        }

        private static BcfCell GetCell(BcfDataSet dataSet, long cellId)
        {
            var id = new BcfCellId(cellId);
            return id.GetCell(dataSet);
        }

        internal static T Replace<T>(long cellId, T value, BcfTransaction transaction)
        {
            // Boxes the value, delegates to the object overload and casts the result back. The
            // returned object must therefore be a T, or the cast throws.
            return (T)Replace(cellId, (object)value, transaction);
        }

        internal static object Replace(long cellId, object value, BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var cell = GetCell(transaction.DataSet, cellId);
            // Returns whatever the cell's UndoRedoSetValueObject returns; Undo and Redo ignore it.
            return cell.UndoRedoSetValueObject(value, transaction);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        /// <summary>
        /// Releases the value that is no longer in use: the new value when the change was undone,
        /// otherwise the old value.
        /// </summary>
        internal static void Discard<T>([NotNull] BcfDataSet dataSet, long cellId, bool undone, bool newValueInitialized, bool oldValueInitialized, T newValue, T oldValue)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            var column = new BcfCellId(cellId).ColumnId.GetColumn(dataSet);
            // Checks the flag of the value being released. Example: with undone true,
            // newValueInitialized is checked. BcfUndoRedoItemValueChanged2.Discard then releases
            // newValue, but only if the column has a discard action and the value is non-null.
            if (undone ? newValueInitialized : oldValueInitialized)
                BcfUndoRedoItemValueChanged2.Discard(undone, true, newValue, oldValue, column);
        }

        public bool ShouldSerialize => true;

        public bool IsDataUpdate(BcfDataSet dataSet)
        {
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            // Whether the change counts as a data update depends only on the column's
            // ShouldPersist.
            return new BcfCellId(_state.CellId).ColumnId.GetColumn(dataSet).ShouldPersist;
        }

        public object GetState()
        {
            return _state;
        }

        /// <summary>
        /// Converts the stored long to a BcfCellId through an explicit conversion.
        /// </summary>
        public BcfCellId CellId => (BcfCellId)_state.CellId;

        BcfCell ICellUpdateItem.GetCell(BcfDataSet dataSet)
        {
            // May return null when the cell id no longer resolves.
            return CellId.TryGetCell(dataSet);
        }

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ValueChanged;
    }
}
