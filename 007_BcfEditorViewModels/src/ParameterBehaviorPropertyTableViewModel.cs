/*
 * Table view for parameter-behavior property rows; CreateRowView wraps each builder it receives in
 * the matching typed row view model.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ParameterBehaviorPropertyTableViewModel : EditorTableViewBase<ParameterBehaviorPropertyRowViewModel>
  {
    internal ParameterBehaviorPropertyTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ParameterBehaviorPropertyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ParameterBehaviorPropertyRowViewModel(rowViewBuilder);
    }
  }
}
