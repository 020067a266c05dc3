/*
 * One stored transaction: optional info and a non-null sequence of undo/redo items.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
    public interface IBcfTransactionData
    {
        [CanBeNull]
        IBcfTransactionInfo Info { get; }

        [NotNull]
        IEnumerable<IBcfUndoRedoItem> Items { get; }
    }
}
