/*
 * Typed row view for one relation behavior property row, casting the base row to its typed form
 * and reaching the table through the default view's ProjectViewManager.
 */
using BcfEditor.Core.Models;
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels {
  public class RelationBehaviorPropertyRowViewModel : BcfCommonRowView {

    internal RelationBehaviorPropertyRowViewModel(
      BcfRowViewBuilder rowViewBuilder
    )
      : base(rowViewBuilder) {
    }

    public RelationBehaviorPropertyRow GetRelationBehaviorPropertyRow() {
      return (RelationBehaviorPropertyRow)GetRow();
    }

    [System.ComponentModel.Browsable(false)]
    public ProjectViewManager ProjectViewManager {
      get { return (ProjectViewManager)base.GetDefaultView().ViewManager; }
    }

    public RelationBehaviorPropertyTable GetRelationBehaviorPropertyTable() {
      // Reads the table from the project data set held by the view manager, not from this row.
      return  ProjectViewManager.ProjectDataSet.RelationBehaviorPropertyTable;
    }

  }

}
