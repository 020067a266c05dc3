/*
 * Typed binding source for column options property rows. It adds only a constructor to
 * ProjectBindingSource with these three type arguments.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class ColumnOptionsPropertyBindingSource : ProjectBindingSource<ColumnOptionsPropertyTableViewModel, ColumnOptionsPropertyRowViewModel, ColumnOptionsPropertyRow>
    {
        public ColumnOptionsPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
