/*
 * Undo item for a value change, identifying the affected cell by BcfCellId.
 */
namespace MelbeBex.BusinessModel.UndoRedo
{
    public interface IBcfUndoRedoItemValueChanged : IBcfUndoRedoItem
    {
        BcfCellId CellId { get; }
    }
}
