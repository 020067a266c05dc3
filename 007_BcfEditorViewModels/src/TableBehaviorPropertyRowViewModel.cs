/*
 * Row view for a table-behavior property row; the typed getter casts the underlying row and throws
 * InvalidCastException if it is another type.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.TableBehaviorPropertyRow;

  public class TableBehaviorPropertyRowViewModel : BcfCommonRowView
  {
    internal TableBehaviorPropertyRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetTableBehaviorPropertyRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Typed manager replacing the base member, kept out of property grids; its cast fails for any
    /// other manager type.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.TableBehaviorPropertyTable GetTableBehaviorPropertyTable()
    {
      return ProjectViewManager.ProjectDataSet.TableBehaviorPropertyTable;
    }
  }
}
