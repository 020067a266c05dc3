using System.ComponentModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Base of the editor's table view models: a typed table view that remembers its current row
    /// view across navigation.
    /// </summary>
    public abstract class EditorTableViewBase<TRowView> : BcfTableViewBase<TRowView>, IEditorTableViewBase
        where TRowView : BcfRowView
    {
        protected EditorTableViewBase(BcfTableViewBuilder builder) : base(builder)
        {
        }

        [Browsable(false)]
        public int PreviousCurrentRowViewId { get; set; }
    }
}
