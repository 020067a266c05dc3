/*
 * Records one cell change for undo and redo as a long cell id plus the value before and after.
 * Both values share the generic type T, and the type has no constraint on T.
 */
using System.Runtime.Serialization;

using MelbeBex.BusinessModel.UndoRedo;
// ReSharper disable CheckNamespace

namespace MelbeBex.BusinessModel.UndoSerialization
{
    [DataContract(Namespace = "http://schema.vendor.example/2016/03/Bcf/Undo", Name = "U{0}")] // {0}: type parameter name
    public sealed class BcfValueChangedState<T> : BcfUndoRedoItemValueChanged.IState<T>
    {
        public BcfValueChangedState(long cellId, T oldValue, T newValue)
            => (CellId, OldValue, NewValue) = (cellId, oldValue, newValue);

        /// <summary>
        /// With EmitDefaultValue false, a default OldValue such as null or 0 is left out of the
        /// output and comes back as default(T) on reading.
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)] // "Old"
      public T         OldValue { get; private set; }

        [DataMember(Name = "N", EmitDefaultValue = false)] // "New"
        public T         NewValue { get; private set; }

        [DataMember(Name = "C")] // "Cell"
        public long      CellId   { get; private set; }
    }
}
