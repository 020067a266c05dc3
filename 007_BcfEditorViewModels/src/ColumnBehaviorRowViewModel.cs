/*
 * Row view for a column-behavior row: it casts its underlying row to the typed model row, which
 * throws InvalidCastException for any other row type.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.ColumnBehaviorRow;

  public class ColumnBehaviorRowViewModel : BcfCommonRowView
  {
    internal ColumnBehaviorRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetColumnBehaviorRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Hides the base member with a typed manager; Browsable(false) keeps it out of property grids.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.ColumnBehaviorTable GetColumnBehaviorTable()
    {
      return ProjectViewManager.ProjectDataSet.ColumnBehaviorTable;
    }
  }
}
