/*
 * Typed row view for a validator parameter behavior property row, casting the base row to its
 * typed form and reaching the matching table through the default view's ProjectViewManager.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorParameterBehaviorPropertyRowViewModel : BcfCommonRowView {

    internal ValidatorParameterBehaviorPropertyRowViewModel(
      BcfRowViewBuilder rowViewBuilder
    )
      : base(rowViewBuilder) {
    }

    public ValidatorParameterBehaviorPropertyRow GetValidatorParameterBehaviorPropertyRow() {
      // Throws InvalidCastException if the underlying row is of another type.
      return (ValidatorParameterBehaviorPropertyRow)GetRow();
    }

    [System.ComponentModel.Browsable(false)]
    public ProjectViewManager ProjectViewManager {
      get { return (ProjectViewManager)base.GetDefaultView().ViewManager; }
    }

    public ValidatorParameterBehaviorPropertyTable GetValidatorParameterBehaviorPropertyTable() {
      return  ProjectViewManager.ProjectDataSet.ValidatorParameterBehaviorPropertyTable;
    }

  }

}
