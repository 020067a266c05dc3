/*
 * Names the next undo and redo steps from the last entry of each stack, cast to EditorTransaction;
 * empty string when that stack cannot be used.
 */
using MelbeBex.BusinessModel.Behaviors;

namespace BcfEditor.ViewModels.Behaviors
{
  public class EditorUndoRepositiory : BcfDataSetUndoRepository
  {
    public string UndoText
    {
      get
      {
        if (!CanUndo())
          return string.Empty;

        return ((EditorTransaction)UndoStack[UndoStack.Count - 1]).Name;
      }
    }

    public string RedoText
    {
      get
      {
        if (!CanRedo())
          return string.Empty;

        return ((EditorTransaction)RedoStack[RedoStack.Count - 1]).Name;
      }
    }
  }
}
