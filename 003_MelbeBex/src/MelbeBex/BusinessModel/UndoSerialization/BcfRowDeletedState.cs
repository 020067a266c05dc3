/*
 * Undo state for a deleted row; beyond what BcfRowAddedState keeps, it records the row's position
 * as RowIndex. Every property is serialized directly, and Values is held by reference.
 */
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "D")]
  public sealed class BcfRowDeletedState : BcfUndoRedoItemRowDeleted.IState
  {
    public BcfRowDeletedState(object[] values, short tableIndex, int rowId, int rowIndex)
    {
      Values = values;
      TableIndex = tableIndex;
      RowId = rowId;
      RowIndex = rowIndex;
    }

    [DataMember(Name="R")]
    public int RowId { get; private set; }

    [DataMember(Name = "T")]
    public short TableIndex { get; private set; }

    [DataMember(Name = "I")]
    public int RowIndex { get; private set; }

    [DataMember(Name = "V")]
    public object[] Values { get; private set; }
  }
}
