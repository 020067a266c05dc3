/*
 * Supplies the serializers for undo items and transaction info, a function that turns a
 * deserialized state object back into an undo item, and a fresh list for collecting items to
 * serialize.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using MelbeBex.BusinessModel.UndoRedo;

namespace MelbeBex.BusinessModel.UndoSerialization
{
    internal interface IBcfUndoStateService
    {
        DataContractSerializer UndoItemsSerializer { get; }
        DataContractSerializer TransactionInfoSerializer { get; }
        IBcfUndoRedoItem RestoreItem(object stateObject);
        List<object> CreateContainer();
    }
}
