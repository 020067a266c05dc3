/*
 * One reversible change. Undo and Redo run it within a transaction, and OnDiscard is told whether
 * it was undone. It also reports serialization need and data-update status, and returns non-null
 * state.
 */
using JetBrains.Annotations;

namespace MelbeBex.BusinessModel.UndoRedo
{
    public interface IBcfUndoRedoItem
    {
        void Undo([NotNull] BcfTransaction transaction);

        void Redo([NotNull] BcfTransaction transaction);

        void OnDiscard([NotNull]BcfDataSet dataSet, bool undone);

        bool ShouldSerialize { get; }

        bool IsDataUpdate([NotNull] BcfDataSet dataSet);

        [NotNull]
        object GetState();
    }
}
