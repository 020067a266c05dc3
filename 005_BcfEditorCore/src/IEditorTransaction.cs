using MelbeBex.BusinessModel.UndoRedo;
namespace BcfEditor.Core
{
  /// <summary>
  /// A convenient wrapper interface for <see cref="IBcfEditorTransaction"/>
  /// </summary>
  public interface IEditorTransaction
  {
    /// <summary>
    /// A shadow instance
    /// </summary>
    BcfUndoRedoCollection Repository { get; }

    /// <summary>
    /// Gets or sets name of this stack
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Clear undo and redo stack
    /// </summary>
    void ClearNavigationSnapshot();
  }
}
