/*
 * Table view for namespace rows. It creates NamespaceRowViewModel instances, and it returns
 * virtual rows with that type so callers need no cast.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;
using System.Collections.Generic;

namespace BcfEditor.ViewModels
{
    public class NamespaceTableViewModel : EditorTableViewBase<NamespaceRowViewModel>
    {
        public NamespaceTableViewModel(BcfTableViewBuilder viewBuilder)
            : base(viewBuilder)
        {
        }

        /// <summary>
        /// Called by the base table view whenever it needs a row view for this table.
        /// </summary>
        protected override NamespaceRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new NamespaceRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides the base method and casts its result to NamespaceRowViewModel.
        /// </summary>
        public new NamespaceRowViewModel AddVirtualRowView(Dictionary<string, object> properties)
        {
            return (NamespaceRowViewModel)base.AddVirtualRowView(properties);
        }
    }
}
