/*
 * Base for the editor's binding sources: it remembers the row view most recently added to its
 * list, refreshes the currency manager after deletions and resets, and passes selection, deletion
 * and hidden-column commands to an attached grid. While the data set is releasing events, the
 * refresh is queued on the ProjectViewManager, and a flag stops it from being queued twice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MelbeBex.ViewModel.Forms;
using System.Collections;
using BcfEditor.Core;

namespace BcfEditor.ViewModels
{
  public abstract class ProjectBindingSourceBase : BcfBindingSource
  {
    IBcfGridView gridField;
    BcfRowView lastAddedRowViewField;
    bool currencyManagerRefreshRequestedField;

    protected internal ProjectBindingSourceBase(BcfBindingSourceBuilder builder) : base(builder)
    {      
      List.ListChanged += List_ListChanged;
    }

    void List_ListChanged(object sender, ListChangedEventArgs e)
    {
      if (e.ListChangedType == ListChangedType.ItemAdded)
        lastAddedRowViewField = List.GetRowViewAt(e.NewIndex);
      else if (e.ListChangedType == ListChangedType.ItemDeleted || 
        e.ListChangedType == ListChangedType.Reset)
      {
        // Only one refresh is queued per release, because the flag stays set until
        // RefreshCurrencyManager runs; a burst of deletions therefore yields a single pending
        // task.
        if (!currencyManagerRefreshRequestedField)
        {
          if (ViewManager.DataSet.ReleasingEvents)
          {
            ((ProjectViewManager)ViewManager).AddPendingTask(RefreshCurrencyManager);
            currencyManagerRefreshRequestedField = true;
          }
          else
            RefreshCurrencyManager();
        }
      }
    }

    void RefreshCurrencyManager()
    {
      // The flag is cleared first so that a later delete or reset can request a new refresh.
      currencyManagerRefreshRequestedField = false;
      CurrencyManager.Refresh();
    }

    public bool HasRow
    {
      get { return CurrentRow != null; }
    }

    public Action SelectAction { get; set; }

    public void DeleteCurrentRowView()
    {
      BcfRowView rowView = CurrentRowView;
      // Virtual row views are skipped, so when the current row is virtual nothing happens.
      if (!rowView.IsVirtual())
        rowView.Delete();
    }

    public IBcfGridView Grid
    {
      get { return gridField; }
      set
      {
        // The grid can be attached only once; later assignments, including null, are ignored.
        if (gridField != null)
          return;

        gridField = value;
      }
    }

    public void ToggleHiddenColumns()
    {
      if (Grid != null)
        Grid.HiddenColumnsVisible = !Grid.HiddenColumnsVisible;
    }

    public bool HiddenColumnsVisible
    {
      get { return Grid != null && Grid.HiddenColumnsVisible; }
    }

    public void DeleteSelectedRowViews()
    {
      if (Grid != null)
        Grid.DeleteSelectedRowViews();
      else
        DeleteCurrentRowView();
    }

    public void MoveToLastAdded()
    {
      if (lastAddedRowViewField != null && ((IList)List).Contains(lastAddedRowViewField))
        CurrentRowView = lastAddedRowViewField;

      // Grid is cast to Control for focusing, so a grid that is not a Windows Forms control throws
      // InvalidCastException.
      if (Grid != null)
        ((System.Windows.Forms.Control)Grid).Focus();
    }

    protected override BcfRowView GetDefaultActiveRowView()
    {
      if (CurrentTableView != null)
        return CurrentTableView.PreviousCurrentRowView;
      return null;
    }

    public IEditorTableViewBase CurrentTableView
    {
      get { return (IEditorTableViewBase)base.CurrentTableView; }
    }
  }
}
