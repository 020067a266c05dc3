/*
 * Binding source for rule parameter rows that adds nothing to the generic project binding source.
 */
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core.Models;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RuleParameterBindingSource : ProjectBindingSource<RuleParameterTableViewModel, RuleParameterRowViewModel, RuleParameterRow>
    {
	    public RuleParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }
    }
}
