/*
 * Typed binding source for relation options property rows. It adds only a constructor to
 * ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RelationOptionsPropertyBindingSource : ProjectBindingSource<RelationOptionsPropertyTableViewModel, RelationOptionsPropertyRowViewModel, RelationOptionsPropertyRow>
    {
        public RelationOptionsPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
