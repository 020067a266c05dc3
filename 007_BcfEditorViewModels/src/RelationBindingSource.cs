/*
 * Binding source for the relation grid: AddBehavior navigates to the current relation, adds a
 * behavior to its row view and opens the browser on the relation behavior binding source.
 */
using BcfEditor.Core;
using BcfEditor.Core.Models;
using MelbeBex.BusinessModel.Behaviors;
using MelbeBex.ViewModel.Forms;
using MelbeBex.BusinessModel;

namespace BcfEditor.ViewModels
{
  public class RelationBindingSource : ProjectBindingSource<RelationTableViewModel, RelationRowViewModel, RelationRow>
  {
    public RelationBindingSource(BcfBindingSourceBuilder builder) : base(builder) { }

    public void AddBehavior()
    {
      ViewManager.NavigateTo(CurrentRow);
      CurrentRowView.AddBehavior();
      ViewManager.RelationBehaviorBindingSource.BrowseBehavior();
    }
  }
}
