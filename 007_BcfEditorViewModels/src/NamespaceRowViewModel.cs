/*
 * Wraps one namespace row for the editor's grids, reading its key, owning data set and sequence by
 * column name through GetValue, and finding the parent data set's row view through the
 * namespace-in-data-set relation.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using System;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{
  public class NamespaceRowViewModel : MelbeBex.ViewModel.Forms.BcfCommonRowView
  {
    public NamespaceRowViewModel(MelbeBex.ViewModel.Forms.BcfRowViewBuilder rowViewBuilder)
      : base(rowViewBuilder)
    {
    }

    public BcfEditor.Core.Models.NamespaceRow GetNamespaceRow()
    {
      return ((BcfEditor.Core.Models.NamespaceRow)(base.GetRow()));
    }

    [System.ComponentModel.Browsable(false)]
    public BcfEditor.ViewModels.ProjectViewManager ProjectViewManager
    {
      get
      {
        // The manager is cast to ProjectViewManager, so this row view throws InvalidCastException
        // under any other kind of view manager.
        return ((BcfEditor.ViewModels.ProjectViewManager)(base.GetTableView().ViewManager));
      }
    }

    public BcfEditor.Core.Models.NamespaceTable GetNamespaceTable()
    {
      return this.ProjectViewManager.ProjectDataSet.NamespaceTable;
    }

    [System.ComponentModel.Browsable(false)]
    public System.Guid NamespaceId
    {
      get
      {
        return ((System.Guid)(this.GetValue("NamespaceId")));
      }
    }

    [System.ComponentModel.Browsable(false)]
    public System.Guid DataSetId
    {
      get
      {
        return ((System.Guid)(this.GetValue("DataSetId")));
      }
    }

    [System.ComponentModel.Browsable(false)]
    public int IntSequence
    {
      get
      {
        return ((int)(this.GetValue("IntSequence")));
      }
    }

    [System.ComponentModel.Browsable(false)]
    public BcfEditor.ViewModels.DataSetRowViewModel ParentNamespacesInDataSetDataSetRowViewModel
    {
      get
      {
        // The parent row view is looked up through the table's namespace-to-data-set relation and
        // cast to DataSetRowViewModel, so a view of any other type throws InvalidCastException.
        return ((BcfEditor.ViewModels.DataSetRowViewModel)(base.GetParentRowView(this.GetNamespaceTable().ChildRelationNamespacesInDataSet)));
      }
    }
  }
}
