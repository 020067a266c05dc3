/*
 * Table view for parameter-behavior rows; CreateRowView builds each ParameterBehaviorRowViewModel
 * from the builder it receives.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  public class ParameterBehaviorTableViewModel : EditorTableViewBase<ParameterBehaviorRowViewModel>
  {
    internal ParameterBehaviorTableViewModel(BcfTableViewBuilder viewBuilder) : base(viewBuilder)
    {
    }

    protected override ParameterBehaviorRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
    {
      return new ParameterBehaviorRowViewModel(rowViewBuilder);
    }
  }
}
