/*
 * Undo state for a removed child row: child cell id, related row id and the row's index, which
 * travel together as one packed Data array, the only serialized member.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "RR")]
  public sealed class BcfChildRowRemovedState : BcfUndoRedoItemChildRowRemoved.IState
  {
    public BcfChildRowRemovedState(long childCellId, int relatedRowId, int rowIndex) {
      ChildCellId = childCellId;
      RelatedRowId = relatedRowId;
      RowIndex = rowIndex;
    }

    /// <summary>
    /// Sixteen bytes: ChildCellId at 0–7, RelatedRowId at 8–11 and RowIndex at 12–15, in machine
    /// byte order. For example, RowIndex 3 on a little-endian machine puts 03 00 00 00 in bytes
    /// 12–15. The setter reads those offsets back, so the writer and the reader must share a byte
    /// order.
    /// </summary>
    [DataMember(Name = "D")]
    private byte[] Data {
      get {
        var data = new byte[16];
        var bytes = BitConverter.GetBytes (ChildCellId);
        for (int j = 0; j < 8; j++) {
          data[j] = bytes[j];
        }

        bytes = BitConverter.GetBytes (RelatedRowId);
        for (int j = 0; j < 4; j++) {
          data[j+8] = bytes[j];
        }

        bytes = BitConverter.GetBytes (RowIndex);
        for (int j = 0; j < 4; j++) {
          data[j + 12] = bytes[j];
        }

        return data;
      }
      set{
        ChildCellId = BitConverter.ToInt64 (value, 0);
        RelatedRowId = BitConverter.ToInt32 (value, 8);
        RowIndex = BitConverter.ToInt32 (value, 12);
      }
    }

    [IgnoreDataMember]
    public long ChildCellId { get; private set; }

    [IgnoreDataMember]
    public int RelatedRowId { get; private set; }

    [IgnoreDataMember]
    public int RowIndex { get; private set; }
  }
}
