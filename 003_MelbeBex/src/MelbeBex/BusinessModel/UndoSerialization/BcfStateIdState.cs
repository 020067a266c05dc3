/*
 * Undo state recording a change of a state id from one Guid to another; both Guids are serialized
 * as plain members under short names.
 */
using System;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;


namespace MelbeBex.BusinessModel.UndoSerialization
{
  [DataContract (Namespace = "http://schema.melbebex.com/2016/03/Bcf/Undo", Name = "SID")]
  public sealed class BcfStateIdState : BcfUndoRedoItemStateId.IState
  {
    public BcfStateIdState(Guid oldId, Guid newId) {
      OldId = oldId;
      NewId = newId;
    }

    [DataMember(Name="O")]
    public Guid OldId { get; private set; }

    [DataMember(Name = "N")]
    public Guid NewId { get; private set; }
  }
}
