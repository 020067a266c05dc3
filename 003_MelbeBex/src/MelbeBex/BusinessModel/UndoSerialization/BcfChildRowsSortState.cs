/*
 * Undo state for reordering a child cell's rows: the cell id plus the old and new row sequences.
 * Unlike the packed states, each property is serialized directly, and the arrays are kept as
 * passed, not copied.
 */
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "CO")]
  public sealed class BcfChildRowsSortState : BcfUndoRedoItemChildRowsSort.IState
  {
    public BcfChildRowsSortState(long childCellId, int[] oldSequence, int[] newSequence) {
      ChildCellId = childCellId;
      OldSequence = oldSequence;
      NewSequence = newSequence;
    }

    [DataMember(Name="D")]
    public long ChildCellId { get; private set; }

    [DataMember(Name = "OQ")]
    public int[] OldSequence { get; private set; }

    [DataMember(Name = "NQ")]
    public int[] NewSequence { get; private set; }
  }
}
