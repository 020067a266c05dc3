/*
 * Typed row view for one validator parameter row, casting the base row to ValidatorParameterRow
 * and finding the full table through the ProjectViewManager of its default view.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorParameterRowViewModel : BcfCommonRowView {

    internal ValidatorParameterRowViewModel(
      BcfRowViewBuilder rowViewBuilder
    )
      : base(rowViewBuilder) {
    }

    public ValidatorParameterRow GetValidatorParameterRow() {
      // Throws InvalidCastException if the underlying row is of another type.
      return (ValidatorParameterRow)GetRow();
    }

    [System.ComponentModel.Browsable(false)]
    public ProjectViewManager ProjectViewManager {
      get { return (ProjectViewManager)base.GetDefaultView().ViewManager; }
    }

    public ValidatorParameterTable GetValidatorParameterTable() {
      return  ProjectViewManager.ProjectDataSet.ValidatorParameterTable;
    }

  }

}
