/*
 * Records that one row was added to a cell's child-rows list, so the change can be serialized and
 * replayed. The item keeps only the cell id and the added row's id. On undo the cell reverses the
 * add. On redo the row is found again by id in the child table of the cell's relation and added
 * back. Cell and row are looked up again in the transaction's data set on every call, so the item
 * holds no live objects.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Design;
    using JetBrains.Annotations;

    /// <summary>
    /// Item added when an related row is added for a cell.
    /// </summary>
    [DebuggerDisplay("ChildRowAdded - CellId = {" + nameof(_state) + "." + nameof(IState.ChildCellId) + "}; ChildRowId = {" + nameof(_state) + "." + nameof(IState.RelatedRowId) + "}")]
    public sealed class BcfUndoRedoItemChildRowAdded : IBcfUndoRedoItem, IChildRowsChangedItem, IDataUpdateItem
    {
        /// <summary>
        /// Serialized properties of an <see cref="BcfUndoRedoItemChildRowAdded"/>.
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
        }

        /// <summary>
        /// The only data of the item. GetState returns this same object for serialization, and
        /// FromDeserializedState wraps a deserialized one.
        /// </summary>
        [NotNull]
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public static BcfUndoRedoItemChildRowAdded FromDeserializedState([NotNull] object state, [NotNull] BcfDataSet dataSet)
        {
            if (state == null)
                throw new ArgumentNullException(nameof(state));
            if (dataSet == null)
                throw new ArgumentNullException(nameof(dataSet));
            // An object that does not implement IState throws ArgumentException here. A null state
            // or data set has already thrown ArgumentNullException above.
            var s = state as IState;
            if (!(state is IState))
                throw new ArgumentException(Internals.Sr.InvalidStateObject(typeof(IState).FullName, nameof(state)), nameof(state));
            return new BcfUndoRedoItemChildRowAdded(s);
        }

        [ExcludeFromCodeCoverage]
        public BcfUndoRedoItemChildRowAdded([NotNull] IState state)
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
            // Decodes the packed long into a child relation cell id. Unlike TryGetRelatedRowsCell,
            // which may return null, this path is annotated to always return a cell.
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
            // The row lives in the child table of the relation, not in the cell's own table, so
            // the relation is resolved first from the same cell id.
            var r = id.ChildRelationId.GetChildRelation(dataSet);
            return r.ChildTable.GetRowFromId(_state.RelatedRowId);
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var relatedRowsCell = GetRelatedRowsCell(transaction.DataSet);
            // Only the cell is resolved here. UndoAdd takes no row, so the stored row id is not
            // used on undo.
            relatedRowsCell.UndoAdd();
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var relatedRowsCell = GetRelatedRowsCell(transaction.DataSet);
            var relatedRow = GetRelatedRow(transaction.DataSet);
            relatedRowsCell.RedoAdd(relatedRow);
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
            // Uses the Try lookup, so a cell id that no longer resolves yields null.
            return TryGetRelatedRowsCell(dataSet);
        }

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ChildRowsChanged;
    }
}
