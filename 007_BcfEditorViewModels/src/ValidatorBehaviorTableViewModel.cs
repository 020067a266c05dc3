/*
 * Table view for validator-behavior rows; CreateRowView builds each ValidatorBehaviorRowViewModel
 * from the builder it receives.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ValidatorBehaviorTableViewModel : EditorTableViewBase<ValidatorBehaviorRowViewModel>
  {
    internal ValidatorBehaviorTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ValidatorBehaviorRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ValidatorBehaviorRowViewModel(rowViewBuilder);
    }
  }
}
