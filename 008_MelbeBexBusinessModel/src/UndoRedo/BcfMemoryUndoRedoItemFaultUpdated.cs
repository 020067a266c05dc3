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
    [DebuggerDisplay("MemoryUndoFaultUpdated Fault = {_fault} OldFault = {_oldFault}")]
    public sealed class BcfMemoryUndoRedoItemFaultUpdated : IBcfUndoRedoItem
    {
        private readonly BcfFault _fault;
        private readonly BcfFault _oldFault;

        internal BcfMemoryUndoRedoItemFaultUpdated([NotNull] BcfFault fault, [NotNull] BcfFault oldFault)
        {
            _fault = fault;
            _oldFault = oldFault;
        }

        void IBcfUndoRedoItem.Undo(BcfTransaction transaction)
        {
            transaction.DataSet.UpdateFaultInternal(_oldFault, _fault);
        }

        void IBcfUndoRedoItem.Redo(BcfTransaction transaction)
        {
            transaction.DataSet.UpdateFaultInternal(_fault, _oldFault);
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
