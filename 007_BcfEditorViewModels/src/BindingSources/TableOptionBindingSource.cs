/*
 * Typed binding source for table option rows. It adds only a constructor to ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class TableOptionBindingSource : ProjectBindingSource<TableOptionTableViewModel, TableOptionRowViewModel, TableOptionRow>
    {
        public TableOptionBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
