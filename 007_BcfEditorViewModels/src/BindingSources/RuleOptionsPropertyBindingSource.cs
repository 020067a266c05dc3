/*
 * Typed binding source for rule options property rows. It adds only a constructor to
 * ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RuleOptionsPropertyBindingSource : ProjectBindingSource<RuleOptionsPropertyTableViewModel, RuleOptionsPropertyRowViewModel, RuleOptionsPropertyRow>
    {
        public RuleOptionsPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
