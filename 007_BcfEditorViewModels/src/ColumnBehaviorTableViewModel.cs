/*
 * Table view for column-behavior rows; CreateRowView turns each builder it receives into a
 * ColumnBehaviorRowViewModel.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ColumnBehaviorTableViewModel : EditorTableViewBase<ColumnBehaviorRowViewModel>
  {
    internal ColumnBehaviorTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ColumnBehaviorRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ColumnBehaviorRowViewModel(rowViewBuilder);
    }
  }
}
