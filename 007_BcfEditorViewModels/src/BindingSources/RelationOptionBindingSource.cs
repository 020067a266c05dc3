/*
 * Typed binding source for relation option rows. It supplies ProjectBindingSource with the
 * relation option table view, row view and row types.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class RelationOptionBindingSource : ProjectBindingSource<RelationOptionTableViewModel, RelationOptionRowViewModel, RelationOptionRow>
    {
        public RelationOptionBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
            List.ListChanged += List_ListChanged;
        }

        private void List_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
        }
    }
}
