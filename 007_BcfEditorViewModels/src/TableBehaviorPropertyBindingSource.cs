/*
 * Binds table behavior property rows to their table view with no behavior beyond the base binding
 * source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class TableBehaviorPropertyBindingSource : ProjectBindingSource<TableBehaviorPropertyTableViewModel, TableBehaviorPropertyRowViewModel, TableBehaviorPropertyRow>
    {
        public TableBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
