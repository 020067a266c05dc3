/*
 * Records a reordering of a cell's child rows as two full sequences: the order before the change
 * and the order after it. Undo hands the old sequence to the cell and redo hands over the new one.
 * Both go through the same UndoRedoSort call, with the transaction passed on. The cell is resolved
 * by id from the transaction's data set each time.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Design;
    using JetBrains.Annotations;

    /// <summary>
    /// Restores child rows sequence for a cell.
    /// </summary>
    [DebuggerDisplay("ChildRowsSort State = {" + nameof(_state) + "}")]
    public sealed class BcfUndoRedoItemChildRowsSort : IBcfUndoRedoItem
    {
        /// <summary>
        /// Serialized properties of an <see cref="BcfUndoRedoItemChildRowsSort"/>.
        /// </summary>
        public interface IState
        {
            /// <summary>
            /// The cell id of the child relation.
            /// </summary>
            long ChildCellId { get; }

            /// <summary>
            /// The sequence before change.
            /// </summary>
            int[] OldSequence { get; }

            /// <summary>
            /// The sequence after change.
            /// </summary>
            int[] NewSequence { get; }
        }

        /// <summary>
        /// Holds both sequences. The arrays are handed to the cell by reference, not copied.
        /// </summary>
        [NotNull]
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public static BcfUndoRedoItemChildRowsSort FromDeserializedState([NotNull] object state, [NotNull] BcfDataSet dataSet)
        {
            if (state == null)
                throw new ArgumentNullException(nameof(state));
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            var s = state as IState;
            // An object that does not implement IState throws ArgumentException. A null data set
            // has already thrown above.
            if (!(state is IState))
                throw new ArgumentException(Internals.Sr.InvalidStateObject(typeof(IState).FullName, nameof(state)), nameof(state));
            return new BcfUndoRedoItemChildRowsSort(s);
        }

        [ExcludeFromCodeCoverage]
        public BcfUndoRedoItemChildRowsSort([NotNull] IState state)
        {
            _state = state ?? throw new ArgumentNullException(nameof(state));
        }

        public object GetState()
        {
            return _state;
        }

        [NotNull]
        private BcfChildRelationCell GetRelatedRowsCell([NotNull] BcfDataSet dataSet)
        {
            var id = new BcfChildRelationCellId(_state.ChildCellId);
            return id.GetChildRelationCell(dataSet);
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var cell = GetRelatedRowsCell(transaction.DataSet);
            // Undo and redo differ only in which sequence is applied. Example: with old {3,1,2}
            // and new {1,2,3}, undo applies {3,1,2} and redo applies {1,2,3}.
            cell.UndoRedoSort(_state.OldSequence, transaction);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var cell = GetRelatedRowsCell(transaction.DataSet);
            cell.UndoRedoSort(_state.NewSequence, transaction);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        /// <summary>
        /// Returns false. The class implements neither IDataUpdateItem nor IChildRowsChangedItem,
        /// so a sort is not reported through those interfaces.
        /// </summary>
        public bool IsDataUpdate(BcfDataSet dataSet) => false;
    }
}
