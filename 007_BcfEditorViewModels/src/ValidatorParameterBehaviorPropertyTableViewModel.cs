/*
 * Supplies the row type for validator parameter behavior property tables, since its CreateRowView
 * override wraps each row builder in a ValidatorParameterBehaviorPropertyRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorParameterBehaviorPropertyTableViewModel : EditorTableViewBase<ValidatorParameterBehaviorPropertyRowViewModel> {

    internal ValidatorParameterBehaviorPropertyTableViewModel(
      BcfTableViewBuilder viewBuilder
    )
      : base(viewBuilder) {
    }

    protected override  ValidatorParameterBehaviorPropertyRowViewModel CreateRowView(
      BcfRowViewBuilder rowViewBuilder
    ) {
      return new  ValidatorParameterBehaviorPropertyRowViewModel(rowViewBuilder);
    }

  }

}
