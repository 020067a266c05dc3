/*
 * Row view for a validator-behavior row; the typed getter casts the underlying row and throws
 * InvalidCastException if it is another type.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.ValidatorBehaviorRow;

  public class ValidatorBehaviorRowViewModel : BcfCommonRowView
  {
    internal ValidatorBehaviorRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetValidatorBehaviorRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Typed manager replacing the base member and hidden from property grids, used to reach the
    /// project data set.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.ValidatorBehaviorTable GetValidatorBehaviorTable()
    {
      return ProjectViewManager.ProjectDataSet.ValidatorBehaviorTable;
    }
  }
}
