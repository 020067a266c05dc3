/*
 * Undo state for reordering a table's rows: a short table index plus the old and new sequences,
 * shaped like BcfChildRowsSortState but keyed on a table index rather than a cell id.
 */
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "TO")]
  public sealed class BcfTableSortState : BcfUndoRedoItemTableSort.IState
  {
    public BcfTableSortState(short tableIndex, int[] oldSequence, int[] newSequence) {
      TableIndex = tableIndex;
      OldSequence = oldSequence;
      NewSequence = newSequence;
    }

    [DataMember(Name="D")]
    public short TableIndex { get; private set; }

    [DataMember(Name = "OQ")]
    public int[] OldSequence { get; private set; }

    [DataMember(Name = "NQ")]
    public int[] NewSequence { get; private set; }
  }
}
