/*
 * Records a change of the parent row a cell points to, keeping the cell id and the ids of the old
 * and new parent rows. Undo sets the cell back to the old row and redo sets it to the new one.
 * Either id may be RowId.UninitializedValue, which means there is no row; it becomes null and is
 * passed on that way. Rows are found in the parent table of the relation decoded from the cell id,
 * resolved from the transaction's data set on each call.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using Design;
    using Internals;
    using JetBrains.Annotations;

    /// <summary>
    /// Restores related row of a cell.
    /// </summary>
    [DebuggerDisplay("ParentRowSet State = {" + nameof(_state) + "}")]
    public sealed class BcfUndoRedoItemParentRowSet : IBcfUndoRedoItem, IParentRowSetItem, IDataUpdateItem
    {
        /// <summary>
        /// Serialized properties of an <see cref="BcfUndoRedoItemParentRowSet"/>.
        /// </summary>
        public interface IState
        {
            /// <summary>
            /// The cell id of the parent relation.
            /// </summary>
            long ParentCellId { get; }

            /// <summary>
            /// The id of the old related row.
            /// </summary>
            int OldRowId { get; }

            /// <summary>
            /// The id of the new related row.
            /// </summary>
            int NewRowId { get; }
        }

        /// <summary>
        /// The only data of the item, returned unchanged by GetState.
        /// </summary>
        [NotNull]
        private readonly IState _state;

        [ExcludeFromCodeCoverage]
        public static BcfUndoRedoItemParentRowSet FromDeserializedState([NotNull] object state, [NotNull] BcfDataSet dataSet)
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
            return new BcfUndoRedoItemParentRowSet(s);
        }

        [ExcludeFromCodeCoverage]
        public BcfUndoRedoItemParentRowSet([NotNull] IState state)
        {
            _state = state ?? throw new ArgumentNullException(nameof(state));
        }

        public object GetState()
        {
            return _state;
        }

        [NotNull]
        private BcfParentRelationCell GetRelatedRowCell([NotNull] BcfDataSet dataSet)
        {
            var id = new BcfParentRelationCellId(_state.ParentCellId);
            return id.GetParentRelationCell(dataSet);
        }

        [CanBeNull]
        private BcfRow GetNewRelatedRow([NotNull] BcfDataSet dataSet)
        {
            // Example: OldRowId uninitialized and NewRowId 7 means the cell had no row before.
            // Redo looks up row 7 in the parent table, and undo passes null.
            if (_state.NewRowId == RowId.UninitializedValue)
                return null;
            var parentTable = GetParentTable(dataSet);
            return parentTable.GetRowFromId(_state.NewRowId);
        }

        [CanBeNull]
        private BcfRow GetOldRelatedRow([NotNull] BcfDataSet dataSet)
        {
            if (_state.OldRowId == RowId.UninitializedValue)
                return null;
            var parentTable = GetParentTable(dataSet);
            return parentTable.GetRowFromId(_state.OldRowId);
        }

        private BcfTable GetParentTable(BcfDataSet dataSet)
        {
            // The parent table belongs to the relation, so it is reached through the relation id
            // packed in the same cell id rather than through the cell.
            var id = new BcfParentRelationCellId(_state.ParentCellId);
            var pr = id.ParentRelationId.GetParentRelation(dataSet);
            return pr.ParentTable;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var relatedRowCell = GetRelatedRowCell(transaction.DataSet);
            var oldRelatedRow = GetOldRelatedRow(transaction.DataSet);
            // oldRelatedRow is null when OldRowId was uninitialized, and it is passed to the cell
            // as is.
            relatedRowCell.UndoSetRelatedRow(oldRelatedRow, transaction);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            if (transaction == null)
                throw new ArgumentNullException(nameof(transaction));
            var relatedRowCell = GetRelatedRowCell(transaction.DataSet);
            var newRelatedRow = GetNewRelatedRow(transaction.DataSet);
            relatedRowCell.RedoSetRelatedRow(newRelatedRow, transaction);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => true;

        /// <summary>
        /// Returns false for any data set, even though the item reports the kind ParentRowSet.
        /// </summary>
        public bool IsDataUpdate(BcfDataSet dataSet) => false;

        BcfParentRelationCell IParentRowSetItem.GetCell(BcfDataSet dataSet)
        {
            var id = new BcfParentRelationCellId(_state.ParentCellId);
            // Uses the Try lookup, so this may return null when the cell id no longer resolves.
            return id.TryGetParentRelationCell(dataSet);
        }

        DataUpdateKind IDataUpdateItem.Kind => DataUpdateKind.ParentRowSet;
    }
}
