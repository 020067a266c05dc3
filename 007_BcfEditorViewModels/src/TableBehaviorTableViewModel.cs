/*
 * Table view for table-behavior rows, building each row view model from the builder passed to
 * CreateRowView.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class TableBehaviorTableViewModel : EditorTableViewBase<TableBehaviorRowViewModel>
  {
    internal TableBehaviorTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override TableBehaviorRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new TableBehaviorRowViewModel(rowViewBuilder);
    }
  }
}
