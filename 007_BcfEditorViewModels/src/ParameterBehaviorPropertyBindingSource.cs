/*
 * Binds parameter behavior property rows to their table view; all behavior comes from the base
 * project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ParameterBehaviorPropertyBindingSource : ProjectBindingSource<ParameterBehaviorPropertyTableViewModel, ParameterBehaviorPropertyRowViewModel, ParameterBehaviorPropertyRow>
    {
        public ParameterBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
