/*
 * Table view for assembly rows. It builds an AssemblyRowViewModel for each row, and it returns
 * virtual rows with that type so callers need no cast.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;
using System.Collections.Generic;

namespace BcfEditor.ViewModels
{
    public class AssemblyTableViewModel : EditorTableViewBase<AssemblyRowViewModel>
    {
        public AssemblyTableViewModel(BcfTableViewBuilder viewBuilder)
            : base(viewBuilder)
        {
        }

        /// <summary>
        /// Called by the base table view whenever it needs a row view for this table.
        /// </summary>
        protected override AssemblyRowViewModel CreateRowView(BcfRowViewBuilder rowViewBuilder)
        {
            return new AssemblyRowViewModel(rowViewBuilder);
        }

        /// <summary>
        /// Hides the base method and casts its result to AssemblyRowViewModel.
        /// </summary>
        public new AssemblyRowViewModel AddVirtualRowView(Dictionary<string, object> properties)
        {
            return (AssemblyRowViewModel)base.AddVirtualRowView(properties);
        }
    }
}
