/*
 * Undo state for one cell's value change: the cell id plus the old and new values, with the id
 * always written.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "U")]
  public sealed class BcfValueChangedState : BcfUndoRedoItemValueChanged.IState
  {
    public BcfValueChangedState(long cellId, Object oldValue, Object newValue) {
      CellId = cellId;
      OldValue = oldValue;
      NewValue = newValue;
    }

    /// <summary>
    /// With EmitDefaultValue false, a null value writes no element, and reading leaves the property
    /// null, so null survives a round trip.
    /// </summary>
    [DataMember(Name="O", EmitDefaultValue=false)]
    public Object OldValue { get; private set; }

    [DataMember(Name = "N", EmitDefaultValue = false)]
    public Object NewValue { get; private set; }

    [DataMember(Name = "C")]
    public long CellId { get; private set; }
  }
}
