/*
 * Row view for a table-behavior row: it casts the underlying row to the typed model row and
 * reaches the project data set through the default view.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.TableBehaviorRow;

  public class TableBehaviorRowViewModel : BcfCommonRowView
  {
    internal TableBehaviorRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetTableBehaviorRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Hides the base member with a typed manager; the cast fails for other manager types.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.TableBehaviorTable GetTableBehaviorTable()
    {
      return ProjectViewManager.ProjectDataSet.TableBehaviorTable;
    }
  }
}
