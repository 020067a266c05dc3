/*
 * Wraps one row of the validator behavior property table for the editor forms, casting the base
 * row to its typed row and reaching the whole table through the ProjectViewManager of the default
 * view.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorBehaviorPropertyRowViewModel : BcfCommonRowView {

    internal ValidatorBehaviorPropertyRowViewModel(
      BcfRowViewBuilder rowViewBuilder
    )
      : base(rowViewBuilder) {
    }

    public ValidatorBehaviorPropertyRow GetValidatorBehaviorPropertyRow() {
      return (ValidatorBehaviorPropertyRow)GetRow();
    }

    [System.ComponentModel.Browsable(false)]
    public ProjectViewManager ProjectViewManager {
      // The cast throws InvalidCastException if the default view's manager is not a
      // ProjectViewManager.
      get { return (ProjectViewManager)base.GetDefaultView().ViewManager; }
    }

    public ValidatorBehaviorPropertyTable GetValidatorBehaviorPropertyTable() {
      return  ProjectViewManager.ProjectDataSet.ValidatorBehaviorPropertyTable;
    }

  }

}
