/*
 * Turns the undo and redo stacks of a BcfUndoRepository into display text: the Name of the first
 * item on the stack, or an empty string when nothing can be undone or redone.
 */
using System.Linq;
using MelbeBex.BusinessModel;

namespace BcfEditor.ViewModels.Behaviors
{
    public static class BcfUndoRepositoryExtensions
    {
        public static string UndoText(this BcfUndoRepository repo)
        {
            if (!repo.CanUndo())
            {
                return string.Empty;
            }

            return repo.UndoItems.First().Name;
        }

        public static string RedoText(this BcfUndoRepository repo)
        {
            if (!repo.CanRedo())
            {
                return string.Empty;
            }

            return repo.RedoItems.First().Name;
        }
    }
}
