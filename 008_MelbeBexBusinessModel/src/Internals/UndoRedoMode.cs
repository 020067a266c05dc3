/*
 * Internal undo/redo state: none, collecting, undoing or redoing, or rollback.
 */
namespace MelbeBex.BusinessModel.Internals
{
    internal enum UndoRedoMode
    {
        None,
        Collecting,
        UnOrRedoing,
        Rollback
    }
}
