/*
 * Table view for table-behavior property rows; CreateRowView wraps each builder it gets in a
 * TableBehaviorPropertyRowViewModel.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class TableBehaviorPropertyTableViewModel : EditorTableViewBase<TableBehaviorPropertyRowViewModel>
  {
    internal TableBehaviorPropertyTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override TableBehaviorPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new TableBehaviorPropertyRowViewModel(rowViewBuilder);
    }
  }
}
