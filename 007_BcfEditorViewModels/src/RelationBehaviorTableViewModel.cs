/*
 * Gives relation behavior tables their row type: the CreateRowView override hands each row builder
 * to a new RelationBehaviorRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class RelationBehaviorTableViewModel : EditorTableViewBase<RelationBehaviorRowViewModel> {

    internal RelationBehaviorTableViewModel(
      BcfTableViewBuilder viewBuilder
    )
      : base(viewBuilder) {
    }

    protected override  RelationBehaviorRowViewModel CreateRowView(
      BcfRowViewBuilder rowViewBuilder
    ) {
      return new  RelationBehaviorRowViewModel(rowViewBuilder);
    }

  }

}
