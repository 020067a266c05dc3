/*
 * Binding source typed for validator-behavior property rows, tying together their table view, row
 * view and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ValidatorBehaviorPropertyBindingSource : ProjectBindingSource<ValidatorBehaviorPropertyTableViewModel, ValidatorBehaviorPropertyRowViewModel, Core.Models.ValidatorBehaviorPropertyRow>
  {
    public ValidatorBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
