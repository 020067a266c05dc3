/*
 * Table view for validator-behavior property rows; CreateRowView wraps each builder it receives in
 * the matching typed row view model.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ValidatorBehaviorPropertyTableViewModel : EditorTableViewBase<ValidatorBehaviorPropertyRowViewModel>
  {
    internal ValidatorBehaviorPropertyTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ValidatorBehaviorPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ValidatorBehaviorPropertyRowViewModel(rowViewBuilder);
    }
  }
}
