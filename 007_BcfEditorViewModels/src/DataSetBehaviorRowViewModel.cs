/*
 * Row view for a data-set behavior row; the typed getter casts the underlying row and throws
 * InvalidCastException if it is another type.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.DataSetBehaviorRow;

  public class DataSetBehaviorRowViewModel : BcfCommonRowView
  {
    internal DataSetBehaviorRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetDataSetBehaviorRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Typed replacement for the base manager, hidden from property grids, used to reach the
    /// project data set.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.DataSetBehaviorTable GetDataSetBehaviorTable()
    {
      return ProjectViewManager.ProjectDataSet.DataSetBehaviorTable;
    }
  }
}
