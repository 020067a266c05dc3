/*
 * Undo state for a parent cell's related row changing from one id to another. The three values are
 * serialized only as the packed Data array, which is public here, unlike in the child-row states.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "RS")]
  public sealed class BcfParentRowSetState : BcfUndoRedoItemParentRowSet.IState
  {
    public BcfParentRowSetState(long parentCellId, int oldRowId, int newRowId)
    {
      ParentCellId = parentCellId;
      OldRowId = oldRowId;
      NewRowId = newRowId;
    }

    [IgnoreDataMember]
    public int OldRowId { get; private set; }

    [IgnoreDataMember]
    public int NewRowId { get; private set; }

    [IgnoreDataMember]
    public long ParentCellId { get; private set; }

    /// <summary>
    /// Sixteen bytes: ParentCellId at 0–7, OldRowId at 8–11 and NewRowId at 12–15, in machine byte
    /// order. Each get builds a new array, so edits to a returned array don't reach the properties;
    /// assigning an array re-reads all three.
    /// </summary>
    [DataMember(Name = "D")] 
    public byte[] Data
    {
      get {
        var data = new byte[16];
        var bytes = BitConverter.GetBytes (ParentCellId);
        for (int j = 0; j < 8; j++) {
          data[j] = bytes[j];
        }

        bytes = BitConverter.GetBytes (OldRowId);
        for (int j = 0; j < 4; j++) {
          data[j+8] = bytes[j];
        }

        bytes = BitConverter.GetBytes (NewRowId);
        for (int j = 0; j < 4; j++) {
          data[j + 12] = bytes[j];
        }

        return data;
      }
      set{
        ParentCellId = BitConverter.ToInt64 (value, 0);
        OldRowId = BitConverter.ToInt32 (value, 8);
        NewRowId = BitConverter.ToInt32 (value, 12);
      }
    }
  }
}
