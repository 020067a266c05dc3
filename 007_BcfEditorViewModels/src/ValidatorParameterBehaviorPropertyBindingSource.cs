/*
 * Binds the property rows of validator parameter behaviors to their table view; all behavior comes
 * from the base project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ValidatorParameterBehaviorPropertyBindingSource : ProjectBindingSource<ValidatorParameterBehaviorPropertyTableViewModel, ValidatorParameterBehaviorPropertyRowViewModel, ValidatorParameterBehaviorPropertyRow>
    {
        public ValidatorParameterBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
