/*
 * Gives validator parameter tables their row type: the CreateRowView override hands each row
 * builder to a new ValidatorParameterRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class ValidatorParameterTableViewModel : EditorTableViewBase<ValidatorParameterRowViewModel> {

    internal ValidatorParameterTableViewModel(
      BcfTableViewBuilder viewBuilder
    )
      : base(viewBuilder) {
    }

    protected override  ValidatorParameterRowViewModel CreateRowView(
      BcfRowViewBuilder rowViewBuilder
    ) {
      return new  ValidatorParameterRowViewModel(rowViewBuilder);
    }

  }

}
