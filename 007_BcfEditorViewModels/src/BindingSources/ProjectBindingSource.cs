/*
 * Generic base that re-exposes ProjectBindingSourceBase members under the concrete table view, row
 * view and row types. Getters cast the base values and throw if the base holds another type.
 * Setters pass straight through to the base.
 */
using System.Collections.Generic;
using System.Linq;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
    public class ProjectBindingSource<TTableView, TRowView,TRow>: ProjectBindingSourceBase
        where TTableView : BcfTableViewBase<TRowView>
        where TRowView : BcfRowView
        where TRow : BcfRow
    {
        public ProjectBindingSource(BcfBindingSourceBuilder builder): base(builder)
        {
        }

        public new TTableView CurrentTableView => (TTableView)base.CurrentTableView;

        public new TTableView List => (TTableView)base.List;

        public TRowView CurrentRowView
        {
            get { return (TRowView)base.CurrentRowView; }
            set { base.CurrentRowView = value; }
        }

        public TRow CurrentRow
        {
            get { return (TRow)base.CurrentRow; }
            set { base.CurrentRow = value; }
        }

        public IEnumerable<TRowView> SelectedRowViews
        {
            // Cast is lazy, so a wrong element type fails only when the sequence is enumerated.
            get { return base.SelectedRowViews.Cast<TRowView>(); }
            set { base.SelectedRowViews = value; }
        }
    }
}
