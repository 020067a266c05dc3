/*
 * Typed binding source for relation column rows. It adds only a constructor to
 * ProjectBindingSource.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RelationColumnBindingSource : ProjectBindingSource<RelationColumnTableViewModel, RelationColumnRowViewModel, RelationColumnRow>
    {
        public RelationColumnBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
