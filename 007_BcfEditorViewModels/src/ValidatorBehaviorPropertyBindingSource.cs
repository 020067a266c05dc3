/*
 * Binds validator behavior property rows to their table view; all behavior comes from the base
 * project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ValidatorBehaviorPropertyBindingSource : ProjectBindingSource<ValidatorBehaviorPropertyTableViewModel, ValidatorBehaviorPropertyRowViewModel, ValidatorBehaviorPropertyRow>
    {
        public ValidatorBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
