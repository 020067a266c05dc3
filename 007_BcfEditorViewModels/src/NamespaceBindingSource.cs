/*
 * Binds namespace rows to their table view, adding nothing beyond the base project binding source.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    public class NamespaceBindingSource : ProjectBindingSource<NamespaceTableViewModel, NamespaceRowViewModel, NamespaceRow>
    {
        public NamespaceBindingSource(BcfBindingSourceBuilder builder) : base(builder)
        {
        }
    }
}
