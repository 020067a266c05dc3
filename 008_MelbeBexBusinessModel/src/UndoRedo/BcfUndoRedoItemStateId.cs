/*
 * Records a change of the data set's current state id as an old and a new Guid. Undo writes the
 * old id back to CurrentDataStateId and redo writes the new one. Nothing else in the data set is
 * touched.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    /// <summary>
    /// Restores state id at undo or redo.
    /// </summary>
    [DebuggerDisplay("StateId Old = {" + nameof(_state) + "." + nameof(IState.OldId) + "} New = {" + nameof(_state) + "." + nameof(IState.NewId) + "}")]
    public sealed class BcfUndoRedoItemStateId : IBcfUndoRedoItem
    {
        /// <summary>
        /// Serialized properties of an <see cref="BcfUndoRedoItemStateId"/>.
        /// </summary>
        public interface IState
        {
            /// <summary>
            /// State before.
            /// </summary>
            Guid OldId { get; }

            /// <summary>
            /// State after.
            /// </summary>
            Guid NewId { get; }
        }

        /// <summary>
        /// The only data of the item, returned as is by GetState.
        /// </summary>
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public static BcfUndoRedoItemStateId FromDeserializedState([NotNull] object state, BcfDataSet dataSet)
        {
            // Only the state is checked here. The data set is not needed to rebuild this item and
            // is not null-checked.
            if (state == null)
                throw new ArgumentNullException(nameof(state));
            var s = state as IState;
            if (!(state is IState))
                throw new ArgumentException(Internals.Sr.InvalidStateObject(typeof(IState).FullName, nameof(state)), nameof(state));
            return new BcfUndoRedoItemStateId(s);
        }

        [ExcludeFromCodeCoverage]
        public BcfUndoRedoItemStateId([NotNull] IState state)
        {
            _state = state ?? throw new ArgumentNullException(nameof(state));
        }

        public object GetState()
        {
            return _state;
        }

        /// <summary>
        /// Exposes the stored ids directly; Undo and Redo read them through these properties.
        /// </summary>
        public Guid OldStateId => _state.OldId;

        public Guid NewStateId => _state.NewId;

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            // Assigns rather than compares, so undo sets the id to OldStateId whatever the current
            // id is.
            transaction.DataSet.CurrentDataStateId = OldStateId;
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            transaction.DataSet.CurrentDataStateId = NewStateId;
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        /// <summary>
        /// Returns false, so a state-id change alone is not counted as a data update.
        /// </summary>
        public bool IsDataUpdate(BcfDataSet dataSet) => false;
    }
}
