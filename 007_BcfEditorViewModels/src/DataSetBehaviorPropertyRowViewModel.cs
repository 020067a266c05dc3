/*
 * Row view for a data-set behavior property row; the typed getter casts the underlying row and
 * throws InvalidCastException on any other type.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.DataSetBehaviorPropertyRow;

  public class DataSetBehaviorPropertyRowViewModel : BcfCommonRowView
  {
    internal DataSetBehaviorPropertyRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetDataSetBehaviorPropertyRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Typed manager hiding the base member and kept out of property grids; the table getter below
    /// reads the project data set through it.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.DataSetBehaviorPropertyTable GetDataSetBehaviorPropertyTable()
    {
      return ProjectViewManager.ProjectDataSet.DataSetBehaviorPropertyTable;
    }
  }
}
