/*
 * Binding source typed for parameter-behavior property rows, tying together their table view, row
 * view and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ParameterBehaviorPropertyBindingSource : ProjectBindingSource<ParameterBehaviorPropertyTableViewModel, ParameterBehaviorPropertyRowViewModel, Core.Models.ParameterBehaviorPropertyRow>
  {
    public ParameterBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
