/*
 * Binding source typed for column-behavior property rows, tying together their table view, row
 * view and model row; all behavior is inherited.
 */
using MelbeBex.ViewModel.Forms;

namespace BcfEditor.ViewModels.BindingSources
{
  public class ColumnBehaviorPropertyBindingSource : ProjectBindingSource<ColumnBehaviorPropertyTableViewModel, ColumnBehaviorPropertyRowViewModel, Core.Models.ColumnBehaviorPropertyRow>
  {
    public ColumnBehaviorPropertyBindingSource(BcfBindingSourceBuilder builder) : base(builder)
    {
    }
  }
}
