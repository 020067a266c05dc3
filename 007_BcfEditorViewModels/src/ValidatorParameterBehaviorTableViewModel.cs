/*
 * Supplies the row type for validator parameter behavior tables, since its CreateRowView override
 * wraps each row builder in a ValidatorParameterBehaviorRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorParameterBehaviorTableViewModel : EditorTableViewBase<ValidatorParameterBehaviorRowViewModel> {

    internal ValidatorParameterBehaviorTableViewModel(
      BcfTableViewBuilder viewBuilder
    )
      : base(viewBuilder) {
    }

    protected override  ValidatorParameterBehaviorRowViewModel CreateRowView(
      BcfRowViewBuilder rowViewBuilder
    ) {
      return new  ValidatorParameterBehaviorRowViewModel(rowViewBuilder);
    }

  }

}
