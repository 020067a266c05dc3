using System;
using System.Diagnostics;
using JetBrains.Annotations;
using MelbeBex.BusinessModel.Internals;

namespace MelbeBex.BusinessModel.UndoRedo
{
    /// <remarks>
    /// Fault items only serve rollbacks: they are left out of the undo history, since the rules are
    /// computed again after undo and redo.
    /// </remarks>
    [DebuggerDisplay("MemoryUndoFaultAdded Fault = {_fault}")]
    public sealed class BcfMemoryUndoRedoItemFaultAdded : IBcfUndoRedoItem
    {
        private readonly BcfFault _fault;

        internal BcfMemoryUndoRedoItemFaultAdded([NotNull] BcfFault fault)
        {
            _fault = fault;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            transaction.DataSet.RemoveFaultInternal(_fault);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            transaction.DataSet.AddFaultInternal(_fault);
        }

        void IBcfUndoRedoItem.OnDiscard(BcfDataSet dataSet, bool undone)
        {
        }

        public bool ShouldSerialize => false;

        public bool IsDataUpdate(BcfDataSet dataSet) => false;

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        object IBcfUndoRedoItem.GetState()
        {
            // Memory items hold object references and have no serializable state.
            throw new NotSupportedException();
        }
    }
}
