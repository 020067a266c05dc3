/*
 * Row view for a column-behavior property row: the typed getter casts the underlying row, and the
 * table getter goes through the default view's manager.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.ColumnBehaviorPropertyRow;

  public class ColumnBehaviorPropertyRowViewModel : BcfCommonRowView
  {
    internal ColumnBehaviorPropertyRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetColumnBehaviorPropertyRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Hides the base member with a typed manager and keeps it out of property grids; the cast
    /// throws InvalidCastException for any other manager type.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager
    {
      get { return (ProjectViewManager)GetDefaultView().ViewManager; }
    }

    public Core.Models.ColumnBehaviorPropertyTable GetColumnBehaviorPropertyTable()
    {
      return ProjectViewManager.ProjectDataSet.ColumnBehaviorPropertyTable;
    }
  }
}
