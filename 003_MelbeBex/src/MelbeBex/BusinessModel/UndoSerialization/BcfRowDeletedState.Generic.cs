/*
 * Holds the serializable record of one deleted row. Besides the row's values, table index and id,
 * it keeps RowIndex, the row's position, which the added-row record does not store.
 */
using System.Runtime.Serialization;

using MelbeBex.BusinessModel.UndoRedo;
// ReSharper disable CheckNamespace

namespace MelbeBex.BusinessModel.UndoSerialization
{
    /// <summary>
    /// As with the added-row state, {0} becomes the generic argument's contract name, here prefixed
    /// with D, so each row type serializes under a separate name.
    /// </summary>
    [DataContract(Namespace = "http://schema.vendor.example/2016/03/Bcf/Undo", Name = "D{0}")] // {0}: type parameter name
    public sealed class BcfRowDeletedState<TRowUndoData> : BcfUndoRedoItemRowDeleted.IState<TRowUndoData>
        where TRowUndoData : new()
    {
        public BcfRowDeletedState(TRowUndoData rowData, short tableIndex, int rowId, int rowIndex)
            => (RowData, TableIndex, RowId, RowIndex) = (rowData, tableIndex, rowId, rowIndex);

        [DataMember(Name = "V")]
        public TRowUndoData RowData { get; private set; }

        [DataMember(Name = "R")]
        public int RowId { get; private set; }

        [DataMember(Name = "I")]
        public int RowIndex { get; private set; }

        [DataMember(Name = "T")]
        public short TableIndex { get; private set; }
    }
}
