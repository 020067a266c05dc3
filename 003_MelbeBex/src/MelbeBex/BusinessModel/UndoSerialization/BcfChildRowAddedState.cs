/*
 * Undo state for an added child row, holding a child cell id and a related row id; only the packed
 * Data array is serialized, and deserialization refills both properties through its setter.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "RA")]
  public sealed class BcfChildRowAddedState : BcfUndoRedoItemChildRowAdded.IState
  {
    public BcfChildRowAddedState(long childCellId, int relatedRowId) {
      ChildCellId = childCellId;
      RelatedRowId = relatedRowId;
    }

    /// <summary>
    /// Twelve bytes: ChildCellId at 0–7 and RelatedRowId at 8–11, in BitConverter's machine byte
    /// order; the setter reads the same offsets, so an array shorter than 12 bytes throws.
    /// </summary>
    [DataMember(Name = "D")]
    private byte[] Data {
      get {
        var data = new byte[12];
        var bytes = BitConverter.GetBytes (ChildCellId);
        for (int j = 0; j < 8; j++) {
          data[j] = bytes[j];
        }

        bytes = BitConverter.GetBytes (RelatedRowId);
        for (int j = 0; j < 4; j++) {
          data[j+8] = bytes[j];
        }

        return data;
      }
      set{
        ChildCellId = BitConverter.ToInt64 (value, 0);
        RelatedRowId = BitConverter.ToInt32 (value, 8);
      }
    }

    [IgnoreDataMember]
    public long ChildCellId { get; private set; }

    [IgnoreDataMember]
    public int RelatedRowId { get; private set; }
  }
}
