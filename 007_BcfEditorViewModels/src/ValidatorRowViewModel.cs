/*
 * Row view for a validator row, casting its underlying row to the typed model row and reaching the
 * project data set through the default view.
 */
using System.ComponentModel;
using BcfEditor.Core;
using MelbeBex.BusinessModel;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels
{
  using ThisRow = BcfEditor.Core.Models.ValidatorRow;

  public class ValidatorRowViewModel : BcfCommonRowView
  {
    internal ValidatorRowViewModel(BcfRowViewBuilder rowViewBuilder) : base(rowViewBuilder)
    {
    }

    public ThisRow GetValidatorRow()
    {
      return (ThisRow)GetRow();
    }

    /// <summary>
    /// Typed manager hiding the base one; the cast throws if the manager has another type.
    /// </summary>
    [Browsable(false)]
    public new ProjectViewManager ProjectViewManager => (ProjectViewManager)GetDefaultView().ViewManager;

    public Core.Models.ValidatorTable GetValidatorTable()
    {
      return ProjectViewManager.ProjectDataSet.ValidatorTable;
    }
  }
}
