/*
 * Typed binding source for table options property rows. It adds only a constructor to
 * ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class TableOptionsPropertyBindingSource : ProjectBindingSource<TableOptionsPropertyTableViewModel, TableOptionsPropertyRowViewModel, TableOptionsPropertyRow>
    {
        public TableOptionsPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
