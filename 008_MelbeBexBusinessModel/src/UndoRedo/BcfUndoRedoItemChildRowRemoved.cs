/*
 * Records that one row was removed from a cell's child-rows list. The item keeps the cell id, the
 * removed row's id and the position the row held. Undo puts the row back at that position, and
 * redo removes the entry at that same position again. RowIndex must therefore still match the list
 * order each time either runs. Cell and row are resolved by id from the transaction's data set on
 * every call.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Design;
    using JetBrains.Annotations;

    /// <summary>
    /// Item added when an related row is removed for a cell.
    /// </summary>
    [DebuggerDisplay("ChildRowRemoved State = {" + nameof(_state) + "}")]
    public sealed class BcfUndoRedoItemChildRowRemoved : IBcfUndoRedoItem, IChildRowsChangedItem, IDataUpdateItem
    {
        /// <summary>
        /// Serialized properties of an <see cref="BcfUndoRedoItemChildRowRemoved"/>.
        /// </summary>
        public interface IState
        {
            /// <summary>
            /// The cell id of the child relation.
            /// </summary>
            long ChildCellId { get; }

            /// <summary>
            /// The id of the related row.
            /// </summary>
            int RelatedRowId { get; }

            /// <summary>
            /// the index of the row that has been removed.
            /// </summary>
            int RowIndex { get; }
        }

        /// <summary>
        /// The only data of the item. GetState hands back this same instance for serialization.
        /// </summary>
        [NotNull]
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public static BcfUndoRedoItemChildRowRemoved FromDeserializedState([NotNull] object state, [NotNull] BcfDataSet dataSet)
        {
            if (state == null)
                throw new ArgumentNullException(nameof(state));
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            var s = state as IState;
            // An object that does not implement IState throws ArgumentException. Null state or
            // data set throws ArgumentNullException above.
            if (!(state is IState))
                throw new ArgumentException(Internals.Sr.InvalidStateObject(typeof(IState).FullName, nameof(state)), nameof(state));
            return new BcfUndoRedoItemChildRowRemoved(s);
        }

        [ExcludeFromCodeCoverage]
        public BcfUndoRedoItemChildRowRemoved(IState state)
        {
            // A null state throws ArgumentNullException even though the parameter carries no
            // annotation.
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

        [CanBeNull]
        private BcfChildRelationCell TryGetRelatedRowsCell([NotNull] BcfDataSet dataSet)
        {
            var id = new BcfChildRelationCellId(_state.ChildCellId);
            return id.TryGetChildRelationCell(dataSet);
        }

        [NotNull]
        private BcfRow GetRelatedRow([NotNull] BcfDataSet dataSet)
        {
            var id = new BcfChildRelationCellId(_state.ChildCellId);
            // The row is looked up in the child table of the relation decoded from the same cell
            // id. RelatedRowId is an id in that table, not a position.
            var r = id.ChildRelationId.GetChildRelation(dataSet);
            return r.ChildTable.GetRowFromId(_state.RelatedRowId);
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var relatedRowsCell = GetRelatedRowsCell(transaction.DataSet);
            var relatedRow = GetRelatedRow(transaction.DataSet);
            // The resolved row is passed together with RowIndex, so the cell can put it back at
            // the index it had before removal.
            relatedRowsCell.UndoRemove(relatedRow, _state.RowIndex);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var relatedRowsCell = GetRelatedRowsCell(transaction.DataSet);
            // Redo needs no row lookup: the entry at RowIndex is removed again. This relies on the
            // list having the same order it had right after the undo.
            relatedRowsCell.RedoRemove(_state.RowIndex);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        /// <summary>
        /// Returns false for any data set, even though the item reports the kind ChildRowsChanged.
        /// </summary>
        public bool IsDataUpdate(BcfDataSet dataSet) => false;

        BcfChildRelationCell IChildRowsChangedItem.GetCell(BcfDataSet dataSet)
        {
            // May return null when the cell id no longer resolves in the data set.
            return TryGetRelatedRowsCell(dataSet);
        }

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ChildRowsChanged;
    }
}
