/*
 * Binds column behavior property rows to their table view; all behavior comes from the base
 * project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class ColumnBehaviorPropertyBindingSource : ProjectBindingSource<ColumnBehaviorPropertyTableViewModel, ColumnBehaviorPropertyRowViewModel, ColumnBehaviorPropertyRow>
    {
        public ColumnBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
