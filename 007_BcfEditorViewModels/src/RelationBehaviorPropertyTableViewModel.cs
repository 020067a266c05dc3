/*
 * Supplies the row type for relation behavior property tables, since its CreateRowView override
 * wraps each row builder in a RelationBehaviorPropertyRowViewModel.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class RelationBehaviorPropertyTableViewModel : EditorTableViewBase<RelationBehaviorPropertyRowViewModel> {

    internal RelationBehaviorPropertyTableViewModel(
      BcfTableViewBuilder viewBuilder
    )
      : base(viewBuilder) {
    }

    protected override  RelationBehaviorPropertyRowViewModel CreateRowView(
      BcfRowViewBuilder rowViewBuilder
    ) {
      return new  RelationBehaviorPropertyRowViewModel(rowViewBuilder);
    }

  }

}
