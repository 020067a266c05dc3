/*
 * Table view for validator rows; CreateRowView wraps each builder it receives in a
 * ValidatorRowViewModel.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ValidatorTableViewModel : EditorTableViewBase<ValidatorRowViewModel>
  {
    internal ValidatorTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ValidatorRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ValidatorRowViewModel(rowViewBuilder);
    }
  }
}
