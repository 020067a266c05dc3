/*
 * Wraps one assembly row for the editor's grids, reading its key, owning data set and sequence by
 * column name through GetValue, and reaching the owning data set's row view through the
 * assembly-in-data-set relation.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using BcfEditor.Util;
using System;
using System.ComponentModel;

namespace BcfEditor.ViewModels
{
  public class AssemblyRowViewModel : MelbeBex.ViewModel.Forms.BcfCommonRowView
  {
    public AssemblyRowViewModel(MelbeBex.ViewModel.Forms.BcfRowViewBuilder rowViewBuilder)
      : base(rowViewBuilder)
    {
    }

    public BcfEditor.Core.Models.AssemblyRow GetAssemblyRow()
    {
      return ((BcfEditor.Core.Models.AssemblyRow)(base.GetRow()));
    }

    [System.ComponentModel.Browsable(false)]
    public BcfEditor.ViewModels.ProjectViewManager ProjectViewManager
    {
      get
      {
        // The table view's manager is cast to ProjectViewManager, so this row view only works
        // inside a project view; any other manager type throws InvalidCastException.
        return ((BcfEditor.ViewModels.ProjectViewManager)(base.GetTableView().ViewManager));
      }
    }

    public BcfEditor.Core.Models.AssemblyTable GetAssemblyTable()
    {
      return this.ProjectViewManager.ProjectDataSet.AssemblyTable;
    }

    [System.ComponentModel.Browsable(false)]
    public System.Guid AssemblyId
    {
      get
      {
        // Unboxing straight to Guid means a null cell throws instead of returning an empty value;
        // the same holds for DataSetId and IntSequence.
        return ((System.Guid)(this.GetValue("AssemblyId")));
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
    public BcfEditor.ViewModels.DataSetRowViewModel ParentAssembliesInDataSetDataSetRowViewModel
    {
      get
      {
        return ((BcfEditor.ViewModels.DataSetRowViewModel)(base.GetParentRowView(this.GetAssemblyTable().ChildRelationAssembliesInDataSet)));
      }
    }
  }
}
