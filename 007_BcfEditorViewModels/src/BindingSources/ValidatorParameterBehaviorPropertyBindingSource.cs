/*
 * Binding source typed for validator-parameter behavior property rows, tying together their table
 * view, row view and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ValidatorParameterBehaviorPropertyBindingSource : ProjectBindingSource<ValidatorParameterBehaviorPropertyTableViewModel, ValidatorParameterBehaviorPropertyRowViewModel, Core.Models.ValidatorParameterBehaviorPropertyRow>
  {
    public ValidatorParameterBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
