/*
 * Records a reordering of one table's rows as a serializable state: the table's index and the row
 * sequences before and after the sort. Undo hands the old sequence to that table's rows, and redo
 * hands over the new one. GetState returns the same state object that FromDeserializedState
 * accepts back, so the item can be rebuilt from deserialized state.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    /// <summary>
    /// The serializable undo/redo item of a sort of the rows of a table.
    /// </summary>
    [DebuggerDisplay("TableSort TableIndex = {" + nameof(_state) + "." + nameof(IState.TableIndex) + "}")]
    public sealed class BcfUndoRedoItemTableSort : IBcfUndoRedoItem
    {
        public interface IState
        {
            short TableIndex { get; }

            int[] OldSequence { get; }

            int[] NewSequence { get; }
        }

        [NotNull]
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public static BcfUndoRedoItemTableSort FromDeserializedState([NotNull] object state, [NotNull] BcfDataSet dataSet)
        {
            if (state == null)
                throw new ArgumentNullException(nameof(state));
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            // Null was already rejected above as ArgumentNullException; any other object that is
            // not an IState fails here as ArgumentException.
            if (!(state is IState s))
                throw new ArgumentException(Internals.Sr.InvalidStateObject(typeof(IState).FullName, nameof(state)), nameof(state));
            return new BcfUndoRedoItemTableSort(s);
        }

        public BcfUndoRedoItemTableSort([NotNull] IState state)
        {
            _state = state ?? throw new ArgumentNullException(nameof(state));
        }

        public object GetState()
        {
            return _state;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            // The table is looked up by index in the transaction's data set each time undo runs,
            // so the index must still be valid then.
            transaction.DataSet.Tables[_state.TableIndex].Rows.UndoRedoSort(_state.OldSequence);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            transaction.DataSet.Tables[_state.TableIndex].Rows.UndoRedoSort(_state.NewSequence);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        /// <summary>
        /// A sort only reorders rows, so this item is never reported as a data update for any data
        /// set.
        /// </summary>
        public bool IsDataUpdate(BcfDataSet dataSet) => false;
    }
}
