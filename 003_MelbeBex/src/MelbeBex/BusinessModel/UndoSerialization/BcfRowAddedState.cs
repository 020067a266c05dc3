/*
 * Undo state for an added row: its values, its table's index and its row id, each serialized as
 * its own member; the values array is kept by reference as passed.
 */
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "A")]
  public sealed class BcfRowAddedState : BcfUndoRedoItemRowAdded.IState
  {
    public BcfRowAddedState(object[] values, short tableIndex, int rowId)
    {
      Values = values;
      TableIndex = tableIndex;
      RowId = rowId;
    }

    [DataMember(Name="R")]
    public int RowId { get; private set; }

    [DataMember(Name = "T")]
    public short TableIndex { get; private set; }

    [DataMember(Name = "V")]
    public object[] Values { get; private set; }
  }
}
