/*
 * Binds relation column rows to their table view, using only the behavior of the base project
 * binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class RelationColumnBindingSource : ProjectBindingSource<RelationColumnTableViewModel, RelationColumnRowViewModel, RelationColumnRow>
    {
        public RelationColumnBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
