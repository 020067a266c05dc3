/*
 * Table view for column-behavior property rows; CreateRowView wraps each builder it receives in
 * the matching row view model.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ColumnBehaviorPropertyTableViewModel : EditorTableViewBase<ColumnBehaviorPropertyRowViewModel>
  {
    internal ColumnBehaviorPropertyTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ColumnBehaviorPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ColumnBehaviorPropertyRowViewModel(rowViewBuilder);
    }
  }
}
