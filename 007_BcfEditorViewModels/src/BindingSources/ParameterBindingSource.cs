/*
 * Typed binding source for parameter rows. It adds only a constructor to ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class ParameterBindingSource : ProjectBindingSource<ParameterTableViewModel, ParameterRowViewModel, ParameterRow>
    {
        public ParameterBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
