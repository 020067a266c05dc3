/*
 * Binds relation behavior property rows to their table view; all behavior comes from the base
 * project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class RelationBehaviorPropertyBindingSource : ProjectBindingSource<RelationBehaviorPropertyTableViewModel, RelationBehaviorPropertyRowViewModel, RelationBehaviorPropertyRow>
    {
        public RelationBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
