/*
 * Binding-source base that gives the form row checks, deletion, hidden-column toggling and
 * selection sync through an attached grid. The grid is set once and released on disposal. If there
 * is no grid, deletion falls back to the current row view. The default active row is restored from
 * an id remembered on the parent row's child table view.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using MelbeBex.ViewModel.Forms;
using BcfEditor.Core;
using BcfEditor.Core.Models;

namespace BcfEditor.ViewModels.BindingSources
{
    public abstract class ProjectBindingSourceBase : BcfBindingSource
    {
	    protected internal ProjectBindingSourceBase(BcfBindingSourceBuilder builder) : base(builder) { }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && !IsDisposed)
		    {
			    // The references are cleared only on explicit disposal, and only the first time,
			    // which lets a new grid be assigned afterwards.
			    _grid = null;
			    SelectAction = null;
		    }
		    base.Dispose(disposing);
	    }

	    #region Extra API called from the Form

	    public bool HasRow => CurrentRow != null;

	    public bool GetHasRow() { return HasRow; }

	    public bool GetHasRowView() { return CurrentRowView != null; }

	    public Action SelectAction { get; set; }

	    public void DeleteCurrentRowView()
	    {
	    	CurrentRowView?.Delete();
	    }

	    private IBcfGridView _grid;
	    public IBcfGridView Grid
	    {
		    get => _grid;
		    set {
			    // The first grid assigned is kept, and later assignments are ignored until
			    // disposal clears it.
			    if (_grid != null) return;
			    _grid = value;

		    }
	    }

	    public void ToggleHiddenColumns()
	    {
		    if (Grid != null)
			    Grid.HiddenColumnsVisible = !Grid.HiddenColumnsVisible;
	    }

	    public bool HiddenColumnsVisible => Grid != null && Grid.HiddenColumnsVisible;

	    public void DeleteSelectedRowViews()
	    {
		    // With a grid, its whole selection is deleted; without one, only the current row view
		    // is.
		    if (Grid != null)
			    Grid.DeleteSelectedRowViews();
		    else
			    DeleteCurrentRowView();
	    }

	    #endregion

	    protected override BcfRowView GetDefaultActiveRowView()
	    {
		    // The id comes from the parent's current row child view for this relation, which must
		    // implement IEditorTableViewBase for the cast to succeed.
		    if (ParentBindingSource != null && ParentBindingSource.CurrentRowView != null)
			    return List.Repository.TryGetRowView(((IEditorTableViewBase)ParentBindingSource.CurrentRowView.GetChildView(Relation)).PreviousCurrentRowViewId);
		    return null;
	    }

	    public IEditorTableViewBase CurrentTableView
	    {
		    get
		    {
			    // A child source reaches its table view through the current row's parent row,
			    // returning null if that row is missing or discarded. A top-level source takes the
			    // first of its list's sources.
			    if (ParentBindingSource != null)
			    {
				    var row = CurrentRowView;
				    if (row != null && !row.IsDiscarded)
				    {
					    var parentView = row.GetParentRowView(Relation);
					    return (IEditorTableViewBase)parentView?.GetChildView(Relation);
				    }
				    return null;
			    }
			    {
				    var tableViews = List.Sources;
				    return tableViews?.Cast<IEditorTableViewBase>().FirstOrDefault();
			    }
		    }
	    }

	    #region Overrides of BcfBindingSource

	    protected override void OnSetCurrentRowView(BcfRowView rowView)
	    {
		    if (Grid != null)
		    {
			    // The selection is read from the grid before the base call, so SelectedRowViews
			    // matches the grid when the current row changes.
			    var selectedRowViews = Grid.GetRowViewsFromSelection();
			    SelectedRowViews = selectedRowViews;
		    }
		    base.OnSetCurrentRowView(rowView);
	    }

	    #endregion

	    public int? CurrentRowViewId => CurrentRowView?.RowViewId;

	    public ProjectViewManager ViewManager
	    {
		    get
		    {
			    return (ProjectViewManager)base.ViewManager;
		    }
	    }

    }
}
