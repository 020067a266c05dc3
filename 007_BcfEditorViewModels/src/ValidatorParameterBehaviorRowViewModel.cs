/*
 * Typed row view for a validator parameter behavior row, casting the base row to its typed form
 * and reaching the table through the default view's ProjectViewManager.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorParameterBehaviorRowViewModel : BcfCommonRowView {

    internal ValidatorParameterBehaviorRowViewModel(
      BcfRowViewBuilder rowViewBuilder
    )
      : base(rowViewBuilder) {
    }

    public ValidatorParameterBehaviorRow GetValidatorParameterBehaviorRow() {
      return (ValidatorParameterBehaviorRow)GetRow();
    }

    [System.ComponentModel.Browsable(false)]
    public ProjectViewManager ProjectViewManager {
      get { return (ProjectViewManager)base.GetDefaultView().ViewManager; }
    }

    public ValidatorParameterBehaviorTable GetValidatorParameterBehaviorTable() {
      // Reads the table from the project data set held by the view manager, not from this row.
      return  ProjectViewManager.ProjectDataSet.ValidatorParameterBehaviorTable;
    }

  }

}
