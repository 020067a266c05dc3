using System.ComponentModel;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
    /// <summary>
    /// Base of the editor's row view models; derived classes hide ViewManager and Table with typed
    /// ones.
    /// </summary>
    public abstract class EditorRowViewBase : BcfCommonRowView
    {
        protected EditorRowViewBase(BcfRowViewBuilder builder) : base(builder) { }

        [Browsable(false)]
        public ProjectViewManager ViewManager => (ProjectViewManager)Repository.ViewManager;

        [Browsable(false)]
        public BcfTable Table => Repository.Table;
    }
}
