/*
 * Abstract hooks that turn row additions and deletions into undo/redo items and later rebuild
 * those items from stored state objects.
 */
using MelbeBex.BusinessModel.UndoRedo;
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel
{
    public abstract class BcfTableUndoSerializationService
    {
        #region Methods

        internal abstract IBcfUndoRedoItem Added(BcfRow row);

        internal abstract IBcfUndoRedoItem Deleted(BcfRow row, int rowIndex);

        internal abstract IBcfUndoRedoItem RestoreAddedItem(object state);

        internal abstract IBcfUndoRedoItem RestoreDeletedItem(object state);

        #endregion
    }
}
