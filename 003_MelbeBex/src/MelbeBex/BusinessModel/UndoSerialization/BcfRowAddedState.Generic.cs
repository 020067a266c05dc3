/*
 * Holds the serializable record of one added row for undo and redo: its values, table index and
 * row id. The constructor sets all three, and the private setters let the serializer restore them.
 */
using System.Runtime.Serialization;

using MelbeBex.BusinessModel.UndoRedo;
// ReSharper disable CheckNamespace

namespace MelbeBex.BusinessModel.UndoSerialization
{
    /// <summary>
    /// The serializer replaces {0} with the generic argument's contract name, so each row data type
    /// gets its own contract name starting with A.
    /// </summary>
    [DataContract(Namespace = "http://schema.vendor.example/2016/03/Bcf/Undo", Name = "A{0}")] // {0}: type parameter name
    public sealed class BcfRowAddedState<TRowUndoData> : BcfUndoRedoItemRowAdded.IState<TRowUndoData>
        where TRowUndoData : new()
    {
        public BcfRowAddedState(TRowUndoData rowData, short tableIndex, int rowId)
            => (RowData, TableIndex, RowId) = (rowData, tableIndex, rowId);

        [DataMember(Name = "R")]
        public int RowId { get; private set; }

        [DataMember(Name = "T")]
        public short TableIndex { get; private set; }

        [DataMember(Name = "V")]
        public TRowUndoData RowData { get; private set; }
    }
}
