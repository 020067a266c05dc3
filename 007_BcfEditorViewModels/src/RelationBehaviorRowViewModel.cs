/*
 * Typed row view for one relation behavior row, casting the base row to RelationBehaviorRow and
 * reaching the table through the default view's ProjectViewManager.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class RelationBehaviorRowViewModel : BcfCommonRowView {

    internal RelationBehaviorRowViewModel(
      BcfRowViewBuilder rowViewBuilder
    )
      : base(rowViewBuilder) {
    }

    public RelationBehaviorRow GetRelationBehaviorRow() {
      return (RelationBehaviorRow)GetRow();
    }

    [System.ComponentModel.Browsable(false)]
    public ProjectViewManager ProjectViewManager {
      // The cast throws if the default view's manager is not a ProjectViewManager.
      get { return (ProjectViewManager)base.GetDefaultView().ViewManager; }
    }

    public RelationBehaviorTable GetRelationBehaviorTable() {
      return  ProjectViewManager.ProjectDataSet.RelationBehaviorTable;
    }

  }

}
