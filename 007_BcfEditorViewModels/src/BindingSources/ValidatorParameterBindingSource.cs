/*
 * Binding source typed for validator parameter rows, tying together their table view, row view and
 * model row; everything is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ValidatorParameterBindingSource : ProjectBindingSource<ValidatorParameterTableViewModel, ValidatorParameterRowViewModel, Core.Models.ValidatorParameterRow>
  {
    public ValidatorParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
