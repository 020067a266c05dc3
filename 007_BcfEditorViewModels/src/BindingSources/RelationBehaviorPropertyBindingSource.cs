/*
 * Binding source typed for relation-behavior property rows, tying together their table view, row
 * view and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class RelationBehaviorPropertyBindingSource : ProjectBindingSource<RelationBehaviorPropertyTableViewModel, RelationBehaviorPropertyRowViewModel, Core.Models.RelationBehaviorPropertyRow>
  {
    public RelationBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
